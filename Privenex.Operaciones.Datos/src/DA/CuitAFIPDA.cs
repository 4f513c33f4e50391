/*
 * Reads and writes CUIT records (ID, CUIT, Descripcion, UsuarioID) through stored procedures,
 * using two separate access styles. The Spanish-named methods use the clsSQL helper from
 * ConnectionFactory. They call InicializarParametros, add parameters, call LlamarStoredProcedure
 * and read rows from con.DataSet.Tables[0], and any exception reaches the caller. The
 * English-named methods take only the ConnectionString from that helper and open their own
 * SqlConnection and SqlCommand in using blocks with a ten-second timeout. They catch every
 * exception, log its message through MyLog and return a sentinel instead (-1, null or true).
 * LlenarObjeto maps rows for the first style, while the second style maps them inline with DBNull
 * checks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.SqlServer.Server;
using BaseDatos;
using System.Data.SqlClient;
using Privenex.Util.Log;
using Privenex.Operaciones.Modelo;
namespace Privenex.Operaciones.Datos.DA
{
    /// <summary>
    /// Has no fields; each method fetches its connection helper from ConnectionFactory at call time
    /// and keeps nothing between calls.
    /// </summary>
    public class CuitAFIPDA
    {

        /// <summary>
        /// Returns one CuitAFIP per row of the first result table, in the order the procedure
        /// returns them. The nullable EmpresaID is passed as given, and an empty table gives an
        /// empty list, not null.
        /// </summary>
        public List<Modelo.CuitAFIP> Seleccionar(int? EmpresaID)
        {
            // The order here is initialize, add parameters, call the procedure, then read
            // con.DataSet. Every clsSQL-based method in this class follows the same sequence.
            clsSQL con = ConnectionFactory.getInstancia.getConnection();
            con.InicializarParametros();
            con.AgregarParametro("EmpresaID", EmpresaID, ParameterDirection.Input);
            con.LlamarStoredProcedure("SeleccionarCuitsAFIP");

            List<Modelo.CuitAFIP> lista = new List<Modelo.CuitAFIP>();


            // Each row goes through LlenarObjeto, so a row with a NULL ID or UsuarioID makes
            // int.Parse throw and the whole call fails without returning a partial list.
            foreach (DataRow fila in con.DataSet.Tables[0].Rows)
            {
                lista.Add(LlenarObjeto(fila));
            }

            return lista;
        }

        /// <summary>
        /// Only the first row of the first table is used; null means the procedure returned no row.
        /// </summary>
        public Modelo.CuitAFIP SeleccionarPorID(int ID)
        {
            clsSQL con = ConnectionFactory.getInstancia.getConnection();
            con.InicializarParametros();
            con.AgregarParametro("ID", ID, ParameterDirection.Input);
            con.LlamarStoredProcedure("SeleccionarCuitAFIP");

            if (con.DataSet.Tables[0].Rows.Count > 0)
            {
                return LlenarObjeto(con.DataSet.Tables[0].Rows[0]);
            }
            return null;
        }

        /// <summary>
        /// Maps rows exactly as Seleccionar does but filters by CUIT and Nombre. The procedure's
        /// rows must still carry the Descripcion, ID and UsuarioID columns that LlenarObjeto reads.
        /// </summary>
        public List<Modelo.CuitAFIP> SeleccionarComboBox(string CUIT, string Nombre)
        {
            clsSQL con = ConnectionFactory.getInstancia.getConnection();
            con.InicializarParametros();
            con.AgregarParametro("CUIT", CUIT, ParameterDirection.Input);
            con.AgregarParametro("Nombre", Nombre, ParameterDirection.Input);
            con.LlamarStoredProcedure("SeleccionarCuitsAFIPComboBox");

            List<Modelo.CuitAFIP> lista = new List<Modelo.CuitAFIP>();


            foreach (DataRow fila in con.DataSet.Tables[0].Rows)
            {
                lista.Add(LlenarObjeto(fila));
            }

            return lista;
        }

        /// <summary>
        /// Creates a record from plain values. The text is sent as the Nombre parameter, while the
        /// reads expose it as Descripcion. Nothing is returned, so the new ID is not available
        /// here; insert(CuitAFIP) is the variant that hands it back.
        /// </summary>
        public void Insertar(string Cuit, string Nombre, int UsuarioID)
        {

            clsSQL con = ConnectionFactory.getInstancia.getConnection();
            con.InicializarParametros();
            con.AgregarParametro("Cuit", Cuit, ParameterDirection.Input);
            con.AgregarParametro("Nombre", Nombre, ParameterDirection.Input);
            con.AgregarParametro("UsuarioID", UsuarioID, ParameterDirection.Input);
            con.LlamarStoredProcedure("InsertarCuitAFIP");

        }

        /// <summary>
        /// Deletes by ID with no result and no catch, so a procedure or connection error surfaces
        /// as an exception.
        /// </summary>
        public void Eliminar(int ID)
        {
            clsSQL con = ConnectionFactory.getInstancia.getConnection();
            con.InicializarParametros();
            con.AgregarParametro("ID", ID, ParameterDirection.Input);

            con.LlamarStoredProcedure("EliminarCuitAFIP");

        }

        /// <summary>
        /// Updates the record with the given ID. As in Insertar, the text is sent as Nombre, and
        /// failures are thrown rather than logged.
        /// </summary>
        public void Modificar(int ID, string Cuit, string Nombre, int UsuarioID)
        {

            clsSQL con = ConnectionFactory.getInstancia.getConnection();
            con.InicializarParametros();
            con.AgregarParametro("ID", ID, ParameterDirection.Input);
            con.AgregarParametro("Cuit", Cuit, ParameterDirection.Input);
            con.AgregarParametro("Nombre", Nombre, ParameterDirection.Input);
            con.AgregarParametro("UsuarioID", UsuarioID, ParameterDirection.Input);
            con.LlamarStoredProcedure("ModificarCuitAFIP");

        }

        /// <summary>
        /// Maps one DataRow to a CuitAFIP. The string columns go through ToString, so a NULL string
        /// column does not stay null. The two integer columns are parsed from their text, so a NULL
        /// or non-numeric value throws FormatException from int.Parse, which is not caught here.
        /// </summary>
        private Modelo.CuitAFIP LlenarObjeto(DataRow Fila)
        {
            Modelo.CuitAFIP Retorno = new Modelo.CuitAFIP();
            Retorno.CUIT = Fila["CUIT"].ToString();
            Retorno.Descripcion = Fila["Descripcion"].ToString();
            Retorno.ID = int.Parse(Fila["ID"].ToString());
            Retorno.UsuarioID = int.Parse(Fila["UsuarioID"].ToString());
            return Retorno;
        }

        /// <summary>
        /// Inserts the record and, on success, writes the new ID back into the passed object and
        /// returns it. Any failure returns -1 and leaves cuitafip.ID untouched, because the
        /// assignment is the last step.
        /// </summary>
        public int insert(Modelo.CuitAFIP cuitafip)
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
                        cmd.CommandText = "sp_CuitAFIPInsert";
                        cmd.CommandTimeout = 10;
                        // @ID is output-only: the procedure supplies the new key, so any ID
                        // already set on cuitafip is never sent.
                        SqlParameter idParam = cmd.Parameters.Add("@ID", System.Data.SqlDbType.Int);
                        idParam.Direction = ParameterDirection.Output;
                        cmd.Parameters.AddWithValue("@CUIT", cuitafip.CUIT);
                        cmd.Parameters.AddWithValue("@Descripcion", cuitafip.Descripcion);
                        cmd.Parameters.AddWithValue("@UsuarioID", cuitafip.UsuarioID);
                        // The procedure's RETURN value is captured apart from @ID. Only a positive
                        // value is treated as failure, so 0 or a negative code counts as success.
                        SqlParameter returnParam = cmd.Parameters.Add("@Return", System.Data.SqlDbType.Int);
                        returnParam.Direction = ParameterDirection.ReturnValue;
                        cmd.ExecuteNonQuery();
                        // Example: RETURN 1 logs and yields -1. RETURN 0 with @ID set to 42 stores
                        // 42 in cuitafip.ID and returns 42. If @ID comes back NULL,
                        // Convert.ToInt32 throws on DBNull and the catch returns -1.
                        if (Convert.ToInt32(returnParam.Value) > 0)
                        {
                            MyLog.getLog().Error("Error");
                            return -1;
                        }
                        cuitafip.ID = Convert.ToInt32(idParam.Value);
                        return cuitafip.ID;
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
        /// Updates the record keyed by cuitafip.ID. It returns the affected-row count that
        /// ExecuteNonQuery reports, or -1 when an exception is caught and logged.
        /// </summary>
        public int update(Modelo.CuitAFIP cuitafip)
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
                        cmd.CommandText = "sp_CuitAFIPUpdate";
                        cmd.CommandTimeout = 10;
                        cmd.Parameters.AddWithValue("@ID", cuitafip.ID);
                        cmd.Parameters.AddWithValue("@CUIT", cuitafip.CUIT);
                        cmd.Parameters.AddWithValue("@Descripcion", cuitafip.Descripcion);
                        cmd.Parameters.AddWithValue("@UsuarioID", cuitafip.UsuarioID);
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
        /// Runs a filtered load that always sends all four values, including 0 for id and
        /// usuarioid; how those values filter is left to the procedure. It returns an empty list
        /// when nothing matches and null only when an exception was caught, so callers must check
        /// for null before iterating.
        /// </summary>
        public List<Modelo.CuitAFIP> SelectBy(int id, string cuit, string descripcion, int usuarioid)
        {
            // Declared outside the using blocks so that the finally can close it whether the
            // method returns normally or through the catch.
            SqlDataReader reader = null;
            try
            {
                clsSQL con = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection conn = new SqlConnection(con.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        conn.Open();
                        List<Modelo.CuitAFIP> returnList = new List<Modelo.CuitAFIP>();
                        cmd.Connection = conn;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandText = "sp_CuitAFIPLoadDynamically";
                        cmd.CommandTimeout = 10;
                        cmd.Parameters.AddWithValue("@ID", id);
                        cmd.Parameters.AddWithValue("@CUIT", cuit);
                        cmd.Parameters.AddWithValue("@Descripcion", descripcion);
                        cmd.Parameters.AddWithValue("@UsuarioID", usuarioid);

                        reader = cmd.ExecuteReader();
                        while (reader.Read())
                        {
                            Modelo.CuitAFIP cuitafip = new Modelo.CuitAFIP();
                            // Each column is checked for DBNull before conversion. A NULL leaves
                            // the property at CuitAFIP's default instead of throwing, as
                            // LlenarObjeto would.
                            if (!Convert.IsDBNull(reader["ID"]))
                            {
                                cuitafip.ID = Convert.ToInt32(reader["ID"]);
                            }
                            if (!Convert.IsDBNull(reader["CUIT"]))
                            {
                                cuitafip.CUIT = reader["CUIT"].ToString();
                            }
                            if (!Convert.IsDBNull(reader["Descripcion"]))
                            {
                                cuitafip.Descripcion = reader["Descripcion"].ToString();
                            }
                            if (!Convert.IsDBNull(reader["UsuarioID"]))
                            {
                                cuitafip.UsuarioID = Convert.ToInt32(reader["UsuarioID"]);
                            }
                            returnList.Add(cuitafip);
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
        /// Uses the same null-checked row mapping as SelectBy, without filters. Null again signals
        /// a caught exception, which differs from an empty list.
        /// </summary>
        public List<Modelo.CuitAFIP> SelectAll()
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
                        List<Modelo.CuitAFIP> returnList = new List<Modelo.CuitAFIP>();
                        cmd.Connection = conn;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandText = "sp_CuitAFIPLoadAll";
                        cmd.CommandTimeout = 10;

                        reader = cmd.ExecuteReader();
                        while (reader.Read())
                        {
                            Modelo.CuitAFIP cuitafip = new Modelo.CuitAFIP();
                            if (!Convert.IsDBNull(reader["ID"]))
                            {
                                cuitafip.ID = Convert.ToInt32(reader["ID"]);
                            }
                            if (!Convert.IsDBNull(reader["CUIT"]))
                            {
                                cuitafip.CUIT = reader["CUIT"].ToString();
                            }
                            if (!Convert.IsDBNull(reader["Descripcion"]))
                            {
                                cuitafip.Descripcion = reader["Descripcion"].ToString();
                            }
                            if (!Convert.IsDBNull(reader["UsuarioID"]))
                            {
                                cuitafip.UsuarioID = Convert.ToInt32(reader["UsuarioID"]);
                            }
                            returnList.Add(cuitafip);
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
        /// Returns the ExecuteNonQuery count for the delete, or -1 after logging a caught
        /// exception.
        /// </summary>
        public int DeleteById(int id)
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
                        cmd.CommandText = "sp_CuitAFIPDelete";
                        cmd.CommandTimeout = 10;
                        cmd.Parameters.AddWithValue("@ID", id);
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
        /// Returns only the first row the procedure yields. It returns null when there is no row
        /// and also after a caught exception, so the caller sees both cases the same way.
        /// </summary>
        public Modelo.CuitAFIP CuitAFIPSelectById(int id)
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
                        cmd.CommandText = "sp_CuitAFIPLoadByPrimaryKey";
                        cmd.CommandTimeout = 10;
                        cmd.Parameters.AddWithValue("@ID", id);
                        reader = cmd.ExecuteReader();
                        if (reader.Read())
                        {
                            Modelo.CuitAFIP cuitafip = new Modelo.CuitAFIP();
                            if (!Convert.IsDBNull(reader["ID"]))
                            {
                                cuitafip.ID = Convert.ToInt32(reader["ID"]);
                            }
                            if (!Convert.IsDBNull(reader["CUIT"]))
                            {
                                cuitafip.CUIT = reader["CUIT"].ToString();
                            }
                            if (!Convert.IsDBNull(reader["Descripcion"]))
                            {
                                cuitafip.Descripcion = reader["Descripcion"].ToString();
                            }
                            if (!Convert.IsDBNull(reader["UsuarioID"]))
                            {
                                cuitafip.UsuarioID = Convert.ToInt32(reader["UsuarioID"]);
                            }
                            return cuitafip;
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
        /// Shares sp_CuitAFIPLoadByPrimaryKey with CuitAFIPSelectById but only checks whether a
        /// first row exists, without reading its columns.
        /// </summary>
        public bool ExistById(int id)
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
                        cmd.CommandText = "sp_CuitAFIPLoadByPrimaryKey";
                        cmd.CommandTimeout = 10;
                        cmd.Parameters.AddWithValue("@ID", id);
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
                // Any caught exception is logged and reported as true, the same value as a found
                // row.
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
