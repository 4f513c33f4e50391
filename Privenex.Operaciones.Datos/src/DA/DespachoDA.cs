/*
 * Reads and changes Despacho records, their state changes and their expiry listings through a
 * clsSQL connection, using raw SELECT text or named stored procedures. Every public method follows
 * the same sequence: take a connection from ConnectionFactory, call InicializarParametros, add
 * named input parameters, run the query, then read rows from the first table of Con.DataSet. Two
 * private mappers turn rows into objects: LlenarObjetoDespacho builds Despacho and
 * LlenarObjetoVencimientoDJAI builds VencimientoView. Any result set passed to a mapper must carry
 * the columns it reads without a guard. Paged reads copy CantidadRegistros from the rows into the
 * returned list object, and optional filters are sent only when they hold non-blank text or a
 * date.
 */
using System;
using System.Collections.Generic;
using Privenex.Operaciones.Modelo;
using BaseDatos;
using System.Globalization;
using Privenex.Operaciones.Modelo.Vistas;
using System.Data;

namespace Privenex.Operaciones.Datos.DA
{
    public class DespachoDA
    {
        CultureInfo CulturaEspañol = new CultureInfo("es-ES");
        /// <summary>
        /// Seleccionar todos los despachos de la base de datos
        /// </summary>
        /// <returns></returns>
        public List<Privenex.Operaciones.Modelo.Despacho> SeleccionarAll()
        {
            // Every method here calls InicializarParametros right after getting the connection and
            // before any AgregarParametro. This one adds no parameters and runs raw SELECT text
            // instead of a stored procedure.
            clsSQL Con = ConnectionFactory.getInstancia.getConnection();
            Con.InicializarParametros();

            string Sql = "SELECT * FROM Despacho ";
            Con.EjecutarQuery(Sql);
            List<Despacho> LD = new List<Despacho>();
            // Only the first table of the DataSet is read, and each row goes through
            // LlenarObjetoDespacho. SELECT * must therefore return every column that mapper reads
            // without a guard. An empty table gives an empty list, not null.
            foreach (DataRow dr in Con.DataSet.Tables[0].Rows)
            {
                LD.Add(LlenarObjetoDespacho(dr));
            }
            return LD;
        }

        /// <summary>
        /// Selecciona los despachos en estados actualizables (para vencimientos)
        /// </summary>
        /// <returns></returns>
        public List<Despacho> SeleccionarDespachosParaVencimientos()
        {
            clsSQL Con = ConnectionFactory.getInstancia.getConnection();
            Con.InicializarParametros();

            // Keeps rows whose Estado text equals a Nombre in the Estado table flagged
            // Actualizable = 1. The match is on the state name, not on a numeric key.
            string Sql = "SELECT * FROM Despacho WHERE  (Estado IN (SELECT Nombre FROM Estado WHERE (Actualizable = 1))) ";
            Con.EjecutarQuery(Sql);
            List<Despacho> LD = new List<Despacho>();
            foreach (DataRow dr in Con.DataSet.Tables[0].Rows)
            {
                LD.Add(LlenarObjetoDespacho(dr));
            }
            return LD;
        }

        /// <summary>
        /// Selecciona los despachos cuyo estado hay que actualizar
        /// Despachos actualizables o con items
        /// </summary>
        /// <returns></returns>
        public List<Despacho> SeleccionarActualizarEstados()
        {
            clsSQL Con = ConnectionFactory.getInstancia.getConnection();
            Con.InicializarParametros();

            // Uses the same actualizable filter as SeleccionarDespachosParaVencimientos, ORed with
            // any despacho that has at least one row in DespachoItems. The condition is evaluated
            // over a single scan of Despacho, so a row matching both sides comes back only once.
            string Sql = "SELECT * FROM Despacho WHERE  (Estado IN (SELECT Nombre FROM Estado WHERE (Actualizable = 1))) OR (NroDespacho IN (SELECT NroDespacho FROM DespachoItems))";
            Con.EjecutarQuery(Sql);
            List<Despacho> LD = new List<Despacho>();
            foreach (DataRow dr in Con.DataSet.Tables[0].Rows)
            {
                LD.Add(LlenarObjetoDespacho(dr));
            }
            return LD;
        }

