/*
 * Integration tests that run the data-access classes for companies, user profiles, customs
 * brokers, importer/exporters, AFIP CUITs and customer control against a live database. Each test
 * adds a 12-character suffix from Unico to the names and CUITs it creates, so rows left by earlier
 * runs don't collide, and it filters what it reads back by that suffix. NuevoUsuario and
 * NuevaEmpresa are internal static helpers that insert a row and return its ID. The lists passed
 * when a company is inserted or modified are strings with commas between items and '#' between the
 * fields of an item.
 */
using System;
using System.Linq;
using BaseDatos;
using Privenex.Operaciones.Datos;
using Privenex.Operaciones.Datos.DA;
using Privenex.Operaciones.Modelo;
using Xunit;

namespace Privenex.Tests
{
    /// <summary>Issue 7: empresas, usuarios, despachantes, importadores/exportadores, CUITs de AFIP, control de clientes.</summary>
    public class EmpresaTests
    {
        /// <summary>
        /// Keeps the first 12 of the 32 hex digits of a dash-free "N" GUID, so names stay short but
        /// are practically unique for each run.
        /// </summary>
        internal static string Unico() => Guid.NewGuid().ToString("N").Substring(0, 12);

        /// <summary>
        /// Only the user name is set, and the helper relies on UserProfileInsert returning the new
        /// UserId.
        /// </summary>
        internal static int NuevoUsuario(string nombre) => new UserProfileDA().UserProfileInsert(new UserProfile { UserName = nombre });

        /// <summary>
        /// Insertar returns an ErrorSQL that is null on success rather than the new ID, so the ID
        /// is found afterwards by looking the name up; Single fails if two companies share the
        /// name, which the Unico suffix keeps from happening.
        /// </summary>
        internal static int NuevaEmpresa(string nombre, string usuarios = "", string cuits = "", string impoExpo = "", string despachantes = "")
        {
            Assert.Null(SqlFactory.getEmpresaDA().Insertar(nombre, 7, usuarios, cuits, impoExpo, despachantes));
            return SqlFactory.getEmpresaDA().Seleccionar().Single(e => e.Nombre == nombre).ID;
        }

        [Fact]
        public void Empresa_InsertarConListas_SeleccionarYModificarAgregando()
        {
            EmpresaDA da = SqlFactory.getEmpresaDA();
            string u = Unico();
            int u1 = NuevoUsuario("a" + u), u2 = NuevoUsuario("b" + u);
            // Item formats: users as id#name; CUITs as id#cuit#description, where the 0 and the
            // empty id are used for new CUITs; importer/exporters and brokers as cuit#name. The
            // space before D2 has to be trimmed, because the broker assertion expects "D2"+u
            // without it.
            int id = NuevaEmpresa("Emp" + u, $"{u1}#a{u},{u2}#b{u}", $"0#C1{u}#Cuit uno,#C2{u}#Cuit dos",
                $"I1{u}#Impo uno,I2{u}#Impo dos", $"D1{u}#Desp uno, D2{u}#Desp dos");

            Empresa e = da.SeleccionarPorID(id);
            Assert.Equal(("Emp" + u, 7), (e.Nombre, e.NroCliente));
            Assert.Equal(new[] { u1, u2 }, e.Usuarios.Select(x => x.UserId).OrderBy(x => x));
            Assert.Equal(new[] { "C1" + u, "C2" + u }, e.CuitsAFIP.Select(x => x.CUIT).OrderBy(x => x));
            // Ordinal sorting puts "Impo dos" before "Impo uno".
            Assert.Equal(new[] { "Impo dos", "Impo uno" }, e.ImportadoresExportadores.Select(x => x.Nombre).OrderBy(x => x));
            Assert.Equal(new[] { "D1" + u, "D2" + u }, e.Despachantes.Select(x => x.CUIT_DESPACHANTE).OrderBy(x => x));

            // Finds the company through a user linked by the users list, and a newly inserted
            // company is expected to be enabled.
            Empresa deUsuario = da.SeleccionarPorUsuario(u2);
            Assert.Equal((id, true), (deUsuario.ID, deUsuario.Habilitado));

            // Modificar agrega a las listas (un CUIT existente por su ID) y no quita nada.
            int cuitExistente = e.CuitsAFIP.First().ID;
            // The existing CUIT is passed by its own ID, so it is updated rather than added and
            // the CUIT count stays at 2. The empty users and importer lists leave those lists as
            // they are, and the new D3 broker raises the broker count from 2 to 3.
            da.Modificar(id, "Mod" + u, 8, "", $"{cuitExistente}#x#y", "", $"D3{u}#Desp tres");
            e = da.SeleccionarPorID(id);
            Assert.Equal(("Mod" + u, 8, 2, 3), (e.Nombre, e.NroCliente, e.CuitsAFIP.Count, e.Despachantes.Count));

            // Unknown IDs yield an empty Empresa with ID 0, not null.
            Assert.Equal(0, da.SeleccionarPorID(-1).ID);
            Assert.Equal(0, da.SeleccionarPorUsuario(-1).ID);
        }

