/*
 * Runs the sp_Backup_Base stored procedure and reports where the backup file was written. It uses
 * its own SqlConnection built from the shared connection string. The procedure's return code
 * decides the result: above zero gives null, while zero or below gives the @Directorio output
 * parameter as text.
 */
using System;
using System.Data.SqlClient;
using Privenex.Operaciones.Modelo.Modelo;
using System.Data;
using BaseDatos;

namespace Privenex.Operaciones.Datos.DA
{
    public static class Backup
    {
        public static string doBackup()
        {

            try
            {

                clsSQL conexionSql = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection conn = new SqlConnection(conexionSql.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        conn.Open();
						cmd.Connection = conn;
						cmd.CommandType = CommandType.StoredProcedure;
						cmd.CommandText = "sp_Backup_Base";
                        cmd.CommandTimeout = 90; // Nos aseguramos que mientras se ejecute el backup no corte por timeout                        	
                        SqlParameter paramDir = cmd.Parameters.Add("@Directorio", SqlDbType.VarChar, 255);                        	
						paramDir.Direction = ParameterDirection.Output;
						// With ReturnValue direction, this parameter captures the procedure's
						// RETURN code; its name is not matched against the procedure.
						SqlParameter returnValue = cmd.Parameters.Add("@Return", SqlDbType.Int);
						returnValue.Direction = ParameterDirection.ReturnValue;
						cmd.ExecuteNonQuery();
						if (Convert.ToInt32(returnValue.Value) > 0)
						{	                        
							return null;
						}
						else
						{
							return paramDir.Value.ToString(); //devolvemos la ruta del archivo
						}

                    }
                }
               
            }
            catch (Exception ex)
            {
                // Any exception, including connection or timeout errors, is logged by message only
                // and also yields null. Callers cannot tell it apart from a non-zero return code.
                Util.Log.Logger.Error(ex.Message);
                return null;
            }
         
        }
    }
}
