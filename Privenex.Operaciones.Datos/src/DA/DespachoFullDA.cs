/*
 * Searches and lists customs dispatch records, mapping each row into a DespachoFull. SelectSearch
 * calls sp_DespachoFullLoadSearch with optional filters, while selectAll reads the whole
 * DespachoFull table with a plain query. Both open their own SqlConnection from the shared
 * connection string and pass every row through loadDespachoFull. They differ on failure:
 * SelectSearch logs the message and returns null, while selectAll logs the full exception and
 * returns the rows it had already read.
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
    public class DespachoFullDA
    {
        /// <summary>
        /// A null argument is sent as DBNull, which filters nothing; the aduana argument is never
        /// sent.
        /// </summary>
        public List<DespachoFull> SelectSearch(string cuitdespachante, string cuitimpoexpo, DateTime? fechainicialOficializacion, DateTime? fechafinOficializacion, string vendedor, string agentetransporte, string numerotransporte, string documentotransporte, string nrodespacho, string estado, string destinacion, string aduana)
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
                        List<DespachoFull> filas = new List<DespachoFull>();
                        cmd.Connection = conn;
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.CommandText = "sp_DespachoFullLoadSearch";
                        // The 10-second timeout bounds only the procedure call; a long search
                        // throws and ends in the catch below with null.
                        cmd.CommandTimeout = 10;
                        // The (object) cast lets both operands of ?? share a type, and
                        // DBNull.Value is what ADO.NET sends as SQL NULL.
                        cmd.Parameters.AddWithValue("@CUIT_DESPACHANTE", (object)cuitdespachante ?? DBNull.Value);
                        cmd.Parameters.AddWithValue("@CUIT_IMPOEXPO", (object)cuitimpoexpo ?? DBNull.Value);
                        // Dates are sent as DateTime values. When only one bound is given, how the
                        // open end of the range is treated is up to the procedure.
                        cmd.Parameters.AddWithValue("@FECHA_OFICIALIZACION_INI", (object)fechainicialOficializacion ?? DBNull.Value);
                        cmd.Parameters.AddWithValue("@FECHA_OFICIALIZACION_FIN", (object)fechafinOficializacion ?? DBNull.Value);
                        cmd.Parameters.AddWithValue("@VENDEDOR", (object)vendedor ?? DBNull.Value);
                        cmd.Parameters.AddWithValue("@AGENTE_TRANSPORTE", (object)agentetransporte ?? DBNull.Value);
                        cmd.Parameters.AddWithValue("@NUMERO_TRANSPORTE", (object)numerotransporte ?? DBNull.Value);
                        cmd.Parameters.AddWithValue("@DOCUMENTO_TRANSPORTE", (object)documentotransporte ?? DBNull.Value);
                        cmd.Parameters.AddWithValue("@NroDespacho", (object)nrodespacho ?? DBNull.Value);
                        cmd.Parameters.AddWithValue("@Estado", (object)estado ?? DBNull.Value);
                        cmd.Parameters.AddWithValue("@Destinacion", (object)destinacion ?? DBNull.Value);
                        // FechaArribo, Manifiesto and MedioTransporte are always sent as DBNull,
                        // so this method never filters on them.
                        cmd.Parameters.AddWithValue("@FechaArribo", DBNull.Value);
                        cmd.Parameters.AddWithValue("@Manifiesto", DBNull.Value);
                        cmd.Parameters.AddWithValue("@MedioTransporte", DBNull.Value);
                        dr = cmd.ExecuteReader();
                        while (dr.Read())
                        {
                            DespachoFull det = loadDespachoFull(dr);
                            filas.Add(det);
                        }
                        return filas;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a cast error while mapping a row, discards the rows read
                // so far and returns null.
                Privenex.Util.Log.Logger.Error("Error:" + ex.Message);
                return null;
            }
            finally
            {
                if (dr != null) dr.Close();
            }
        }

        public List<DespachoFull> selectAll()
        {
            var dr = default(SqlDataReader);
            // The list is created before the try so the catch can return the rows gathered before
            // an error. A failure mid-read gives a partial list, never null.
            List<DespachoFull> filas = new List<DespachoFull>();
            try
            {
                clsSQL conexionSql = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection conn = new SqlConnection(conexionSql.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        conn.Open();
                        cmd.Connection = conn;
                        cmd.CommandType = System.Data.CommandType.Text;
                        // Select * passes whatever columns the table has, and loadDespachoFull
                        // needs every column it names, so a table lacking one throws on the first
                        // row.
                        cmd.CommandText = "Select * from DespachoFull ";
                        cmd.CommandTimeout = 10;
                        dr = cmd.ExecuteReader();
                        while (dr.Read())
                        {
                            DespachoFull det = loadDespachoFull(dr);
                            filas.Add(det);
                        }
                        return filas;
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error(ex.ToString());
                return filas;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Maps the reader's current row into a new DespachoFull. Most columns are checked for
        /// DBNull and left at the property default when NULL; the rest are read unconditionally.
        /// </summary>
        public DespachoFull loadDespachoFull(SqlDataReader dr)
        {
            DespachoFull c = new DespachoFull();
            if (!Convert.IsDBNull(dr["ID"]))
            {
                // Convert.ToInt32 accepts any numeric column type for ID, unlike the float casts
                // below.
                c.ID = Convert.ToInt32(dr["ID"]);
            }
            if (!Convert.IsDBNull(dr["CUIT_DESPACHANTE"]))
            {
                c.CUIT_DESPACHANTE = dr["CUIT_DESPACHANTE"].ToString();
            }
            if (!Convert.IsDBNull(dr["CUIT_IMPOEXPO"]))
            {
                c.CUIT_IMPOEXPO = dr["CUIT_IMPOEXPO"].ToString();
            }
            if (!Convert.IsDBNull(dr["VIA"]))
            {
                c.VIA = dr["VIA"].ToString();
            }
            if (!Convert.IsDBNull(dr["FECHA_OFICIALIZACION"]))
            {
                c.FECHA_OFICIALIZACION = Convert.ToDateTime(dr["FECHA_OFICIALIZACION"]);
            }
            if (!Convert.IsDBNull(dr["CANAL"]))
            {
                c.CANAL = dr["CANAL"].ToString();
            }
            if (!Convert.IsDBNull(dr["VENDEDOR"]))
            {
                c.VENDEDOR = dr["VENDEDOR"].ToString();
            }
            if (!Convert.IsDBNull(dr["FOB"]))
            {
                // (float) is an unboxing cast, so it succeeds only when the column holds a
                // System.Single, that is, a SQL real. A SQL float arrives as a double and throws
                // InvalidCastException. The same holds for FLETE, SEGURO, TOTAL_BULTOS, PESO_BRUTO
                // and PESO_GUIA.
                c.FOB = (float)dr["FOB"];
            }
            if (!Convert.IsDBNull(dr["FOB_MONEDA"]))
            {
                c.FOB_MONEDA = dr["FOB_MONEDA"].ToString();
            }
            if (!Convert.IsDBNull(dr["FLETE"]))
            {
                c.FLETE = (float)dr["FLETE"];
            }
            if (!Convert.IsDBNull(dr["FLETE_MONEDA"]))
            {
                c.FLETE_MONEDA = dr["FLETE_MONEDA"].ToString();
            }
            if (!Convert.IsDBNull(dr["SEGURO"]))
            {
                c.SEGURO = (float)dr["SEGURO"];
            }
            if (!Convert.IsDBNull(dr["SEGURO_MONEDA"]))
            {
                c.SEGURO_MONEDA = dr["SEGURO_MONEDA"].ToString();
            }
            if (!Convert.IsDBNull(dr["AGENTE_TRANSPORTE"]))
            {
                c.AGENTE_TRANSPORTE = dr["AGENTE_TRANSPORTE"].ToString();
            }
            if (!Convert.IsDBNull(dr["NUMERO_TRANSPORTE"]))
            {
                c.NUMERO_TRANSPORTE = dr["NUMERO_TRANSPORTE"].ToString();
            }
            if (!Convert.IsDBNull(dr["DOCUMENTO_TRANSPORTE"]))
            {
                c.DOCUMENTO_TRANSPORTE = dr["DOCUMENTO_TRANSPORTE"].ToString();
            }
            if (!Convert.IsDBNull(dr["TOTAL_BULTOS"]))
            {
                c.TOTAL_BULTOS = (float)dr["TOTAL_BULTOS"];
            }
            if (!Convert.IsDBNull(dr["PESO_BRUTO"]))
            {
                c.PESO_BRUTO = (float)dr["PESO_BRUTO"];
            }
            if (!Convert.IsDBNull(dr["PESO_GUIA"]))
            {
                c.PESO_GUIA = (float)dr["PESO_GUIA"];
            }
            if (!Convert.IsDBNull(dr["UsuarioID"]))
            {
                c.UsuarioID = Convert.ToInt32(dr["UsuarioID"]);
            }
            if (!Convert.IsDBNull(dr["NroDespacho"])) c.NroDespacho = dr["NroDespacho"].ToString();
            if (!Convert.IsDBNull(dr["CondicionVenta"])) c.CondicionVenta = dr["CondicionVenta"].ToString();
            if (!Convert.IsDBNull(dr["DescripcionCondicionVenta"])) c.DescripcionCondicionVenta = dr["DescripcionCondicionVenta"].ToString();
            if (!Convert.IsDBNull(dr["Estado"])) c.Estado = dr["Estado"].ToString();
            if (!Convert.IsDBNull(dr["Subregimen"])) c.Subregimen = dr["Subregimen"].ToString();
            if (!Convert.IsDBNull(dr["FechaVencimiento"])) c.FechaVencimiento = Convert.ToDateTime(dr["FechaVencimiento"]);
            // Destinacion is read without a DBNull check. DBNull.ToString() returns an empty
            // string, so a NULL becomes "" rather than null.
            c.Destinacion = dr["Destinacion"].ToString();
            // FechaArribo goes through ToString and DateTime.Parse, both using the current
            // culture, so the value travels as text before becoming a DateTime.
            if (!Convert.IsDBNull(dr["FechaArribo"])) c.FechaArribo =   DateTime.Parse(dr["FechaArribo"].ToString());                
            // Manifiesto, MedioTransporte and MotivoDeAnulacion, like Destinacion, turn a NULL
            // into an empty string.
            c.Manifiesto = dr["Manifiesto"].ToString();
            c.MedioTransporte = dr["MedioTransporte"].ToString();
            c.MotivoDeAnulacion = dr["MotivoDeAnulacion"].ToString();
            // Tipo has no DBNull check, and Convert.ToInt32 needs a value, so every row must carry
            // a Tipo.
            c.Tipo = Convert.ToInt32(dr["Tipo"]);
            // VencimientoTemporal, unlike FechaVencimiento, is parsed from its text form, again
            // with the current culture.
            if (!Convert.IsDBNull(dr["VencimientoTemporal"])) c.VencimientoTemporal = DateTime.Parse(dr["VencimientoTemporal"].ToString());
            return c;
        }
    }
}