        [Fact]
        public void Empresa_InsertarConListaMalFormada_DevuelveErrorYNoGrabaNada()
        {
            string u = Unico();
            int u1 = NuevoUsuario("a" + u);
            // The importer item "I"+u has no '#', so it lacks the name field.
            ErrorSQL error = SqlFactory.getEmpresaDA().Insertar("Err" + u, 1, $"{u1}#a{u}", "", "I" + u, "");

            // The error names the bad item and the stored procedure.
            Assert.NotNull(error);
            Assert.Contains("I" + u, error.ErrorMessage);
            Assert.Equal("InsertarEmpresa", error.ErrorProcedure);
            // The insert is all or nothing: neither the company nor its link to user u1 is stored.
            Assert.DoesNotContain(SqlFactory.getEmpresaDA().Seleccionar(), x => x.Nombre == "Err" + u);
            Assert.Equal(0, SqlFactory.getEmpresaDA().SeleccionarPorUsuario(u1).ID);
        }

        [Fact]
        public void Empresa_HabilitarYAdicionales()
        {
            EmpresaDA da = SqlFactory.getEmpresaDA();
            string u = Unico();
            int id = NuevaEmpresa("Hab" + u), otra = NuevaEmpresa("Otra" + u);

            Assert.True(da.Habilitada(id));
            da.Deshabilitar(id);
            Assert.False(da.Habilitada(id));
            Assert.True(da.Habilitada(otra));
            da.Habilitar(id);
            Assert.True(da.Habilitada(id));
            // An ID that doesn't exist reads as not enabled rather than failing.
            Assert.False(da.Habilitada(-1));

            // Arguments are read here as (CantidadAdicionales, CantidadAdicionalesPrivenex,
            // company ID), which matches the values read back below.
            da.ActualizarCantidadAdicionales(3, 5, id);
            da.ActualizarCantidadAdicionales(4, 4, otra);
            Assert.Equal((3, 4, 0), (da.CantidadAdicionales(id), da.CantidadAdicionales(otra), da.CantidadAdicionales(-1)));
            // Only companies whose two counts differ are listed: id, with 3 against 5, is listed,
            // and otra, with 4 against 4, is not.
            Empresa dif = da.SeleccionarConDiferenciasAdicionales().Single(x => x.ID == id);
            Assert.Equal((3, 5), (dif.CantidadAdicionales, dif.CantidadAdicionalesPrivenex));
            Assert.DoesNotContain(da.SeleccionarConDiferenciasAdicionales(), x => x.ID == otra);
        }