        /// <summary>
        /// Seleccionar una pagina determinada de despachos de la base de datos
        /// </summary>
        /// <param name="Pagina"></param>
        /// <param name="TamanoPagina"></param>
        /// <param name="ImpoExpo"></param>
        /// <param name="Canal"></param>
        /// <param name="Via"></param>
        /// <param name="Vendedor"></param>
        /// <param name="AgenteTransporte"></param>
        /// <param name="Estado"></param>
        /// <param name="Destinacion"></param>
        /// <param name="FechaOficializacionDesde"></param>
        /// <param name="FechaOficializacionHasta"></param>
        /// <param name="NroOficializacion"></param>
        /// <param name="Organismo"></param>
        /// <param name="EmpresaID"></param>
        /// <returns></returns>
        public Privenex.Operaciones.Modelo.ListaDespachos Seleccionar(int Pagina, int TamanoPagina, string ImpoExpo, string Canal, string Via, string Vendedor, string AgenteTransporte, string Estado, string Destinacion, DateTime? FechaOficializacionDesde, DateTime? FechaOficializacionHasta, string NroOficializacion, string Organismo, int EmpresaID)
        {
            clsSQL Con = ConnectionFactory.getInstancia.getConnection();
            Con.InicializarParametros();

            // Pagina, TamanoPagina and EmpresaID are always sent. Each string filter must be
            // non-null, because Trim is called on it. A blank or whitespace-only value such as "
            // " leaves that parameter out of the call entirely instead of sending an empty string.
            Con.AgregarParametro("Pagina", Pagina, ParameterDirection.Input);
            Con.AgregarParametro("TamanoPagina", TamanoPagina, ParameterDirection.Input);
            if (ImpoExpo.Trim() != "")
                Con.AgregarParametro("ImpoExpo", ImpoExpo, ParameterDirection.Input);
            if (Canal.Trim() != "")
                Con.AgregarParametro("Canal", Canal, ParameterDirection.Input);
            if (Via.Trim() != "")
                Con.AgregarParametro("Via", Via, ParameterDirection.Input);
            if (Vendedor.Trim() != "")
                Con.AgregarParametro("Vendedor", Vendedor, ParameterDirection.Input);
            if (AgenteTransporte.Trim() != "")
                Con.AgregarParametro("AgenteTransporte", AgenteTransporte, ParameterDirection.Input);
            if (Estado.Trim() != "")
                Con.AgregarParametro("Estado", Estado, ParameterDirection.Input);
            if (Destinacion.Trim() != "")
                Con.AgregarParametro("Destinacion", Destinacion, ParameterDirection.Input);
            // Dates are sent only when the nullable has a value, so an open end of the range is
            // expressed by omitting the parameter.
            if (FechaOficializacionDesde != null)
                Con.AgregarParametro("FechaOficializacionDesde", FechaOficializacionDesde, ParameterDirection.Input);
            if (FechaOficializacionHasta != null)
                Con.AgregarParametro("FechaOficializacionHasta", FechaOficializacionHasta, ParameterDirection.Input);
            if(NroOficializacion.Trim()!="")
                Con.AgregarParametro("NroOficializacion", NroOficializacion, ParameterDirection.Input);
            // The Organismo argument goes out under the plural name Organismos, so any rename here
            // must match the parameter name the stored procedure declares.
            if (Organismo.Trim() != "")
                Con.AgregarParametro("Organismos", Organismo, ParameterDirection.Input);

            Con.AgregarParametro("EmpresaID", EmpresaID, ParameterDirection.Input);
            Con.LlamarStoredProcedure("SeleccionarDespachosPaginado");

            ListaDespachos LD = new ListaDespachos();
            List<Despacho> Despachos = new List<Despacho>();

            // CantidadRegistros is overwritten on every row, so the list keeps the value from the
            // last row. This relies on each row carrying the same total of matching records across
            // all pages. For example, page 2 of size 10 out of 37 matches returns 10 rows, each
            // holding 37. With no rows, the property keeps whatever a new ListaDespachos starts
            // with.
            foreach (DataRow dr in Con.DataSet.Tables[0].Rows)
            {
                // int.Parse throws if CantidadRegistros is null or missing, which aborts the whole
                // page rather than returning a partial list.
                LD.CantidadRegistros = int.Parse(dr["CantidadRegistros"].ToString());
                Despachos.Add(LlenarObjetoDespacho(dr));
            }

            // The list is built locally and assigned once. SeleccionarDespachosEstado, by
            // contrast, adds directly into LD.Despachos.
            LD.Despachos = Despachos;
            return LD;
        }

