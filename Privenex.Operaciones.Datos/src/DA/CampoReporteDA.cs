/*
 * Loads the names of the fields available for custom reports by running
 * SeleccionarCamposReportesPersonalizados. geCampos owns the connection and the reader loop, and
 * it hands each positioned row to loadcampoReporte. loadcampoReporte reads only COLUMN_NAME from
 * the current row.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Privenex.Operaciones.Modelo.Modelo;
using BaseDatos;

namespace Privenex.Operaciones.Datos.DA
{
    public class CampoReporteDA
    {
        public List<CampoReporte> geCampos()
        {
            SqlDataReader dr = null;
            try
            {
                clsSQL conexion = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection conn = new SqlConnection(conexion.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        conn.Open();
                        List<CampoReporte> filas = new List<CampoReporte>();
                        cmd.Connection = conn;
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.CommandText = "SeleccionarCamposReportesPersonalizados";
                        cmd.CommandTimeout = 15;
                        dr = cmd.ExecuteReader();
                        while (dr.Read())
                        {
                            CampoReporte det = loadcampoReporte(dr);
                            filas.Add(det);
                        }
                        return filas;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and turn into null, while a query with no rows returns an
                // empty list, so callers must handle both.
                Util.Log.Logger.Error("Error:" + ex.Message);
                return null;
            }
        }

        public static CampoReporte loadcampoReporte(SqlDataReader dr)
        {
            CampoReporte c = new CampoReporte();
            // A NULL COLUMN_NAME leaves Nombre at its default rather than setting an empty string.
            if (!Convert.IsDBNull(dr["COLUMN_NAME"])) c.Nombre = dr["COLUMN_NAME"].ToString();            
            return c;
        }

    }
}
