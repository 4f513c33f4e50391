/*
 * Reads stored AFIP query XML and turns it into pending history rows that Actualizador later
 * applies. Three methods each take the pending queries selected by a fixed numeric argument and
 * check the XML with ParserXml.HasError. They parse only when the returned code is 0 and write one
 * history row per parsed record. The query is then marked processed, even when the XML carried an
 * error code. Each query runs inside its own try, so a failure goes to the error service and
 * leaves that query unprocessed for another run, and ParsearConsultasAFIP runs states, expirations
 * and blocks in that order.
 */
using Privenex.MOA.ParserXml;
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

namespace Privenex.Operaciones.Carga.Parser
{
    public  class ParserConsulta
    {

        /// <summary>
        /// The Spanish culture uses a comma as decimal separator, a period as group separator and
        /// day-before-month dates. Under it "1.234,56" is 1234.56 and "05/03" is the fifth day of
        /// the third month. Actualizador reads block dates with it as well.
        /// </summary>
        internal static readonly CultureInfo CulturaEspañol = new CultureInfo("es-ES");
        
        /// <summary>
        /// Builds item-history rows from the expiration queries. The outer try only writes to the
        /// debug log anything thrown outside the per-query body, such as the pending-query
        /// selection.
        /// </summary>
        public void ParsearConsultaVencimientos()
        {
            try
            {

                //Se parsearan solo los XML de las consultas donde el detalle del servicio no tenga un error.

                List<ConsultaAFIP> consultasAFIP = SqlFactory.getConsultaAFIPDA().SeleccionarPendientes(4);
                // One parser instance serves every query in the loop.
                ParserXml ParserXml = new ParserXml();
                foreach (ConsultaAFIP Consulta in consultasAFIP)
                {


                    try
                    {

                        // A nonzero code skips parsing but still reaches the processed mark below,
                        // so an error response is consumed without producing rows.
                        ParseMsg parseMsg = ParserXml.HasError(Consulta.XML);

                        if (parseMsg.codigo == 0)
                        {

                            //Realizar Parseo de XML de Vencimientos
                            List<SeguimientoDjai> lstSeguimientoDjai = ParserXml.parseXmlSeguimientoDjai(Consulta.XML);

                            // A null list yields no items, and the query is still marked
                            // processed.
                            if (lstSeguimientoDjai != null)
                            {

                                foreach (SeguimientoDjai sd in lstSeguimientoDjai)
                                {

                                    DespachoItems HistorialDespachoItems = new DespachoItems();
                                    HistorialDespachoItems.CodProducto = sd.codproducto;

                                    // Declarado
                                    decimal Declarado;
                                    // TryParse overwrites the zero start value; on failure the
                                    // property is simply not assigned. Currency style accepts
                                    // group separators, so "1.234,50" gives 1234.50.
                                    Declarado = 0;

                                    if (decimal.TryParse(sd.declarado, NumberStyles.Currency, CulturaEspañol, out Declarado))
                                    {
                                        HistorialDespachoItems.Declarado = Declarado;
                                    }

                                    // Disponible
                                    decimal Disponible;
                                    Disponible = 0;

                                    if (decimal.TryParse(sd.disponible, NumberStyles.Currency, CulturaEspañol, out Disponible))
                                    {
                                        HistorialDespachoItems.Disponible = Disponible;
                                    }


                                    HistorialDespachoItems.Estado = sd.estado;

                                    // Fecha Oficializacion
                                    DateTime FechaOficializacion;
                                    FechaOficializacion = default(DateTime);

                                    // A date that fails to parse leaves the item's date property
                                    // unassigned.
                                    if (DateTime.TryParse(sd.fec_oficializa, CulturaEspañol, DateTimeStyles.None, out FechaOficializacion))
                                    {
                                        HistorialDespachoItems.FechaOficializacion = FechaOficializacion;
                                    }

                                    // Fecha Vencimiento
                                    DateTime FechaVencimiento;
                                    FechaVencimiento = default(DateTime);

                                    if (DateTime.TryParse(sd.fec_vencimiento, CulturaEspañol, DateTimeStyles.None, out FechaVencimiento))
                                    {
                                        HistorialDespachoItems.FechaVencimiento = FechaVencimiento;
                                    }

                                    HistorialDespachoItems.NCM = sd.ncm;
                                    HistorialDespachoItems.NroDespacho = sd.iddtext;
                                    HistorialDespachoItems.NroItem = sd.num_item;
                                    HistorialDespachoItems.NroSubItem = sd.num_subitem;
                                    HistorialDespachoItems.UnidadMedida = sd.uni_medida;

                                    // Each item is inserted as soon as it is built, so items
                                    // before a failing one are already stored when the catch runs
                                    // and the query stays unprocessed.
                                    SqlFactory.getHistorialDespachoItemDA().Insertar(HistorialDespachoItems, Consulta.ID);


                                }


                            }

                        }

                        // Reached for error responses too, while a throw anywhere above skips it.
                        SqlFactory.getConsultaAFIPDA().ConsultaAFIPProcesada(Consulta.ID);

                    }
                    catch (Exception E)
                    {
                        // Error records here carry the query ID with 0 for both row IDs.
                        SqlFactory.getErrorServicioDA().Insertar(E.Message, E.ToString(),DateTime.Now,Consulta.ID,0,0);
                    }//Fin del Try

                }//Fin del for

            }
            catch (Exception E)
            {
                // Failures outside the per-query loop go only to the debug log, not to the error
                // table.
                Logger.Debug(E.ToString());
            }


        }

