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
        }
    }
}
