/*
 * Stores and reads the progress of a background service through the clsSQL object. Actualizar
 * writes the progress, dates, description and user, and Seleccionar reads the first returned row.
 * Procesando asks a procedure how many items are being processed for a company.
 */
using BaseDatos;
using System;
using System.Data;

namespace Privenex.Operaciones.Datos.DA
{
    public class ProgresoServicioDA
    {
        // Actualizar Progreso del servicio
        public void Actualizar(int Progreso, DateTime? FechaInicio, DateTime? FechaFin, string Descripcion, int UsuarioID)
        {
            clsSQL DB = ConnectionFactory.getInstancia.getConnection();
            DB.InicializarParametros();
            // Progreso is an int here, unlike the double used for consulta MOA progress.
            DB.AgregarParametro("Progreso", Progreso, ParameterDirection.Input);
            DB.AgregarParametro("FechaInicio", FechaInicio, ParameterDirection.Input);
            DB.AgregarParametro("FechaFin", FechaFin, ParameterDirection.Input);
            DB.AgregarParametro("Descripcion", Descripcion, ParameterDirection.Input);
            DB.AgregarParametro("UsuarioID", UsuarioID, ParameterDirection.Input);
            DB.LlamarStoredProcedure("ActualizarProgresoServicio");
        }

        // Selecionar Progreso del servicio
        public Modelo.ProgresoServicio Seleccionar(int UsuarioID)
        {
            clsSQL DB = ConnectionFactory.getInstancia.getConnection();
            DB.InicializarParametros();
            DB.LlamarStoredProcedure("SeleccionarProgresoServicio");
            Modelo.ProgresoServicio ProgresoConsulta = new Modelo.ProgresoServicio();
            // Returns null when the procedure returns no rows; otherwise only the first row is
            // mapped.
            if (DB.DataSet.Tables[0].Rows.Count > 0)
            {
                DataRow Fila = DB.DataSet.Tables[0].Rows[0];
                // Descripcion has no DBNull check, so DBNull becomes an empty string, whereas a
                // DBNull in Progreso or UsuarioID makes int.Parse throw.
                ProgresoConsulta.Descripcion = Fila["Descripcion"].ToString();
                if (!Convert.IsDBNull(Fila["FechaInicio"])) ProgresoConsulta.FechaInicio = DateTime.Parse(Fila["FechaInicio"].ToString());
                if (!Convert.IsDBNull(Fila["FechaFin"])) ProgresoConsulta.FechaFin = DateTime.Parse(Fila["FechaFin"].ToString());
                ProgresoConsulta.Progreso = int.Parse(Fila["Progreso"].ToString());
                ProgresoConsulta.UsuarioID = int.Parse(Fila["UsuarioID"].ToString());
                return ProgresoConsulta;
            }
            else return null;
        }

        public bool Procesando(int EmpresaID)
        {
            clsSQL DB = ConnectionFactory.getInstancia.getConnection();
            DB.InicializarParametros();
            DB.AgregarParametro("EmpresaID", EmpresaID, ParameterDirection.Input);
            DB.LlamarStoredProcedure("SeleccionarCantidadProcesando");
            if (DB.DataSet.Tables[0].Rows.Count > 0)
            {
                // Reads the first column of the first row as the count. Example: 3 gives true, 0
                // gives false, and no row at all also gives false.
                int Cantidad = int.Parse(DB.DataSet.Tables[0].Rows[0][0].ToString());
                if (Cantidad > 0)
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
    }
}
