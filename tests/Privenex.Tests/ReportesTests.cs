/*
 * Checks the report data access classes against rows the tests write directly into Despacho and
 * EstadoDespacho. It covers the dates report, stored custom reports, and running a custom report's
 * saved field list over a date range. Each test instance gets a random prefix and company ID, and
 * reads keep only rows with that prefix, so data left by other runs doesn't count.
 */
using System;
using System.Data;
using System.Linq;
using Privenex.Operaciones.Datos;
using Privenex.Operaciones.Modelo;
using Xunit;

namespace Privenex.Tests
{
    public class ReportesTests
    {
        private readonly string p = "R" + Guid.NewGuid().ToString("N").Substring(0, 8);
        private readonly int empresa = new Random().Next(10000000, 99999999);

        /// <summary>
        /// Inserts a Despacho numbered prefix plus sufijo, with a fixed FOB of 99.5 and an arrival
        /// date of 1 March 2020, and reads its ID back by that number.
        /// </summary>
        private int Nuevo(string sufijo, DateTime? oficializado, string estado = "OFIC")
        {
            Db.Ejecutar("INSERT INTO Despacho (NroDespacho, Estado, FECHA_OFICIALIZACION, CANAL, FOB, PESO_BRUTO, FechaArribo, UsuarioID, Tipo, Empresa_ID) " +
                "VALUES (@p0, @p1, @p2, 'V', 99.5, 7.25, '2020-03-01', 1, 0, @p3)", p + sufijo, estado, oficializado, empresa);
            return Convert.ToInt32(Db.Consultar("SELECT ID FROM Despacho WHERE NroDespacho = @p0", p + sufijo).Rows[0][0]);
        }

        private static void Cambio(int despacho, string estado, DateTime fecha)
        {
            Db.Ejecutar("INSERT INTO EstadoDespacho (DespachoID, ESTADO, FECHA) VALUES (@p0, @p1, @p2)", despacho, estado, fecha);
        }

        [Fact]
        public void ReporteFechas_UnaFilaPorDespachoConLaPrimeraFechaDeCadaEstado()
        {
            int a = Nuevo("A", new DateTime(2020, 3, 5), "CANC");
            Nuevo("B", null);
            Cambio(a, "PRES", new DateTime(2020, 3, 4));
            Cambio(a, "OFIC", new DateTime(2020, 3, 6));
            Cambio(a, "OFIC", new DateTime(2020, 3, 5));
            Cambio(a, "SALI", new DateTime(2020, 3, 8));
            Cambio(a, "Cancelado", new DateTime(2020, 3, 9));

            var filas = SqlFactory.getReporteFechasDA().selectAll().Where(r => r.NroDespacho.StartsWith(p)).OrderBy(r => r.NroDespacho).ToList();
            Assert.Equal(2, filas.Count);
            ReporteFechas ra = filas[0], rb = filas[1];
            Assert.Equal(a, ra.ID);
            Assert.Equal("CANC", ra.Estado);
            Assert.Equal(99.5f, ra.FOB);
            Assert.Equal(new DateTime(2020, 3, 1), ra.FechaArribo);
            Assert.Equal(new DateTime(2020, 3, 5), ra.FechaOficializado);
            Assert.Equal(new DateTime(2020, 3, 4), ra.FechaPresentado);
            Assert.Equal(new DateTime(2020, 3, 8), ra.FechaSalida);
            Assert.Equal(new DateTime(2020, 3, 9), ra.FechaCancelado);
            Assert.Null(ra.FechaAutorizado);
            Assert.Null(ra.FechaBloqueado);
            Assert.Null(ra.FechaDenunciado);
            Assert.Null(rb.FechaOficializado);
            Assert.Null(rb.FechaCancelado);
        }

