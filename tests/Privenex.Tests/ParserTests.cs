/*
 * Runs the queue parser end to end against the database. Each test queues ConsultaAFIP rows whose
 * XML body is wrapped in a Respuesta element, calls Program.Main to process the queue, then reads
 * the resulting tables directly with Db.Consultar. Declaracion and Bloqueo build the XML
 * fragments, and Encolar stores them under the test's random company ID. Queries filter by the
 * test's prefix or by the IDs Encolar returns, so rows from other tests don't count. Several tests
 * call Program.Main more than once, and their assertions depend on what each earlier run left
 * behind.
 */
using System;
using System.Data;
using System.Linq;
using Privenex.Operaciones.Carga.Parser;
using Privenex.Operaciones.Datos;
using Xunit;

namespace Privenex.Tests
{
    public class ParserTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own random company ID
        /// and prefix.
        /// </summary>
        private readonly int empresa = new Random().Next(100000, 999999);
        /// <summary>
        /// "T" plus the first 8 hex digits of a GUID keeps each test's dispatch numbers apart in
        /// the LIKE filters.
        /// </summary>
        private readonly string prefijo = "T" + Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// Inserts one queue row under user ID 7 and the test's company, and returns its ID, which
        /// the tests match against ErrorServicio.ConsultaID.
        /// </summary>
        private int Encolar(int tipo, string cuerpo)
        {
            return SqlFactory.getConsultaAFIPDA().Insertar(7, empresa, "<Respuesta>" + cuerpo + "</Respuesta>", tipo, null, null, "20111111112", "30222222223");
        }

        /// <summary>
        /// Numbers use a dot for thousands and a comma for decimals, and dates are day/month/year:
        /// "98.765,43" must be read as 98765.43 and "05/03/2020" as 5 March 2020. The Manifiesto is
        /// "M" plus the number, which ties each row to its own declaration.
        /// </summary>
        private static string Declaracion(string nro, string estado, string fechaEstado)
        {
            return "<Declaracion><Valor>" + nro + "</Valor><Estado>" + estado + "</Estado><FechaEstado>" + fechaEstado +
                "</FechaEstado><FechaOficializacion>05/03/2020</FechaOficializacion><CuitDespa>20111111112</CuitDespa>" +
                "<FobImporte>98.765,43</FobImporte><FobMoneda>DOL</FobMoneda><PesoBruto>10,5</PesoBruto><Tipo>2</Tipo><Manifiesto>M" + nro + "</Manifiesto></Declaracion>";
        }

        [Fact]
        public void Estados_CreanYActualizanElDespachoConSusCambiosDeEstado()
        {
            Encolar(1, Declaracion(prefijo + "A", "OFIC", "06/03/2020") + Declaracion(prefijo + "B", "PRES", ""));
            Program.Main(new string[0]);
            Encolar(1, Declaracion(prefijo + "A", "CANC", "09/03/2020"));
            Program.Main(new string[0]);

            DataTable despachos = Db.Consultar("SELECT * FROM Despacho WHERE NroDespacho LIKE @p0 ORDER BY NroDespacho", prefijo + "%");
            Assert.Equal(2, despachos.Rows.Count);
            DataRow a = despachos.Rows[0];
            Assert.Equal("CANC", a["Estado"]);
            Assert.Equal(empresa, a["Empresa_ID"]);
            // This date comes from FechaOficializacion, not from FechaEstado, which is the 6th.
            Assert.Equal(new DateTime(2020, 3, 5), a["FECHA_OFICIALIZACION"]);
            Assert.Equal(98765.43f, a["FOB"]);
            Assert.Equal(10.5f, a["PESO_BRUTO"]);
            Assert.Equal(2, a["Tipo"]);
            Assert.Equal("M" + prefijo + "A", a["Manifiesto"]);

            DataTable cambios = Db.Consultar("SELECT ESTADO, FECHA FROM EstadoDespacho WHERE DespachoID = @p0 ORDER BY FECHA", a["ID"]);
            // The change dates come from FechaEstado: OFIC on the 6th and CANC on the 9th.
            Assert.Equal(new[] { "OFIC", "CANC" }, cambios.Rows.Cast<DataRow>().Select(r => (string)r["ESTADO"]));
            Assert.Equal(new DateTime(2020, 3, 9), cambios.Rows[1]["FECHA"]);
            // Without a state date the change is dated by its query.
            DataTable cambioB = Db.Consultar("SELECT E.FECHA FROM EstadoDespacho E WHERE E.DespachoID = @p0", despachos.Rows[1]["ID"]);
            Assert.True((DateTime)cambioB.Rows[0]["FECHA"] > DateTime.Now.AddHours(-1));
            Assert.Equal(0, Db.Consultar("SELECT * FROM HistorialDespachos WHERE NroDespacho LIKE @p0 AND Procesado = 0", prefijo + "%").Rows.Count);
        }

