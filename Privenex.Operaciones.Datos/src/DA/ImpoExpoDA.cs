/*
 * Reads and writes ImpoExpo records (a CUIT_IMPOEXPO, a NOMBRE, an owning UsuarioID and a numeric
 * ID) through stored procedures, using two different access styles. The first group of methods
 * opens its own SqlConnection from the connection string that ConnectionFactory supplies and
 * builds a SqlCommand with a 10-second timeout. That group turns every exception into a logged
 * sentinel: -1 for writes, null for reads and true for the existence check. The second group
 * drives the clsSQL object directly: it resets the parameters, adds inputs, calls
 * LlamarStoredProcedure and reads rows from DB.DataSet.Tables[0]. Apart from Eliminar, which logs
 * and rethrows, the second group catches nothing, and its rows are mapped by LlenarObjetoImpoExpo,
 * while the first group maps reader columns inline.
 */
using Privenex.Operaciones.Modelo;
using Privenex.Operaciones.Modelo.Vistas;
using BaseDatos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Privenex.Util.Log;

namespace Privenex.Operaciones.Datos.DA
{
    /// <summary>
    /// Holds no fields; every method fetches its own clsSQL from ConnectionFactory, so no state is
    /// carried from one call to the next inside this class.
    /// </summary>
    public class ImpoExpoDA
    {
        /// <summary>
        /// Inserts the record and, on success, writes the new key back into impoexpo.ID as well as
        /// returning it; returns -1 when the procedure's return value is positive or when any
        /// exception occurs.
        /// </summary>
        public int ImpoExpoInsert(ImpoExpo impoexpo)
        {

            try
            {
                clsSQL DB = ConnectionFactory.getInstancia.getConnection();

                using (SqlConnection conexion = new SqlConnection(DB.ConnectionString))
                {
                    using (SqlCommand comando = new SqlCommand())
                    {
                        // The connection is opened before the command is bound to it; both are
                        // disposed by the using blocks even when an early return or an exception
                        // leaves the method.
                        conexion.Open();
                        comando.Connection = conexion;
                        comando.CommandType = CommandType.StoredProcedure;
                        comando.CommandText = "sp_ImpoExpoInsert";
                        comando.CommandTimeout = 10;

                        comando.Parameters.AddWithValue("@CUIT_IMPOEXPO", impoexpo.CUIT_IMPOEXPO);
                        comando.Parameters.AddWithValue("@NOMBRE", impoexpo.NOMBRE);
                        comando.Parameters.AddWithValue("@UsuarioID", impoexpo.UsuarioID);
                        // @ID is filled by the procedure and can only be read after
                        // ExecuteNonQuery has completed.
                        SqlParameter paramID = comando.Parameters.Add("@ID", SqlDbType.Int);
                        paramID.Direction = ParameterDirection.Output;
                        // @Return captures the procedure's RETURN value; the code treats any
                        // positive value as failure and zero or a negative value as success.
                        SqlParameter returnParam = comando.Parameters.Add("@Return", SqlDbType.Int);
                        returnParam.Direction = ParameterDirection.ReturnValue;
                        comando.ExecuteNonQuery();
                        // Example: RETURN 0 with @ID = 57 sets impoexpo.ID to 57 and returns 57;
                        // RETURN 1 logs and returns -1 without touching impoexpo.ID.
                        if (Convert.ToInt32(returnParam.Value) > 0)
                        {
                            MyLog.getLog().Error("Error");
                            return -1;
                        }
                        else
                        {
                            impoexpo.ID = Convert.ToInt32(paramID.Value);
                            return impoexpo.ID;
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
        /// Updates the row identified by impoexpo.ID with its CUIT, NOMBRE and UsuarioID; returns
        /// the affected-row count reported by ExecuteNonQuery, or -1 after logging an exception.
        /// </summary>
        public int ImpoExpoUpDate(ImpoExpo impoexpo)
        {

            try
            {
                clsSQL DB = ConnectionFactory.getInstancia.getConnection();

                using (SqlConnection conexion = new SqlConnection(DB.ConnectionString))
                {
                    using (SqlCommand comando = new SqlCommand())
                    {
                        conexion.Open();
                        comando.Connection = conexion;
                        comando.CommandType = CommandType.StoredProcedure;
                        comando.CommandText = "sp_ImpoExpoUpdate";
                        comando.CommandTimeout = 10;

                        comando.Parameters.AddWithValue("@CUIT_IMPOEXPO", impoexpo.CUIT_IMPOEXPO);
                        comando.Parameters.AddWithValue("@NOMBRE", impoexpo.NOMBRE);
                        comando.Parameters.AddWithValue("@UsuarioID", impoexpo.UsuarioID);
                        comando.Parameters.AddWithValue("@ID", impoexpo.ID);

                        return comando.ExecuteNonQuery();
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
        /// Passes all four filter values to the procedure unchanged, so the procedure decides how
        /// blank or zero values are treated. Returns an empty list when no row matches and null
        /// when an exception has been logged, so callers must check for null before iterating.
        /// </summary>
        public List<ImpoExpo> SelectBy(string cuit_impoexpo, string nombre, int usuarioid, int id)
        {

            // Declared outside the try so that the finally block can close it whatever path the
            // method takes.
            SqlDataReader Reader = null;
            try
            {
                clsSQL DB = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection conexion = new SqlConnection(DB.ConnectionString))
                {
                    using (SqlCommand comando = new SqlCommand())
                    {
                        conexion.Open();
                        List<ImpoExpo> lista = new List<ImpoExpo>();
                        comando.Connection = conexion;
                        comando.CommandType = CommandType.StoredProcedure;
                        comando.CommandText = "sp_ImpoExpoLoadDynamically";
                        comando.CommandTimeout = 10;

                        comando.Parameters.AddWithValue("@CUIT_IMPOEXPO", cuit_impoexpo);
                        comando.Parameters.AddWithValue("@NOMBRE", nombre);
                        comando.Parameters.AddWithValue("@UsuarioID", usuarioid);
                        comando.Parameters.AddWithValue("@ID", id);

                        Reader = comando.ExecuteReader();

                        while (Reader.Read())
                        {
                            ImpoExpo item = new ImpoExpo();
                            // A column holding DBNull is skipped, leaving that property at
                            // whatever value a new ImpoExpo starts with.
                            if (!Convert.IsDBNull(Reader["CUIT_IMPOEXPO"])) { item.CUIT_IMPOEXPO = Reader["CUIT_IMPOEXPO"].ToString(); }
                            if (!Convert.IsDBNull(Reader["NOMBRE"])) { item.NOMBRE = Reader["NOMBRE"].ToString(); }
                            if (!Convert.IsDBNull(Reader["UsuarioID"])) { item.UsuarioID = Convert.ToInt32(Reader["UsuarioID"]); }
                            if (!Convert.IsDBNull(Reader["ID"])) { item.ID = Convert.ToInt32(Reader["ID"]); }

                            lista.Add(item);
                        }
                        return lista;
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
                // Reader is still null if the failure happened before ExecuteReader, which is why
                // it is checked.
                if (Reader != null)
                    Reader.Close();
            }
        }

        /// <summary>
        /// Same mapping and error handling as SelectBy but with no parameters: every row the
        /// procedure returns becomes one ImpoExpo, in the order the procedure returns them.
        /// </summary>
        public List<ImpoExpo> SelectAll()
        {

            SqlDataReader Reader = null;
            try
            {
                clsSQL DB = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection conexion = new SqlConnection(DB.ConnectionString))
                {
                    using (SqlCommand comando = new SqlCommand())
                    {
                        conexion.Open();
                        List<ImpoExpo> lista = new List<ImpoExpo>();
                        comando.Connection = conexion;
                        comando.CommandType = CommandType.StoredProcedure;
                        comando.CommandText = "sp_ImpoExpoLoadAll";
                        comando.CommandTimeout = 10;


                        Reader = comando.ExecuteReader();

                        while (Reader.Read())
                        {
                            ImpoExpo item = new ImpoExpo();
                            if (!Convert.IsDBNull(Reader["CUIT_IMPOEXPO"])) { item.CUIT_IMPOEXPO = Reader["CUIT_IMPOEXPO"].ToString(); }
                            if (!Convert.IsDBNull(Reader["NOMBRE"])) { item.NOMBRE = Reader["NOMBRE"].ToString(); }
                            if (!Convert.IsDBNull(Reader["UsuarioID"])) { item.UsuarioID = Convert.ToInt32(Reader["UsuarioID"]); }
                            if (!Convert.IsDBNull(Reader["ID"])) { item.ID = Convert.ToInt32(Reader["ID"]); }

                            lista.Add(item);
                        }
                        return lista;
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
                if (Reader != null)
                    Reader.Close();
            }
        }

        /// <summary>
        /// Deletes by the CUIT and UsuarioID pair rather than by ID; returns the affected-row count
        /// reported by ExecuteNonQuery, or -1 after logging an exception.
        /// </summary>
        public int ImpoExpoDeleteById(string cuit_impoexpo, int usuarioid)
        {

            try
            {
                clsSQL DB = ConnectionFactory.getInstancia.getConnection();

                using (SqlConnection conexion = new SqlConnection(DB.ConnectionString))
                {
                    using (SqlCommand comando = new SqlCommand())
                    {
                        conexion.Open();
                        comando.Connection = conexion;
                        comando.CommandType = CommandType.StoredProcedure;
                        comando.CommandText = "sp_ImpoExpoDelete";
                        comando.CommandTimeout = 10;

                        comando.Parameters.AddWithValue("@CUIT_IMPOEXPO", cuit_impoexpo);
                        comando.Parameters.AddWithValue("@UsuarioID", usuarioid);

                        return comando.ExecuteNonQuery();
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
        /// Uses the CUIT and UsuarioID pair as the key and maps only the first row. Returns null
        /// both when no row exists and when an exception has been logged, so the caller sees the
        /// two cases as the same.
        /// </summary>
        public ImpoExpo ImpoExpoSelectById(string cuit_impoexpo, int usuarioid)
        {

            SqlDataReader Reader = null;
            try
            {
                clsSQL DB = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection conexion = new SqlConnection(DB.ConnectionString))
                {
                    using (SqlCommand comando = new SqlCommand())
                    {
                        conexion.Open();
                        comando.Connection = conexion;
                        comando.CommandType = CommandType.StoredProcedure;
                        comando.CommandText = "sp_ImpoExpoLoadByPrimaryKey";
                        comando.CommandTimeout = 10;

                        comando.Parameters.AddWithValue("@CUIT_IMPOEXPO", cuit_impoexpo);
                        comando.Parameters.AddWithValue("@UsuarioID", usuarioid);

                        Reader = comando.ExecuteReader();

                        if (Reader.Read())
                        {
                            ImpoExpo item = new ImpoExpo();
                            if (!Convert.IsDBNull(Reader["CUIT_IMPOEXPO"])) { item.CUIT_IMPOEXPO = Reader["CUIT_IMPOEXPO"].ToString(); }
                            if (!Convert.IsDBNull(Reader["NOMBRE"])) { item.NOMBRE = Reader["NOMBRE"].ToString(); }
                            if (!Convert.IsDBNull(Reader["UsuarioID"])) { item.UsuarioID = Convert.ToInt32(Reader["UsuarioID"]); }
                            if (!Convert.IsDBNull(Reader["ID"])) { item.ID = Convert.ToInt32(Reader["ID"]); }

                            return item;
                        }
                        else
                        {
                            return null;
                        }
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
                if (Reader != null)
                    Reader.Close();
            }
        }

        /// <summary>
        /// Runs the same procedure as ImpoExpoSelectById and only checks whether a first row
        /// exists. An exception is logged and reported as true, so a caller that uses this check to
        /// guard an insert treats a failed check as an existing record.
        /// </summary>
        public Boolean ExistById(string cuit_impoexpo, int usuarioid)
        {

            SqlDataReader Reader = null;
            try
            {
                clsSQL DB = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection conexion = new SqlConnection(DB.ConnectionString))
                {
                    using (SqlCommand comando = new SqlCommand())
                    {
                        conexion.Open();
                        comando.Connection = conexion;
                        comando.CommandType = CommandType.StoredProcedure;
                        comando.CommandText = "sp_ImpoExpoLoadByPrimaryKey";
                        comando.CommandTimeout = 10;

                        comando.Parameters.AddWithValue("@CUIT_IMPOEXPO", cuit_impoexpo);
                        comando.Parameters.AddWithValue("@UsuarioID", usuarioid);

                        Reader = comando.ExecuteReader();

                        if (Reader.Read())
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
                MyLog.getLog().Error("Error:" + ex.Message);
                return true;
            }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
        }

        /// <summary>
        /// Inserts through the clsSQL path with parameter names Cuit, Nombre and UsuarioID. It
        /// returns nothing, so the new ID is not reported, and no exception is caught here.
        /// </summary>
        public void Insertar(string Cuit, string Nombre, int UsuarioID)
        {
            clsSQL DB = ConnectionFactory.getInstancia.getConnection();
            DB.InicializarParametros();
            DB.AgregarParametro("Cuit", Cuit, ParameterDirection.Input);
            DB.AgregarParametro("Nombre", Nombre, ParameterDirection.Input);
            DB.AgregarParametro("UsuarioID", UsuarioID, ParameterDirection.Input);
            DB.LlamarStoredProcedure("InsertarImpoExpo");
        }

        /// <summary>
        /// Builds an optional filter in which a parameter is added only when its value carries
        /// information; otherwise the procedure receives no value for it. Cuit and Nombre must not
        /// be null, because Trim is called on both.
        /// </summary>
        public List<Modelo.ImpoExpo> Seleccionar(string Cuit, string Nombre, int UsuarioID)
        {
            clsSQL DB = ConnectionFactory.getInstancia.getConnection();
            DB.InicializarParametros();
            // Example: Cuit = "  ", Nombre = "X" and UsuarioID = -1 send only Nombre, because -1
            // marks the absence of a user filter.
            if(Cuit.Trim()!="")
            DB.AgregarParametro("Cuit", Cuit, ParameterDirection.Input);
            if(Nombre.Trim()!="")
            DB.AgregarParametro("Nombre", Nombre, ParameterDirection.Input);
            if (UsuarioID != -1)
                DB.AgregarParametro("UsuarioID", UsuarioID, ParameterDirection.Input);
            DB.LlamarStoredProcedure("SeleccionarImpoExpo");
            List<Modelo.ImpoExpo> lista = new List<Modelo.ImpoExpo>();
            // Each row goes through LlenarObjetoImpoExpo, so the result set must contain ID,
            // CUIT_IMPOEXPO, NOMBRE, UsuarioID and UserName columns.
            foreach (DataRow fila in DB.DataSet.Tables[0].Rows)
            {
                lista.Add(LlenarObjetoImpoExpo(fila));
            }
            return lista;
        }

        /// <summary>
        /// Paged variant. Unlike the overload above, it always sends Cuit, Nombre and UsuarioID,
        /// passing a null UsuarioID as is, and leaves the page arithmetic to the procedure through
        /// Pagina and TamanoPagina.
        /// </summary>
        public List<ImpoExpo> Seleccionar(string Cuit, string Nombre, int? UsuarioID, int Pagina, int TamanoPagina)
        {
            clsSQL DB = ConnectionFactory.getInstancia.getConnection();
            DB.InicializarParametros();
            DB.AgregarParametro("Cuit", Cuit, ParameterDirection.Input);
            DB.AgregarParametro("Nombre", Nombre, ParameterDirection.Input);
            DB.AgregarParametro("UsuarioID", UsuarioID, ParameterDirection.Input);

            DB.AgregarParametro("Pagina", Pagina, ParameterDirection.Input);
            DB.AgregarParametro("TamanoPagina", TamanoPagina, ParameterDirection.Input);
            DB.LlamarStoredProcedure("SeleccionarImpoExpoPaginado");
            List<ImpoExpo> lista = new List<ImpoExpo>();
            foreach (DataRow fila in DB.DataSet.Tables[0].Rows)
            {
                lista.Add(LlenarObjetoImpoExpo(fila));
            }
            return lista;
        }

        /// <summary>
        /// Looks up a record by numeric ID. When no row comes back, it returns a freshly
        /// constructed ImpoExpo rather than null, so a null check does not reveal a miss here,
        /// unlike ImpoExpoSelectById.
        /// </summary>
        public Modelo.ImpoExpo Seleccionar(int ID)
        {
            clsSQL DB = ConnectionFactory.getInstancia.getConnection();
            DB.InicializarParametros();
            DB.AgregarParametro("ID", ID, ParameterDirection.Input);
            DB.LlamarStoredProcedure("SeleccionarImpoExpoID");
            Modelo.ImpoExpo ImpoExpo = new Modelo.ImpoExpo();
            if (DB.DataSet.Tables[0].Rows.Count > 0)
            {
                ImpoExpo = LlenarObjetoImpoExpo(DB.DataSet.Tables[0].Rows[0]);
            }
            return ImpoExpo;
        }

        /// <summary>
        /// Produces key/value pairs for lookups. Clave is the CUIT_IMPOEXPO text and Valor is the
        /// name, which stays unset when Nombre is DBNull.
        /// </summary>
        public List<ClaveValor> SeleccionarBusqueda(int UsuarioID)
        {
            clsSQL DB = ConnectionFactory.getInstancia.getConnection();
            DB.InicializarParametros();
            DB.AgregarParametro("UsuarioID", UsuarioID, ParameterDirection.Input);
            DB.LlamarStoredProcedure("SeleccionarImpoExpoBusqueda");
            List<ClaveValor> lista = new List<ClaveValor>();
            foreach (DataRow fila in DB.DataSet.Tables[0].Rows)
            {
                ClaveValor item = new ClaveValor();
                // No DBNull check here: a null CUIT becomes an empty string, since DBNull.ToString
                // returns an empty string.
                item.Clave = fila["CUIT_IMPOEXPO"].ToString();
                if (!Convert.IsDBNull(fila["Nombre"]))
                {
                    item.Valor = fila["Nombre"].ToString();
                }
                lista.Add(item);
            }
            return lista;
        }

        /// <summary>
        /// Errors are logged and thrown again, so the caller knows the delete failed.
        /// </summary>
        public void Eliminar(int ID)
        {
            try
            {
                clsSQL DB = ConnectionFactory.getInstancia.getConnection();
                DB.InicializarParametros();
                DB.AgregarParametro("ID", ID, ParameterDirection.Input);
                DB.LlamarStoredProcedure("EliminarImpoExpo");
            }
            catch (Exception e)
            {
                MyLog.getLog().Error(e.ToString());
                // A bare throw rethrows the exception with its original stack trace after the full
                // exception text has been logged.
                throw;
            }
        }

        /// <summary>
        /// Sends the new CUIT, name and owning user for the row with the given ID; nothing is
        /// returned to report how many rows changed.
        /// </summary>
        public void Modificar(int ID, string NuevoCuit, string NuevoNombre, int NuevoUsuarioID)
        {
            clsSQL DB = ConnectionFactory.getInstancia.getConnection();
            DB.InicializarParametros();
            DB.AgregarParametro("ID", ID, ParameterDirection.Input);
            DB.AgregarParametro("NuevoCuit", NuevoCuit, ParameterDirection.Input);
            DB.AgregarParametro("NuevoNombre", NuevoNombre, ParameterDirection.Input);
            DB.AgregarParametro("NuevoUsuarioID", NuevoUsuarioID, ParameterDirection.Input);
            DB.LlamarStoredProcedure("ModificarImpoExpo");
        }

        /// <summary>
        /// Maps one DataSet row. ID and UsuarioID go through int.Parse on their text form, so a
        /// DBNull in either becomes an empty string and throws a FormatException; DBNull in the
        /// text columns becomes an empty string.
        /// </summary>
        private ImpoExpo LlenarObjetoImpoExpo(DataRow Fila)
        {
            Modelo.ImpoExpo ImpoExpo = new Modelo.ImpoExpo();
            ImpoExpo.ID = int.Parse(Fila["ID"].ToString());
            ImpoExpo.CUIT_IMPOEXPO = Fila["CUIT_IMPOEXPO"].ToString();
            ImpoExpo.NOMBRE = Fila["NOMBRE"].ToString();
            ImpoExpo.UsuarioID = int.Parse(Fila["UsuarioID"].ToString());
            // UserName is filled only by this mapper; the reader-based methods above never set it.
            ImpoExpo.UserName = Fila["UserName"].ToString();
            return ImpoExpo;
        }
    }
}
