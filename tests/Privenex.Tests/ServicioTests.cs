/*
 * Tests the service-side data access: the ConsultaAFIP queue, three progress tables, the error
 * logs, the backup export and the key-guarded maintenance calls in BorrarDA. User and company IDs
 * are random and large so they don't match rows already in the database. Results are read either
 * through the data access classes or directly from the tables with Db. HistorialDespacho links a
 * history row to a queue row, which the tests use to reach a query's user or to keep a company
 * busy.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using Privenex.Operaciones.Datos;
using Privenex.Operaciones.Datos.DA;
using Privenex.Operaciones.Modelo;
using Xunit;

namespace Privenex.Tests
{
    /// <summary>Issue 8: cola de consultas, progreso, registros de errores y mantenimiento.</summary>
    public class ServicioTests
    {
        /// <summary>
        /// Shared by every test in the class. IdNuevo stays below 2,000,000,000, so the id + 1 the
        /// tests use as a second ID still fits in an int.
        /// </summary>
        private static readonly Random Azar = new Random();
        private static int IdNuevo() => Azar.Next(100000000, 2000000000);

        /// <summary>
        /// MAX(ID) for the query is the row just inserted, as long as no other history row is added
        /// for the same query at the same time.
        /// </summary>
        private static int HistorialDespacho(int consulta, bool procesado)
        {
            Db.Ejecutar("INSERT INTO HistorialDespachos (ConsultaID, Procesado, Tipo, NroDespacho) VALUES (@p0, @p1, 0, 'N')", consulta, procesado);
            return Convert.ToInt32(Db.Consultar("SELECT MAX(ID) FROM HistorialDespachos WHERE ConsultaID = @p0", consulta).Rows[0][0]);
        }

        [Fact]
        public void ConsultaAFIP_ColaPendientesYUltimaFecha()
        {
            ConsultaAFIPDA da = SqlFactory.getConsultaAFIPDA();
            int usuario = IdNuevo();
            DateTime desde = new DateTime(2020, 1, 2);
            int a = da.Insertar(usuario, 1, "<a/>", 4, desde, desde.AddDays(9), "20111", "30111");
            int b = da.Insertar(usuario, 1, "<b/>", 5, null, null, "", "");

            ConsultaAFIP leida = da.SeleccionarPorID(a);
            Assert.Equal(("<a/>", 4, usuario, "20111", desde, false), (leida.XML, leida.Tipo, leida.UsuarioID, leida.CuitDespachante, leida.FechaDesde.Value, leida.Procesado));
            // SeleccionarPendientes returns unprocessed rows of the given type, and null returns
            // every type.
            Assert.Contains(da.SeleccionarPendientes(4), x => x.ID == a);
            Assert.DoesNotContain(da.SeleccionarPendientes(4), x => x.ID == b);
            Assert.True(new[] { a, b }.All(id => da.SeleccionarPendientes(null).Any(x => x.ID == id)));

            // After ConsultaAFIPProcesada the row still reads back, now processed, and leaves the
            // pending list.
            da.ConsultaAFIPProcesada(a);
            Assert.True(da.SeleccionarPorID(a).Procesado);
            Assert.DoesNotContain(da.SeleccionarPendientes(4), x => x.ID == a);
            Assert.Null(da.SeleccionarPorID(-1));

            // SeleccionarUltimaFecha returns the Fecha of the user's latest query, here b's, and
            // null for a user with no queries.
            Assert.Equal((DateTime?)da.SeleccionarPorID(b).Fecha, da.SeleccionarUltimaFecha(usuario));
            Assert.Null(da.SeleccionarUltimaFecha(usuario + 1));
        }

        [Fact]
        public void ProgresoConsultaMOA()
        {
            ProgresoConsultaMOADA da = SqlFactory.getProgresoConsultaMOADA();
            int usuario = IdNuevo(), otro = usuario + 1;
            DateTime inicio = new DateTime(2021, 3, 4, 5, 6, 7);
            Assert.Null(da.Seleccionar(usuario));
            Assert.False(da.Procesando(usuario));
            Assert.False(da.Cancelado(usuario));

            da.Actualizar(usuario, 12.5, inicio, null, "Estados");
            da.Actualizar(otro, 100, inicio, inicio.AddMinutes(1), "Items");
            da.Actualizar(usuario, 40.25, inicio, null, "Estados");
            ProgresoConsultaMOA p = da.Seleccionar(usuario);
            Assert.Equal((40.25, inicio, "Estados", false), (p.Progreso, p.FechaInicioConsulta.Value, p.Tipo, p.Cancelado));
            Assert.True(da.Procesando(usuario));
            Assert.False(da.Procesando(otro));

            // CancelarProgreso stores the error text and sets Cancelado for that user only; a
            // later Actualizar doesn't clear it.
            da.CancelarProgreso(usuario, "Sin respuesta");
            Assert.True(da.Cancelado(usuario));
            Assert.False(da.Cancelado(otro));
            Assert.Equal("Sin respuesta", Db.Consultar("SELECT Error FROM ProgresoConsultaMOA WHERE UsuarioID = @p0", usuario).Rows[0][0]);
            da.Actualizar(usuario, 50, inicio, null, "Estados");
            Assert.True(da.Cancelado(usuario));

            // EliminarProgreso removes only the given user's row.
            da.EliminarProgreso(usuario);
            Assert.Null(da.Seleccionar(usuario));
            Assert.NotNull(da.Seleccionar(otro));
        }

        [Fact]
        public void ProgresoConsultaEstados()
        {
            // Built directly rather than through SqlFactory. Actualizar keeps one row per user,
            // which the row count below checks, and stores a null start date as null.
            ProgresoConsultaEstadosDA da = new ProgresoConsultaEstadosDA();
            int usuario = IdNuevo(), otro = usuario + 1;
            DateTime inicio = new DateTime(2022, 5, 6, 7, 8, 9);
            Assert.Null(da.Seleccionar(usuario));

            da.Actualizar(usuario, 10, inicio, null);
            da.Actualizar(otro, 20, null, null);
            da.Actualizar(usuario, 70, inicio, inicio.AddHours(1));
            ProgresoConsultaEstados p = da.Seleccionar(usuario);
            Assert.Equal((usuario, 70, inicio, inicio.AddHours(1)), (p.UsuarioID, p.Progreso, p.FechaInicioConsulta.Value, p.FechaFinConsulta.Value));
            Assert.Equal(1, Db.Consultar("SELECT ID FROM ProgresoConsultaEstados WHERE UsuarioID = @p0", usuario).Rows.Count);
            Assert.Equal(20, da.Seleccionar(otro).Progreso);
            Assert.Null(da.Seleccionar(otro).FechaInicioConsulta);
        }

        [Fact]
        public void ProgresoServicio_RegistroYTrabajoPendienteDeLaEmpresa()
        {
            ProgresoServicioDA da = SqlFactory.getProgresoServicioDA();
            int usuario = IdNuevo(), empresa = IdNuevo(), otraEmpresa = empresa + 1;
            DateTime inicio = new DateTime(2023, 1, 1, 10, 0, 0);
            da.Actualizar(30, inicio, null, "Consultando", usuario);
            // This call is for usuario + 1, yet Seleccionar(usuario) returns its values, so the
            // read follows the latest update rather than the user argument.
            da.Actualizar(100, inicio, inicio.AddMinutes(5), "Terminado", usuario + 1);
            ProgresoServicio p = da.Seleccionar(usuario);
            Assert.Equal((100, "Terminado", usuario + 1, inicio.AddMinutes(5)), (p.Progreso, p.Descripcion, p.UsuarioID, p.FechaFin.Value));

            ConsultaAFIPDA consultas = SqlFactory.getConsultaAFIPDA();
            // A company is busy while it has an unprocessed queue row, or while a query of its own
            // has an unprocessed HistorialDespachos row. otraEmpresa's pending query keeps it busy
            // throughout.
            Assert.False(da.Procesando(empresa));
            int consulta = consultas.Insertar(usuario, empresa, "<x/>", 1, null, null, "", "");
            consultas.Insertar(usuario, otraEmpresa, "<y/>", 1, null, null, "", "");
            Assert.True(da.Procesando(empresa));
            consultas.ConsultaAFIPProcesada(consulta);
            Assert.False(da.Procesando(empresa));
            int historial = HistorialDespacho(consulta, false);
            Assert.True(da.Procesando(empresa));
            Db.Ejecutar("UPDATE HistorialDespachos SET Procesado = 1 WHERE ID = @p0", historial);
            Assert.False(da.Procesando(empresa));
            Assert.True(da.Procesando(otraEmpresa));
        }

        [Fact]
        public void Errores_DeLaAplicacionDelServicioYDeClientes()
        {
            string u = EmpresaTests.Unico();
            int usuario = EmpresaTests.NuevoUsuario("err" + u);
            ErrorDA errores = SqlFactory.getErrorDA();
            // User -5 matches no user, so its UsuarioNombre comes back null, while the real user's
            // name is joined in; Fecha is stamped at insert.
            errores.Insertar("E1" + u, "detalle", "Despachos", "Index", usuario);
            errores.Insertar("E2" + u, "detalle", "Empresas", "Editar", -5);
            var lista = errores.Seleccionar().Where(x => x.Descripcion.EndsWith(u)).OrderBy(x => x.Descripcion).ToList();
            Assert.Equal(new[] { "err" + u, null }, lista.Select(x => x.UsuarioNombre));
            Assert.Equal(new[] { usuario, -5 }, lista.Select(x => x.UsuarioID));
            Assert.Equal(("Despachos", "Index"), (lista[0].Controlador, lista[0].Accion));
            Assert.True(lista.All(x => x.Fecha > DateTime.Now.AddDays(-1)));

            int consulta = SqlFactory.getConsultaAFIPDA().Insertar(usuario, 1, "<x/>", 1, null, null, "", "");
            ErrorServicioDA servicio = SqlFactory.getErrorServicioDA();
            DateTime fecha = new DateTime(2024, 2, 3, 4, 5, 6);
            // A service error finds its user through the query ID (S1) or through a history row's
            // query (S2); with neither (S3), Usuario is an empty string rather than null. A null
            // date is replaced with one, as in ErrorServicioClientes.
            servicio.Insertar("S1" + u, "d1", fecha, consulta, 0, 0);
            servicio.Insertar("S2" + u, "d2", null, 0, HistorialDespacho(consulta, true), 0);
            servicio.Insertar("S3" + u, "d3", fecha, 0, 0, 0);
            var deServicio = servicio.Seleccionar().Where(x => x.Descripcion.EndsWith(u)).OrderBy(x => x.Descripcion).ToList();
            Assert.Equal(new[] { "err" + u, "err" + u, "" }, deServicio.Select(x => x.Usuario));
            Assert.Equal((fecha, consulta), (deServicio[0].Fecha.Value, deServicio[0].ConsultaID));
            Assert.NotNull(deServicio[1].Fecha);

            ErrorServicioClientesDA clientes = SqlFactory.getErrorServicioClientesDA();
            clientes.Insertar("C" + u, "d", "ClienteActivo", fecha, 7);
            clientes.Insertar("C" + u, "d", "CantidadAdicionales", null, 8);
            var filas = Db.Consultar("SELECT Metodo, Fecha, EmpresaID FROM ErrorServicioClientes WHERE Descripcion = @p0 ORDER BY EmpresaID", "C" + u).Rows;
            Assert.Equal(("ClienteActivo", fecha, 7), ((string)filas[0][0], (DateTime)filas[0][1], Convert.ToInt32(filas[0][2])));
            Assert.NotEqual(DBNull.Value, filas[1][1]);
        }

        [Fact]
        public void Backup_EscribeLosDatosEnLaCarpetaQueDevuelve()
        {
            string u = EmpresaTests.Unico();
            EmpresaTests.NuevaEmpresa("Bk" + u);
            EmpresaTests.NuevaEmpresa("Bk2" + u);
            DateTime antes = DateTime.Now.AddSeconds(-2);
            // The files from this call are the ones named after the connection's database and
            // written within the last two seconds; of those, exactly one contains "Bk" + u.
            string carpeta = Backup.doBackup();

            Assert.True(Directory.Exists(carpeta));
            string baseDatos = new SqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString).InitialCatalog.ToLower();
            string archivo = Directory.GetFiles(carpeta, "*_empresa.txt")
                .Where(f => Path.GetFileName(f).ToLower().StartsWith(baseDatos + "_") && File.GetLastWriteTime(f) >= antes)
                .Single(f => File.ReadAllText(f).Contains("Bk" + u));
            // Cutting "empresa.txt" off the file name leaves the prefix shared by every file of
            // this export.
            string prefijo = Path.GetFileName(archivo).Substring(0, Path.GetFileName(archivo).Length - "empresa.txt".Length);
            string[] archivos = Directory.GetFiles(carpeta, prefijo + "*");
            Assert.Contains(archivos, f => f.ToLower().EndsWith("_userprofile.txt"));
            // Both companies match, since "Bk2" + u also contains "Bk" and u.
            Assert.Equal(2, File.ReadAllLines(archivo).Count(l => l.Contains("Bk") && l.Contains(u)));
            foreach (string f in archivos) File.Delete(f);
        }

        [Fact]
        public void Borrar_SoloConLaClaveGuardada()
        {
            string clave = "k" + EmpresaTests.Unico();
            int usuario = IdNuevo();
            int empresa = EmpresaTests.NuevaEmpresa("Bo" + clave);
            ConsultaAFIPDA consultas = SqlFactory.getConsultaAFIPDA();
            int consulta = consultas.Insertar(usuario, empresa, "<x/>", 1, null, null, "", "");
            HistorialDespacho(consulta, true);
            DateTime hoy = DateTime.Today;
            Db.Ejecutar("INSERT INTO HistorialDespachosItems (ConsultaID, Procesado, NroDespacho, FechaOficializacion, FechaVencimiento, Disponible, Declarado) VALUES (@p0, 1, 'N', @p1, @p1, 0, 0)", consulta, hoy);
            Func<string, bool> procesado = tabla => Convert.ToBoolean(Db.Consultar($"SELECT Procesado FROM {tabla} WHERE ConsultaID = @p0", consulta).Rows[0][0]);
            BorrarDA da = new BorrarDA();

            // None of these keys is stored in ClaveMantenimiento, so all three calls must leave
            // both history rows processed and the query in place.
            da.ReprocesarItems("mal" + clave);
            da.ReprocesarBaseDeDatos(null);
            da.BorrarBaseDeDatos("");
            Assert.True(procesado("HistorialDespachosItems") && procesado("HistorialDespachos"));
            Assert.NotNull(consultas.SeleccionarPorID(consulta));

            // Once the key is stored, ReprocesarItems resets only the items, ReprocesarBaseDeDatos
            // resets HistorialDespachos, and BorrarBaseDeDatos deletes the query and its history
            // but keeps the company. The finally block removes the key again.
            Db.Ejecutar("INSERT INTO ClaveMantenimiento (Clave) VALUES (@p0)", clave);
            try
            {
                da.ReprocesarItems(clave);
                Assert.False(procesado("HistorialDespachosItems"));
                Assert.True(procesado("HistorialDespachos"));
                da.ReprocesarBaseDeDatos(clave);
                Assert.False(procesado("HistorialDespachos"));
                da.BorrarBaseDeDatos(clave);
                Assert.Null(consultas.SeleccionarPorID(consulta));
                Assert.Equal(0, Db.Consultar("SELECT ID FROM HistorialDespachos WHERE ConsultaID = @p0", consulta).Rows.Count);
                Assert.Equal("Bo" + clave, SqlFactory.getEmpresaDA().SeleccionarPorID(empresa).Nombre);
            }
            finally
            {
                Db.Ejecutar("DELETE FROM ClaveMantenimiento WHERE Clave = @p0", clave);
            }
        }
    }
}