        /// <summary>
        /// Selecciona los despachos de una empresa para descargar
        /// </summary>
        /// <param name="EmpresaID"></param>
        /// <returns></returns>
        public List<Despacho> SeleccionarParaDescargar(int EmpresaID)
        {
            clsSQL Con = ConnectionFactory.getInstancia.getConnection();
            Con.InicializarParametros();

            // EmpresaID is the only filter. The whole result is mapped with no paging and no
            // total.
            Con.AgregarParametro("EmpresaID", EmpresaID, ParameterDirection.Input);
            Con.LlamarStoredProcedure("SeleccionarDespachos");

            List<Despacho> LD = new List<Despacho>();

            foreach (DataRow dr in Con.DataSet.Tables[0].Rows)
            {
                LD.Add(LlenarObjetoDespacho(dr));
            }

            return LD;
        }

        /// <summary>
        /// Seleccionar un despacho de la base de datos
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public Despacho Seleccionar(int ID)
        {
            clsSQL Con = ConnectionFactory.getInstancia.getConnection();
            Con.InicializarParametros();

            Con.AgregarParametro("ID", ID, ParameterDirection.Input);
            Con.LlamarStoredProcedure("SeleccionarDespacho");
            // Only the first row is mapped if the procedure returns several. An unknown ID yields
            // null, so callers must check the result before using it.
            if (Con.DataSet.Tables[0].Rows.Count > 0)
                return LlenarObjetoDespacho(Con.DataSet.Tables[0].Rows[0]);
            else
                return null;
        }

        /// <summary>
        /// Seleccionar la cantidad de despachos determinada por el estado
        /// </summary>
        /// <param name="Estado"></param>
        /// <param name="UsuarioID"></param>
        /// <returns></returns>
        public int CantidadEstado(string Estado, int UsuarioID)
        {
            clsSQL Con = ConnectionFactory.getInstancia.getConnection();
            Con.InicializarParametros();

            // Estado is sent as given, without the blank check used by the filter methods. The
            // count is scoped by UsuarioID rather than by EmpresaID.
            Con.AgregarParametro("Estado", Estado, ParameterDirection.Input);
            Con.AgregarParametro("UsuarioID", UsuarioID, ParameterDirection.Input);
            Con.LlamarStoredProcedure("CantidadEstado");
            // The count is read by position from the first column of the first row. DBNull turns
            // into an empty string, so a null count makes int.Parse throw. A result with no rows
            // returns 0.
            if (Con.DataSet.Tables[0].Rows.Count > 0)
                return int.Parse(Con.DataSet.Tables[0].Rows[0][0].ToString());
            else
                return 0;
        }

        /// <summary>
        /// Seleccionar todos los estados con el numero de despachos asociado con cada uno
        /// </summary>
        /// <param name="EmpresaID"></param>
        /// <returns></returns>
        public List<CantidadEstado> CantidadesEstados(int EmpresaID)
        {
            clsSQL Con = ConnectionFactory.getInstancia.getConnection();
            Con.InicializarParametros();

            Con.AgregarParametro("EmpresaID", EmpresaID, ParameterDirection.Input);
            Con.LlamarStoredProcedure("CantidadesEstados");

            List<CantidadEstado> LCE = new List<CantidadEstado>();
            // Each row must carry Estado and Cantidad columns. A null Cantidad makes int.Parse
            // throw FormatException and aborts the whole list.
            foreach (DataRow dr in Con.DataSet.Tables[0].Rows)
            {
                CantidadEstado aux = new CantidadEstado();
                aux.Estado = dr["Estado"].ToString();
                aux.Cantidad = int.Parse(dr["Cantidad"].ToString());
                LCE.Add(aux);
            }
            return LCE;
        }

