/*
 * Reads and writes Despachante records through stored procedures. A record is identified by the
 * string CUIT_DESPACHANTE rather than by a numeric ID. The two selection methods with Spanish
 * names use the clsSQL helper from ConnectionFactory, map only CUIT_DESPACHANTE and NOMBRE, and
 * let exceptions propagate. The lowercase CRUD methods take only the ConnectionString from that
 * helper and open their own SqlConnection and SqlCommand in using blocks with a ten-second
 * timeout. They catch every exception, log it through MyLog and return -1, null or true instead.
 * Those methods map columns inline with DBNull checks, as CuitAFIPDA's English-named methods do.
 */
using Privenex.Util.Log;
using BaseDatos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Privenex.Operaciones.Modelo;
namespace Privenex.Operaciones.Datos.DA
{
    /// <summary>
    /// Has no fields; each call fetches the connection helper from ConnectionFactory and keeps
    /// nothing afterwards.
    /// </summary>
    public class DespachantesDA
    {
        /// <summary>
        /// Fills only CUIT_DESPACHANTE and NOMBRE and leaves UsuarioID at its default. A NULL in
        /// either column is converted by ToString rather than kept as null, and an empty result
        /// gives an empty list.
        /// </summary>
        public List<Modelo.Despachante> SeleccionarComboBox(string CUIT, string Nombre)
        {
            clsSQL con = ConnectionFactory.getInstancia.getConnection();
            con.InicializarParametros();
            con.AgregarParametro("CUIT", CUIT, ParameterDirection.Input);
            con.AgregarParametro("Nombre", Nombre, ParameterDirection.Input);
            con.LlamarStoredProcedure("SeleccionarDespachantesComboBox");

            List<Modelo.Despachante> lista = new List<Modelo.Despachante>();

            // Rows are read from the first table of con.DataSet after LlamarStoredProcedure, in
            // the same order of calls as the other clsSQL-based methods.
            foreach (DataRow fila in con.DataSet.Tables[0].Rows)
            {
                Modelo.Despachante d = new Modelo.Despachante();
                d.CUIT_DESPACHANTE = fila["CUIT_DESPACHANTE"].ToString();
                d.NOMBRE = fila["NOMBRE"].ToString();
                lista.Add(d);
            }

            return lista;
        }

        /// <summary>
        /// Uses the same two-column mapping as SeleccionarComboBox, filtered by EmpresaID.
        /// EmpresaID is a non-nullable int here, unlike in CuitAFIPDA.Seleccionar, and exceptions
        /// are not caught.
        /// </summary>
        public List<Modelo.Despachante> SeleccionarPorEmpresa(int EmpresaID)
        {
            clsSQL con = ConnectionFactory.getInstancia.getConnection();
            con.InicializarParametros();
            con.AgregarParametro("EmpresaID", EmpresaID, ParameterDirection.Input);
            con.LlamarStoredProcedure("SeleccionarDespachantesPorEmpresa");

            List<Modelo.Despachante> lista = new List<Modelo.Despachante>();

            foreach (DataRow fila in con.DataSet.Tables[0].Rows)
            {
                Modelo.Despachante d = new Modelo.Despachante();
                d.CUIT_DESPACHANTE = fila["CUIT_DESPACHANTE"].ToString();
                d.NOMBRE = fila["NOMBRE"].ToString();
                lista.Add(d);
            }

            return lista;
        }

