/*
 * Checks that the data layer's Version and UpdateSql read VersionBD alike: '1.0' reads as 10 and,
 * once overwritten, '10.2' reads as 102.
 */
using Privenex.Util.LiveUpdate;
using Xunit;

namespace Privenex.Tests
{
    public class BaseDatosTests
    {
        [Fact]
        public void Version_LaLeenIgualLosDatosYLiveUpdate()
        {
            Assert.Equal(10, new Privenex.Operaciones.Datos.DA.Version().getVersion());
            Assert.Equal(10, new UpdateSql().getVersion());
            // A major part of two digits: every dot is removed.
            Db.Ejecutar("UPDATE VersionBD SET Version = '10.2'");
            try
            {
                Assert.Equal(102, new Privenex.Operaciones.Datos.DA.Version().getVersion());
                Assert.Equal(102, new UpdateSql().getVersion());
            }
            finally
            {
                // Puts '1.0' back even when an assert fails, so later tests find the value that
                // reads as 10.
                Db.Ejecutar("UPDATE VersionBD SET Version = '1.0'");
            }
        }
    }
}