        /// <summary>
        /// Selecciona los despachos que estan en un cierto estado (Tareas pendientes)
        /// Con paginado
        /// </summary>
        /// <param name="Estado"></param>
        /// <param name="EmpresaID"></param>
        /// <param name="Pagina"></param>
        /// <param name="TamanoPagina"></param>
        /// <returns></returns>
        public ListaDespachos SeleccionarDespachosEstado(string Estado, int EmpresaID, int Pagina, int TamanoPagina)
        {
            clsSQL Con = ConnectionFactory.getInstancia.getConnection();
            Con.InicializarParametros();

            Con.AgregarParametro("Estado", Estado, ParameterDirection.Input);
            Con.AgregarParametro("EmpresaID", EmpresaID, ParameterDirection.Input);
            Con.AgregarParametro("Pagina", Pagina, ParameterDirection.Input);
            Con.AgregarParametro("TamanoPagina", TamanoPagina, ParameterDirection.Input);
            Con.LlamarStoredProcedure("SeleccionarDespachosEstado");
            ListaDespachos LD = new ListaDespachos();
            foreach (DataRow dr in Con.DataSet.Tables[0].Rows)
            {
                // LD.Despachos is not created in this method, so a new ListaDespachos must already
                // provide a non-null list. The total is copied per row, last row winning, as in
                // the paged Seleccionar.
                LD.Despachos.Add(LlenarObjetoDespacho(dr));
                LD.CantidadRegistros = int.Parse(dr["CantidadRegistros"].ToString());
            }
            return LD;
        }

        /// <summary>
        /// Busca los cambios de estado pero en una vista especial (para poder filtrar y ordernar por campos que no pertenecen a la tabla de CambiosEstado como ser OIRAD, NroDespacho, FechaOficializacion,etc)
        /// </summary>
        /// <param name="Pagina"></param>
        /// <param name="TamanoPagina"></param>
        /// <param name="Estado"></param>
        /// <param name="NroOficializacion"></param>
        /// <param name="Destinacion"></param>
        /// <param name="FechaOficializacionDesde"></param>
        /// <param name="FechaOficializacionHasta"></param>
        /// <param name="ImportadoresExportadores"></param>
        /// <param name="EmpresaID"></param>
        /// <returns></returns>
        public ListaCambiosEstado SeleccionarCambiosEstado(int Pagina, int TamanoPagina, string Estado, string NroOficializacion, string Destinacion, DateTime? FechaOficializacionDesde, DateTime? FechaOficializacionHasta,string ImportadoresExportadores,int EmpresaID)
        {
            clsSQL Con = ConnectionFactory.getInstancia.getConnection();
            Con.InicializarParametros();

            // Pagina, TamanoPagina and EmpresaID always go out. The other filters are omitted when
            // blank or null, and every string argument must be non-null because of Trim.
            Con.AgregarParametro("Pagina", Pagina, ParameterDirection.Input);
            Con.AgregarParametro("TamanoPagina", TamanoPagina, ParameterDirection.Input);

            if (Estado.Trim() != "")
                Con.AgregarParametro("Estado", Estado, ParameterDirection.Input);
            if (Destinacion.Trim() != "")
                Con.AgregarParametro("Destinacion", Destinacion, ParameterDirection.Input);
            if (NroOficializacion.Trim() != "")
                Con.AgregarParametro("NroOficializacion", NroOficializacion, ParameterDirection.Input);
            if (FechaOficializacionDesde != null)
                Con.AgregarParametro("FechaOficializacionDesde", FechaOficializacionDesde, ParameterDirection.Input);
            if (FechaOficializacionHasta != null)
                Con.AgregarParametro("FechaOficializacionHasta", FechaOficializacionHasta, ParameterDirection.Input);
            if (ImportadoresExportadores.Trim() != "")
                Con.AgregarParametro("ImportadoresExportadores", ImportadoresExportadores, ParameterDirection.Input);
            Con.AgregarParametro("EmpresaID", EmpresaID, ParameterDirection.Input);
            Con.LlamarStoredProcedure("SeleccionarCambiosEstado");


            ListaCambiosEstado LCE = new ListaCambiosEstado();

            foreach (DataRow dr in Con.DataSet.Tables[0].Rows)
            {
                EstadoDespachoView ECV = new EstadoDespachoView();
                DateTime fechaAux;
                // DBNull converts to an empty string, which TryParse rejects. A null date
                // therefore leaves the property at its default instead of throwing. TryParse uses
                // the current culture to read the text.
                if (DateTime.TryParse(dr["FECHA_OFICIALIZACION"].ToString(), out fechaAux))
                {
                    ECV.FechaOficializacion = fechaAux;
                }
                if (DateTime.TryParse(dr["Fecha"].ToString(), out fechaAux))
                {
                    ECV.FechaCambioEstado = fechaAux;
                }

                ECV.Estado = dr["ESTADO"].ToString();
                ECV.NroDespacho = dr["NroDespacho"].ToString();
                // DespachoID is parsed strictly: unlike the dates, a null or non-numeric value
                // here throws and stops the loop.
                ECV.DespachoID = int.Parse(dr["DespachoID"].ToString());
                ECV.Despachante = dr["Despachante"].ToString();
                ECV.ImpoExpo = dr["ImpoExpo"].ToString();
                if (DateTime.TryParse(dr["FechaVencimiento"].ToString(), out fechaAux))
                {
                    ECV.FechaVencimiento = fechaAux;
                }
                LCE.CambiosEstado.Add(ECV);
                // The total follows the same last-row-wins rule as the other paged reads.
                LCE.CantidadRegistros = int.Parse(dr["CantidadRegistros"].ToString());
            }

            return LCE;
        }
        /// <summary>
        /// Selecciona los cambios de etado de un despacho por ID
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public List<EstadoDespacho> SeleccionarCambiosEstadoDespacho(int ID)
        {
            clsSQL Con = ConnectionFactory.getInstancia.getConnection();
            Con.InicializarParametros();

            Con.AgregarParametro("ID", ID, ParameterDirection.Input);
            // Rows are added in the order the procedure returns them, and only ESTADO and FECHA
            // are mapped. A FECHA that fails TryParse leaves the date at its default.
            Con.LlamarStoredProcedure("SeleccionarCambiosEstadoDespacho");

            List<EstadoDespacho> ListaCambiosEstado = new List<EstadoDespacho>();

            foreach (DataRow dr in Con.DataSet.Tables[0].Rows)
            {
                EstadoDespacho ED = new EstadoDespacho();
                ED.ESTADO = dr["ESTADO"].ToString();
                DateTime FechaAux;
                if (DateTime.TryParse(dr["FECHA"].ToString(), out FechaAux))
                {
                    ED.FECHA = FechaAux;
                }
                ListaCambiosEstado.Add(ED);
            }

            return ListaCambiosEstado;
        }

