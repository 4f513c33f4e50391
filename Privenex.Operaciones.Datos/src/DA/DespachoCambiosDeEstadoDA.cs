/*
 * Reads the dispatch state changes returned by sp_DespachoCambiosDeEstadoLoadSearch, which takes
 * no parameters. selectAll opens its own SqlConnection from the shared connection string, drives
 * the reader and closes it in finally. loadDespachoCambiosDeEstado maps only the current row into
 * a DespachoCambiosDeEstado.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using BaseDatos;
using Privenex.Operaciones.Modelo.Modelo;
using Privenex.Operaciones.Modelo.Vistas;
using Privenex.Util.Log;
using Privenex.Operaciones.Modelo;

namespace Privenex.Operaciones.Datos.DA
{
    public class DespachoCambiosDeEstadoDA
    {
        public List<DespachoCambiosDeEstado> selectAll()
        {

            SqlDataReader dr = null;
            try
            {

                clsSQL conexionSql = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection conn = new SqlConnection(conexionSql.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        conn.Open();
                        List<DespachoCambiosDeEstado> filas = new List<DespachoCambiosDeEstado>();
                        cmd.Connection = conn;
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.CommandText = "sp_DespachoCambiosDeEstadoLoadSearch";
                        // The 10-second timeout applies to the procedure call; exceeding it throws
                        // and ends in the catch block.
                        cmd.CommandTimeout = 10;
                        dr = cmd.ExecuteReader();
                        while (dr.Read())
                        {
                            DespachoCambiosDeEstado det = loadDespachoCambiosDeEstado(dr);
                            filas.Add(det);
                        }
                        return filas;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged with the full exception text, stack trace included, and
                // return null rather than a partial list.
                MyLog.getLog().Error(ex.ToString());
                return null;
            }
            finally
            {
                // This close runs on every exit path, including the return inside the using
                // blocks.
                if (dr != null) dr.Close();
            }
        }

        /// <summary>
        /// Expects the reader to be positioned on a row that has all eight named columns; a missing
        /// column throws IndexOutOfRangeException. A NULL value just leaves that property at its
        /// default.
        /// </summary>
        public DespachoCambiosDeEstado loadDespachoCambiosDeEstado(SqlDataReader dr)
        {
            DespachoCambiosDeEstado c = new DespachoCambiosDeEstado();
            if (!Convert.IsDBNull(dr["ID"])) c.ID = Convert.ToInt32(dr["ID"]);
            if (!Convert.IsDBNull(dr["NroDespacho"])) c.NroDespacho = dr["NroDespacho"].ToString();
            if (!Convert.IsDBNull(dr["CUIT_IMPOEXPO"])) c.CUIT_IMPOEXPO =dr["CUIT_IMPOEXPO"].ToString();
            if (!Convert.IsDBNull(dr["CUIT_DESPACHANTE"])) c.CUIT_DESPACHANTE =dr["CUIT_DESPACHANTE"].ToString();
            if (!Convert.IsDBNull(dr["Destinacion"])) c.Destinacion = dr["Destinacion"].ToString();
            if (!Convert.IsDBNull(dr["FECHA_OFICIALIZACION"])) c.FECHA_OFICIALIZACION = Convert.ToDateTime(dr["FECHA_OFICIALIZACION"]);
            if (!Convert.IsDBNull(dr["FechaCambioEstado"])) c.FechaCambioEstado = Convert.ToDateTime(dr["FechaCambioEstado"]);
            if (!Convert.IsDBNull(dr["ESTADO"])) c.ESTADO = dr["ESTADO"].ToString();
            return c;
        }

    }
}
