/*
 * Reads connection settings from the application's configuration and hands out SqlConnection
 * objects. The settings reader, both connection strings and the working directory are kept in
 * static fields after their first read. Connection uses the connectionStrings entry
 * DefaultConnection, while ConnectionGenerica uses the appSettings key connectionStringGenerica.
 * Each connection getter returns a new, unopened connection on every call, or logs and returns
 * null on failure, so callers open and dispose it themselves.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;

using System.Configuration;
using System.Windows.Forms;
using Privenex.Util.Log;
namespace Privenex.Util.LiveUpdate
{
    public class Configuracion
    { 
        static AppSettingsReader _confReader = null;
        static string _connectionString = null;
        static string _connectionStringGenerica = null;
        static string _AppPath = null;
        static SqlConnection _connection = null;
        static SqlConnection _connectionGenerica = null;        
        /// <summary>
        /// Creates the shared AppSettingsReader once; every getter calls this first because the
        /// readers below use _confReader.
        /// </summary>
        private static void confReader()
        {  
            if (_confReader == null)
            {
                _confReader = new AppSettingsReader();
            }
 
        }
 
        public static string ConnectionString
        {
            get
            {
                confReader();
                if (_connectionString == null)
                {
                    // Read once and then cached; a missing key makes GetValue throw, and since
                    // this getter has no catch the exception reaches the caller.
                    _connectionString = (string)_confReader.GetValue("connectionString", typeof(string));
                }
                return _connectionString;

            }
        }

        public static string ConnectionStringGenerica
        {
            get
            {
                confReader();
                if (_connectionStringGenerica == null)
                {
                    _connectionStringGenerica = (string)_confReader.GetValue("connectionStringGenerica", typeof(string));
                }
                return _connectionStringGenerica;

            }
        }

        public static SqlConnection Connection
        {
            get
            {
                try
                {
                    confReader();
                    // A missing DefaultConnection entry makes the indexer return null and this
                    // line throw, which lands in the catch and yields null.
                    _connection = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString);
                    return _connection;
                }
                catch (Exception err)
                {
                    MyLog.getLog().Error("Configuracion.Connection() " + err.Message);
                    // On failure the connection last handed out, if any, is closed and disposed
                    // before null is returned.
                    if (_connection != null)
                    {
                        if (_connection.State == ConnectionState.Open)
                        {
                            _connection.Close();
                        }
                        _connection.Dispose();
                    }
                    _connection = null;
                    return null;
                }
            }
        }

        public static SqlConnection ConnectionGenerica
        {
            get
            {
                try
                {
                    confReader();                                    
                    _connectionGenerica = new SqlConnection(ConnectionStringGenerica);
                    return _connectionGenerica;
                }
                catch (Exception err)
                {
                    MyLog.getLog().Error("Configuracion.ConnectionGenerica() " + err.Message);
                    if (_connectionGenerica != null)
                    {
                        if (_connectionGenerica.State == ConnectionState.Open)
                        {
                            _connectionGenerica.Close();
                        }
                        _connectionGenerica.Dispose();
                    }
                    _connectionGenerica = null;
                    return null;
                }
            }
        }

        public static String getAppPath()
        {
            if (_AppPath == null)
            {
                // Captured on the first call, so a later change of current directory does not move
                // the Sqls folder that frmUpdate builds from this path.
                _AppPath = Environment.CurrentDirectory;
            }
            return _AppPath;
        }
    }
}