        /// <summary>
        /// Seleccionar todos los estados
        /// </summary>
        /// <returns></returns>
        public List<Estado> SeleccionarEstados()
        {
            clsSQL Con = ConnectionFactory.getInstancia.getConnection();
            Con.InicializarParametros();

            // Takes no parameters and lists every row the procedure returns, with no company or
            // user filter.
            Con.LlamarStoredProcedure("SeleccionarEstados");

            List<Estado> LE = new List<Estado>();
            foreach (DataRow dr in Con.DataSet.Tables[0].Rows)
            {
                Estado E = new Estado();
                // Nombre is read from the second column by position, so the procedure's column
                // order matters. Reordering its output would fill Nombre with a different field.
                E.Nombre = dr[1].ToString();
                LE.Add(E);
            }
            return LE;
        }
        
        /// <summary>
        /// Insertar un nuevo cambio de estado 
        /// </summary>
        /// <param name="Fecha"></param>
        /// <param name="Estado"></param>
        /// <param name="DespachoID"></param>
        public void InsertarCambioEstado(DateTime? Fecha, string Estado, int DespachoID)
        {
            clsSQL Con = ConnectionFactory.getInstancia.getConnection();
            Con.InicializarParametros();
            // Fecha is passed as given even when it has no value, unlike the optional filters
            // elsewhere, which are omitted when null.
            Con.AgregarParametro("Fecha", Fecha, ParameterDirection.Input);
            Con.AgregarParametro("Estado", Estado, ParameterDirection.Input);
            Con.AgregarParametro("DespachoID", DespachoID, ParameterDirection.Input);
            Con.LlamarStoredProcedure("InsertarCambioEstado");

        }

