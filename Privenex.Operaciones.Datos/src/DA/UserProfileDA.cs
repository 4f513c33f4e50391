/*
 * Reads and writes user profile rows through SQL Server stored procedures, with one method per
 * operation. Each method gets a connection string from the shared ConnectionFactory and opens its
 * own SqlConnection. It then runs a stored-procedure command with a 10-second timeout, and the
 * using blocks dispose both the command and the connection. The read methods turn each reader row
 * into a UserProfile through loadUserProfile. No method lets an exception escape. Each one logs
 * the exception and returns a fixed value instead: -1 from the integer methods, and null from the
 * list queries and UserProfileSelectById.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Privenex.Operaciones.Modelo;
using Privenex.Util.Log;

namespace Privenex.Operaciones.Datos.DA
{
    public class UserProfileDA
    {
        /// <summary>
        /// Inserts a profile and returns the new id, which it also writes back into the UserId of
        /// the object passed in. It returns -1 when the procedure reports failure or an exception
        /// is thrown.
        /// </summary>
        public int UserProfileInsert(UserProfile userprofile)
        {
            try
            {
                // The procedure's return value counts as success only when it is at most this
                // value.
                const int RETURN_OK = 0;

                // Only the connection string of the factory's object is used; a separate
                // SqlConnection is opened here and closed when the using block ends.
                var cn = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection conn = new System.Data.SqlClient.SqlConnection(cn.ConnectionString))
                {
                using (SqlCommand cmd = new System.Data.SqlClient.SqlCommand()) 
                {
                    conn.Open();
                            cmd.Connection = conn;
                            cmd.CommandType = System.Data.CommandType.StoredProcedure;
                            cmd.CommandText = "SP_UserProfileInsert";
                            cmd.CommandTimeout = 10;// seg

                            //Parametros de Salida
                            SqlParameter paramId = cmd.Parameters.Add("@UserId", SqlDbType.Int);
                            paramId.Direction = ParameterDirection.Output;
                            cmd.Parameters.AddWithValue("@UserName", userprofile.UserName);

                    // A ReturnValue parameter picks up the procedure's RETURN code, not a result
                    // set.
                    SqlParameter paramRetorno = cmd.Parameters.Add("@Return", SqlDbType.Int);
                    paramRetorno.Direction = ParameterDirection.ReturnValue;

                    cmd.ExecuteNonQuery();

                    int result = Convert.ToInt32(paramRetorno.Value);
                    // For example, a return code of 1 makes the method return -1 and leaves
                    // userprofile.UserId unchanged, while 0 moves on to read the new id.
                    if (result > RETURN_OK)
                    {
                        return -1;
                    }

                     userprofile.UserId = Convert.ToInt32(paramId.Value);
                    return userprofile.UserId;
                }
                }//using nuevo
            }
            catch (Exception ex)
            {
                // The full exception text, stack trace included, goes to the log; the caller only
                // sees -1.
                MyLog.getLog().Error(ex.ToString());
                return -1;
            }
        }
        

        /// <summary>
        /// Updates the UserName of the row matching userprofile.UserId. It returns the value of
        /// ExecuteNonQuery, or -1 after a logged exception.
        /// </summary>
        public int UserProfileUpDate(UserProfile userprofile)
        {
            try
            {
                var cn = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection conn = new System.Data.SqlClient.SqlConnection(cn.ConnectionString))
                {
                    using (SqlCommand cmd = new System.Data.SqlClient.SqlCommand()) 
                {
                    conn.Open();
                            cmd.Connection = conn;
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.CommandText = "SP_UserProfileUpdate";
                            cmd.CommandTimeout = 10;// seg

                            cmd.Parameters.AddWithValue("@UserId", userprofile.UserId);
                          
                            cmd.Parameters.AddWithValue("@UserName", userprofile.UserName);

                            return cmd.ExecuteNonQuery();
                }
                }//using nuevo
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error(ex.ToString());
                return -1;
            }
        }
                
        /// <summary>
        /// Filters profiles by id and name through the dynamic-load procedure, passing both
        /// arguments unchanged. It returns an empty list when nothing matches and null when an
        /// exception occurs.
        /// </summary>
        public List<UserProfile> SelectBy(int userid, string username )
        {
            SqlDataReader dr = null;
            try
            {
                var cn = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection conn = new System.Data.SqlClient.SqlConnection(cn.ConnectionString))
                {
                using (SqlCommand cmd = new System.Data.SqlClient.SqlCommand()) 
                {
                    conn.Open();

                    List<UserProfile> lista = new List<UserProfile>();

                    cmd.Connection = conn;

                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = "SP_UserProfileLoadDynamically";
                    cmd.CommandTimeout = 10;// seg

                                cmd.Parameters.AddWithValue("@UserId", userid);
                                cmd.Parameters.AddWithValue("@UserName", username);
                      
                    // The reader stays open while rows are mapped, so loadUserProfile must be
                    // called before the reader is closed.
                    dr = cmd.ExecuteReader();

                    while (dr.Read())
                    {
                        UserProfile obj = loadUserProfile(dr);
                        lista.Add(obj);
                    }

                    return lista;
                }
                }//using nuevo
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error(ex.ToString());
                return null;
            }
            finally
            {
                // The reader is declared outside the try block so this finally can close it on
                // every path, including returns and exceptions.
                if (dr != null)
                {
                    dr.Close();
                }
            }            
        }
        /// <summary>
        /// Loads every profile with the same mapping and error handling as SelectBy, but the
        /// procedure is called without parameters.
        /// </summary>
        public List<UserProfile> SelectAll()
        {
            SqlDataReader dr = null;
            try
            {
                var cn = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection conn = new System.Data.SqlClient.SqlConnection(cn.ConnectionString))
                {
                    using (SqlCommand cmd = new System.Data.SqlClient.SqlCommand()) 
                {
                    conn.Open();

                    List<UserProfile> lista = new List<UserProfile>();

                    cmd.Connection = conn;

                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = "SP_UserProfileLoadAll";
                    cmd.CommandTimeout = 10;// seg

                  
                    dr = cmd.ExecuteReader();

                    while (dr.Read())
                    {
                        UserProfile obj = loadUserProfile(dr);
                        lista.Add(obj);
                    }

                    return lista;
                }
                }//using nuevo
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error(ex.ToString());
                return null;
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
            }            
        }

        /// <summary>
        /// Deletes by primary key and returns the value of ExecuteNonQuery, or -1 after a logged
        /// exception.
        /// </summary>
        public int UserProfileDeleteById(int userid)
        {
            try
            {
                var cn = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection conn = new System.Data.SqlClient.SqlConnection(cn.ConnectionString))
                {
                using (SqlCommand cmd = new System.Data.SqlClient.SqlCommand()) 
                {
                    conn.Open();

                    cmd.Connection = conn;
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = "SP_UserProfileDelete";
                    cmd.CommandTimeout = 10;// seg

                              
                    cmd.Parameters.AddWithValue("@UserId", userid); // PK
           
                    return cmd.ExecuteNonQuery();

                }
                }//using nuevo
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error(ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// Only the first row is read. The method returns null both when no row matches and when an
        /// exception is logged, so callers cannot tell the two apart.
        /// </summary>
        public UserProfile UserProfileSelectById(int userid)
        {
            SqlDataReader dr = null;
            try
            {
                var cn = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection conn = new System.Data.SqlClient.SqlConnection(cn.ConnectionString))
                {
                using (SqlCommand cmd = new System.Data.SqlClient.SqlCommand()) 
                {
                    conn.Open();

                    cmd.Connection = conn;

                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = "SP_UserProfileLoadByPrimaryKey";
                    cmd.CommandTimeout = 10;// seg

                              
                                cmd.Parameters.AddWithValue("@UserId", userid);   // PK
                           
                    dr = cmd.ExecuteReader();

                    UserProfile userprofile = null;

                    //Solo viene una fila
                    if (dr.Read())
                    {
                                    userprofile = loadUserProfile(dr);
                      

                        return userprofile;
                    }

                    return null;
                }
                }//using nuevo
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error(ex.ToString());
                return null;
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
            }
        }

        /// <summary>
        /// Shares the primary-key procedure with UserProfileSelectById but only tests whether a
        /// first row exists, without mapping it.
        /// </summary>
        public bool ExistById(int userid)
        {
            SqlDataReader dr = null;
            try
            {
                var cn = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection conn = new System.Data.SqlClient.SqlConnection(cn.ConnectionString))
                {
                using (SqlCommand cmd = new System.Data.SqlClient.SqlCommand()) 
                {
                    conn.Open();

                    cmd.Connection = conn;

                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = "SP_UserProfileLoadByPrimaryKey";
                    cmd.CommandTimeout = 10;// seg

                                cmd.Parameters.AddWithValue("@UserId", userid);   // PK

                    dr = cmd.ExecuteReader();

                    if (dr.Read())
                    {
                        return true;
                    }

                    return false;
                }
                }//using nuevo
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error(ex.ToString());
                return true;
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
            }
        }

                    
        /// <summary>
        /// Maps the reader's current row, so Read must already have returned true. It also expects
        /// columns named UserId and UserName.
        /// </summary>
        public UserProfile loadUserProfile(SqlDataReader dr)
        {
            UserProfile userprofile = new UserProfile();
            
            // A DBNull column is skipped, so the property keeps whatever value the new UserProfile
            // was constructed with.
            if (!Convert.IsDBNull(dr["UserId"]))
            {

                userprofile.UserId = Convert.ToInt32(dr["UserId"]);
            }
            
            if (!Convert.IsDBNull(dr["UserName"]))
            {

                userprofile.UserName = dr["UserName"].ToString();
            }

            return userprofile;
        }
    }
}
