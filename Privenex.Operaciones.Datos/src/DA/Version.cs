/*
 * Reads the database version from the VersionBD procedure and turns it into an integer by removing
 * the dots from its text. A missing row, a null Version column or a logged error makes it return
 * -1.
 */
using System;
using System.Collections.Generic;
using BaseDatos;
using System.Data.SqlClient;
using System.Data;
using Privenex.Operaciones.Modelo;
using Privenex.Util.Log;

namespace Privenex.Operaciones.Datos.DA
{
    public class Version
    {
        /// <returns>Devuelve la version de la base de datos</returns>
        public int getVersion()
        {
            SqlDataReader dr = null;
            try
            {
                var cn = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection conn = new System.Data.SqlClient.SqlConnection(cn.ConnectionString))
                {
                   using (SqlCommand cmd = new System.Data.SqlClient.SqlCommand()) 
                   {
                       // Stays null unless a first row with a non-null Version value is read, and
                       // in that case the method returns -1.
                       string Version = null;

                      conn.Open();
                      cmd.Connection = conn;

                      cmd.CommandType = CommandType.StoredProcedure;
                      cmd.CommandText = "VersionBD";
                      cmd.CommandTimeout = 10;// seg


                      dr = cmd.ExecuteReader();


                      if (dr.Read())
                      {
                          if (!Convert.IsDBNull(dr["Version"]))
                          {
                              Version = dr["Version"].ToString();
                              char[] delimiter = new char[]{'.'};
                              // Every dot is removed. For example, "1.5" becomes "15" and "10.2"
                              // becomes "102".
                              Version = String.Join("", Version.Split(delimiter));
                              
                          }
                      }

                      if (Version != null)
                      {
                          // Convert.ToInt32 throws on text that is not an integer once the dots
                          // are gone, for example "1.5a" becomes "15a". The catch below then logs
                          // the error and returns -1.
                          return Convert.ToInt32(Version);
                      }

                      return -1;
                   }
                }//using nuevo
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error(ex.ToString());
                return -1;
            }
        }

    }
}
