/*
 * Reads and writes a per-user progress record for a state query through stored procedures, using a
 * client obtained from ConnectionFactory. Actualizar sends the user, the progress value and
 * optional start and end dates. Seleccionar fetches rows for a user and maps the first one onto a
 * ProgresoConsultaEstados. Each call clears parameters with InicializarParametros before adding
 * its own.
 */
using System;
using BaseDatos;
using System.Data;
using Privenex.Util;
using Privenex.Operaciones.Modelo;

namespace Privenex.Operaciones.Datos.DA
{
    public class ProgresoConsultaEstadosDA
    {
        #region Methods

        public void Actualizar(int UsuarioID, int Progreso, DateTime ? FechaInicioConsulta, DateTime? FechaFinConsulta)
        {
            clsSQL client = ConnectionFactory.getInstancia.getConnection();

            client.InicializarParametros();
            client.AgregarParametro("UsuarioID", UsuarioID, ParameterDirection.Input);
            client.AgregarParametro("Progreso", Progreso, ParameterDirection.Input);
            client.AgregarParametro("FechaInicioConsulta", FechaInicioConsulta, ParameterDirection.Input);
            client.AgregarParametro("FechaFinConsulta", FechaFinConsulta, ParameterDirection.Input);
            client.LlamarStoredProcedure("ActualizarProgresoConsultaEstados");
        }

        /// <summary>
        /// Returns null when the procedure yields no rows; otherwise only the first row is read,
        /// and any column holding DBNull leaves that property of the new model unset.
        /// </summary>
        public ProgresoConsultaEstados Seleccionar(int UsuarioID)
        {
            clsSQL client = ConnectionFactory.getInstancia.getConnection();

            client.InicializarParametros();
            client.AgregarParametro("UsuarioID", UsuarioID, ParameterDirection.Input);
            client.LlamarStoredProcedure("SeleccionarProgresoConsultaEstados");

            ProgresoConsultaEstados progresoConsultaEstados = new ProgresoConsultaEstados();

            // Only the first table of the returned DataSet is inspected.
            if (client.DataSet.Tables[0].Rows.Count > 0)
            {
                DataRow row = client.DataSet.Tables[0].Rows[0];

                // Dates are turned into text and back with DateTime.Parse, which reads them using
                // the current culture's date format.
                if (!Convert.IsDBNull(row["FechaInicioConsulta"])) { progresoConsultaEstados.FechaInicioConsulta = DateTime.Parse(row["FechaInicioConsulta"].ToString()); }
                if (!Convert.IsDBNull(row["FechaFinConsulta"])) { progresoConsultaEstados.FechaFinConsulta = DateTime.Parse(row["FechaFinConsulta"].ToString()); }
                if (!Convert.IsDBNull(row["ID"])) { progresoConsultaEstados.ID = int.Parse(row["ID"].ToString()); }
                if (!Convert.IsDBNull(row["Progreso"])) { progresoConsultaEstados.Progreso = int.Parse(row["Progreso"].ToString()); }
                if (!Convert.IsDBNull(row["UsuarioID"])) { progresoConsultaEstados.UsuarioID = int.Parse(row["UsuarioID"].ToString()); }

                return progresoConsultaEstados;
            }
            else
            {
                return null;
            }

        }
        #endregion Methods
    }
}