        /// <summary>
        /// A partir de una row de resultado de SQL devuelve un objeto Despacho
        /// </summary>
        /// <param name="Fila"></param>
        /// <returns></returns>
        private Despacho LlenarObjetoDespacho(DataRow Fila)
        {
            Despacho D = new Despacho();
            // ID is required: a null ID gives an empty string and int.Parse throws. Every column
            // read without a try/catch must exist in the row, or the DataRow indexer throws
            // ArgumentException.
            D.ID = int.Parse(Fila["ID"].ToString());

            D.CUIT_DESPACHANTE = Fila["CUIT_DESPACHANTE"].ToString();
            // Despachante, ImpoExpo and ViaNombre are wrapped in try/catch so that result sets
            // lacking these columns still map. The empty catch leaves the property at its default.
            try { 
                D.NombreDespachante = Fila["Despachante"].ToString();
            }catch(Exception){

            }
            D.CUIT_IMPOEXPO = Fila["CUIT_IMPOEXPO"].ToString();
            try
            {
                D.NombreImpoExpo = Fila["ImpoExpo"].ToString();
            }catch(Exception){}
            try
            {
                // VIA is assigned only when ViaNombre is present and non-null, so a null value
                // keeps the default.
                if (!Convert.IsDBNull(Fila["ViaNombre"]))
                    D.VIA = Fila["ViaNombre"].ToString();
            }catch(Exception){}

            // Nullable dates and numbers are checked with IsDBNull before parsing. DateTime.Parse
            // and float.Parse use the current thread culture, so ToString and Parse must run under
            // the same culture. For example, 1.5 rendered as "1,5" under a comma-decimal culture
            // parses back to 1.5 there.
            if(!Convert.IsDBNull(Fila["FECHA_OFICIALIZACION"]))
                D.FECHA_OFICIALIZACION=DateTime.Parse(Fila["FECHA_OFICIALIZACION"].ToString());

            // Text columns are copied with ToString, so a DBNull value becomes an empty string
            // rather than null.
            D.CANAL = Fila["CANAL"].ToString();
            D.VENDEDOR = Fila["VENDEDOR"].ToString();
            D.CondicionVenta = Fila["CondicionVenta"].ToString();
            D.DescripcionCondicionVenta = Fila["DescripcionCondicionVenta"].ToString();
            
            // FOB, FLETE and SEGURO are stored as float, which holds about seven significant
            // digits, so a value such as 12345678.9 becomes 12345679.
            if(!Convert.IsDBNull(Fila["FOB"]))
                D.FOB = float.Parse(Fila["FOB"].ToString());
            
            D.FOB_MONEDA = Fila["FOB_MONEDA"].ToString();
           
           if(!Convert.IsDBNull(Fila["FLETE"]))
                D.FLETE = float.Parse(Fila["FLETE"].ToString());
            
            D.FLETE_MONEDA = Fila["FLETE_MONEDA"].ToString();
            
            
            if(!Convert.IsDBNull(Fila["SEGURO"]))
                D.SEGURO = float.Parse(Fila["SEGURO"].ToString());
            
            D.SEGURO_MONEDA = Fila["SEGURO_MONEDA"].ToString();
            D.AGENTE_TRANSPORTE = Fila["AGENTE_TRANSPORTE"].ToString();
            D.NUMERO_TRANSPORTE = Fila["NUMERO_TRANSPORTE"].ToString();
            D.DOCUMENTO_TRANSPORTE = Fila["DOCUMENTO_TRANSPORTE"].ToString();
            // Bulk and weight values follow the same IsDBNull-then-float.Parse pattern. A null
            // leaves the property at its default rather than zero being parsed.
            if(!Convert.IsDBNull(Fila["TOTAL_BULTOS"]))
                D.TOTAL_BULTOS = float.Parse(Fila["TOTAL_BULTOS"].ToString());

            if (!Convert.IsDBNull(Fila["PESO_BRUTO"]))
                D.PESO_BRUTO = float.Parse(Fila["PESO_BRUTO"].ToString());
            
            if (!Convert.IsDBNull(Fila["PESO_GUIA"]))
                D.PESO_GUIA = float.Parse(Fila["PESO_GUIA"].ToString());
            

            D.NroDespacho = Fila["NroDespacho"].ToString();
            D.Estado = Fila["Estado"].ToString();
            D.Subregimen = Fila["Subregimen"].ToString();
            D.Destinacion = Fila["Destinacion"].ToString();
            if (!Convert.IsDBNull(Fila["FechaArribo"]))
                D.FechaArribo = DateTime.Parse(Fila["FechaArribo"].ToString());
            D.Manifiesto = Fila["Manifiesto"].ToString();
            D.MedioTransporte = Fila["MedioTransporte"].ToString();
            D.MotivoDeAnulacion = Fila["MotivoDeAnulacion"].ToString(); 
            // Tipo has no DBNull check. Convert.ToInt32 throws InvalidCastException on DBNull, so
            // every row must hold a value in this column.
            D.Tipo = Convert.ToInt32(Fila["Tipo"]);
            D.Observaciones = Fila["Observaciones"].ToString();
            if(!Convert.IsDBNull(Fila["VencimientoTemporal"]))
                D.VencimientoTemporal =DateTime.Parse(Fila["VencimientoTemporal"].ToString());
            return D;
        }

