using System;
using System.Collections.Generic;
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

            List<AFileSqlUpdate> scripts = FileSqlUpdateDA.getFileSql(folder, "Privenex", 2);
            scripts.Sort();

            Assert.Equal(new[] { 3, 12 }, scripts.Select(s => s.Version));
            Assert.Equal(new[] { "Privenex_3.sql", "Privenex_12.sql" }, scripts.Select(s => s.NameFile));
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
                Update update = new Update { Folder = "Cliente" };
                Assert.NotNull(update.loadXmlFromUrl());
                FileXmlUpdate info = update.parseXml();
                Assert.Equal("Privenex 2.5", info.Title);
                Assert.Equal("2.5", info.Newversion);
                Assert.Equal("http://127.0.0.1/setup.exe", info.Url);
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
        public void parseXml_GivesNullWithNoServer()
        {
            Update update = new Update { Folder = "Cliente" };
            Assert.Null(update.loadXmlFromUrl());
            Assert.Null(update.parseXml());
        }

        [Fact]
        public void executeIExplore_HandsTheAddressToIexplore()
        {
            string stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs"));
            string log = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            Environment.SetEnvironmentVariable("IEXPLORE_LOG", log);

            Helper.executeIExplore("http://127.0.0.1/setup.exe");

            string got = "";
            for (int i = 0; i < 50 && !got.EndsWith("\n"); i++)
            {
                Thread.Sleep(100);
                if (File.Exists(log)) got = File.ReadAllText(log);
            }
            Assert.Equal("http://127.0.0.1/setup.exe\n", got);
        }
    }
}