        [Fact]
        public void Vencimientos_CarganLosItemsDelDespacho()
        {
            Encolar(1, Declaracion(prefijo, "OFIC", "06/03/2020"));
            // {0} fills the item number and the product code suffix, and {1} the available amount,
            // so item 1 gets "700,5" and item 2 gets "0".
            string item = "<SeguimientoDjai><iddtext>" + prefijo + "</iddtext><num_item>{0}</num_item><num_subitem>0</num_subitem>" +
                "<fec_oficializa>05/03/2020</fec_oficializa><fec_vencimiento>05/09/2020</fec_vencimiento><uni_medida>KG</uni_medida>" +
                "<ncm>8471.30</ncm><estado>VIGENTE</estado><declarado>1.500,25</declarado><disponible>{1}</disponible><codproducto>P{0}</codproducto></SeguimientoDjai>";
            Encolar(4, string.Format(item, 1, "700,5") + string.Format(item, 2, "0"));
            Program.Main(new string[0]);

            DataTable items = Db.Consultar("SELECT I.*, D.ID AS DespachoReal FROM DespachoItems I JOIN Despacho D ON D.ID = I.Despacho_ID WHERE I.NroDespacho = @p0 ORDER BY NroItem", prefijo);
            Assert.Equal(2, items.Rows.Count);
            DataRow uno = items.Rows[0];
            Assert.Equal(new DateTime(2020, 9, 5), uno["FechaVencimiento"]);
            Assert.Equal(new DateTime(2020, 3, 5), uno["FechaOficializacion"]);
            // Convert.ToDecimal keeps the check independent of the numeric type the column
            // returns.
            Assert.Equal(1500.25m, Convert.ToDecimal(uno["Declarado"]));
            Assert.Equal(700.5m, Convert.ToDecimal(items.Rows[0]["Disponible"]));
            Assert.Equal("VIGENTE", uno["Estado"]);
            Assert.Equal("P1", uno["CodProducto"]);
            Assert.Equal(empresa, uno["Empresa_ID"]);
            Assert.Equal(0, Db.Consultar("SELECT * FROM HistorialDespachosItems WHERE NroDespacho = @p0 AND Procesado = 0", prefijo).Rows.Count);
        }

        /// <summary>
        /// codBloqueo is the test prefix, so the hold type is found by TipoBloqueo.Codigo;
        /// mostrarMotivo "S" must be stored as true.
        /// </summary>
        private string Bloqueo(string nro, string estado, string vencimiento = "20/12/2020", string motivo = "Motivo")
        {
            return "<TercerosOrganismos><iddtext>" + nro + "</iddtext><fvencimiento>" + vencimiento + "</fvencimiento><Bloqueo><codBloqueo>" + prefijo +
                "</codBloqueo><descBloqueo>Intervención</descBloqueo><codEstadoInt>" + estado + "</codEstadoInt><descEstadoInt>Estado " + estado + "</descEstadoInt>" +
                "<entidadbloq>SENASA</entidadbloq><fInterv>20/03/2020</fInterv><mostrarMotivo>S</mostrarMotivo><descRech>" + motivo + "</descRech>" +
                "<descRech_part>Parcial</descRech_part></Bloqueo></TercerosOrganismos>";
        }

