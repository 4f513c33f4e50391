/*
 * Entry points for bringing the database schema up to date. getVersion and getVersionSeguimiento
 * read the applied version from the VersionBD stored procedure. getFrmUpdate shows frmUpdate for a
 * given version and script-name filter; that dialog lists the newer scripts and, on confirmation,
 * runs them through frmUpdaterProgress.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Privenex.Util.Log;

using System.Data.SqlClient;
namespace Privenex.Util.LiveUpdate
{
    public class UpdateSql
    {       
        //Muestra la grilla donde se mestran los scripts Sql a actulizar
        public bool getFrmUpdate(int version, String findNameSqlUpdate)
        {   
            
            // Version and NameFilesUpdate must be set before ShowDialog, because frmUpdate's Load
            // handler reads them to pick the scripts. The result is true when the user cancelled
            // or a script failed. When no script is newer, the form closes itself during Load with
            // neither flag set, so the result is false.
            try
            {
                frmUpdate frmUpdate = new frmUpdate();
                frmUpdate.Version = version;
                frmUpdate.NameFilesUpdate = findNameSqlUpdate;
                frmUpdate.ShowDialog();
                return (frmUpdate.getCancel() || frmUpdate.Error) ;
            }

            catch (Exception err)
            {
                MyLog.getLog().Error(err.Message);
                throw err;
            }

        }

        public Int32 getVersion()
        {
            SqlDataReader myreader = null;
            try
            {
                // Configuracion.Connection returns a new connection on each call; if it returns
                // null, Open throws and the catch reports -1.
                using (SqlConnection oConexion = Configuracion.Connection)
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        String versionStr = null;
                        oConexion.Open();
                        cmd.Connection = oConexion;
                        cmd.CommandType = CommandType.StoredProcedure;
                        // Only the first row's Version column is used; no row or a DB null leaves
                        // versionStr null and gives -1.
                        cmd.CommandText = "VersionBD";
                        cmd.CommandTimeout = 10; //10 segundos de espera
                        myreader = cmd.ExecuteReader();
                        if (myreader.Read())
                        {
                            if (!Convert.IsDBNull(myreader["Version"]))
                            {
                                versionStr = myreader["Version"].ToString();
                                char[] delimitador = { '.' }; //Text must be delimited by this character
                                // Dots are removed before parsing: "1.2.3" becomes "123" and then
                                // 123. Text that is still not an integer throws FormatException,
                                // which is caught below.
                                versionStr = String.Join("", versionStr.Split(delimitador));
                            }
                        }
                        if (versionStr != null)
                        {
                            return Convert.ToInt32(versionStr);
                        }
                        else
                        {
                            return -1;
                        }               
                    }
                }
            }
            catch (Exception err)
            {
                // Every failure is logged and shown in a message box, then -1 is returned; passed
                // to FileSqlUpdateDA, -1 makes every script from version 0 up qualify.
                MyLog.getLog().Error("Error:" + err.Message);

                MessageBox.Show(err.Message, "UpdateSql->getVersionSql");
                return -1;
            }
        }
        public Int32 getVersionSeguimiento()
        {
            // Calls the same VersionBD procedure over the same Configuracion.Connection as
            // getVersion, so both return the same value for the same database.
            SqlDataReader myreader = null;
            try
            {
                using (SqlConnection oConexion = Configuracion.Connection)
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        String versionStr = null;
                        oConexion.Open();
                        cmd.Connection = oConexion;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandText = "VersionBD";
                        cmd.CommandTimeout = 10; //10 segundos de espera
                        myreader = cmd.ExecuteReader();
                        if (myreader.Read())
                        {
                            if (!Convert.IsDBNull(myreader["Version"]))
                            {
                                versionStr = myreader["Version"].ToString();
                                char[] delimitador = { '.' }; //Text must be delimited by this character
                                versionStr = String.Join("", versionStr.Split(delimitador));
                            }
                        }
                        if (versionStr != null)
                        {
                            return Convert.ToInt32(versionStr);
                        }
                        else
                        {
                            return -1;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                MyLog.getLog().Error("Error:" + err.Message);

                MessageBox.Show(err.Message, "UpdateSql->getVersionSql");
                return -1;
            }
        }
    }
}
