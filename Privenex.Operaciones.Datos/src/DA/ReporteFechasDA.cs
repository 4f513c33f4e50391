/*
 * Reads every row returned by the sp_DespachoFechasLoadSearch stored procedure into ReporteFechas
 * objects. selectAll takes only the connection string from the ConnectionFactory helper and opens
 * its own SqlConnection. It then streams rows through a SqlDataReader and passes each one to
 * loadReportesFechas. Any exception is logged and turned into a null result, so callers must tell
 * null (failure) apart from an empty list (no rows).
 */
using System;
using System.Collections.Generic;

using System.Data.SqlClient;
using System.Data;
using Privenex.Operaciones.Modelo;
using Privenex.Operaciones.Datos;
using BaseDatos;
using System.Data.Entity;
using System.Data.Entity.Validation;
using Privenex.Operaciones.Datos.DA;
using Privenex.Util.Log;

namespace Privenex.Operaciones.Datos.DA
{
    public class ReporteFechasDA
    {
        public List<ReporteFechas> selectAll()
        {
            // The reader is declared outside the try so the finally block can close it on both the
            // normal and the error path.
            SqlDataReader dr = null;
            try
            {

                clsSQL conn = ConnectionFactory.getInstancia.getConnection();
                using (var connection = new SqlConnection(conn.ConnectionString))




                using (var command = new SqlCommand())
                {
                    connection.Open();
                    MyLog.getLog().Debug("List<ReporteFechas> selectAll() pongo command.CommandTimeout = 3000;  ");

                    List<ReporteFechas> lista = new List<ReporteFechas>();
                    ReporteFechas rp;


                    command.Connection = connection;
                    command.CommandType = CommandType.StoredProcedure;

                    command.CommandText = "sp_DespachoFechasLoadSearch";

                    // CommandTimeout is in seconds, so 3000 allows the procedure up to 50 minutes
                    // before SqlCommand gives up with an exception. That exception is caught
                    // below.
                    command.CommandTimeout = 3000;

                    dr = command.ExecuteReader();
                    while (dr.Read())
                    {
                        rp = loadReportesFechas(dr);



                        lista.Add(rp);
                    }
                    return lista;
                }
            }
            catch (Exception ex)
            {
                Privenex.Util.Log.MyLog.getLog().Error("List<ReporteFechas> selectAll()" + ex.ToString());
                // Returns null, not an empty list, so a caller cannot mistake a failed query for a
                // report with no rows.
                return null;

            }
            finally
            {
                // By this point the using blocks have already disposed the command and connection.
                // Closing the reader here also covers a failure inside the read loop.
                if (dr != null)
                    dr.Close();
            }

        }

        /// <summary>
        /// Maps the reader's current row, so the caller must have had Read return true. Columns
        /// that are DBNull leave the ReporteFechas default in place. FOB and PESO_BRUTO are parsed
        /// from their text form as float, which depends on the current culture's decimal separator.
        /// The date columns use Convert.ToDateTime directly.
        /// </summary>
        public ReporteFechas loadReportesFechas(SqlDataReader dr)
        {
            ReporteFechas r = new ReporteFechas();
            if (!Convert.IsDBNull(dr["ID"]))
                r.ID = System.Convert.ToInt32(dr["ID"]);
            if (!Convert.IsDBNull(dr["NroDespacho"]))
                r.NroDespacho = dr["NroDespacho"].ToString();
            if(!Convert.IsDBNull(dr["CANAL"]))
                r.CANAL= dr["CANAL"].ToString();
            if(!Convert.IsDBNull(dr["CUIT_DESPACHANTE"]))
                r.CUIT_DESPACHANTE= dr["CUIT_DESPACHANTE"].ToString();
            if(!Convert.IsDBNull(dr["VENDEDOR"]))
                r.VENDEDOR = dr["VENDEDOR"].ToString();  
            if(!Convert.IsDBNull(dr["FOB"]))
                r.FOB= float.Parse(dr["FOB"].ToString());  
            // FOB_MONEDA and DOCUMENTO_TRANSPORTE have no DBNull check, so a DBNull becomes an
            // empty string.
            r.FOB_MONEDA = dr["FOB_MONEDA"].ToString();  
            r.DOCUMENTO_TRANSPORTE = dr["DOCUMENTO_TRANSPORTE"].ToString();  
            if(!Convert.IsDBNull(dr["PESO_BRUTO"]))
                r.PESO_BRUTO= float.Parse(dr["PESO_BRUTO"].ToString());
            if(!Convert.IsDBNull(dr["Destinacion"]))
                r.Destinacion= dr["Destinacion"].ToString();
            if(!Convert.IsDBNull(dr["Estado"]))
                r.Estado= dr["Estado"].ToString(); 
            if(!Convert.IsDBNull(dr["FechaArribo"]))
                r.FechaArribo= Convert.ToDateTime(dr["FechaArribo"]) ;
            if(!Convert.IsDBNull(dr["FechaOficializado"]))
                r.FechaOficializado  = Convert.ToDateTime(dr["FechaOficializado"]) ;
            if(!Convert.IsDBNull(dr["FechaPresentado"]))
                r.FechaPresentado = Convert.ToDateTime(dr["FechaPresentado"]) ;
            if(!Convert.IsDBNull(dr["FechaAutorizado"]))
                r.FechaAutorizado   = Convert.ToDateTime(dr["FechaAutorizado"]) ;
            if(!Convert.IsDBNull(dr["FechaCancelado"]))
                r.FechaCancelado  = Convert.ToDateTime(dr["FechaCancelado"]) ;
            if(!Convert.IsDBNull(dr["FechaSalida"]))
                r.FechaSalida = Convert.ToDateTime(dr["FechaSalida"]) ;
            if(!Convert.IsDBNull(dr["FechaBloqueado"]))
                r.FechaBloqueado = Convert.ToDateTime(dr["FechaBloqueado"]) ;
            if(!Convert.IsDBNull(dr["FechaDenunciado"]))
                r.FechaDenunciado  = Convert.ToDateTime(dr["FechaDenunciado"]) ;

            return r;
        }
    }
}