        [Fact]
        public void ReportesPersonalizados_InsertarModificarYSeleccionar()
        {
            var da = SqlFactory.getReportesPersonalizadosDA();
            var uno = new ReportesPersonalizados { CreadoPor = 3, Creadoel = new DateTime(2021, 1, 2, 3, 4, 5), ModificadoPor = 3,
                ModificadoEl = new DateTime(2021, 1, 2), Nombre = "Uno " + p, Campos = "NroDespacho,Estado", Notas = "n" };
            var dos = new ReportesPersonalizados { Nombre = "Dos " + p, Campos = "FOB", Notas = "" };
            // Insert returns the new ID and also writes it back to the object.
            int id = da.Insert(uno);
            Assert.True(id > 0);
            Assert.Equal(id, uno.ID);
            Assert.True(da.Insert(dos) > id);

            uno.Campos = "NroDespacho,FOB";
            uno.ModificadoPor = 4;
            uno.ModificadoEl = new DateTime(2021, 2, 3);
            // UpDate returns the count of rows changed, here 1; Nombre and Creadoel, seconds
            // included, stay as inserted.
            Assert.Equal(1, da.UpDate(uno));
            ReportesPersonalizados leido = da.SelectFirstBy(id);
            Assert.Equal("Uno " + p, leido.Nombre);
            Assert.Equal("NroDespacho,FOB", leido.Campos);
            Assert.Equal(4, leido.ModificadoPor);
            Assert.Equal(new DateTime(2021, 1, 2, 3, 4, 5), leido.Creadoel);
            Assert.Equal(new DateTime(2021, 2, 3), leido.ModificadoEl);
            Assert.Null(da.SelectFirstBy(-1));
            // selectAll is expected to list the later insert, dos, first.
            Assert.Equal(new[] { dos.ID, id }, da.selectAll().Where(r => r.Nombre.EndsWith(p)).Select(r => r.ID));
        }

        [Fact]
        public void ReportePersonalizado_SoloLosCamposGuardadosQueSonCamposYLasFechasDelRango()
        {
            var campos = SqlFactory.getCampoReporteDA().geCampos().Select(c => c.Nombre).ToList();
            Assert.Contains("NroDespacho", campos);
            Assert.Contains("FECHA_OFICIALIZACION", campos);
            Assert.Contains("FOB", campos);
            Assert.DoesNotContain("Observaciones", campos);

            Nuevo("A", new DateTime(2020, 3, 5));
            Nuevo("B", new DateTime(2020, 3, 6, 18, 0, 0), "CANC");
            Nuevo("C", new DateTime(2020, 3, 7));
            var da = SqlFactory.getReportesPersonalizadosDA();
            // The saved list mixes a lowercase name, a semicolon, an unknown name, brackets, a
            // repeat and trailing SQL text. The result must keep only NroDespacho, Estado and FOB,
            // once each, in canonical casing and first-seen order.
            int id = da.Insert(new ReportesPersonalizados { Nombre = p, Campos = "nrodespacho; Estado, NoEsCampo,[FOB], Estado, FOB FROM Despacho --" });
            DataTable tabla = da.getConsultaReportesPersonalizados(id, new DateTime(2020, 3, 5), new DateTime(2020, 3, 6));
            Assert.Equal(new[] { "NroDespacho", "Estado", "FOB" }, tabla.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            var mias = tabla.Rows.Cast<DataRow>().Where(r => ((string)r["NroDespacho"]).StartsWith(p)).ToList();
            // The 5 to 6 March range takes A, and also B although B is dated 18:00 on the 6th,
            // while C on the 7th falls outside.
            Assert.Equal(new[] { p + "A", p + "B" }, mias.Select(r => (string)r["NroDespacho"]));
            Assert.Equal("CANC", mias[1]["Estado"]);
            Assert.Equal(99.5f, Convert.ToSingle(mias[1]["FOB"]));

            int sinCampos = da.Insert(new ReportesPersonalizados { Nombre = p, Campos = "NoEsCampo" });
            // When no saved name matches a field, the method returns null rather than a table.
            Assert.Null(da.getConsultaReportesPersonalizados(sinCampos, new DateTime(2020, 3, 5), new DateTime(2020, 3, 6)));
        }
    }
}