        /// <summary>
        /// Builds one shipment-history row per declaration from the state queries, converting dates
        /// and numbers from text. Most of them become nullable values that stay null when the text
        /// does not parse.
        /// </summary>
        public void ParsearConsultaEstados()
        {

            List<ConsultaAFIP> consultasAFIP = SqlFactory.getConsultaAFIPDA().SeleccionarPendientes(1);
            ParserXml ParserXml = new ParserXml();
            foreach (ConsultaAFIP Consulta in consultasAFIP)
            {

                            // Declared outside the loop but reset for each declaration, so one
                            // declaration's parsed value does not carry into the next.
                            System.DateTime FechaEstado;

                            System.DateTime FechaOficializacion;
                try
                {

                    ParseMsg parseMsg = ParserXml.HasError(Consulta.XML);

                    if (parseMsg.codigo == 0)
                    {

                        //Realizar Parseo de XML de Estados
                        List<Declaracion> lstDeclaracion = ParserXml.parse(Consulta.XML);

                        foreach (Declaracion D in lstDeclaracion)
                        {

                            FechaEstado = default(DateTime);
                            // A null state date is what makes the state update phase fall back to
                            // the query date.
                            DateTime? FechaEstado2 = null;

                            if (DateTime.TryParse(D.FechaEstado, CulturaEspañol, DateTimeStyles.None, out FechaEstado))
                            {
                                FechaEstado2 = FechaEstado;
                            }


                            FechaOficializacion = default(DateTime);
                            DateTime? FechaOficializacion2 = null;

                            if (DateTime.TryParse(D.FechaOficializacion, CulturaEspañol, DateTimeStyles.None, out FechaOficializacion))
                            {
                                FechaOficializacion2 = FechaOficializacion;
                            }

                            // Weights and package counts use Float style, which rejects group
                            // separators, while the three amounts use Currency style, which
                            // accepts them. Under the Spanish culture "1.234,5" fails as a weight
                            // and stays null but parses to 1234.5 as an amount, while "1234,5"
                            // parses either way.
                            float PesoGuia = default(float);
                            float? PesoGuia2 = null;

                            float PesoBruto = default(float);
                            float? PesoBruto2 = null;

                            float TotalBultos = default(float);
                            float? TotalBultos2 = null;

                            float FleteImporte = default(float);
                            float? FleteImporte2 = null;

                            float FobImporte = default(float);
                            float? FobImporte2 = null;

                            float SeguroImporte = default(float);
                            float? SeguroImporte2 = null;

                            if (float.TryParse(D.PesoGuia, NumberStyles.Float, CulturaEspañol, out PesoGuia))
                            {
                                PesoGuia2 = PesoGuia;
                            }

                            if (float.TryParse(D.PesoBruto, NumberStyles.Float, CulturaEspañol, out PesoBruto))
                            {
                                PesoBruto2 = PesoBruto;
                            }

                            if (float.TryParse(D.TotalBultos, NumberStyles.Float, CulturaEspañol, out TotalBultos))
                            {
                                TotalBultos2 = TotalBultos;
                            }

                            if (float.TryParse(D.FleteImporte, NumberStyles.Currency, CulturaEspañol, out FleteImporte))
                            {
                                FleteImporte2 = FleteImporte;
                            }

                            if (float.TryParse(D.FobImporte, NumberStyles.Currency, CulturaEspañol, out FobImporte))
                            {
                                FobImporte2 = FobImporte;
                            }

                            if (float.TryParse(D.SeguroImporte, NumberStyles.Currency, CulturaEspañol, out SeguroImporte))
                            {
                                SeguroImporte2 = SeguroImporte;
                            }



                            HistorialDespachos HistorialDespachos = new HistorialDespachos();
                            HistorialDespachos.CUIT_DESPACHANTE = D.CuitDespa;
                            HistorialDespachos.CUIT_IMPOEXPO = D.CuitImpoExpo;
                            HistorialDespachos.VIA = D.Via;
                            HistorialDespachos.FECHA_OFICIALIZACION = FechaOficializacion2;
                            HistorialDespachos.NroDespacho = D.Valor;
                            HistorialDespachos.CANAL = D.Canal;
                            HistorialDespachos.VENDEDOR = D.DescVendedor;
                            HistorialDespachos.CondicionVenta = D.CondicionVenta;
                            HistorialDespachos.DescripcionCondicionVenta = D.DescCondicionVenta;
                            HistorialDespachos.FOB = FobImporte2;
                            HistorialDespachos.FOB_MONEDA = D.FobMoneda;
                            HistorialDespachos.FLETE = FleteImporte2;
                            HistorialDespachos.FLETE_MONEDA = D.FleteMoneda;
                            HistorialDespachos.SEGURO = SeguroImporte2;
                            HistorialDespachos.SEGURO_MONEDA = D.SeguroMoneda;
                            HistorialDespachos.AGENTE_TRANSPORTE = D.AgenteTransporte;
                            HistorialDespachos.NUMERO_TRANSPORTE = D.Transporte;
                            HistorialDespachos.DOCUMENTO_TRANSPORTE = D.DocumentoTransporte;
                            HistorialDespachos.TOTAL_BULTOS = TotalBultos2;
                            HistorialDespachos.PESO_BRUTO = PesoBruto2;
                            HistorialDespachos.PESO_GUIA = PesoGuia2;
                            HistorialDespachos.ConsultaID = Consulta.ID;
                            // Every row starts unprocessed, for the state update phase to pick up.
                            HistorialDespachos.Procesado = false;
                            HistorialDespachos.DescripcionDespachante = D.DescDespa;
                            HistorialDespachos.DescripcionImpoExpo = D.DescImpoExpo;
                            HistorialDespachos.FechaEstado = FechaEstado2;
                            HistorialDespachos.Estado = D.Estado;
                            HistorialDespachos.Destinacion = D.Destinacion;
                            System.DateTime FechaArribo;
                            // Arrival date, type and temporary expiration are assigned only when
                            // they parse. Otherwise those properties keep whatever the new object
                            // starts with.
                            if (DateTime.TryParse(D.FechaArribo, CulturaEspañol, DateTimeStyles.None, out FechaArribo))
                            {
                                HistorialDespachos.FechaArribo = FechaArribo;
                            }
                            
                            HistorialDespachos.Manifiesto = D.Manifiesto;
                            HistorialDespachos.MedioTransporte = D.MedioTransporte;
                            int Tipo;
                            // Parsed with the current thread culture, since no culture is passed.
                            if (Int32.TryParse(D.Tipo, out Tipo))
                            {
                                HistorialDespachos.Tipo = Tipo;
                            }
                            DateTime VencimientoTemporal;
                            if (DateTime.TryParse(D.VencimientoTemporal, CulturaEspañol, DateTimeStyles.None, out VencimientoTemporal))
                            {
                                HistorialDespachos.VencimientoTemporal = VencimientoTemporal;
                            }
                            
                            HistorialDespachos.MotivoDeAnulacion = D.MontivoDeAnulacion;
                            // Inserted one declaration at a time, so rows written before a failure
                            // stay stored while the query remains unprocessed.
                            SqlFactory.getHistorialDespachoDA().Insertar(HistorialDespachos);

                        }

                    }

                    SqlFactory.getConsultaAFIPDA().ConsultaAFIPProcesada(Consulta.ID);

                }
                catch (Exception E)
                {
                    SqlFactory.getErrorServicioDA().Insertar(E.Message, E.ToString(), DateTime.Now, Consulta.ID, 0, 0);
                }//Fin del Try

            }//Fin del for

        }//Fin del Metodo

