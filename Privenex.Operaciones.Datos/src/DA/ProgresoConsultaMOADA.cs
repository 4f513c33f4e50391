/*
 * Keeps a per-user progress record for a consulta MOA run in the database through the clsSQL
 * object. Actualizar writes the progress, dates and type, and Seleccionar reads the first returned
 * row back into a model. Procesando and Cancelado both build their answers on Seleccionar, so they
 * depend on that read. EliminarProgreso and CancelarProgreso each call a single procedure keyed by
 * UsuarioID.
 */
using BaseDatos;
using System;
using System.Data;

namespace Privenex.Operaciones.Datos.DA
{
    public class ProgresoConsultaMOADA
    {
        // Actualizar Progreso ConsultaMOA
        public void Actualizar(int UsuarioID, double Progreso, DateTime? FechaInicioConsulta, DateTime? FechaFinConsulta, string Tipo)
        {
            clsSQL DB = ConnectionFactory.getInstancia.getConnection();
            DB.InicializarParametros();
            DB.AgregarParametro("UsuarioID", UsuarioID, ParameterDirection.Input);
            DB.AgregarParametro("Progreso", Progreso, ParameterDirection.Input);
            // The nullable dates are passed as they are, so a caller can leave the start or the
            // end unset.
            DB.AgregarParametro("FechaInicioConsulta", FechaInicioConsulta, ParameterDirection.Input);
            DB.AgregarParametro("FechaFinConsulta", FechaFinConsulta, ParameterDirection.Input);
            DB.AgregarParametro("Tipo", Tipo, ParameterDirection.Input);
            DB.LlamarStoredProcedure("ActualizarProgresoConsultaMOA");
        }

        // Selecionar Progreso ConsultaMOA
        public Modelo.ProgresoConsultaMOA Seleccionar(int UsuarioID)
        {
            clsSQL DB = ConnectionFactory.getInstancia.getConnection();
            DB.InicializarParametros();
            DB.AgregarParametro("UsuarioID", UsuarioID, ParameterDirection.Input);
            DB.LlamarStoredProcedure("SeleccionarProgresoConsultaMOA");
            Modelo.ProgresoConsultaMOA ProgresoConsultaMOA = new Modelo.ProgresoConsultaMOA();
            // Returns null when the user has no row; otherwise each column that is not DBNull is
            // copied, each one converted through its text form and a Parse call.
            if (DB.DataSet.Tables[0].Rows.Count > 0)
            {
                DataRow Fila = DB.DataSet.Tables[0].Rows[0];
                // DateTime.Parse reads the ToString output under the current culture, so the round
                // trip relies on both steps using the same culture.
                if (!Convert.IsDBNull(Fila["FechaInicioConsulta"])) ProgresoConsultaMOA.FechaInicioConsulta = DateTime.Parse(Fila["FechaInicioConsulta"].ToString());
                if (!Convert.IsDBNull(Fila["FechaFinConsulta"])) ProgresoConsultaMOA.FechaFinConsulta = DateTime.Parse(Fila["FechaFinConsulta"].ToString());
                if (!Convert.IsDBNull(Fila["ID"])) ProgresoConsultaMOA.ID = int.Parse(Fila["ID"].ToString());
                if (!Convert.IsDBNull(Fila["Progreso"])) ProgresoConsultaMOA.Progreso = double.Parse(Fila["Progreso"].ToString());
                if (!Convert.IsDBNull(Fila["UsuarioID"])) ProgresoConsultaMOA.UsuarioID = int.Parse(Fila["UsuarioID"].ToString());
                if (!Convert.IsDBNull(Fila["Tipo"])) ProgresoConsultaMOA.Tipo = Fila["Tipo"].ToString();
                // Boolean.Parse accepts the "True"/"False" text that a SQL bit value produces
                // through ToString.
                if (!Convert.IsDBNull(Fila["Cancelado"])) ProgresoConsultaMOA.Cancelado = Boolean.Parse(Fila["Cancelado"].ToString());
                return ProgresoConsultaMOA;
            }
            else return null;
        }

        public bool Procesando(int UsuarioID)
        {
            Modelo.ProgresoConsultaMOA Progreso = Seleccionar(UsuarioID);
            if (Progreso != null)
            {
                // Example: Progreso 99.5 gives true, 100 or more gives false, and a missing row
                // gives false.
                if (Progreso.Progreso < 100)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        public void EliminarProgreso(int UsuarioID)
        {
            clsSQL DB = ConnectionFactory.getInstancia.getConnection();
            DB.InicializarParametros();
            DB.AgregarParametro("UsuarioID", UsuarioID, ParameterDirection.Input);
            DB.LlamarStoredProcedure("EliminarProgresoConsultaMOA");
        }

        public void CancelarProgreso(int UsuarioID, string Error)
        {
            clsSQL DB = ConnectionFactory.getInstancia.getConnection();
            DB.InicializarParametros();
            DB.AgregarParametro("UsuarioID", UsuarioID, ParameterDirection.Input);
            DB.AgregarParametro("Error", Error, ParameterDirection.Input);
            DB.LlamarStoredProcedure("CancelarProgresoMOA");
        }

        public bool Cancelado(int UsuarioID)
        {
            clsSQL DB = ConnectionFactory.getInstancia.getConnection();
            DB.InicializarParametros();
            Modelo.ProgresoConsultaMOA Progreso = Seleccionar(UsuarioID);
            // True only when a row exists and its Cancelado flag is set; a missing row counts as
            // not cancelled.
            return Progreso != null && Progreso.Cancelado;
        }
    }
}