        [Fact]
        public void UserProfileYUsuario()
        {
            UserProfileDA da = new UserProfileDA();
            UsuarioDA usuarios = SqlFactory.getUsuarioDA();
            string u = Unico();
            UserProfile p1 = new UserProfile { UserName = "p1" + u };
            // UserProfileInsert also writes the new ID back into p1.UserId, which the next
            // assertion checks.
            int id1 = da.UserProfileInsert(p1), id2 = NuevoUsuario("p2" + u);
            Assert.Equal(id1, p1.UserId);

            p1.UserName = "p1x" + u;
            // Update and delete return the number of rows affected.
            Assert.Equal(1, da.UserProfileUpDate(p1));
            // With ID 0, SelectBy filters only by a name fragment; with an ID and an empty name,
            // it filters by ID.
            Assert.Equal(new[] { id1, id2 }, da.SelectBy(0, u).Select(x => x.UserId).OrderBy(x => x));
            Assert.Equal(new[] { id1 }, da.SelectBy(id1, "").Select(x => x.UserId));
            Assert.Equal(2, da.SelectAll().Count(x => x.UserName.EndsWith(u)));
            Assert.Equal("p1x" + u, da.UserProfileSelectById(id1).UserName);

            // The password is written with plain SQL because the profile object here carries only
            // the user name.
            Db.Ejecutar("UPDATE UserProfile SET Password = @p0 WHERE UserId = @p1", "clave" + u, id2);
            Assert.Equal(id2, usuarios.Seleccionar("p2" + u).Single().ID);
            Assert.Equal(("p2" + u, "clave" + u), (usuarios.SeleccionarPorID(id2).UserName, usuarios.SeleccionarPorID(id2).Contraseña));
            // A missing user gives an object whose fields are null, not a null reference.
            Assert.Null(usuarios.SeleccionarPorID(-1).UserName);
            Assert.Empty(usuarios.Seleccionar("nadie" + u));

            int empresa = NuevaEmpresa("Usu" + u);
            // Moves the user to the new company, which SeleccionarPorUsuario then reports.
            usuarios.ModificarEmpresaUsuario(id2, empresa);
            Assert.Equal(empresa, SqlFactory.getEmpresaDA().SeleccionarPorUsuario(id2).ID);

            Assert.Equal(1, da.UserProfileDeleteById(id1));
            Assert.False(da.ExistById(id1));
            Assert.True(da.ExistById(id2));
            Assert.Null(da.UserProfileSelectById(id1));
            // A second delete of the same ID affects 0 rows.
            Assert.Equal(0, da.UserProfileDeleteById(id1));
        }

        [Fact]
        public void Despachantes()
        {
            DespachantesDA da = SqlFactory.getDespachantesDA();
            string u = Unico();
            // insert returns 0 on success and -1 when the broker CUIT already exists.
            Assert.Equal(0, da.insert(new Despachante { CUIT_DESPACHANTE = "1" + u, NOMBRE = "Uno " + u, UsuarioID = 11 }));
            Assert.Equal(0, da.insert(new Despachante { CUIT_DESPACHANTE = "2" + u, NOMBRE = "Dos " + u, UsuarioID = 12 }));
            Assert.Equal(-1, da.insert(new Despachante { CUIT_DESPACHANTE = "2" + u, NOMBRE = "Repetido", UsuarioID = 12 }));
            // The update is keyed by CUIT and changes the name and the user.
            Assert.Equal(1, da.update(new Despachante { CUIT_DESPACHANTE = "1" + u, NOMBRE = "Uno bis " + u, UsuarioID = 13 }));

            // User 0 means no user filter, while 12 below keeps only that user's broker.
            Assert.Equal(new[] { "1" + u, "2" + u }, da.selectBy(u, "", 0).Select(x => x.CUIT_DESPACHANTE).OrderBy(x => x));
            Assert.Equal("2" + u, da.selectBy(u, "", 12).Single().CUIT_DESPACHANTE);
            Assert.Equal(2, da.selectall().Count(x => x.CUIT_DESPACHANTE.EndsWith(u)));
            Despachante d = da.selectById("1" + u);
            Assert.Equal(("Uno bis " + u, 13), (d.NOMBRE, d.UsuarioID));
            // A null name or an empty CUIT leaves that filter off.
            Assert.Equal(2, da.SeleccionarComboBox(u, null).Count);
            Assert.Equal("2" + u, da.SeleccionarComboBox("", "Dos " + u).Single().CUIT_DESPACHANTE);

            int empresa = NuevaEmpresa("Desp" + u, despachantes: $"1{u}#Uno bis {u}");
            Assert.Equal("1" + u, da.SeleccionarPorEmpresa(empresa).Single().CUIT_DESPACHANTE);

            Assert.Equal(1, da.deleteById("1" + u));
            Assert.False(da.existById("1" + u));
            Assert.True(da.existById("2" + u));
            Assert.Null(da.selectById("1" + u));
            // Deleting the broker also removes its link to the company.
            Assert.Empty(da.SeleccionarPorEmpresa(empresa));
            Assert.Equal(0, da.deleteById("1" + u));
        }