        /// <summary>
        /// Seleccionar los vencimientos de los despachos
        /// Con paginado
        /// </summary>
        /// <param name="Pagina"></param>
        /// <param name="TamanoPagina"></param>
        /// <param name="Subregimen"></param>
        /// <param name="Estado"></param>
        /// <param name="ImpoExpo"></param>
        /// <param name="FechaOficializacionDesde"></param>
        /// <param name="FechaOficializacionHasta"></param>
        /// <param name="FechaVencimientoDesde"></param>
        /// <param name="FechaVencimientoHasta"></param>
        /// <param name="OrderByColumna"></param>
        /// <param name="OrderByDireccion"></param>
        /// <param name="EmpresaID"></param>
        /// <returns></returns>
        public ListaVencimientos SeleccionarVencimientosPaginado(int Pagina, int TamanoPagina, string Subregimen, string Estado, string ImpoExpo, DateTime? FechaOficializacionDesde, DateTime? FechaOficializacionHasta, DateTime? FechaVencimientoDesde, DateTime? FechaVencimientoHasta, string OrderByColumna, string OrderByDireccion, int EmpresaID)
        {
            clsSQL Con = ConnectionFactory.getInstancia.getConnection();
            Con.InicializarParametros();

            
            if (Subregimen.Trim() != "")
                Con.AgregarParametro("Subregimen", Subregimen, ParameterDirection.Input);
            if (Estado.Trim() != "")
                Con.AgregarParametro("Estado", Estado, ParameterDirection.Input);
            if (ImpoExpo.Trim() != "")
                Con.AgregarParametro("ImpoExpo", ImpoExpo, ParameterDirection.Input);
            if (FechaOficializacionDesde != null)
                Con.AgregarParametro("FechaOficializacionDesde", FechaOficializacionDesde, ParameterDirection.Input);
            if (FechaOficializacionHasta != null)
                Con.AgregarParametro("FechaOficializacionHasta", FechaOficializacionHasta, ParameterDirection.Input);
            if (FechaVencimientoDesde != null)
                Con.AgregarParametro("FechaVencimientoDesde", FechaVencimientoDesde, ParameterDirection.Input);
            if (FechaVencimientoHasta != null)
                Con.AgregarParametro("FechaVencimientoHasta", FechaVencimientoHasta, ParameterDirection.Input);
            // Ordering arguments are passed through as text and, like the filters, omitted when
            // blank. Each must be non-null because Trim is called on it.
            if (OrderByColumna.Trim() != "")
                Con.AgregarParametro("OrderByColumna", OrderByColumna, ParameterDirection.Input);
            if (OrderByDireccion.Trim() != "")
                Con.AgregarParametro("OrderByDireccion", OrderByDireccion, ParameterDirection.Input);
            Con.AgregarParametro("Pagina", Pagina, ParameterDirection.Input);
            Con.AgregarParametro("TamanoPagina", TamanoPagina, ParameterDirection.Input);
            Con.AgregarParametro("EmpresaID", EmpresaID, ParameterDirection.Input);
            Con.LlamarStoredProcedure("SeleccionarVencimientosPaginado");

            ListaVencimientos listaVencimientos = new ListaVencimientos();

            // Rows go through LlenarObjetoVencimientoDJAI, the same mapper used by the unpaged
            // SeleccionarVencimientos. The total is copied from each row, with the last row
            // winning.
            foreach (DataRow fila in Con.DataSet.Tables[0].Rows)
            {
                listaVencimientos.Vencimientos.Add(LlenarObjetoVencimientoDJAI(fila));
                listaVencimientos.CantidadRegistros = int.Parse(fila["CantidadRegistros"].ToString());
            }
            return listaVencimientos;
        }