        /// <summary>
        /// Builds block-history rows from the block queries through one Entity Framework context
        /// that lives for the whole loop, saving once per query.
        /// </summary>
        public void ParsearConsultaBloqueos()
        {

            MyLog.getLog().Debug("ParsearConsultaBloqueos()");

            DefaultConnection db = new DefaultConnection();

            MyLog.getLog().Debug("ParsearConsultaBloqueos() - Conectado");

            List<ConsultaAFIP> consultasAFIP = SqlFactory.getConsultaAFIPDA().SeleccionarPendientes(5);
            ParserXml ParserXml = new ParserXml();

            MyLog.getLog().Debug("ParsearConsultaBloqueos() - Consultas");

            foreach (ConsultaAFIP Consulta in consultasAFIP)
            {

                try
                {

                    ParseMsg parseMsg = ParserXml.HasError(Consulta.XML);

                    if (parseMsg.codigo == 0)
                    {

                        //Realizar Parseo de XML de Bloqueos
                        List<TercerosOrganismos> lstTercerosOrganismos = ParserXml.parseXmlTercerosOrganismos(Consulta.XML);

                        // Each organism record yields one row per block it lists. The shipment
                        // number and expiration date come from the organism and are shared by all
                        // its blocks; the other fields come from the block.
                        foreach (TercerosOrganismos TO in lstTercerosOrganismos)
                        {
                            foreach (Privenex.MOA.ParserXml.Bloqueo B in TO.listBloqueos)
                            {
                                HistorialBloqueos HistorialBloqueos = new HistorialBloqueos();
                                HistorialBloqueos.NroDespacho = TO.iddtext;
                                HistorialBloqueos.CodigoBloqueo = B.codBloqueo;
                                HistorialBloqueos.CodigoEstado = B.codEstadoInt;
                                HistorialBloqueos.DescripcionBloqueo = B.descBloqueo;
                                HistorialBloqueos.DescripcionEstado = B.descEstadoInt;
                                HistorialBloqueos.EntidadBloqueo = B.entidadbloq;
                                // Dates stay as text here; Actualizador parses them with the
                                // Spanish culture when it applies the row.
                                HistorialBloqueos.FechaIntervencion = B.fInterv;
                                HistorialBloqueos.MostrarMotivo = B.mostrarMotivo;
                                HistorialBloqueos.DescripcionRech = B.descRech;
                                HistorialBloqueos.DescripcionRechPart = B.descRech_part;
                                // The query is fetched through this context so that the new row
                                // references an entity this context tracks. After the first call
                                // for an ID, Find returns the already-tracked instance.
                                HistorialBloqueos.Consulta = db.ConsultasAFIP.Find(Consulta.ID);
                                // Starts unprocessed, for the block update phase, which selects
                                // rows with Procesado false.
                                HistorialBloqueos.Procesado = false;
                                HistorialBloqueos.FechaVencimiento = TO.fvencimiento;
                                db.HistorialBloqueos.Add(HistorialBloqueos);
                            }
                        }

                        MyLog.getLog().Debug("ParsearConsultaBloqueos() - Guardar Datos");

                        // Rows are saved once per query. A failure loses that query's rows, which
                        // the catch drops from the context so the next query's save does not retry them.
                        db.SaveChanges();

                        MyLog.getLog().Debug("ParsearConsultaBloqueos() - Datos Guardados");

                    }

                    // Marked processed only after the save, so a query whose rows fail to save is
                    // retried.
                    SqlFactory.getConsultaAFIPDA().ConsultaAFIPProcesada(Consulta.ID);

                }
                catch (Exception E)
                {
                    SqlFactory.getErrorServicioDA().Insertar(E.Message, E.ToString(), DateTime.Now, Consulta.ID, 0, 0);
                    // The loop only adds entries to this context, so detaching the Added ones is
                    // enough to clear the failed query's rows.
                    foreach (DbEntityEntry Entrada in db.ChangeTracker.Entries().Where(C => C.State == EntityState.Added).ToList())
                    {
                        Entrada.State = EntityState.Detached;
                    }
                }//Fin del Try

            }//Fin del for
            db.Dispose();

        }//Fin del Metodo


        /// <summary>
        /// ParsearConsultaVencimientos catches everything itself. An exception escaping either of
        /// the other two, such as from their pending-query selection, stops the steps after it.
        /// </summary>
        public void ParsearConsultasAFIP()
        {

            MyLog.getLog().Debug("Parser");
            

            ParsearConsultaEstados();

            MyLog.getLog().Debug("Parser - Datos");

            ParsearConsultaVencimientos();

            MyLog.getLog().Debug("Parser - Vencimientos");

            ParsearConsultaBloqueos();

            MyLog.getLog().Debug("Parser - Bloqueos");


        }
    }
}
