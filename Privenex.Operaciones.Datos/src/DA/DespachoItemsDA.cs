/*
 * Reads and writes DespachoItems rows through SQL Server stored procedures and maps each result
 * row onto a DespachoItems object. Every method gets its connection string from ConnectionFactory,
 * opens a new SqlConnection, runs one stored procedure with a 10-second timeout, and disposes the
 * command and connection before returning. The three read methods log any failure and return null
 * instead of a list. insert lets its exceptions reach the caller. SelectByNroDespacho hands each
 * row to loadDespachoItems, which reads four more columns than the inline mapping in SelectXFechas
 * and SelectAll.
 */
using Privenex.Operaciones.Modelo;
using BaseDatos;
using Privenex.Util.Log;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Privenex.Operaciones.Datos.DA
{
    /// <summary>
    /// Holds no state between calls, so each method can be called on its own and in any order.
    /// </summary>
    public class DespachoItemsDA
    {
        /// <summary>
        /// Returns every row the date-range procedure yields, in reader order, or null if anything
        /// throws. An empty result gives an empty list, not null, so callers can tell "no rows"
        /// apart from "error".
        /// </summary>
        public List<DespachoItems> SelectXFechas(DateTime desde,DateTime hasta)
        {
            // Declared outside the try so the finally block can close it on both the normal and
            // the exception path.
            SqlDataReader reader = null;
            try
            {
                // Only the connection string is taken from the shared factory object. The
                // SqlConnection itself is new for each call and is released by the using block.
                clsSQL conexion = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection connection = new SqlConnection(conexion.ConnectionString))
                {
                    using (SqlCommand command = new SqlCommand {})
                    {
                        connection.Open();
                        List<DespachoItems> list = new List<DespachoItems>();
                        command.Connection = connection;
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandText = "SeleccionarDespachoItemsXFecha";
                        // The timeout is in seconds. A query running longer throws, which the
                        // catch below turns into a null result.
                        command.CommandTimeout = 10;
    					// Both bounds are passed unchanged. Whether the range includes its ends is
    					// decided inside the stored procedure.
    					command.Parameters.AddWithValue("@FechaDesde", desde);
                        command.Parameters.AddWithValue("@FechaHasta", hasta);
                        reader = command.ExecuteReader();
                        while(reader.Read())
                        {
                            // A column holding NULL skips its assignment, so that property keeps
                            // whatever value a new DespachoItems starts with. This mapping reads
                            // twelve columns. Despacho_ID, UsuarioID, Subregimen and
                            // FechaActualizacion are not read here, even if the procedure returns
                            // them.
                            DespachoItems obj = new DespachoItems();                                                        
                                                        if(!Convert.IsDBNull(reader["ID"]))
                                                        {
                                                                // A value that cannot be converted throws here. One
                                                                // bad row makes the whole call return null rather
                                                                // than a partial list.
                                                                obj.ID = Convert.ToInt32(reader["ID"]);
                                                        }
                                                        if(!Convert.IsDBNull(reader["NroDespacho"]))
                                                        {
                                                                obj.NroDespacho =((reader["NroDespacho"].ToString()));
                                                        }
                                                        if(!Convert.IsDBNull(reader["NroItem"]))
                                                        {
                                                                obj.NroItem =((reader["NroItem"].ToString()));
                                                        }
                                                        if(!Convert.IsDBNull(reader["NroSubItem"]))
                                                        {
                                                                obj.NroSubItem =((reader["NroSubItem"].ToString()));
                                                        }
                                                        if(!Convert.IsDBNull(reader["FechaOficializacion"]))
                                                        {
                                                                obj.FechaOficializacion = Convert.ToDateTime(reader["FechaOficializacion"]);
                                                        }
                                                        if(!Convert.IsDBNull(reader["FechaVencimiento"]))
                                                        {
                                                                obj.FechaVencimiento = Convert.ToDateTime(reader["FechaVencimiento"]);
                                                        }
                                                        if(!Convert.IsDBNull(reader["UnidadMedida"]))
                                                        {
                                                                obj.UnidadMedida =((reader["UnidadMedida"].ToString()));
                                                        }
                                                        if(!Convert.IsDBNull(reader["NCM"]))
                                                        {
                                                                obj.NCM =((reader["NCM"].ToString()));
                                                        }
                                                        if(!Convert.IsDBNull(reader["Estado"]))
                                                        {
                                                                obj.Estado =((reader["Estado"].ToString()));
                                                        }
                                                        if(!Convert.IsDBNull(reader["Disponible"]))
                                                        {
                                                                obj.Disponible = Convert.ToDecimal(reader["Disponible"]);
                                                        }
                                                        if(!Convert.IsDBNull(reader["Declarado"]))
                                                        {
                                                                obj.Declarado = Convert.ToDecimal(reader["Declarado"]);
                                                        }
                                                        if(!Convert.IsDBNull(reader["CodProducto"]))
                                                        {
                                                                obj.CodProducto =((reader["CodProducto"].ToString()));
                                                        }
          
                            list.Add(obj);                
                        }
                        // The list is returned from inside the using blocks. The connection is
                        // disposed before the outer finally closes the reader.
                        return list;
                    }
                }
            }
            catch (Exception exception)
            {
                // Only the message is logged. The exception type and stack trace are dropped, and
                // the caller sees just the null return.
                Logger.Error("Error:" + exception.Message);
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
        /// Same mapping and error handling as SelectXFechas, but it calls a procedure that takes no
        /// parameters. It returns whatever rows that procedure yields, or null on any failure.
        /// </summary>
        public List<DespachoItems> SelectAll()
        {
            SqlDataReader reader = null;
            try
            {
                clsSQL conexion = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection connection = new SqlConnection(conexion.ConnectionString))
                {
                    using (SqlCommand command = new SqlCommand {})
                    {
                        connection.Open();
                        List<DespachoItems> list = new List<DespachoItems>();
                        command.Connection = connection;
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandText = "LoadAllDespachoItems";
                        command.CommandTimeout = 10;
    					                        reader = command.ExecuteReader();
                        while(reader.Read())
                        {
                            DespachoItems obj = new DespachoItems();                                                        
                                                        if(!Convert.IsDBNull(reader["ID"]))
                                                        {
                                                                obj.ID = Convert.ToInt32(reader["ID"]);
                                                        }
                                                        if(!Convert.IsDBNull(reader["NroDespacho"]))
                                                        {
                                                                obj.NroDespacho =((reader["NroDespacho"].ToString()));
                                                        }
                                                        if(!Convert.IsDBNull(reader["NroItem"]))
                                                        {
                                                                obj.NroItem =((reader["NroItem"].ToString()));
                                                        }
                                                        if(!Convert.IsDBNull(reader["NroSubItem"]))
                                                        {
                                                                obj.NroSubItem =((reader["NroSubItem"].ToString()));
                                                        }
                                                        if(!Convert.IsDBNull(reader["FechaOficializacion"]))
                                                        {
                                                                obj.FechaOficializacion = Convert.ToDateTime(reader["FechaOficializacion"]);
                                                        }
                                                        if(!Convert.IsDBNull(reader["FechaVencimiento"]))
                                                        {
                                                                obj.FechaVencimiento = Convert.ToDateTime(reader["FechaVencimiento"]);
                                                        }
                                                        if(!Convert.IsDBNull(reader["UnidadMedida"]))
                                                        {
                                                                obj.UnidadMedida =((reader["UnidadMedida"].ToString()));
                                                        }
                                                        if(!Convert.IsDBNull(reader["NCM"]))
                                                        {
                                                                obj.NCM =((reader["NCM"].ToString()));
                                                        }
                                                        if(!Convert.IsDBNull(reader["Estado"]))
                                                        {
                                                                obj.Estado =((reader["Estado"].ToString()));
                                                        }
                                                        if(!Convert.IsDBNull(reader["Disponible"]))
                                                        {
                                                                obj.Disponible = Convert.ToDecimal(reader["Disponible"]);
                                                        }
                                                        if(!Convert.IsDBNull(reader["Declarado"]))
                                                        {
                                                                obj.Declarado = Convert.ToDecimal(reader["Declarado"]);
                                                        }
                                                        if(!Convert.IsDBNull(reader["CodProducto"]))
                                                        {
                                                                obj.CodProducto =((reader["CodProducto"].ToString()));
                                                        }
          
                            list.Add(obj);                
                        }
                        return list;
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Error("Error:" + exception.Message);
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
         /// Inserts one item and returns its new ID, or -1 when the procedure reports a positive
         /// return code. On success it also writes the ID back into the passed object. Exceptions
         /// are rethrown rather than logged, unlike the read methods.
         /// </summary>
         public int insert(DespachoItems despachoitems)
        {
            try
            {            
                clsSQL conexion = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection connection = new SqlConnection(conexion.ConnectionString))
                {
                    using (SqlCommand command = new SqlCommand {})
                    {
                        connection.Open();
                        command.Connection = connection;
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandText = "InsertarDespachoItems";
                        command.CommandTimeout = 10;
                        
                        // The new row's ID comes back through this output parameter. It is read
                        // only after ExecuteNonQuery has completed.
                        SqlParameter parametroID = command.Parameters.Add("@ID", SqlDbType.Int);
                        parametroID.Direction = ParameterDirection.Output;    
                        // Each model property is sent as-is, and AddWithValue infers the SQL type
                        // from its runtime value. A null reference property cannot be converted by
                        // ADO.NET, so ExecuteNonQuery throws instead of sending NULL.
                        command.Parameters.AddWithValue("@NroDespacho",despachoitems. NroDespacho);
                        command.Parameters.AddWithValue("@NroItem",despachoitems. NroItem);
                        command.Parameters.AddWithValue("@NroSubItem",despachoitems. NroSubItem);
                        command.Parameters.AddWithValue("@FechaOficializacion",despachoitems. FechaOficializacion);
                        command.Parameters.AddWithValue("@FechaVencimiento",despachoitems. FechaVencimiento);
                        command.Parameters.AddWithValue("@UnidadMedida",despachoitems. UnidadMedida);
                        command.Parameters.AddWithValue("@NCM",despachoitems. NCM);
                        command.Parameters.AddWithValue("@Estado",despachoitems. Estado);
                        command.Parameters.AddWithValue("@Disponible",despachoitems. Disponible);
                        command.Parameters.AddWithValue("@Declarado",despachoitems. Declarado);
                        command.Parameters.AddWithValue("@CodProducto",despachoitems. CodProducto);
                        
                        // This captures the procedure's RETURN value, which is separate from any
                        // result set or output parameter.
                        SqlParameter returnParameter = command.Parameters.Add("@Return", SqlDbType.Int);
		                returnParameter.Direction = ParameterDirection.ReturnValue;

		                command.ExecuteNonQuery();
                        // Example: a procedure return of 1 makes the method return -1 and leaves
                        // despachoitems.ID unchanged. A return of 0 or less falls through to read
                        // the output ID.
                        if (Convert.ToInt32(returnParameter.Value) > 0)
			            {
				            return -1;
			            }

                        // The object is updated in place, so the caller's instance carries the new
                        // ID even if it ignores the return value.
                        despachoitems.ID = Convert.ToInt32(parametroID.Value);
                        return despachoitems.ID;
                    }
                }
            }
            catch (Exception ex) { throw ex; }
        }

 /// <summary>
 /// Loads the items for one NroDespacho through the general-purpose loading procedure, mapping rows
 /// with loadDespachoItems. It returns an empty list when nothing matches and null when anything
 /// fails.
 /// </summary>
 public List<DespachoItems> SelectByNroDespacho(string nrodespacho)
        {
            try
            {
				// The inner catch already logs and returns null for anything thrown while querying
				// or mapping. The outer handler only adds its own log prefix around that.
				SqlDataReader reader = null;
				try
				{
					clsSQL conexion = ConnectionFactory.getInstancia.getConnection();
					using (SqlConnection connection = new SqlConnection(conexion.ConnectionString))
					{
						using (SqlCommand command = new SqlCommand {})
						{
							connection.Open();
							List<DespachoItems> list = new List<DespachoItems>();
							command.Connection = connection;
							command.CommandType = CommandType.StoredProcedure;
							command.CommandText = "sp_DespachoItemsLoadDynamically";
							command.CommandTimeout = 10;
    					        							// The procedure expects all sixteen parameters, so
    					        							// every one except @NroDespacho is sent as SQL NULL.
    					        							// How a NULL argument is treated is decided by the
    					        							// procedure itself.
    					        							command.Parameters.AddWithValue("@ID", DBNull.Value); 
							command.Parameters.AddWithValue("@NroDespacho", nrodespacho); 
							command.Parameters.AddWithValue("@NroItem", DBNull.Value); 
							command.Parameters.AddWithValue("@NroSubItem", DBNull.Value); 
							command.Parameters.AddWithValue("@FechaOficializacion", DBNull.Value); 
							command.Parameters.AddWithValue("@FechaVencimiento", DBNull.Value); 
							command.Parameters.AddWithValue("@UnidadMedida", DBNull.Value); 
							command.Parameters.AddWithValue("@NCM", DBNull.Value); 
							command.Parameters.AddWithValue("@Estado", DBNull.Value); 
							command.Parameters.AddWithValue("@Disponible", DBNull.Value); 
							command.Parameters.AddWithValue("@Declarado", DBNull.Value); 
							command.Parameters.AddWithValue("@CodProducto", DBNull.Value); 
							command.Parameters.AddWithValue("@Despacho_ID", DBNull.Value); 
							command.Parameters.AddWithValue("@UsuarioID", DBNull.Value); 
							command.Parameters.AddWithValue("@Subregimen", DBNull.Value); 
							command.Parameters.AddWithValue("@FechaActualizacion", DBNull.Value);
                            							
  					        							reader = command.ExecuteReader();
							while(reader.Read())
							{
								// Mapping is delegated here rather than written inline, so the
								// procedure's result set must include all sixteen columns read
								// there.
								DespachoItems obj = loadDespachoItems(reader);
								list.Add(obj);
							}
							return list;
						}
					}
				}
				catch (Exception exception)
				{
					// This message carries no method name, unlike the outer handler's log line.
					Logger.Error("Error:" + exception.Message);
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
            catch(Exception ex)
            {
                Logger.Error("SelectByNroDespacho() Error:" + ex.Message);
                return null;
            }            
        } 

        /// <summary>
        /// Builds one DespachoItems from the reader's current row. Call it only after Read() has
        /// returned true. A column missing from the result set makes the indexer throw
        /// IndexOutOfRangeException, and a NULL column leaves that property at its initial value.
        /// </summary>
        public DespachoItems loadDespachoItems(SqlDataReader dr)
        {
            DespachoItems obj = new DespachoItems();                                
			if (!Convert.IsDBNull(dr["ID"])) {
					obj.ID = Convert.ToInt32(dr["ID"]);
			}
			if (!Convert.IsDBNull(dr["NroDespacho"])) {
					obj.NroDespacho =((dr["NroDespacho"].ToString()));
			}
			if (!Convert.IsDBNull(dr["NroItem"])) {
					obj.NroItem =((dr["NroItem"].ToString()));
			}
			if (!Convert.IsDBNull(dr["NroSubItem"])) {
					obj.NroSubItem =((dr["NroSubItem"].ToString()));
			}
			if (!Convert.IsDBNull(dr["FechaOficializacion"])) {
					obj.FechaOficializacion = Convert.ToDateTime(dr["FechaOficializacion"]);
			}
			if (!Convert.IsDBNull(dr["FechaVencimiento"])) {
					obj.FechaVencimiento = Convert.ToDateTime(dr["FechaVencimiento"]);
			}
			if (!Convert.IsDBNull(dr["UnidadMedida"])) {
					obj.UnidadMedida =((dr["UnidadMedida"].ToString()));
			}
			if (!Convert.IsDBNull(dr["NCM"])) {
					obj.NCM =((dr["NCM"].ToString()));
			}
			if (!Convert.IsDBNull(dr["Estado"])) {
					obj.Estado =((dr["Estado"].ToString()));
			}
			if (!Convert.IsDBNull(dr["Disponible"])) {
					obj.Disponible = Convert.ToDecimal(dr["Disponible"]);
			}
			if (!Convert.IsDBNull(dr["Declarado"])) {
					obj.Declarado = Convert.ToDecimal(dr["Declarado"]);
			}
			if (!Convert.IsDBNull(dr["CodProducto"])) {
					obj.CodProducto =((dr["CodProducto"].ToString()));
			}
			// These four columns are read only by this method. Objects built by SelectXFechas or
			// SelectAll never have them filled from the database.
			if (!Convert.IsDBNull(dr["Despacho_ID"])) {
					obj.Despacho_ID = Convert.ToInt32(dr["Despacho_ID"]);
			}
			if (!Convert.IsDBNull(dr["UsuarioID"])) {
					obj.UsuarioID = Convert.ToInt32(dr["UsuarioID"]);
			}
			if (!Convert.IsDBNull(dr["Subregimen"])) {
					obj.Subregimen =((dr["Subregimen"].ToString()));
			}
			if (!Convert.IsDBNull(dr["FechaActualizacion"])) {
					obj.FechaActualizacion = Convert.ToDateTime(dr["FechaActualizacion"]);
			}
										
            return obj;
        }
    }
}