        [Fact]
        public void Bloqueos_SeAplicanACadaDespachoConSuCambioDeEstado()
        {
            Encolar(1, Declaracion(prefijo + "A", "OFIC", "06/03/2020") + Declaracion(prefijo + "B", "OFIC", "06/03/2020"));
            Encolar(5, Bloqueo(prefijo + "A", "1") + Bloqueo(prefijo + "B", "1"));
            Program.Main(new string[0]);
            Encolar(5, Bloqueo(prefijo + "A", "2", "15/01/2021"));
            Program.Main(new string[0]);
            // A run with nothing new queued parses no hold query again.
            Program.Main(new string[0]);
            Assert.Equal(3, Db.Consultar("SELECT * FROM HistorialBloqueos WHERE NroDespacho LIKE @p0", prefijo + "%").Rows.Count);

            string consulta = "SELECT B.*, E.Codigo AS EstadoCodigo, N.Nombre AS Entidad, T.Codigo AS TipoCodigo FROM Bloqueo B JOIN Despacho D ON D.ID = B.DespachoID " +
                "JOIN EstadoBloqueo E ON E.ID = B.EstadoID JOIN EntidadBloqueo N ON N.ID = B.EntidadID JOIN TipoBloqueo T ON T.ID = B.TipoID WHERE D.NroDespacho = @p0";
            DataTable a = Db.Consultar(consulta, prefijo + "A"), b = Db.Consultar(consulta, prefijo + "B");
            // A keeps a single hold, whose state and expiry the second run updated in place.
            Assert.Equal(1, a.Rows.Count);
            Assert.Equal("2", a.Rows[0]["EstadoCodigo"]);
            Assert.Equal(new DateTime(2021, 1, 15), a.Rows[0]["FechaVencimiento"]);
            Assert.Equal("1", b.Rows[0]["EstadoCodigo"]);
            Assert.Equal(prefijo, b.Rows[0]["TipoCodigo"]);
            Assert.Equal("SENASA", b.Rows[0]["Entidad"]);
            Assert.Equal("Motivo", b.Rows[0]["DescripcionRech"]);
            Assert.Equal("Parcial", b.Rows[0]["DescripcionRechPart"]);
            Assert.Equal(true, b.Rows[0]["MostrarMotivo"]);
            Assert.Equal(new DateTime(2020, 3, 20), b.Rows[0]["FechaIntervencion"]);
            Assert.Equal(new DateTime(2020, 12, 20), b.Rows[0]["FechaVencimiento"]);

            string cambios = "SELECT E.Codigo FROM CambioEstadoBloqueo C JOIN Despacho D ON D.ID = C.Despacho_ID JOIN EstadoBloqueo E ON E.ID = C.Estado_ID WHERE D.NroDespacho = @p0 ORDER BY E.Codigo";
            // Each state that a dispatch's hold reaches is logged once, so A has 1 and 2 and B has
            // only 1.
            Assert.Equal(new[] { "1", "2" }, Db.Consultar(cambios, prefijo + "A").Rows.Cast<DataRow>().Select(r => (string)r[0]));
            Assert.Equal(new[] { "1" }, Db.Consultar(cambios, prefijo + "B").Rows.Cast<DataRow>().Select(r => (string)r[0]));
            Assert.Equal(0, Db.Consultar("SELECT * FROM HistorialBloqueos WHERE NroDespacho LIKE @p0 AND Procesado = 0", prefijo + "%").Rows.Count);
        }

