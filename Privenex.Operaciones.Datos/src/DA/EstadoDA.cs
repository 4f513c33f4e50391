/*
 * Reads and writes Estado rows through stored procedures in two styles. Seleccionar uses the
 * shared clsSQL helper and its DataSet, and its exceptions reach the caller. Every other method
 * takes only the connection string from that helper, opens its own SqlConnection and SqlCommand
 * with a 10-second timeout, and catches every exception. It logs the exception through MyLog and
 * returns a sentinel instead of throwing: -1 for the int methods, null for the list and single-row
 * reads, and true for ExistById. No state is kept between calls, so methods can be called in any
 * order, but callers must check the sentinels to notice a failure.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using BaseDatos;
using Privenex.Operaciones.Modelo;
using Privenex.Util.Log;

namespace Privenex.Operaciones.Datos.DA
{
    /// <summary>
    /// Data access for Estado; all methods are stateless and can be used from a fresh instance each
    /// time.
    /// </summary>
    public class EstadoDA
    {

        /// <summary>
        /// Recibe todos los estados
        /// </summary>        
        /// <returns>Lista de estados</returns>
        public List<Estado> Seleccionar()
        {
            // Unlike the methods below, this one has no try/catch, so connection or procedure
            // errors propagate to the caller.
            clsSQL objsql = ConnectionFactory.getInstancia.getConnection();
            objsql.InicializarParametros();

            // Tables[0] assumes the procedure returns at least one result set; int.Parse on ID
            // throws if the column is null, because DBNull.ToString() gives an empty string.
            objsql.LlamarStoredProcedure("SeleccionarEstados");
            List<Estado> lstEstado = new List<Estado>();
            foreach (DataRow item in objsql.DataSet.Tables[0].Rows)
            {
                // Only ID and Nombre are mapped here, so Descripcion and Actualizable keep their
                // default values in the returned objects.
                Estado estado = new Estado();
                estado.ID = int.Parse(item["ID"].ToString());                                
                estado.Nombre = item["Nombre"].ToString();                
                lstEstado.Add(estado);
            }
            return lstEstado;

        }

        public int insert(Estado estado)
        {
            try
            {
                clsSQL clsSql = ConnectionFactory.getInstancia.getConnection();
                // The using blocks dispose the command and connection on every path, including
                // when ExecuteNonQuery throws into the catch below.
                using(SqlConnection conn = new SqlConnection(clsSql.ConnectionString))
                {
                    using(SqlCommand cmd = new SqlCommand())
                    {
                        conn.Open();
                        cmd.Connection          = conn;
                        cmd.CommandType         = CommandType.StoredProcedure;
                        cmd.CommandText         = "sp_EstadoInsert";
                        cmd.CommandTimeout      = 10;
                        // @ID is output-only, so any ID already on estado is ignored; the
                        // procedure assigns the value read back after execution.
                        SqlParameter idParam = cmd.Parameters.Add("@ID", SqlDbType.Int);
                        idParam.Direction = ParameterDirection.Output;
                        cmd.Parameters.AddWithValue("@Nombre", estado.Nombre);
                        cmd.Parameters.AddWithValue("@Descripcion", estado.Descripcion);
                        cmd.Parameters.AddWithValue("@Actualizable", estado.Actualizable);
                        // The ReturnValue parameter captures the procedure's RETURN code, which is
                        // only readable after ExecuteNonQuery completes.
                        SqlParameter returnParam = cmd.Parameters.Add("@Return", SqlDbType.Int);
                        returnParam.Direction   = ParameterDirection.ReturnValue;
                        cmd.ExecuteNonQuery();
                        // A positive code is treated as failure; zero or a negative code is taken
                        // as success.
                        if (Convert.ToInt32(returnParam.Value)>0)
                        {
                            return -1;
                        }
                        else
                        {
                            estado.ID = Convert.ToInt32(idParam.Value);
                            return estado.ID;
                        }
                    }
                }                
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error(ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// Returns the affected-row count reported by ExecuteNonQuery, or -1 if an exception was
        /// caught and logged.
        /// </summary>
        public int update(Estado estado)
        {
            try
            {
                clsSQL clsSql = ConnectionFactory.getInstancia.getConnection();
                using(SqlConnection conn = new SqlConnection(clsSql.ConnectionString))
                {
                    using(SqlCommand cmd = new SqlCommand())
                    {
                        conn.Open();
                        cmd.Connection          = conn;
                        cmd.CommandType         = CommandType.StoredProcedure;
                        cmd.CommandText         = "sp_EstadoUpdate";
                        cmd.CommandTimeout      = 10;
                        // All four fields are sent, so the update is keyed by estado.ID and
                        // overwrites Nombre, Descripcion and Actualizable with whatever the object
                        // holds.
                        cmd.Parameters.AddWithValue("@ID", estado.ID);
                        cmd.Parameters.AddWithValue("@Nombre", estado.Nombre);
                        cmd.Parameters.AddWithValue("@Descripcion", estado.Descripcion);
                        cmd.Parameters.AddWithValue("@Actualizable", estado.Actualizable);
                        return cmd.ExecuteNonQuery();
                    }
                }                
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error(ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// Passes all four values to the procedure and maps each returned row; how the procedure
        /// filters on them is decided in the database. Returns an empty list when no row matches
        /// and null when an exception is caught, so callers must handle both.
        /// </summary>
        public List<Estado> selectBy(int id,string nombre,string descripcion,int actualizable)
        {
            // Declared outside the try so the finally block can close it whether the loop
            // completes, returns or throws.
            SqlDataReader reader = null;
            try
            {
                clsSQL clsSql = ConnectionFactory.getInstancia.getConnection();
                using(SqlConnection conn = new SqlConnection(clsSql.ConnectionString))
                {
                    using(SqlCommand cmd = new SqlCommand())
                    {
                       conn.Open();
                       List<Estado> estados = new List<Estado>();
                       cmd.Connection         = conn;
                       cmd.CommandType        = CommandType.StoredProcedure;
                       cmd.CommandText        = "sp_EstadoLoadDynamically";
                       cmd.CommandTimeout     = 10;
                       cmd.Parameters.AddWithValue("@ID", id);
                       cmd.Parameters.AddWithValue("@Nombre", nombre);
                       cmd.Parameters.AddWithValue("@Descripcion", descripcion);
                       cmd.Parameters.AddWithValue("@Actualizable", actualizable);
                       reader = cmd.ExecuteReader();
                       while (reader.Read())
                       {
                           Estado estado = new Estado();
                           // Each column is checked for DBNull, so a null column leaves that field
                           // at its default (0 or null) instead of throwing during conversion.
                           if (!Convert.IsDBNull(reader["ID"]))
                               estado.ID = Convert.ToInt32(reader["ID"]);
                           if (!Convert.IsDBNull(reader["Nombre"]))
                               estado.Nombre = reader["Nombre"].ToString();
                           if (!Convert.IsDBNull(reader["Descripcion"]))
                               estado.Descripcion = reader["Descripcion"].ToString();
                           if (!Convert.IsDBNull(reader["Actualizable"]))
                               estado.Actualizable = Convert.ToInt32(reader["Actualizable"]);
                           estados.Add(estado);
                       }
                       return estados;
                    }
                }                
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error(ex.ToString());
                return null;
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Same row mapping as selectBy but without parameters; yields an empty list for an empty
        /// table and null on any caught exception.
        /// </summary>
        public List<Estado> selectAll()
        {
            SqlDataReader reader = null;
            try
            {
                clsSQL clsSql = ConnectionFactory.getInstancia.getConnection();
                using(SqlConnection conn = new SqlConnection(clsSql.ConnectionString))
                {
                    using(SqlCommand cmd = new SqlCommand())
                    {
                       conn.Open();
                       List<Estado> estados = new List<Estado>();
                       cmd.Connection         = conn;
                       cmd.CommandType        = CommandType.StoredProcedure;
                       cmd.CommandText        = "sp_EstadoLoadAll";
                       cmd.CommandTimeout     = 10;
                       reader = cmd.ExecuteReader();
                       while (reader.Read())
                       {
                           Estado estado = new Estado();
                           if (!Convert.IsDBNull(reader["ID"]))
                               estado.ID = Convert.ToInt32(reader["ID"]);
                           if (!Convert.IsDBNull(reader["Nombre"]))
                               estado.Nombre = reader["Nombre"].ToString();
                           if (!Convert.IsDBNull(reader["Descripcion"]))
                               estado.Descripcion = reader["Descripcion"].ToString();
                           if (!Convert.IsDBNull(reader["Actualizable"]))
                               estado.Actualizable = Convert.ToInt32(reader["Actualizable"]);
                           estados.Add(estado);
                       }
                       return estados;
                    }
                }                
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error(ex.ToString());
                return null;
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }        

        /// <summary>
        /// Returns the affected-row count from the delete procedure, or -1 after logging a caught
        /// exception.
        /// </summary>
        public int deleteById(int id)
        {
            try
            {
                clsSQL clsSql = ConnectionFactory.getInstancia.getConnection();
                using(SqlConnection conn = new SqlConnection(clsSql.ConnectionString))
                {
                    using(SqlCommand cmd = new SqlCommand())
                    {
                        conn.Open();
                        cmd.Connection          = conn;
                        cmd.CommandType         = CommandType.StoredProcedure;
                        cmd.CommandText         = "sp_EstadoDelete";
                        cmd.CommandTimeout      = 10;
                        cmd.Parameters.AddWithValue("@ID", id);
                        return cmd.ExecuteNonQuery();
                    }
                }                
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error(ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// Reads at most the first row for the given key. It returns null both when no row exists
        /// and when an exception is caught, so a null result alone does not tell the two apart.
        /// </summary>
        public Privenex.Operaciones.Modelo.Estado EstadoSelectById(int id)
        {
            SqlDataReader reader = null;
            try
            {
                clsSQL clsSql = ConnectionFactory.getInstancia.getConnection();
                using(SqlConnection conn = new SqlConnection(clsSql.ConnectionString))
                {
                    using(SqlCommand cmd = new SqlCommand())
                    {
                       conn.Open();
                       cmd.Connection         = conn;
                       cmd.CommandType        = CommandType.StoredProcedure;
                       cmd.CommandText        = "sp_EstadoLoadByPrimaryKey";
                       cmd.CommandTimeout     = 10;
                       cmd.Parameters.AddWithValue("@ID", id);
                       reader = cmd.ExecuteReader();
                       // Only one Read is done; any further rows the procedure returns are
                       // ignored.
                       if (reader.Read())
                       {
                           Estado estado = new Estado();
                           if (!Convert.IsDBNull(reader["ID"]))
                               estado.ID = Convert.ToInt32(reader["ID"]);
                           if (!Convert.IsDBNull(reader["Nombre"]))
                               estado.Nombre = reader["Nombre"].ToString();
                           if (!Convert.IsDBNull(reader["Descripcion"]))
                               estado.Descripcion = reader["Descripcion"].ToString();
                           if (!Convert.IsDBNull(reader["Actualizable"]))
                               estado.Actualizable = Convert.ToInt32(reader["Actualizable"]);
                           return estado;
                       }
                       else
                           return null;
                    }
                }                
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error(ex.ToString());
                return null;
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Reuses the load-by-primary-key procedure and reports whether it returned at least one
        /// row, without mapping any columns.
        /// </summary>
        public bool ExistById(int id)
        {
            SqlDataReader reader = null;
            try
            {
                clsSQL clsSql = ConnectionFactory.getInstancia.getConnection();
                using(SqlConnection conn = new SqlConnection(clsSql.ConnectionString))
                {
                    using(SqlCommand cmd = new SqlCommand())
                    {
                       conn.Open();
                       cmd.Connection         = conn;
                       cmd.CommandType        = CommandType.StoredProcedure;
                       cmd.CommandText        = "sp_EstadoLoadByPrimaryKey";
                       cmd.CommandTimeout     = 10;
                       cmd.Parameters.AddWithValue("@ID", id);
                       reader = cmd.ExecuteReader();
                       // The column values are never read; only whether a first row exists
                       // matters.
                       return reader.Read() ? true : false;
                    }
                }                
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error(ex.ToString());
                // On a caught exception the method reports true, so a database failure reads the
                // same as an existing row.
                return true;
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

    }
}
