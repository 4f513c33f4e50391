/*
 * Tests of the live-update helpers: choosing and ordering versioned SQL scripts from a folder,
 * running them on the main or the generic database, reading the version manifest over HTTP,
 * UtilSql's shared connection and transaction, and handing an address to iexplore. Script folders
 * are new temporary directories holding Prefix_N.sql files, and each test creates tables under
 * random names that its finally block drops. Scripts are run through Actualizar, so the order and
 * the stop-on-failure behaviour of the updater are what is tested.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Privenex.Util.LiveUpdate;
using Xunit;

namespace Privenex.Tests
{
    public class LiveUpdateTests
    {
        [Fact]
        public void getFileSql_PicksNewerScriptsAndSortsThemByVersion()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            foreach (string name in new[] { "Privenex_12.sql", "Privenex_3.sql", "Privenex_2.sql", "Otro_9.sql" })
            {
                File.WriteAllText(Path.Combine(folder, name), "SELECT 1");
            }

            // Only Privenex_N.sql files with N above 2 are kept: Otro_9 fails the prefix, and
            // Privenex_2 is equal to the given version, not newer.
            List<AFileSqlUpdate> scripts = FileSqlUpdateDA.getFileSql(folder, "Privenex", 2);
            // Sorting goes by numeric version, so 3 comes before 12 even though "12" sorts before
            // "3" as text.
            scripts.Sort();

            Assert.Equal(new[] { 3, 12 }, scripts.Select(s => s.Version));
            Assert.Equal(new[] { "Privenex_3.sql", "Privenex_12.sql" }, scripts.Select(s => s.NameFile));
        }

        // A folder of scripts {name: text}, each batch of the text ending in a GO line; {0} stands for the table.
        static string Carpeta(string tabla, params string[] nombreYTexto)
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            // The arguments alternate file name and text, hence the step of two.
            for (int i = 0; i < nombreYTexto.Length; i += 2)
            {
                // string.Format puts the table name in place of each {0}.
                File.WriteAllText(Path.Combine(folder, nombreYTexto[i]), string.Format(nombreYTexto[i + 1], tabla));
            }
            return folder;
        }

        static string Tabla()
        {
            return "LiveUpdatePrueba_" + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        // Runs the scripts as frmUpdaterProgress does: sorted, each ActualizarBD in turn, stopping at the first false.
        static bool Actualizar(List<AFileSqlUpdate> scripts)
        {
            scripts.Sort();
            // All stops at the first false, so no script after a failed one runs; each script
            // receives the total count.
            return scripts.All(s => s.ActualizarBD(scripts.Count));
        }

        [Fact]
        public void ActualizarBD_RunsTheNewerScriptsInVersionOrder()
        {
            string tabla = Tabla();
            // With version 8, Prueba_3 is skipped, and 9 must run before 11 because 9 creates the
            // table that 11 writes to. Script 9 also checks that "GO" with trailing spaces and a
            // lowercase "go" with bare \n line endings still end batches. Expected result: row 1
            // goes from 'nueve' to 'uno', and row 2 is 'once'.
            string folder = Carpeta(tabla,
                "Prueba_3.sql", "INSERT INTO {0} (Id, Nombre) VALUES (3, N'vieja')\r\nGO\r\n",
                "Prueba_11.sql", "INSERT INTO {0} (Id, Nombre) VALUES (2, N'once')\r\nGO\r\nUPDATE {0} SET Nombre = N'uno' WHERE Id = 1\r\nGO",
                "Prueba_9.sql", "CREATE TABLE {0} (Id INT NOT NULL, Nombre NVARCHAR(20) NULL)\r\nGO  \r\nINSERT INTO {0} (Id, Nombre) VALUES (1, N'nueve')\ngo\n");
            try
            {
                List<AFileSqlUpdate> scripts = FileSqlUpdateDA.getFileSql(folder, "Prueba", 8);
                Assert.Equal(2, scripts.Count);
                Assert.True(Actualizar(scripts));
                Assert.Equal(new[] { "1 uno", "2 once" }, Db.Consultar("SELECT Id, Nombre FROM " + tabla + " ORDER BY Id").Rows
                    .Cast<System.Data.DataRow>().Select(r => r[0] + " " + r[1]));
            }
            finally
            {
                Db.Ejecutar("DROP TABLE IF EXISTS " + tabla);
            }
        }

        [Fact]
        public void ActualizarBD_RollsBackAScriptWithAFailingBatch()
        {
            string tabla = Tabla();
            Db.Ejecutar("CREATE TABLE " + tabla + " (Id INT NOT NULL, Nombre NVARCHAR(20) NULL)");
            string folder = Carpeta(tabla,
                "Prueba_11.sql", "INSERT INTO {0} (Id, Nombre) VALUES (1, N'once')\r\nGO\r\nINSERT INTO {0}_NoExiste (Id) VALUES (2)\r\nGO\r\n");
            try
            {
                Assert.False(Actualizar(FileSqlUpdateDA.getFileSql(folder, "Prueba", 10)));
                // The whole script is rolled back, so the row from the first batch is gone too.
                Assert.Equal(0, Db.Consultar("SELECT Id FROM " + tabla).Rows.Count);
            }
            finally
            {
                Db.Ejecutar("DROP TABLE IF EXISTS " + tabla);
            }
        }

        [Fact]
        public void ActualizarBD_RunsGenericScriptsOnTheGenericConnection()
        {
            string tabla = Tabla();
            // Generica_2 is skipped because 2 is not above 10, so the table is created by hand on
            // the generic connection, and Prueba_13 fails the Generica prefix.
            string folder = Carpeta(tabla,
                "Generica_2.sql", "CREATE TABLE {0} (Id INT NOT NULL)\r\nGO\r\n",
                "Generica_12.sql", "INSERT INTO {0} (Id) VALUES (12)\r\nGO",
                "Prueba_13.sql", "DROP TABLE {0}\r\nGO\r\n");
            using (SqlConnection generica = new SqlConnection(Configuracion.ConnectionStringGenerica))
            {
                generica.Open();
                new SqlCommand("CREATE TABLE " + tabla + " (Id INT NOT NULL)", generica).ExecuteNonQuery();
                try
                {
                    List<AFileSqlUpdate> scripts = FileSqlUpdateDA.getFileSqlGenerica(folder, 10);
                    Assert.Equal(new[] { "Generica_12.sql" }, scripts.Select(s => s.NameFile));
                    Assert.True(Actualizar(scripts));
                    Assert.Equal(12, new SqlCommand("SELECT Id FROM " + tabla, generica).ExecuteScalar());
                }
                finally
                {
                    new SqlCommand("DROP TABLE IF EXISTS " + tabla, generica).ExecuteNonQuery();
                }
            }
        }

        // appSettings servidorActualizacion of the test's App.config points Update here.
        const string Servidor = "http://127.0.0.1:18341/";

        [Fact]
        public async Task parseXml_ReadsVersionappXmlFromTheUpdateServer()
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(Servidor);
            listener.Start();
            List<string> paths = new List<string>();
            // The listener answers exactly two requests with the same XML and records their paths;
            // the list is read only after the server task has been awaited.
            Task server = Task.Run(() =>
            {
                byte[] xml = Encoding.UTF8.GetBytes("<update><title>Privenex 2.5</title><newversion>2.5</newversion><url>http://127.0.0.1/setup.exe</url></update>");
                for (int i = 0; i < 2; i++)
                {
                    HttpListenerContext c = listener.GetContext();
                    paths.Add(c.Request.Url.AbsolutePath);
                    c.Response.OutputStream.Write(xml, 0, xml.Length);
                    c.Response.Close();
                }
            });
            try
            {
                // Folder becomes the first segment of the requested path.
                Update update = new Update { Folder = "Cliente" };
                Assert.NotNull(update.loadXmlFromUrl());
                FileXmlUpdate info = update.parseXml();
                Assert.Equal("Privenex 2.5", info.Title);
                Assert.Equal("2.5", info.Newversion);
                Assert.Equal("http://127.0.0.1/setup.exe", info.Url);
                // The debug load asks for the ActualizacionDebug folder instead.
                Assert.NotNull(update.loadXmlFromUrlDebug());
                await server;
                Assert.Equal(new[] { "/Cliente/Actualizacion/versionapp.xml", "/Cliente/ActualizacionDebug/versionapp.xml" }, paths);
            }
            finally
            {
                listener.Close();
            }
        }

        [Fact]
        public void parseXml_ThrowsWithNoServer()
        {
            Update update = new Update { Folder = "Cliente" };
            // With nothing listening, the load returns null, and parseXml then throws exactly
            // Exception, the type Assert.Throws requires.
            Assert.Null(update.loadXmlFromUrl());
            Assert.Throws<Exception>(() => update.parseXml());
        }

        [Fact]
        public void ExecuteNonQuerySeguimiento_WithNoConnectionTwiceKeepsOneConnectionAndTransaction()
        {
            string tabla = Tabla();
            Db.Ejecutar("CREATE TABLE " + tabla + " (Id INT NOT NULL)");
            try
            {
                // With a null connection, the first call opens the static SqlConn and SqlTran and
                // the second reuses them, so one Commit stores both rows.
                UtilSql.ExecuteNonQuerySeguimiento("INSERT INTO " + tabla + " (Id) VALUES (1)", null);
                UtilSql.ExecuteNonQuerySeguimiento("INSERT INTO " + tabla + " (Id) VALUES (2)", null);
                UtilSql.SqlTran.Commit();
                Assert.Equal(2, Db.Consultar("SELECT Id FROM " + tabla).Rows.Count);
            }
            finally
            {
                // Static state is cleared so later tests start without a connection or
                // transaction.
                UtilSql.SqlConn?.Dispose();
                UtilSql.SqlConn = null;
                UtilSql.SqlTran = null;
                Db.Ejecutar("DROP TABLE IF EXISTS " + tabla);
            }
        }

        [Fact]
        public void executeIExplore_HandsTheAddressToIexplore()
        {
            // The stubs folder is five levels above the test output directory.
            string stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs"));
            string log = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // Prepending the folder to PATH makes its iexplore be found first.
            Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            // The test expects the iexplore found there to write the address it receives to this
            // file.
            Environment.SetEnvironmentVariable("IEXPLORE_LOG", log);

            Helper.executeIExplore("http://127.0.0.1/setup.exe");

            string got = "";
            // Polls at most 50 × 100 ms = 5 s, until the log ends with a newline.
            for (int i = 0; i < 50 && !got.EndsWith("\n"); i++)
            {
                Thread.Sleep(100);
                if (File.Exists(log)) got = File.ReadAllText(log);
            }
            Assert.Equal("http://127.0.0.1/setup.exe\n", got);
        }
    }
}
