/*
 * Applies pending history rows to the working tables in three phases that ActualizarDatos runs in
 * a fixed order: shipment states, item expirations, then blocks. Each phase walks the rows still
 * pending and handles each one inside its own try block. Any exception is recorded through the
 * error-service data access with the query and row IDs, so one bad row does not stop the rest. A
 * row is marked processed only after its changes are written, which leaves failed rows pending for
 * a later run. The block phase uses one Entity Framework context for all its rows instead of the
 * SqlFactory data-access objects.
 */
using Privenex.Operaciones.Datos;
using Privenex.Operaciones.Modelo;
using log4net;
using Privenex.Util.Log;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Globalization;
using System.Linq;
using Privenex.Operaciones.Modelo.Vistas;

namespace Privenex.Operaciones.Carga.Parser
{
    public class Actualizador
    {
        
        /// <summary>
        /// An exception thrown outside a phase's per-row try, such as by its initial pending-row
        /// query, escapes from here and skips the phases after it.
        /// </summary>
        public void ActualizarDatos()
        {
            MyLog.getLog().Debug("Actualizador Datos");
            ActualizarEstados();
            MyLog.getLog().Debug("Actualizador Datos - Fin Estados");
            ActualizarVencimientos();
            MyLog.getLog().Debug("Actualizador Datos - Fin Vencimientos");
            ActualizarBloqueos();
            MyLog.getLog().Debug("Actualizador Datos - Fin Bloqueos");
        }

        /// <summary>
        /// Copies each pending shipment-history view into its shipment and adds a state-change
        /// record for it.
        /// </summary>
        public void ActualizarEstados()
        {

            List<HistorialDespachoView> historialDespachos = SqlFactory.getHistorialDespachoDA().SeleccionarPendientes();

            foreach (HistorialDespachoView H in historialDespachos)
            {

                try
                {
                    // ActualizarDespacho returns the ID of the shipment it wrote, which ties the
                    // state-change record below to that shipment.
                    int desId = SqlFactory.getHistorialDespachoDA().ActualizarDespacho(H.HistorialDespachos, H.UsuarioID, H.EmpresaID);

                    // The state change is dated by the row's own state date. When that date is
                    // null, as when ParserConsulta could not read the date text, the date of the
                    // originating AFIP query is used instead.
                    if (H.HistorialDespachos.FechaEstado.HasValue)
                    {
                        SqlFactory.getDespachoDA().InsertarCambioEstado(H.HistorialDespachos.FechaEstado, H.HistorialDespachos.Estado, desId);
                    }
                    else
                    {
                        ConsultaAFIP consultaAFIP = SqlFactory.getConsultaAFIPDA().SeleccionarPorID(H.HistorialDespachos.ConsultaID);
                        SqlFactory.getDespachoDA().InsertarCambioEstado(consultaAFIP.Fecha, H.HistorialDespachos.Estado, desId);
                    }
                    // Marked processed only after the state change is inserted, so a row whose
                    // state change throws is picked up again on the next run.
                    SqlFactory.getHistorialDespachoDA().ActualizarEstadoHistorialDespacho(H.HistorialDespachos.ID);

                }
                catch (Exception E)
                {
                    // The history row's ID goes in the fifth argument and 0 in the sixth. The item
                    // and block phases use the opposite slots, passing 0 fifth and their own row
                    // ID sixth.
                    SqlFactory.getErrorServicioDA().Insertar(E.Message, E.ToString(), DateTime.Now,H.HistorialDespachos.ConsultaID,H.HistorialDespachos.ID, 0);
                }
            }
        }

        /// <summary>
        /// Pushes each pending item-history row's dates, quantities and codes to its shipment item,
        /// identified by shipment number, item and sub-item.
        /// </summary>
        public void ActualizarVencimientos()
        {

            
            List<HistorialDespachoItemView> historialDespachoItem = SqlFactory.getHistorialDespachoItemDA().SeleccionarPendientes();
            foreach (HistorialDespachoItemView H in historialDespachoItem)
            {

                // Taken before the try so the catch can still report the item's query and row IDs.
                HistorialDespachosItems item = H.HistorialDespachosItem;

               try
               {

                    //Actualizar vencimientos en despacho.
                    SqlFactory.getHistorialDespachoItemDA().Actualizar(item.NroDespacho,item.NroItem,item.NroSubitem,
                        item.FechaOficializacion,item.FechaVencimiento,item.UnidadMedida,item.NCM,item.Estado,item.Disponible,
                            item.Declarado,item.CodProducto,H.UsuarioID,H.EmpresaID);

                    // Runs only after the update succeeds, so an item whose update throws stays
                    // pending and is retried on the next run.
                    SqlFactory.getHistorialDespachoItemDA().ActualizarEstado(item.ID);

               }
               catch(Exception E)
               {
                    SqlFactory.getErrorServicioDA().Insertar(E.Message, E.ToString(),DateTime.Now,item.ConsultaID,0,item.ID);
               }
            }
        }