        [Fact]
        public void ImpoExpo_ProcedimientosSp()
        {
            ImpoExpoDA da = SqlFactory.getImpoExpoDA();
            string u = Unico();
            ImpoExpo a = new ImpoExpo { CUIT_IMPOEXPO = "A" + u, NOMBRE = "Alfa", UsuarioID = 21 };
            // ImpoExpoInsert returns the new ID and sets it on the object passed in.
            int idA = da.ImpoExpoInsert(a), idB = da.ImpoExpoInsert(new ImpoExpo { CUIT_IMPOEXPO = "B" + u, NOMBRE = "Beta", UsuarioID = 22 });
            Assert.True(idA > 0 && idB > 0 && idA == a.ID);
            // A CUIT already stored for the same user gives -1.
            Assert.Equal(-1, da.ImpoExpoInsert(new ImpoExpo { CUIT_IMPOEXPO = "A" + u, NOMBRE = "Repetido", UsuarioID = 21 }));

            a.NOMBRE = "Alfa bis";
            Assert.Equal(1, da.ImpoExpoUpDate(a));
            // Zero IDs and empty texts disable those filters, and the last argument filters by ID.
            Assert.Equal(new[] { idA, idB }, da.SelectBy(u, "", 0, 0).Select(x => x.ID).OrderBy(x => x));
            Assert.Equal(idB, da.SelectBy("", "", 0, idB).Single().ID);
            Assert.Equal(2, da.SelectAll().Count(x => x.CUIT_IMPOEXPO.EndsWith(u)));
            ImpoExpo leido = da.ImpoExpoSelectById("A" + u, 21);
            Assert.Equal(("Alfa bis", idA), (leido.NOMBRE, leido.ID));
            // Rows are keyed by CUIT and user together, so the same CUIT under user 22 is not
            // found.
            Assert.Null(da.ImpoExpoSelectById("A" + u, 22));

            Assert.Equal(1, da.ImpoExpoDeleteById("A" + u, 21));
            Assert.False(da.ExistById("A" + u, 21));
            Assert.True(da.ExistById("B" + u, 22));
            Assert.Equal(0, da.ImpoExpoDeleteById("A" + u, 21));
        }