        /// <summary>
        /// Inserts the record without an output key parameter; the key is the CUIT_DESPACHANTE the
        /// caller supplies, which deleteById and selectById use for lookups. It returns the
        /// procedure's RETURN value when that value is zero or negative, and -1 when it is positive
        /// or an exception is caught.
        /// </summary>
        public int insert(Modelo.Despachante despachante)
        {
            try
            {
                clsSQL con = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection conn = new SqlConnection(con.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        conn.Open();
                        cmd.Connection = conn;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandText = "sp_DespachanteInsert";
                        cmd.CommandTimeout = 10;
                        cmd.Parameters.AddWithValue("@CUIT_DESPACHANTE", despachante.CUIT_DESPACHANTE);
                        cmd.Parameters.AddWithValue("@NOMBRE", despachante.NOMBRE);
                        cmd.Parameters.AddWithValue("@UsuarioID", despachante.UsuarioID);
                        // Only the procedure's RETURN value is read back; ExecuteNonQuery's row
                        // count is ignored here.
                        SqlParameter returnParam = cmd.Parameters.Add("@Return", System.Data.SqlDbType.Int);
                        returnParam.Direction = ParameterDirection.ReturnValue;
                        cmd.ExecuteNonQuery();
                        // Example: RETURN 2 logs and yields -1, RETURN 0 yields 0, and RETURN -3
                        // yields -3. A negative code therefore reaches the caller, and a -1 code
                        // looks the same as a caught exception.
                        if (Convert.ToInt32(returnParam.Value) > 0)
                        {
                            MyLog.getLog().Error("El valor retornado no se poudo convertir a entero.");
                            return -1;
                        }
                        else
                        {
                            return Convert.ToInt32(returnParam.Value);
                        } 
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error("Error:" + ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// Sends no separate key parameter; the procedure receives CUIT_DESPACHANTE together with
        /// NOMBRE and UsuarioID. It returns the ExecuteNonQuery count, or -1 after a caught
        /// exception.
        /// </summary>
        public int update(Modelo.Despachante despachante)
        {
            try
            {
                clsSQL con = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection conn = new SqlConnection(con.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        conn.Open();
                        cmd.Connection = conn;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandText = "sp_DespachanteUpdate";
                        cmd.CommandTimeout = 10;
                        cmd.Parameters.AddWithValue("@CUIT_DESPACHANTE", despachante.CUIT_DESPACHANTE);
                        cmd.Parameters.AddWithValue("@NOMBRE", despachante.NOMBRE);
                        cmd.Parameters.AddWithValue("@UsuarioID", despachante.UsuarioID);
                        return cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error("Error:" + ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// Always sends all three filters, even when they are null or zero; the procedure decides
        /// how they apply. An empty list means no match, while null means an exception was caught
        /// and logged.
        /// </summary>
        public List<Modelo.Despachante> selectBy(string cuit_despachante, string nombre, int usuarioid)
        {
            // Declared outside the using blocks so that the finally can close it on both the
            // return path and the catch path.
            SqlDataReader reader = null;
            try
            {
                clsSQL con = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection conn = new SqlConnection(con.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        conn.Open();
                        List<Modelo.Despachante> returnList = new List<Modelo.Despachante>();
                        cmd.Connection = conn;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandText = "sp_DespachanteLoadDynamically";
                        cmd.CommandTimeout = 10;
                        cmd.Parameters.AddWithValue("@CUIT_DESPACHANTE", cuit_despachante);
                        cmd.Parameters.AddWithValue("@NOMBRE", nombre);
                        cmd.Parameters.AddWithValue("@UsuarioID", usuarioid);

                        reader = cmd.ExecuteReader();
                        while (reader.Read())
                        {
                            Modelo.Despachante despachante = new Modelo.Despachante();
                            // Each column is checked for DBNull first. A NULL therefore leaves the
                            // property at its default instead of turning into a string or making
                            // Convert.ToInt32 throw.
                            if (!Convert.IsDBNull(reader["CUIT_DESPACHANTE"]))
                            {
                                despachante.CUIT_DESPACHANTE = reader["CUIT_DESPACHANTE"].ToString();
                            }
                            if (!Convert.IsDBNull(reader["NOMBRE"]))
                            {
                                despachante.NOMBRE = reader["NOMBRE"].ToString();
                            }
                            if (!Convert.IsDBNull(reader["UsuarioID"]))
                            {
                                despachante.UsuarioID = Convert.ToInt32(reader["UsuarioID"]);
                            }
                            returnList.Add(despachante);
                        }
                        return returnList;
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error("Error:" + ex.Message);
                return null;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Loads every row with the same null-checked mapping as selectBy; as there, null signals a
        /// caught exception, which differs from an empty table.
        /// </summary>
        public List<Modelo.Despachante> selectall()
        {
            SqlDataReader reader = null;
            try
            {
                clsSQL con = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection conn = new SqlConnection(con.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        conn.Open();
                        List<Modelo.Despachante> returnList = new List<Modelo.Despachante>();
                        cmd.Connection = conn;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandText = "sp_DespachanteLoadAll";
                        cmd.CommandTimeout = 10;

                        reader = cmd.ExecuteReader();
                        while (reader.Read())
                        {
                            Modelo.Despachante despachante = new Modelo.Despachante();
                            if (!Convert.IsDBNull(reader["CUIT_DESPACHANTE"]))
                            {
                                despachante.CUIT_DESPACHANTE = reader["CUIT_DESPACHANTE"].ToString();
                            }
                            if (!Convert.IsDBNull(reader["NOMBRE"]))
                            {
                                despachante.NOMBRE = reader["NOMBRE"].ToString();
                            }
                            if (!Convert.IsDBNull(reader["UsuarioID"]))
                            {
                                despachante.UsuarioID = Convert.ToInt32(reader["UsuarioID"]);
                            }
                            returnList.Add(despachante);
                        }
                        return returnList;
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error("Error:" + ex.Message);
                return null;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Deletes by the CUIT_DESPACHANTE string, which serves as the key. It returns the
        /// ExecuteNonQuery count, or -1 after a caught exception.
        /// </summary>
        public int deleteById(string cuit_despachante)
        {
            try
            {
                clsSQL con = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection conn = new SqlConnection(con.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        conn.Open();
                        cmd.Connection = conn;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandText = "sp_DespachanteDelete";
                        cmd.CommandTimeout = 10;
                        cmd.Parameters.AddWithValue("@CUIT_DESPACHANTE", cuit_despachante);
                        return cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error("Error:" + ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// Returns the first row only. It returns null both when no row matches and when an
        /// exception is caught.
        /// </summary>
        public Modelo.Despachante selectById(string cuit_despachante)
        {
            SqlDataReader reader = null;
            try
            {
                clsSQL con = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection conn = new SqlConnection(con.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        conn.Open();
                        cmd.Connection = conn;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandText = "sp_DespachanteLoadByPrimaryKey";
                        cmd.CommandTimeout = 10;
                        cmd.Parameters.AddWithValue("@CUIT_DESPACHANTE", cuit_despachante);
                        reader = cmd.ExecuteReader();
                        if (reader.Read())
                        {
                            Modelo.Despachante despachante = new Modelo.Despachante();
                            if (!Convert.IsDBNull(reader["CUIT_DESPACHANTE"]))
                            {
                                despachante.CUIT_DESPACHANTE = reader["CUIT_DESPACHANTE"].ToString();
                            }
                            if (!Convert.IsDBNull(reader["NOMBRE"]))
                            {
                                despachante.NOMBRE = reader["NOMBRE"].ToString();
                            }
                            if (!Convert.IsDBNull(reader["UsuarioID"]))
                            {
                                despachante.UsuarioID = Convert.ToInt32(reader["UsuarioID"]);
                            }
                            return despachante;
                        }
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error("Error:" + ex.Message);
                return null;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Calls the same load procedure as selectById and only checks whether a first row exists,
        /// without reading it.
        /// </summary>
        public bool existById(string cuit_despachante)
        {
            SqlDataReader reader = null;
            try
            {
                clsSQL con = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection conn = new SqlConnection(con.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        conn.Open();
                        cmd.Connection = conn;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandText = "sp_DespachanteLoadByPrimaryKey";
                        cmd.CommandTimeout = 10;
                        cmd.Parameters.AddWithValue("@CUIT_DESPACHANTE", cuit_despachante);
                        reader = cmd.ExecuteReader();
                        if (reader.Read())
                        {
                            return true;
                        }
                        else
                        {

                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A caught exception is logged and reported as true, the same answer as for an
                // existing row.
                MyLog.getLog().Error("Error:" + ex.Message);
                return true;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }
    }
}