        [Fact]
        public void Bloqueos_UnaConsultaOUnaFilaQueNoSeGuardaNoDetieneALasSiguientes()
        {
            Encolar(1, Declaracion(prefijo + "A", "OFIC", "06/03/2020") + Declaracion(prefijo + "B", "OFIC", "06/03/2020"));
            // A dispatch number longer than its column: the query's rows can't be saved.
            int larga = Encolar(5, Bloqueo(prefijo + new string('9', 300), "1"));
            // A reason that a constraint refuses: that hold can't be saved.
            int rechazada = Encolar(5, Bloqueo(prefijo + "A", "1", "20/12/2020", "Rechazado " + prefijo));
            // Moves the refused query's Fecha a minute back, making it older than the other rows
            // queued here.
            Db.Ejecutar("UPDATE ConsultaAFIP SET Fecha = @p1 WHERE ID = @p0", rechazada, DateTime.Now.AddMinutes(-1));
            Encolar(5, Bloqueo(prefijo + "B", "1"));
            // The constraint is named after the prefix and refuses only this test's reason text;
            // the finally block drops it even when Program.Main throws.
            Db.Ejecutar("ALTER TABLE Bloqueo ADD CONSTRAINT " + prefijo + " CHECK (DescripcionRech <> 'Rechazado " + prefijo + "')");
            try { Program.Main(new string[0]); }
            finally { Db.Ejecutar("ALTER TABLE Bloqueo DROP CONSTRAINT " + prefijo); }

            Assert.Equal(1, Db.Consultar("SELECT * FROM ErrorServicio WHERE ConsultaID = @p0", larga).Rows.Count);
            Assert.Equal(1, Db.Consultar("SELECT * FROM ErrorServicio WHERE ConsultaID = @p0", rechazada).Rows.Count);
            string bloqueos = "SELECT B.ID FROM Bloqueo B JOIN Despacho D ON D.ID = B.DespachoID WHERE D.NroDespacho = @p0";
            Assert.Equal(0, Db.Consultar(bloqueos, prefijo + "A").Rows.Count);
            Assert.Equal(1, Db.Consultar(bloqueos, prefijo + "B").Rows.Count);
            // A's hold history row stays unprocessed after its save fails.
            Assert.Equal(1, Db.Consultar("SELECT * FROM HistorialBloqueos WHERE NroDespacho = @p0 AND Procesado = 0", prefijo + "A").Rows.Count);
        }

        [Fact]
        public void ConsultasConErrorOFallidas_SeMarcanOQuedanRegistradas()
        {
            int conError = Encolar(1, "<Error><Codigo>12</Codigo></Error>" + Declaracion(prefijo + "E", "OFIC", ""));
            int bloqueoConError = Encolar(5, "<Error><Codigo>12</Codigo></Error>");
            // Inserted directly because Encolar would close the Respuesta element.
            int rota = SqlFactory.getConsultaAFIPDA().Insertar(7, empresa, "<Respuesta><Declaracion>", 1, null, null, "", "");
            Encolar(1, Declaracion(prefijo + "OK", "OFIC", ""));
            Program.Main(new string[0]);

            Assert.True(SqlFactory.getConsultaAFIPDA().SeleccionarPorID(conError).Procesado);
            Assert.True(SqlFactory.getConsultaAFIPDA().SeleccionarPorID(bloqueoConError).Procesado);
            Assert.Equal(0, Db.Consultar("SELECT * FROM HistorialDespachos WHERE ConsultaID = @p0", conError).Rows.Count);
            Assert.False(SqlFactory.getConsultaAFIPDA().SeleccionarPorID(rota).Procesado);
            Assert.Equal(1, Db.Consultar("SELECT * FROM ErrorServicio WHERE ConsultaID = @p0", rota).Rows.Count);
            Assert.Equal(1, Db.Consultar("SELECT * FROM Despacho WHERE NroDespacho = @p0", prefijo + "OK").Rows.Count);
        }
    }
}