        /// <summary>
        /// Turns pending block-history rows into catalog entries, one block per shipment and block
        /// type, and state-change records.
        /// </summary>
        public void ActualizarBloqueos()
        {
            
            DefaultConnection db = new DefaultConnection();

            // Rows are applied oldest query first. Later rows for the same shipment and block type
            // overwrite the existing block, so the newest query wins: with rows from queries on
            // days 1 and 3, the block ends with the day-3 values.
            List<HistorialBloqueos> HistorialBloqueos = db.HistorialBloqueos.Where(H =>H.Procesado == false).OrderBy(H => H.Consulta.Fecha).ToList();
            foreach (HistorialBloqueos HB in HistorialBloqueos)
            {

                try
                {

                    // Shipment numbers are compared after trimming both sides, so padding does not
                    // prevent a match.
                    Despacho Despacho = db.Despachos.Where(D => D.NroDespacho.Trim() == HB.NroDespacho.Trim()).FirstOrDefault();
                    if (Despacho != null)
                    {

                        #region Estado
                        // The state catalog is looked up by trimmed code and description together,
                        // so the same code with a different description creates a separate entry.
                        // A new entry is saved at once so that it has its ID before the
                        // change-record query compares IDs. It stays saved even if a later step
                        // for this row fails.
                        EstadoBloqueo EstadoBloqueo = db.EstadosBloqueo.Where(E => E.Codigo.Trim() == HB.CodigoEstado.Trim() && E.Descripcion.Trim() == HB.DescripcionEstado.Trim()).FirstOrDefault();

                        if (EstadoBloqueo == null)
                        {
                            EstadoBloqueo = new EstadoBloqueo();
                            EstadoBloqueo.Codigo = HB.CodigoEstado;
                            EstadoBloqueo.Descripcion = HB.DescripcionEstado;
                            db.EstadosBloqueo.Add(EstadoBloqueo);
                            db.SaveChanges();
                        }
                        #endregion

                        #region TipoBloqueo
                        // Same lookup-or-create as the state, here for the block type keyed by
                        // code plus description.
                        TipoBloqueo TipoBloqueo = db.TiposBloqueo.Where(A => A.Codigo.Trim() == HB.CodigoBloqueo.Trim() && A.Descripcion.Trim() == HB.DescripcionBloqueo.Trim()).FirstOrDefault();

                        if (TipoBloqueo == null)
                        {
                            TipoBloqueo = new TipoBloqueo();
                            TipoBloqueo.Codigo = HB.CodigoBloqueo;
                            TipoBloqueo.Descripcion = HB.DescripcionBloqueo;
                            db.TiposBloqueo.Add(TipoBloqueo);
                            db.SaveChanges();
                        }
                        #endregion

                        #region Entidad
                        // Entities are matched by trimmed name alone.
                        EntidadBloqueo Entidad = db.EntidadesBloqueo.Where(E => E.Nombre.Trim() == HB.EntidadBloqueo.Trim()).FirstOrDefault();

                        if (Entidad == null)
                        {
                            Entidad = new EntidadBloqueo();
                            Entidad.Nombre = HB.EntidadBloqueo;
                            db.EntidadesBloqueo.Add(Entidad);
                            db.SaveChanges();
                        }
                        #endregion

                        #region Bloqueo
                        // The shipment's blocks are searched in memory by reference to the tracked
                        // type object. Within one context each type row maps to a single object,
                        // so this finds the shipment's block of that type, if there is one.
                        Bloqueo Bloqueo = Despacho.Bloqueos.Where(B => B.Tipo == TipoBloqueo).FirstOrDefault();

                        if (Bloqueo == null)
                        {
                            Bloqueo = new Bloqueo();
                            Bloqueo.DescripcionRech = HB.DescripcionRech;
                            Bloqueo.DescripcionRechPart = HB.DescripcionRechPart;
                            Bloqueo.Entidad = Entidad;
                            Bloqueo.Estado = EstadoBloqueo;
                            DateTime Fecha;
                            // Dates are read with the Spanish culture, day before month, so
                            // "05/03" is the fifth day of the third month. Text that does not
                            // parse stores null rather than keeping an earlier value.
                            if (DateTime.TryParse(HB.FechaIntervencion, ParserConsulta.CulturaEspañol, DateTimeStyles.None, out Fecha))
                            {
                                Bloqueo.FechaIntervencion = Fecha;
                            }
                            else
                            {
                                Bloqueo.FechaIntervencion = null;
                            }

                            DateTime FechaVen;
                            if (DateTime.TryParse(HB.FechaVencimiento, ParserConsulta.CulturaEspañol, DateTimeStyles.None, out FechaVen))
                            {
                                Bloqueo.FechaVencimiento = FechaVen;
                            }
                            else
                            {
                                Bloqueo.FechaVencimiento = null;
                            }

                            // Only "S" after trimming sets the flag; any other text, including
                            // lower-case "s", clears it.
                            if (HB.MostrarMotivo.Trim() == "S")
                            {
                                Bloqueo.MostrarMotivo = true;
                            }
                            else
                            {
                                Bloqueo.MostrarMotivo = false;
                            }
                            Bloqueo.Tipo = TipoBloqueo;
                            Despacho.Bloqueos.Add(Bloqueo);
                        }
                        else
                        {
                            // An existing block takes every field from the newer row except its
                            // type, which already matches.
                            Bloqueo.DescripcionRech = HB.DescripcionRech;
                            Bloqueo.DescripcionRechPart = HB.DescripcionRechPart;
                            Bloqueo.Entidad = Entidad;
                            Bloqueo.Estado = EstadoBloqueo;
                            DateTime Fecha;

                            if (DateTime.TryParse(HB.FechaIntervencion, ParserConsulta.CulturaEspañol, DateTimeStyles.None, out Fecha))
                            {
                                Bloqueo.FechaIntervencion = Fecha;
                            }
                            else
                            {
                                Bloqueo.FechaIntervencion = null;
                            }

                            DateTime FechaVen;
                            if (DateTime.TryParse(HB.FechaVencimiento, ParserConsulta.CulturaEspañol, DateTimeStyles.None, out FechaVen))
                            {
                                Bloqueo.FechaVencimiento = FechaVen;
                            }
                            else
                            {
                                Bloqueo.FechaVencimiento = null;
                            }

                            if (HB.MostrarMotivo.Trim() == "S")
                            {
                                Bloqueo.MostrarMotivo = true;
                            }
                            else
                            {
                                Bloqueo.MostrarMotivo = false;
                            }
                            // Marking the entry Modified makes the save write all of the block's
                            // columns.
                            db.Entry(Bloqueo).State = System.Data.Entity.EntityState.Modified;
                        }
                        #endregion

                        #region Cambio de Estado Bloqueo

                        // One change record per shipment, type and state, looked up by their keys.
                        CambioEstadoBloqueo CambioEstadoBloqueo = db.CambiosEstadoBloqueo.Where(C => C.Tipo.ID == TipoBloqueo.ID && C.Estado.ID == EstadoBloqueo.ID && C.Despacho.ID == Despacho.ID).FirstOrDefault();

                        // A change already recorded for this shipment, type and state is left
                        // untouched, so repeated rows in the same state add nothing. A new state
                        // adds a new record, dated by the query rather than by the intervention
                        // date.
                        if (CambioEstadoBloqueo == null)
                        {
                            CambioEstadoBloqueo = new CambioEstadoBloqueo();
                            CambioEstadoBloqueo.Despacho = Despacho;
                            CambioEstadoBloqueo.Estado = EstadoBloqueo;
                            CambioEstadoBloqueo.Fecha = HB.Consulta.Fecha;
                            DateTime Fecha;

                            if (DateTime.TryParse(HB.FechaIntervencion, ParserConsulta.CulturaEspañol, DateTimeStyles.None, out Fecha))
                            {
                                CambioEstadoBloqueo.FechaIntervencion = Fecha;
                            }
                            else
                            {
                                CambioEstadoBloqueo.FechaIntervencion = null;
                            }
                            CambioEstadoBloqueo.Tipo = TipoBloqueo;
                            db.CambiosEstadoBloqueo.Add(CambioEstadoBloqueo);
                        }
                        #endregion
                    }
                    // This also runs when no shipment matched, which saves only the processed mark.
                    HB.Procesado = true;
                    // One save writes the block, the change record and the processed mark
                    // together.
                    db.SaveChanges();

                }
                catch (Exception E)
                {
                    SqlFactory.getErrorServicioDA().Insertar(E.Message, E.ToString(),DateTime.Now,HB.Consulta.ID,0,HB.ID);
                    // The row's unsaved changes are dropped from the shared context, so the next
                    // SaveChanges in this loop does not attempt them again.
                    foreach (DbEntityEntry Entrada in db.ChangeTracker.Entries().Where(C => C.State != EntityState.Unchanged).ToList())
                    {
                        // Entries added for this row are detached, and modified ones are reloaded
                        // from the database. This includes the row's own processed mark, so the
                        // row stays pending and is retried on the next run.
                        if (Entrada.State == EntityState.Added)
                        {
                            Entrada.State = EntityState.Detached;
                        }
                        else
                        {
                            Entrada.Reload();
                        }
                    }
                }
            }
            db.Dispose();

        }


    }
}
