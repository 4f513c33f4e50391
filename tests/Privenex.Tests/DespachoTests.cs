/*
 * Runs the dispatch data-access classes from SqlFactory against the test database and checks their
 * paging, filters, counts and mapped fields. Each test instance draws a random company number, a
 * short random tag and random CUIT strings. The constructor inserts the Despachante,
 * ImportadorExportador and Via rows these values point at, and the helpers add dispatches, items,
 * state changes and users on top of them. Every read is narrowed by the tag, the company or the
 * IDs just created, since rows left by other tests and earlier runs share the same tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Privenex.Operaciones.Datos;
using Privenex.Operaciones.Datos.DA;
using Privenex.Operaciones.Modelo;
using Xunit;

namespace Privenex.Tests
{
    public class DespachoTests
    {
        /// <summary>
        /// One generator serves all instances. xUnit makes a new instance for every test, so each
        /// test draws its numbers from this single sequence rather than from a freshly seeded
        /// generator.
        /// </summary>
        private static readonly Random azar = new Random();
        /// <summary>
        /// Eight-digit company of this test; empresa + 1 serves as the other company, whose rows
        /// must stay out of company-scoped results.
        /// </summary>
        private readonly int empresa = azar.Next(10000000, 99999999);
        /// <summary>
        /// "D" plus eight hex digits, for example D0123abcd. It is the dispatch-number prefix
        /// (D0123abcdA), the Via code and the dispatch-number filter passed to the searches.
        /// </summary>
        private readonly string p = "D" + Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// Eleven-character CUITs, each a two-digit prefix plus nine random digits; only impoA gets
        /// an ImportadorExportador row.
        /// </summary>
        private readonly string impoA = "30" + azar.Next(100000000, 999999999), impoB = "33" + azar.Next(100000000, 999999999);
        private readonly string despa = "20" + azar.Next(100000000, 999999999);
        private DespachoDA da = SqlFactory.getDespachoDA();

        /// <summary>
        /// xUnit runs this before every test, so each test has its own agent, importer A and Via.
        /// The Via code is the tag itself, and "Aérea " + tag is the description Despacho.VIA is
        /// expected to show.
        /// </summary>
        public DespachoTests()
        {
            Db.Ejecutar("INSERT INTO Despachante (CUIT_DESPACHANTE, NOMBRE, UsuarioID) VALUES (@p0, @p1, 1)", despa, "Despachante " + p);
            Db.Ejecutar("INSERT INTO ImportadorExportador (CUIT, Nombre) VALUES (@p0, @p1)", impoA, "Impo " + p);
            Db.Ejecutar("INSERT INTO Via (VIA, DESCRIPCION) VALUES (@p0, @p1)", p, "Aérea " + p);
        }

        /// <summary>Inserts a dispatch of the test's company (or of another one) and returns its ID.</summary>
        private int Nuevo(string sufijo, string estado, DateTime? oficializado, string impo = null, string canal = "R",
            int? otraEmpresa = null, int usuario = 1, string subregimen = null, string destinacion = "IC04")
        {
            // Every dispatch gets FOB 12.5, Tipo 1, arrival 2020-03-01, this test's agent and Via,
            // and a seller and transport agent built from the channel, for example VendV + tag for
            // canal V. The catalog test later expects those names back per channel. A null
            // oficializado or subregimen is stored as NULL.
            Db.Ejecutar("INSERT INTO Despacho (NroDespacho, Estado, FECHA_OFICIALIZACION, CUIT_IMPOEXPO, CUIT_DESPACHANTE, CANAL, VIA, " +
                "VENDEDOR, AGENTE_TRANSPORTE, Subregimen, Destinacion, FOB, UsuarioID, Tipo, Empresa_ID, FechaArribo) " +
                "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, 12.5, @p11, 1, @p12, '2020-03-01')",
                p + sufijo, estado, oficializado, impo ?? impoA, despa, canal, p, "Vend" + canal + p, "Agente" + canal + p,
                subregimen, destinacion, usuario, otraEmpresa ?? empresa);
            // Reads the new ID back by dispatch number, which is unique because it starts with
            // this test's tag.
            return Convert.ToInt32(Db.Consultar("SELECT ID FROM Despacho WHERE NroDespacho = @p0", p + sufijo).Rows[0][0]);
        }

        private static void Item(string nro, string item, DateTime oficializado, DateTime vence)
        {
            // Each item gets NroSubItem '0', Disponible 1 and Declarado 2. It is tied to its
            // dispatch only by the full number, so callers pass tag plus suffix.
            Db.Ejecutar("INSERT INTO DespachoItems (NroDespacho, NroItem, NroSubItem, FechaOficializacion, FechaVencimiento, Disponible, Declarado) " +
                "VALUES (@p0, @p1, '0', @p2, @p3, 1, 2)", nro, item, oficializado, vence);
        }

        private static void Cambio(int despacho, string estado, DateTime fecha)
        {
            Db.Ejecutar("INSERT INTO EstadoDespacho (DespachoID, ESTADO, FECHA) VALUES (@p0, @p1, @p2)", despacho, estado, fecha);
        }

        private int Usuario(int? empresaUsuario)
        {
            int id = azar.Next(10000000, 99999999);
            // Users created in one test share the UserName "u" + tag. A null company is stored as
            // NULL, which gives a user with no company.
            Db.Ejecutar("INSERT INTO UserProfile (UserId, UserName, Empresa_ID) VALUES (@p0, @p1, @p2)", id, "u" + p, empresaUsuario);
            return id;
        }

        private ListaDespachos Buscar(int pagina, int tamano, string estado = "", string canal = "", DateTime? desde = null,
            DateTime? hasta = null, string organismo = "", string impo = "")
        {
            // Always filters by the tag as dispatch number and by this test's company; the three
            // empty strings leave the remaining text filters blank.
            return da.Seleccionar(pagina, tamano, impo, canal, "", "", "", estado, "", desde, hasta, p, organismo, empresa);
        }

        [Fact]
        public void BusquedaPaginada_FiltraPorEmpresaYFiltrosYCuentaElTotal()
        {
            int a = Nuevo("A", "OFIC", new DateTime(2020, 3, 5));
            int b = Nuevo("B", "OFIC", new DateTime(2020, 3, 6, 10, 0, 0), canal: "V");
            Nuevo("C", "CANC", new DateTime(2020, 3, 7), impo: impoB);
            // X falls inside the 6 March range used below but belongs to empresa + 1. Every search
            // must leave it out, which is why the expected total is 3.
            Nuevo("X", "OFIC", new DateTime(2020, 3, 6), otraEmpresa: empresa + 1);
            Db.Ejecutar("INSERT INTO EntidadBloqueo (Nombre) VALUES (@p0)", "ANMAT" + p);
            Db.Ejecutar("INSERT INTO TipoBloqueo (Codigo) VALUES (@p0)", p);
            Db.Ejecutar("INSERT INTO EstadoBloqueo (Codigo) VALUES (@p0)", p);
            // Ties dispatch B to the tagged agency name. MAX(ID) turns each sub-select into the
            // single type, state or agency row just inserted under this tag.
            Db.Ejecutar("INSERT INTO Bloqueo (TipoID, EstadoID, EntidadID, DespachoID, MostrarMotivo) SELECT (SELECT MAX(ID) FROM TipoBloqueo WHERE Codigo = @p1), " +
                "(SELECT MAX(ID) FROM EstadoBloqueo WHERE Codigo = @p1), (SELECT MAX(ID) FROM EntidadBloqueo WHERE Nombre = @p2), @p0, 0", b, p, "ANMAT" + p);

            // With two rows per page, the expected order is newest oficialización first: C (7
            // March) and B (6 March, 10:00) fill page 1, and A (5 March) is alone on page 2.
            ListaDespachos pagina1 = Buscar(1, 2), pagina2 = Buscar(2, 2);
            Assert.Equal(3, pagina1.CantidadRegistros);
            Assert.Equal(new[] { p + "C", p + "B" }, pagina1.Despachos.Select(d => d.NroDespacho));
            Assert.Equal(new[] { p + "A" }, pagina2.Despachos.Select(d => d.NroDespacho));
            Despacho primero = pagina2.Despachos[0];
            Assert.Equal("Despachante " + p, primero.NombreDespachante);
            Assert.Equal("Impo " + p, primero.NombreImpoExpo);
            Assert.Equal("Aérea " + p, primero.VIA);
            Assert.Equal(12.5f, primero.FOB);
            // The last day of the range counts whole; the agency filter takes a list of names.
            Assert.Equal(new[] { b }, Buscar(1, 10, "OFIC", "", new DateTime(2020, 3, 6), new DateTime(2020, 3, 6)).Despachos.Select(d => d.ID));
            // Only the tagged name in the list matches, through B's block; the other name matches
            // nothing of this test.
            Assert.Equal(new[] { b }, Buscar(1, 10, organismo: "SENASA, ANMAT" + p).Despachos.Select(d => d.ID));
            // A and B are the OFIC dispatches of impoA, while C is CANC with impoB. The IDs are
            // sorted here, since only membership is checked.
            Assert.Equal(new[] { a, b }, Buscar(1, 10, "OFIC", impo: impoA).Despachos.Select(d => d.ID).OrderBy(i => i));
            // A channel no dispatch has gives an empty page and a total of 0, not an error.
            ListaDespachos nada = Buscar(1, 10, canal: "ZZ");
            Assert.Empty(nada.Despachos);
            Assert.Equal(0, nada.CantidadRegistros);
        }

        [Fact]
        public void PorIDParaDescargarYListasEnTextoSql_DevuelvenSusDespachos()
        {
            string actualizable = "ACT" + p, fijo = "FIJO" + p;
            // One state that is Actualizable and one that is not, both named after the tag so they
            // exist only for this test.
            Db.Ejecutar("INSERT INTO Estado (Nombre, Actualizable) VALUES (@p0, 1), (@p1, 0)", actualizable, fijo);
            int a = Nuevo("A", actualizable, new DateTime(2020, 3, 5));
            int b = Nuevo("B", fijo, null);
            int c = Nuevo("C", fijo, null);
            // otro belongs to empresa + 1, so it appears in the unscoped lists below but not in
            // the company's download list.
            int otro = Nuevo("X", actualizable, null, otraEmpresa: empresa + 1);
            Item(p + "B", "1", new DateTime(2020, 3, 5), new DateTime(2020, 9, 5));

            Despacho porId = da.Seleccionar(a);
            Assert.Equal(p + "A", porId.NroDespacho);
            Assert.Equal("Aérea " + p, porId.VIA);
            Assert.Equal(new DateTime(2020, 3, 5), porId.FECHA_OFICIALIZACION);
            // An ID that does not exist yields null rather than an exception.
            Assert.Null(da.Seleccionar(-1));
            Assert.Equal(new[] { a, b, c }, da.SeleccionarParaDescargar(empresa).Select(d => d.ID));
            Assert.Empty(da.SeleccionarParaDescargar(-1));

            var mios = new[] { a, b, c, otro };
            // Where(mios.Contains) drops other tests' rows but keeps the DA's order. These asserts
            // therefore also check that each list returns the four dispatches in creation order.
            Assert.Equal(mios, da.SeleccionarAll().Select(d => d.ID).Where(mios.Contains));
            // The two lists differ only by b, the fixed-state dispatch that has an item; c, fixed
            // and without items, is in neither.
            Assert.Equal(new[] { a, otro }, da.SeleccionarDespachosParaVencimientos().Select(d => d.ID).Where(mios.Contains));
            Assert.Equal(new[] { a, b, otro }, da.SeleccionarActualizarEstados().Select(d => d.ID).Where(mios.Contains));
        }

        [Fact]
        public void DespachosEnUnEstadoYCantidades_PorEmpresaYPorUsuario()
        {
            string vacio = "VACIO" + p;
            Db.Ejecutar("INSERT INTO Estado (Nombre, Actualizable) VALUES (@p0, 0)", vacio);
            Nuevo("A", "OFIC", new DateTime(2020, 3, 5));
            Nuevo("B", "OFIC", new DateTime(2020, 3, 6));
            Nuevo("C", "CANC", new DateTime(2020, 3, 7));
            int usuario = Usuario(empresa);
            Nuevo("U", "OFIC", null, otraEmpresa: empresa + 1, usuario: usuario);
            Nuevo("X", "OFIC", null, otraEmpresa: empresa + 1);

            // Page 2 with one row per page. A and B are the company's OFIC dispatches, so the
            // total is 2 and the second row is A, after the newer B.
            ListaDespachos pagina = da.SeleccionarDespachosEstado("OFIC", empresa, 2, 1);
            Assert.Equal(2, pagina.CantidadRegistros);
            Assert.Equal(new[] { p + "A" }, pagina.Despachos.Select(d => d.NroDespacho));
            Assert.Empty(da.SeleccionarDespachosEstado(vacio, empresa, 1, 10).Despachos);

            // 3 counts A and B through the user's company, plus U, which sits in empresa + 1 but
            // carries the user's ID; X matches neither.
            Assert.Equal(3, da.CantidadEstado("OFIC", usuario));
            // A new user with no company and no dispatches counts 0.
            Assert.Equal(0, da.CantidadEstado("OFIC", Usuario(null)));
            Dictionary<string, int> cantidades = da.CantidadesEstados(empresa).ToDictionary(c => c.Estado, c => c.Cantidad);
            Assert.Equal(2, cantidades["OFIC"]);
            Assert.Equal(1, cantidades["CANC"]);
            // A state with no dispatches is still listed, with count 0.
            Assert.Equal(0, cantidades[vacio]);
        }

        [Fact]
        public void CambiosDeEstado_PaginadosConFiltrosHistorialYCatalogo()
        {
            int a = Nuevo("A", "CANC", new DateTime(2020, 3, 5));
            int b = Nuevo("B", "OFIC", new DateTime(2020, 3, 6), impo: impoB, destinacion: "EC01");
            Item(p + "A", "1", new DateTime(2020, 3, 5), new DateTime(2020, 9, 5));
            Cambio(a, "OFIC", new DateTime(2020, 3, 5));
            Cambio(a, "CANC", new DateTime(2020, 3, 9));
            Cambio(b, "OFIC", new DateTime(2020, 3, 6));
            Db.Ejecutar("INSERT INTO Estado (Nombre, Descripcion, Actualizable) VALUES (@p0, 'x', 1)", "CAT" + p);

            // The tag has three state changes, newest first: a to CANC on 9 March, b to OFIC on 6
            // March and a to OFIC on 5 March. Page 1 of size 2 holds the first two, and the total
            // still counts all three.
            ListaCambiosEstado lista = da.SeleccionarCambiosEstado(1, 2, "", p, "", null, null, "", empresa);
            Assert.Equal(3, lista.CantidadRegistros);
            Assert.Equal(new[] { "CANC", "OFIC" }, lista.CambiosEstado.Select(c => c.Estado));
            Assert.Equal(new DateTime(2020, 3, 9), lista.CambiosEstado[0].FechaCambioEstado);
            // The expiry comes from A's item, the only item inserted in this test.
            Assert.Equal(new DateTime(2020, 9, 5), lista.CambiosEstado[0].FechaVencimiento);
            Assert.Equal("Impo " + p, lista.CambiosEstado[0].ImpoExpo);
            // OFIC changes from 5 March on whose importer is in the comma-separated list: b on 6
            // March first, then a on 5 March.
            Assert.Equal(new[] { b, a }, da.SeleccionarCambiosEstado(1, 10, "OFIC", p, "", new DateTime(2020, 3, 5), null, impoB + ", " + impoA, empresa)
                .CambiosEstado.Select(c => c.DespachoID));
            // Even without the tag filter, destination EC01 together with the cut-off of 6 March
            // and impoB single out b.
            Assert.Equal(new[] { b }, da.SeleccionarCambiosEstado(1, 10, "", "", "EC01", null, new DateTime(2020, 3, 6), impoB, empresa).CambiosEstado.Select(c => c.DespachoID));
            Assert.Empty(da.SeleccionarCambiosEstado(1, 10, "PRES", p, "", null, null, "", empresa).CambiosEstado);

            // The history of one dispatch comes oldest first, the reverse of the paged list above.
            List<EstadoDespacho> historial = da.SeleccionarCambiosEstadoDespacho(a);
            Assert.Equal(new[] { "OFIC", "CANC" }, historial.Select(h => h.ESTADO));
            Assert.Equal(new DateTime(2020, 3, 9), historial[1].FECHA);
            Assert.Contains(da.SeleccionarEstados(), e => e.Nombre == "CAT" + p);

            // This DA is built directly, and its selectAll is not scoped by company, so rows are
            // narrowed by dispatch number.
            var todos = new DespachoCambiosDeEstadoDA().selectAll().Where(c => c.NroDespacho == p + "A").ToList();
            Assert.Equal(new[] { "OFIC", "CANC" }, todos.Select(c => c.ESTADO));
            Assert.Equal(new DateTime(2020, 3, 9), todos[1].FechaCambioEstado);
            Assert.Equal(impoA, todos[1].CUIT_IMPOEXPO);
        }

        [Fact]
        public void Vencimientos_ConFiltrosOrdenYDiasRestantes()
        {
            // Expiries are set relative to today so the day counts stay fixed: A has items due in
            // 10 and 5 days, B has one overdue by 3 days, and C has none.
            DateTime hoy = DateTime.Today;
            Nuevo("A", "OFIC", new DateTime(2020, 3, 5), subregimen: "S1");
            Nuevo("B", "OFIC", new DateTime(2020, 3, 6), subregimen: "S2");
            Nuevo("C", "OFIC", new DateTime(2020, 3, 7), subregimen: "S2");
            Item(p + "A", "1", new DateTime(2020, 3, 5), hoy.AddDays(10));
            Item(p + "A", "2", new DateTime(2020, 3, 5), hoy.AddDays(5));
            Item(p + "B", "1", new DateTime(2020, 3, 6), hoy.AddDays(-3));

            var pagina = da.SeleccionarVencimientosPaginado(1, 1, "", "", "", null, null, null, null, "", "", empresa);
            // The total of 2 counts dispatches with items, not their three items; C has no item
            // and is absent.
            Assert.Equal(2, pagina.CantidadRegistros);
            // With no sort column given, the overdue B comes first.
            Assert.Equal(p + "B", pagina.Vencimientos[0].NroDespacho);
            Assert.Equal(-3, pagina.Vencimientos[0].DiasVencimiento);
            var porDias = da.SeleccionarVencimientosPaginado(1, 10, "", "OFIC", impoA, null, null, null, null, "DiasVencimiento", "DESC", empresa).Vencimientos;
            Assert.Equal(new[] { p + "A", p + "B" }, porDias.Select(v => v.NroDespacho));
            // A's row carries its nearer expiry, 5 days, not the 10-day item.
            Assert.Equal(5, porDias[0].DiasVencimiento);
            DateTime vence = hoy.AddDays(5);
            // Dates come back as strings of year, month and day without zero padding, for example
            // 2020-3-5.
            Assert.Equal(vence.Year + "-" + vence.Month + "-" + vence.Day, porDias[0].FechaVencimiento);
            Assert.Equal("2020-3-5", porDias[0].FechaOficializacion);
            Assert.Equal("Despachante " + p, porDias[0].Despachante);
            // Passing today as the eighth argument leaves out B, whose item expired 3 days ago.
            Assert.Equal(new[] { p + "A" }, da.SeleccionarVencimientosPaginado(1, 10, "", "", "", null, null, hoy, null, "", "", empresa).Vencimientos.Select(v => v.NroDespacho));

            // S2 with oficialización from 6 to 7 March matches B and C; only B has an item, so
            // only B is listed.
            Assert.Equal(new[] { p + "B" }, da.SeleccionarVencimientos("S2", "", "", new DateTime(2020, 3, 6), new DateTime(2020, 3, 7), null, hoy, empresa).Select(v => v.NroDespacho));
            // Without filters, only A and B, the company's dispatches with items, give rows.
            Assert.Equal(2, da.SeleccionarVencimientos("", "", "", null, null, null, null, empresa).Count);
            Assert.Empty(da.SeleccionarVencimientos("S9", "", "", null, null, null, null, empresa));
        }

        [Fact]
        public void ModificarObservaciones_CambiaSoloLasDelDespacho()
        {
            int a = Nuevo("A", "OFIC", null), b = Nuevo("B", "OFIC", null);
            da.ModificarObservaciones(a, "Revisar " + p);
            da.ModificarObservaciones(b, "Otra");
            // Setting null on b after another text must read back as an empty string and leave a's
            // text untouched.
            da.ModificarObservaciones(b, null);
            Assert.Equal("Revisar " + p, da.Seleccionar(a).Observaciones);
            Assert.Equal("", da.Seleccionar(b).Observaciones);
        }

        [Fact]
        public void Items_InsertarYSeleccionarPorFechasTodosYNroDespacho()
        {
            int despacho = Nuevo("A", "OFIC", null, subregimen: "S1");
            DespachoItemsDA items = SqlFactory.getDespachoItemsDA();
            var uno = new DespachoItems { NroDespacho = p + "A", NroItem = "1", NroSubItem = "0", FechaOficializacion = new DateTime(2001, 2, 3),
                FechaVencimiento = new DateTime(2001, 8, 3), Estado = "VIGENTE", Disponible = 10.25m, Declarado = 20m, NCM = "8471", CodProducto = "P1" };
            var dos = new DespachoItems { NroDespacho = p + "A", NroItem = "2", NroSubItem = "0", FechaOficializacion = new DateTime(2001, 2, 4),
                FechaVencimiento = new DateTime(2001, 8, 4), Disponible = 1m, Declarado = 2m };
            // insert returns the new ID and also stores it on the object passed in.
            int id = items.insert(uno);
            Assert.True(id > 0);
            Assert.Equal(id, uno.ID);
            Assert.True(items.insert(dos) > id);

            List<DespachoItems> porNro = items.SelectByNroDespacho(p + "A");
            Assert.Equal(new[] { "1", "2" }, porNro.Select(i => i.NroItem));
            // Despacho_ID and Subregimen come from the dispatch with the same number, which was
            // created with subregimen S1.
            Assert.Equal(despacho, porNro[0].Despacho_ID);
            Assert.Equal("S1", porNro[0].Subregimen);
            Assert.Equal(10.25m, porNro[0].Disponible);
            Assert.Empty(items.SelectByNroDespacho(p + "Z"));
            Assert.Equal(new[] { id, dos.ID }, items.SelectXFechas(new DateTime(2001, 2, 3), new DateTime(2001, 2, 4)).Where(i => i.NroDespacho == p + "A").Select(i => i.ID));
            // The range runs on FechaOficializacion and includes both ends: 1 to 3 February takes
            // only the first item, dated 3 February.
            Assert.Equal(new[] { id }, items.SelectXFechas(new DateTime(2001, 2, 1), new DateTime(2001, 2, 3)).Where(i => i.NroDespacho == p + "A").Select(i => i.ID));
            Assert.Equal(new[] { id, dos.ID }, items.SelectAll().Where(i => i.NroDespacho == p + "A").Select(i => i.ID));
        }

        [Fact]
        public void DespachoFull_ListadoYBusquedaConFiltros()
        {
            Nuevo("A", "OFIC", new DateTime(2020, 3, 5));
            Nuevo("B", "CANC", new DateTime(2020, 3, 6));
            Nuevo("C", "OFIC", new DateTime(2020, 3, 7), canal: "V");
            DespachoFullDA full = SqlFactory.getDespachoFullDA();

            var mios = full.selectAll().Where(d => d.NroDespacho.StartsWith(p)).OrderBy(d => d.NroDespacho).ToList();
            Assert.Equal(3, mios.Count);
            Assert.Equal(12.5f, mios[0].FOB);
            // Unlike Despacho, the full row's VIA holds the Via code (the tag), not the
            // description.
            Assert.Equal(p, mios[0].VIA);
            // Agent, importer A, 6 to 7 March and the tag match B and C, newest first.
            var encontrados = full.SelectSearch(despa, impoA, new DateTime(2020, 3, 6), new DateTime(2020, 3, 7), null, null, null, null, p, null, null, null);
            Assert.Equal(new[] { p + "C", p + "B" }, encontrados.Select(d => d.NroDespacho));
            // The seller and transport agent built from canal V, with OFIC and IC04, single out C.
            Assert.Equal(new[] { p + "C" }, full.SelectSearch(null, null, null, null, "VendV" + p, "AgenteV" + p, null, null, null, "OFIC", "IC04", null).Select(d => d.NroDespacho));
            Assert.Empty(full.SelectSearch(despa, null, null, null, null, null, null, null, p, "PRES", null, null));
        }

        [Fact]
        public void Estados_CatalogoCompleto()
        {
            EstadoDA estados = SqlFactory.getEstadoDA();
            var uno = new Estado { Nombre = "E1" + p, Descripcion = "Uno " + p, Actualizable = 1 };
            var dos = new Estado { Nombre = "E2" + p, Descripcion = "Dos", Actualizable = 1 };
            int id = estados.insert(uno);
            Assert.True(id > 0);
            Assert.Equal(id, uno.ID);
            Assert.True(estados.insert(dos) > id);
            dos.Descripcion = "Dos " + p;
            dos.Actualizable = 0;
            Assert.Equal(1, estados.update(dos));

            Estado leido = estados.EstadoSelectById(dos.ID);
            Assert.Equal("Dos " + p, leido.Descripcion);
            Assert.Equal(0, leido.Actualizable);
            // -1 as the last argument matches any Actualizable value, while 0 matches only 0. That
            // is why E1, which has Actualizable 1, is missing from the third query.
            Assert.Equal(new[] { id }, estados.selectBy(0, "E1" + p, null, -1).Select(e => e.ID));
            Assert.Equal(new[] { dos.ID }, estados.selectBy(0, null, "Dos " + p, 0).Select(e => e.ID));
            Assert.Empty(estados.selectBy(0, "E1" + p, null, 0));
            Assert.Equal(2, estados.selectAll().Count(e => e.Nombre.EndsWith(p)));
            Assert.Equal(2, estados.Seleccionar().Count(e => e.Nombre.EndsWith(p)));

            Assert.True(estados.ExistById(id));
            Assert.Equal(1, estados.deleteById(id));
            Assert.False(estados.ExistById(id));
            Assert.Null(estados.EstadoSelectById(id));
            // Deleting an ID that is already gone returns 0 rather than failing.
            Assert.Equal(0, estados.deleteById(id));
            // Removes the second state as well; the first was deleted above.
            estados.deleteById(dos.ID);
        }

        [Fact]
        public void Busquedas_CatalogosYValoresDeLosDespachosQueVeElUsuario()
        {
            // Two currencies, two subregimes and a second Via, each carrying the tag, so every
            // catalog can be picked out of the shared tables.
            Db.Ejecutar("INSERT INTO Divisa (Codigo, Nombre, CodigoSIM, NombreSIM) VALUES ('D1', @p0, 'S1', 'Sim1'), ('D2', @p1, 'S2', 'Sim2')", "Dólar " + p, "Euro " + p);
            Db.Ejecutar("INSERT INTO Subregimen (Nombre) VALUES (@p0), (@p1)", "IC04" + p, "IT01" + p);
            Db.Ejecutar("INSERT INTO Via (VIA, DESCRIPCION) VALUES (@p0, 'Marítima')", p + "M");
            var divisas = SqlFactory.getDivisaDA().Seleccionar().Where(d => d.Nombre.EndsWith(p)).ToList();
            Assert.Equal(new[] { "D1", "D2" }, divisas.Select(d => d.Codigo));
            Assert.Equal("Sim2", divisas[1].NombreSIM);
            Assert.Equal(2, SqlFactory.getSubregimenDA().Seleccionar().Count(s => s.Nombre.EndsWith(p)));
            // Both Vias start with the tag, the one from the constructor and tag + M, and the
            // expected order is Aérea first.
            Assert.Equal(new[] { "Aérea " + p, "Marítima" }, SqlFactory.getViaDA().Seleccionar().Where(v => v.VIA.StartsWith(p)).Select(v => v.DESCRIPCION));

            int usuario = Usuario(empresa);
            Nuevo("A", "OFIC", null, canal: "R");
            Nuevo("B", "OFIC", null, canal: "V");
            Nuevo("C", "OFIC", null, canal: "V");
            Nuevo("U", "OFIC", null, canal: "N", otraEmpresa: empresa + 1, usuario: usuario);
            Nuevo("X", "OFIC", null, canal: "Z" + p, otraEmpresa: empresa + 1);
            // The user's channels are the distinct ones of the company's dispatches (R, V, V) plus
            // N from U, which is linked through the user's ID, in sorted order; X's channel is
            // left out.
            Assert.Equal(new[] { "N", "R", "V" }, SqlFactory.getCanalDA().Seleccionar(usuario).Select(c => c.Clave));
            Assert.Equal(new[] { "VendN" + p, "VendR" + p, "VendV" + p }, SqlFactory.getVendedorDA().Seleccionar(usuario).Select(c => c.Valor));
            Assert.Equal(new[] { "AgenteN" + p, "AgenteR" + p, "AgenteV" + p }, SqlFactory.getAgenteTransporteDA().Seleccionar(usuario).Select(c => c.Clave));
            // A user with no company and no dispatches sees no channels.
            Assert.Empty(SqlFactory.getCanalDA().Seleccionar(Usuario(null)));
        }
    }
}