        [Fact]
        public void ImpoExpo_ProcedimientosClsSqlYPaginado()
        {
            ImpoExpoDA da = SqlFactory.getImpoExpoDA();
            string u = Unico();
            int usuario = NuevoUsuario("ie" + u);
            da.Insertar("X1" + u, "Equis uno", usuario);
            da.Insertar("X2" + u, "Equis dos", usuario);
            da.Insertar("X3" + u, "Equis tres", 0);

            // -1 means any user, so X3, stored with user 0, is counted too.
            Assert.Equal(3, da.Seleccionar(u, "", -1).Count);
            var delUsuario = da.Seleccionar("", "", usuario);
            Assert.Equal(new[] { "X2" + u, "X1" + u }, delUsuario.Select(x => x.CUIT_IMPOEXPO));
            // Each row carries the UserName of its user profile.
            Assert.All(delUsuario, x => Assert.Equal("ie" + u, x.UserName));
            Assert.Equal("X3" + u, da.Seleccionar(u, "tres", -1).Single().CUIT_IMPOEXPO);
            Assert.Equal(new[] { "X2" + u, "X1" + u }, da.SeleccionarBusqueda(usuario).Select(x => x.Clave));

            // The expected orders, X2, X3 then X1, match the names "Equis dos", "Equis tres",
            // "Equis uno" in alphabetical order; with two rows per page, page 1 gives X2 and X3
            // and page 2 gives X1.
            Assert.Equal(new[] { "X2" + u, "X3" + u }, da.Seleccionar(u, null, null, 1, 2).Select(x => x.CUIT_IMPOEXPO));
            Assert.Equal(new[] { "X1" + u }, da.Seleccionar(u, null, null, 2, 2).Select(x => x.CUIT_IMPOEXPO));
            Assert.Equal(new[] { "X1" + u }, da.Seleccionar(u, "uno", usuario, 1, 10).Select(x => x.CUIT_IMPOEXPO));

            // The last row of the user's list is X1.
            int id = delUsuario.Last().ID;
            da.Modificar(id, "X9" + u, "Nueve", usuario);
            ImpoExpo leido = da.Seleccionar(id);
            Assert.Equal(("X9" + u, "Nueve", usuario), (leido.CUIT_IMPOEXPO, leido.NOMBRE, leido.UsuarioID));
            da.Eliminar(id);
            // Reading a deleted ID gives an object with ID 0.
            Assert.Equal(0, da.Seleccionar(id).ID);
            Assert.Equal(2, da.Seleccionar(u, "", -1).Count);
        }

        [Fact]
        public void ImportadorExportador()
        {
            ImportadorExportadorDA da = SqlFactory.getImportadorExportadorDA();
            string u = Unico();
            da.Insertar("1" + u, "Importador " + u);
            da.Insertar("2" + u, "Exportador " + u);
            da.Modificar("1" + u, "Importador bis " + u);

            Assert.Equal("Importador bis " + u, da.SeleccionarPorCUIT("1" + u).Nombre);
            // A missing CUIT gives an object with a null CUIT.
            Assert.Null(da.SeleccionarPorCUIT("0" + u).CUIT);
            Assert.Equal(2, da.Seleccionar().Count(x => x.CUIT.EndsWith(u)));
            // Names come back alphabetically, so "Exportador" comes before "Importador bis".
            Assert.Equal(new[] { "Exportador " + u, "Importador bis " + u }, da.SeleccionarComboBox(u, "").Select(x => x.Nombre));
            Assert.Equal("2" + u, da.SeleccionarComboBox(null, "Exportador " + u).Single().CUIT);

            int empresa = NuevaEmpresa("IE" + u, impoExpo: $"2{u}#Exportador {u}");
            Assert.Equal("2" + u, da.SeleccionarPorEmpresa(empresa).Single().CUIT);
        }

        [Fact]
        public void CuitAFIP_ProcedimientosClsSql()
        {
            CuitAFIPDA da = SqlFactory.getCuitAFIPDA();
            string u = Unico();
            da.Insertar("1" + u, "Cuit uno", 31);
            da.Insertar("2" + u, "Cuit dos", 32);
            var cuits = da.SeleccionarComboBox(u, "");
            Assert.Equal(new[] { "1" + u, "2" + u }, cuits.Select(x => x.CUIT));
            Assert.Equal("2" + u, da.SeleccionarComboBox(u, "dos").Single().CUIT);

            // Given the order just asserted, the first row is "1"+u.
            int id = cuits[0].ID;
            da.Modificar(id, "3" + u, "Cuit tres", 33);
            CuitAFIP leido = da.SeleccionarPorID(id);
            Assert.Equal(("3" + u, "Cuit tres", 33), (leido.CUIT, leido.Descripcion, leido.UsuarioID));
            // A null company selects CUITs of every company.
            Assert.Equal(2, da.Seleccionar(null).Count(x => x.CUIT.EndsWith(u)));

            // Passing the existing ID links that CUIT instead of inserting a new one, so the
            // company's list holds exactly that ID.
            int empresa = NuevaEmpresa("CA" + u, cuits: $"{id}#3{u}#Cuit tres");
            Assert.Equal(new[] { id }, da.Seleccionar(empresa).Select(x => x.ID));

            da.Eliminar(id);
            Assert.Null(da.SeleccionarPorID(id));
            // After the CUIT is deleted, the company has none left.
            Assert.Empty(da.Seleccionar(empresa));
        }

