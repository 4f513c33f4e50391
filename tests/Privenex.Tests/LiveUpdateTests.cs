using System.Collections.Generic;
using System.IO;
using System.Linq;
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
    }
}