        /// <summary>
        /// Selecciona los vencimientos sin paginado
        /// </summary>
        /// <param name="Subregimen"></param>
        /// <param name="Estado"></param>
        /// <param name="ImpoExpo"></param>
        /// <param name="FechaOficializacionDesde"></param>
        /// <param name="FechaOficializacionHasta"></param>
        /// <param name="FechaVencimientoDesde"></param>
        /// <param name="FechaVencimientoHasta"></param>
        /// <param name="EmpresaID"></param>
        /// <returns></returns>
        public List<VencimientoView> SeleccionarVencimientos(string Subregimen, string Estado, string ImpoExpo, DateTime? FechaOficializacionDesde, DateTime? FechaOficializacionHasta, DateTime? FechaVencimientoDesde, DateTime? FechaVencimientoHasta, int EmpresaID)
        {
            clsSQL Con = ConnectionFactory.getInstancia.getConnection();
            Con.InicializarParametros();

            if (Subregimen.Trim() != "")
                Con.AgregarParametro("Subregimen", Subregimen, ParameterDirection.Input);
            if (Estado.Trim() != "")
                Con.AgregarParametro("Estado", Estado, ParameterDirection.Input);
            if (ImpoExpo.Trim() != "")
                Con.AgregarParametro("ImpoExpo", ImpoExpo, ParameterDirection.Input);
            if (FechaOficializacionDesde != null)
                Con.AgregarParametro("FechaOficializacionDesde", FechaOficializacionDesde, ParameterDirection.Input);
            if (FechaOficializacionHasta != null)
                Con.AgregarParametro("FechaOficializacionHasta", FechaOficializacionHasta, ParameterDirection.Input);
            if (FechaVencimientoDesde != null)
                Con.AgregarParametro("FechaVencimientoDesde", FechaVencimientoDesde, ParameterDirection.Input);
            if (FechaVencimientoHasta != null)
                Con.AgregarParametro("FechaVencimientoHasta", FechaVencimientoHasta, ParameterDirection.Input);
            // Takes the same filters as SeleccionarVencimientosPaginado but sends no paging or
            // ordering parameters. The whole matching set comes back in one plain list with no
            // total.
            Con.AgregarParametro("EmpresaID", EmpresaID, ParameterDirection.Input);
            Con.LlamarStoredProcedure("SeleccionarVencimientos");

            List<VencimientoView> listaVencimientos = new List<VencimientoView>();

            foreach (DataRow fila in Con.DataSet.Tables[0].Rows)
            {
                listaVencimientos.Add(LlenarObjetoVencimientoDJAI(fila));
            }
            return listaVencimientos;
        }

        /// <summary>
        /// Llena el objeto vencimiento con los datos de la consulta SQL
        /// </summary>
        /// <param name="Fila"></param>
        /// <returns></returns>
        private VencimientoView LlenarObjetoVencimientoDJAI(DataRow Fila)
        {
            VencimientoView retorno = new VencimientoView();

            DateTime auxFecha;
            // Dates become strings built from year, month and day without zero padding, so month 3
            // and day 5 produce text ending in "-3-5". If TryParse fails, the string property is
            // left unset.
            if (DateTime.TryParse(Fila["FechaOficializacion"].ToString(), out auxFecha))
                retorno.FechaOficializacion = auxFecha.Year + "-" + auxFecha.Month + "-" + auxFecha.Day;
            if (DateTime.TryParse(Fila["FechaVencimiento"].ToString(), out auxFecha))
                retorno.FechaVencimiento = auxFecha.Year + "-" + auxFecha.Month + "-" + auxFecha.Day;

            // These text fields use ToString, so nulls become empty strings. DespachoID below is
            // parsed strictly and throws on a null.
            retorno.NroDespacho = Fila["NroDespacho"].ToString();
            retorno.Despachante = Fila["Despachante"].ToString();
            retorno.ImpoExpo = Fila["ImpoExpo"].ToString();
            retorno.Vendedor = Fila["Vendedor"].ToString();
            retorno.Estado = Fila["Estado"].ToString();
            retorno.DespachoID = int.Parse(Fila["DespachoID"].ToString());
            try
            {
                // DiasVencimiento is optional. A missing column, a null or a non-integer value
                // throws inside the try, and the catch leaves the property at its default.
                retorno.DiasVencimiento = int.Parse(Fila["DiasVencimiento"].ToString());
            }catch(Exception){}
            return retorno;
        }

        /// <summary>
        /// Modificar las observaciones del despacho
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="Observaciones"></param>
        public void ModificarObservaciones(int ID,string Observaciones)
        {
            clsSQL Con = ConnectionFactory.getInstancia.getConnection();
            Con.InicializarParametros();

            // Observaciones is sent as given, including null or empty text. The method returns
            // nothing, so the caller is not told whether any row was changed.
            Con.AgregarParametro("ID",ID,ParameterDirection.Input);
            Con.AgregarParametro("Observaciones",Observaciones,ParameterDirection.Input);
            Con.LlamarStoredProcedure("ModificarObservaciones");
        }
    }
}