        [Fact]
        public void CuitAFIP_ProcedimientosSp()
        {
            CuitAFIPDA da = SqlFactory.getCuitAFIPDA();
            string u = Unico();
            CuitAFIP a = new CuitAFIP { CUIT = "A" + u, Descripcion = "Alfa", UsuarioID = 41 };
            int idA = da.insert(a), idB = da.insert(new CuitAFIP { CUIT = "B" + u, Descripcion = "Beta", UsuarioID = 42 });
            // IDs grow with each insert, and insert sets the ID on the object passed in.
            Assert.True(idA > 0 && idB > idA && a.ID == idA);

            a.Descripcion = "Alfa bis";
            Assert.Equal(1, da.update(a));
            // The zero ID and zero user turn those filters off, and the last argument filters by
            // user.
            Assert.Equal(new[] { idA, idB }, da.SelectBy(0, u, "", 0).Select(x => x.ID));
            Assert.Equal(idB, da.SelectBy(0, u, "", 42).Single().ID);
            Assert.Equal(2, da.SelectAll().Count(x => x.CUIT.EndsWith(u)));
            Assert.Equal("Alfa bis", da.CuitAFIPSelectById(idA).Descripcion);

            Assert.Equal(1, da.DeleteById(idA));
            Assert.False(da.ExistById(idA));
            Assert.True(da.ExistById(idB));
            Assert.Null(da.CuitAFIPSelectById(idA));
            Assert.Equal(0, da.DeleteById(idA));
        }

        [Fact]
        public void ControlClientesPrivenex()
        {
            ControlClientesPrivenexDA da = SqlFactory.getControlClientesPrivenexDA();
            // Three consecutive random nine-digit client keys, so the rows are unlikely to match
            // existing ones.
            int activo = new Random().Next(100000000, 1000000000), cortado = activo + 1, nuevo = activo + 2;
            // The client tables are written with raw SQL on the Privenex connection.
            Action<string> ejecutar = sql => ConnectionFactory.getInstancia.getConnectionPrivenex().EjecutarQuery(sql);
            try
            {
                // An unknown client is not active and has 0 enabled extras.
                Assert.False(da.ClienteActivo(nuevo));
                Assert.Equal(0, da.CantidadAdicionalesHabilitados(nuevo));

                // A lowercase 's' with a trailing space is still expected to mark the service as
                // cut.
                ejecutar($"INSERT INTO Clientes (ClaveCliente, CLServicioCortadoSN) VALUES ({activo}, 'N'), ({cortado}, 's ')");
                // Of the four codes inserted for the active client, exactly two are expected to
                // count; the cut client counts none even with a code.
                ejecutar($"INSERT INTO CLIENTESAbonos (AbClaveCliente, AbCodigoAbono) VALUES ({activo}, '3301'), ({activo}, '3302'), ({activo}, '33'), ({activo}, '4433'), ({cortado}, '3301')");
                Assert.True(da.ClienteActivo(activo));
                Assert.False(da.ClienteActivo(cortado));
                Assert.Equal(2, da.CantidadAdicionalesHabilitados(activo));
                Assert.Equal(0, da.CantidadAdicionalesHabilitados(cortado));
            }
            finally
            {
                // Subscription rows are removed before the clients they point to.
                ejecutar($"DELETE FROM CLIENTESAbonos WHERE AbClaveCliente IN ({activo}, {cortado})");
                ejecutar($"DELETE FROM Clientes WHERE ClaveCliente IN ({activo}, {cortado})");
            }
        }
    }
}
