/*
 * Keeps one lazily created instance of each data-access class in Privenex.Operaciones.Datos.DA and
 * hands it out through one static getter per class. Each getter reads its own static field, builds
 * the object on the first call and returns that same object on later calls. All callers therefore
 * share one instance per class along with any state it keeps. Once set, a field is never cleared
 * or replaced here. The getters are independent of each other and of getInstancia, so they can be
 * called in any order.
 */
using Privenex.Util;

namespace Privenex.Operaciones.Datos
{
    public class SqlFactory
    {
        /// <summary>
        /// Backing field for getInstancia only; none of the static DA getters below reads or needs
        /// it.
        /// </summary>
        private static SqlFactory Instancia;
        private SqlFactory()
        {
        }

        /// <summary>
        /// Creates the single SqlFactory on first read and returns it afterwards; because every DA
        /// getter is static, callers reach them through the type name and this object plays no part
        /// in that.
        /// </summary>
        public static SqlFactory getInstancia
        {
            get
            {
                if (Instancia == null)
                {
                    Instancia = new SqlFactory();
                }
                return Instancia;
            }

        }

        /// <summary>
        /// Stays null until getDespachoDA first runs, then holds the one DespachoDA for the
        /// application domain; nothing in this class sets it back to null.
        /// </summary>
        private static Privenex.Operaciones.Datos.DA.DespachoDA _DespachoDA = null;

        /// <summary>
        /// Example: the first call finds the field null, stores a new DespachoDA and returns it; a
        /// second call finds it set and returns the same reference, so both callers share one
        /// object.
        /// </summary>
        public static Privenex.Operaciones.Datos.DA.DespachoDA getDespachoDA()
        {
            if (_DespachoDA == null)
            {
                _DespachoDA = new Privenex.Operaciones.Datos.DA.DespachoDA();
            }
            return _DespachoDA;
        }

        private static Privenex.Operaciones.Datos.DA.DespachantesDA _DespachantesDA = null;

        /// <summary>
        /// Same check-then-create order as getDespachoDA; the null test has to come first, or every
        /// call would swap in a new DespachantesDA and earlier callers would hold a different
        /// object.
        /// </summary>
        public static Privenex.Operaciones.Datos.DA.DespachantesDA getDespachantesDA()
        {
            if (_DespachantesDA == null)
            {
                _DespachantesDA = new Privenex.Operaciones.Datos.DA.DespachantesDA();
            }
            return _DespachantesDA;
        }

        private static Privenex.Operaciones.Datos.DA.DivisaDA _DivisaDA = null;

        /// <summary>
        /// Each getter touches only its own field, so calling getDivisaDA creates a DivisaDA and
        /// leaves every other cached field unchanged.
        /// </summary>
        public static Privenex.Operaciones.Datos.DA.DivisaDA getDivisaDA()
        {
            if (_DivisaDA == null)
            {
                _DivisaDA = new Privenex.Operaciones.Datos.DA.DivisaDA();
            }
            return _DivisaDA;
        }

        private static Privenex.Operaciones.Datos.DA.CuitAFIPDA _CuitAFIPDA = null;

        /// <summary>
        /// getCuitAFIPDA and getConsultaAFIPDA cache separately: fetching one leaves the other
        /// field null until its own getter is called.
        /// </summary>
        public static Privenex.Operaciones.Datos.DA.CuitAFIPDA getCuitAFIPDA()
        {
            if (_CuitAFIPDA == null)
            {
                _CuitAFIPDA = new Privenex.Operaciones.Datos.DA.CuitAFIPDA();
            }
            return _CuitAFIPDA;
        }
        private static Privenex.Operaciones.Datos.DA.ConsultaAFIPDA _ConsultaAFIPDA = null;

        public static Privenex.Operaciones.Datos.DA.ConsultaAFIPDA getConsultaAFIPDA()
        {
            if (_ConsultaAFIPDA == null)
            {
                _ConsultaAFIPDA = new Privenex.Operaciones.Datos.DA.ConsultaAFIPDA();
            }
            return _ConsultaAFIPDA;
        }

        private static Privenex.Operaciones.Datos.DA.HistorialDespachoDA _HistorialDespachoDA = null;

        /// <summary>
        /// HistorialDespachoDA and HistorialDespachoItemDA are held in two distinct fields, so each
        /// getter hands back its own instance and never the other's.
        /// </summary>
        public static Privenex.Operaciones.Datos.DA.HistorialDespachoDA getHistorialDespachoDA()
        {
            if (_HistorialDespachoDA == null)
            {
                _HistorialDespachoDA = new Privenex.Operaciones.Datos.DA.HistorialDespachoDA();
            }
            return _HistorialDespachoDA;
        }
        private static Privenex.Operaciones.Datos.DA.HistorialDespachoItemDA _HistorialDespachoItemDA = null;

        public static Privenex.Operaciones.Datos.DA.HistorialDespachoItemDA getHistorialDespachoItemDA()
        {
            if (_HistorialDespachoItemDA == null)
            {
                _HistorialDespachoItemDA = new Privenex.Operaciones.Datos.DA.HistorialDespachoItemDA();
            }
            return _HistorialDespachoItemDA;
        }

        // Import - Export
        private static Privenex.Operaciones.Datos.DA.ImpoExpoDA _ImpoExpoDA = null;

        /// <summary>
        /// The field is static, so the ImpoExpoDA created here lives as long as the application
        /// domain and is shared by every caller.
        /// </summary>
        public static Privenex.Operaciones.Datos.DA.ImpoExpoDA getImpoExpoDA()
        {
            if (_ImpoExpoDA == null)
            {
                _ImpoExpoDA = new Privenex.Operaciones.Datos.DA.ImpoExpoDA();
            }
            return _ImpoExpoDA;
        }

        private static Privenex.Operaciones.Datos.DA.DespachoItemsDA _DespachoItemsDA = null;

        /// <summary>
        /// Returns the cached DespachoItemsDA, built with its parameterless constructor on the
        /// first call only.
        /// </summary>
        public static Privenex.Operaciones.Datos.DA.DespachoItemsDA getDespachoItemsDA()
        {
            if (_DespachoItemsDA == null)
            {
                _DespachoItemsDA = new Privenex.Operaciones.Datos.DA.DespachoItemsDA();
            }
            return _DespachoItemsDA;
        }

        private static Privenex.Operaciones.Datos.DA.ReportesPersonalizadosDA _ReportesPersonalizadosDA = null;

        /// <summary>
        /// If the ReportesPersonalizadosDA constructor throws, the assignment never happens and the
        /// field stays null, so the next call tries to build it again.
        /// </summary>
        public static Privenex.Operaciones.Datos.DA.ReportesPersonalizadosDA getReportesPersonalizadosDA()
        {
            if (_ReportesPersonalizadosDA == null)
            {
                _ReportesPersonalizadosDA = new Privenex.Operaciones.Datos.DA.ReportesPersonalizadosDA();
            }
            return _ReportesPersonalizadosDA;
        }
        //Campo Reporte
        private static Privenex.Operaciones.Datos.DA.CampoReporteDA _CampoReporteDA = null;

        /// <summary>
        /// After the first call, separate calls return the same CampoReporteDA reference rather
        /// than equal copies.
        /// </summary>
        public static Privenex.Operaciones.Datos.DA.CampoReporteDA getCampoReporteDA()
        {
            if (_CampoReporteDA == null)
            {
                _CampoReporteDA = new Privenex.Operaciones.Datos.DA.CampoReporteDA();
            }
            return _CampoReporteDA;
        }

        //Subregimen
        private static Privenex.Operaciones.Datos.DA.SubregimenDA _SubregimenDA = null;

        public static Privenex.Operaciones.Datos.DA.SubregimenDA getSubregimenDA()
        {
            if (_SubregimenDA == null)
            {
                _SubregimenDA = new Privenex.Operaciones.Datos.DA.SubregimenDA();
            }
            return _SubregimenDA;
        }

        private static Privenex.Operaciones.Datos.DA.EstadoDA _EstadoDA = null;

        /// <summary>
        /// Returns one shared EstadoDA; whatever that object keeps between calls is visible to
        /// every caller.
        /// </summary>
        public static Privenex.Operaciones.Datos.DA.EstadoDA getEstadoDA()
        {
            if (_EstadoDA == null)
            {
                _EstadoDA = new Privenex.Operaciones.Datos.DA.EstadoDA();
            }
            return _EstadoDA;
        }

        // Despacho Full
        private static Privenex.Operaciones.Datos.DA.DespachoFullDA _DespachoFullDA = null;

        /// <summary>
        /// DespachoFullDA gets its own cached instance, separate from the DespachoDA returned by
        /// getDespachoDA.
        /// </summary>
        public static Privenex.Operaciones.Datos.DA.DespachoFullDA getDespachoFullDA()
        {
            if (_DespachoFullDA == null)
            {
                _DespachoFullDA = new Privenex.Operaciones.Datos.DA.DespachoFullDA();
            }
            return _DespachoFullDA;
        }
        
        // Progeso consulta MOA
        private static Privenex.Operaciones.Datos.DA.ProgresoConsultaMOADA _ProgresoConsultaMOADA = null;

        /// <summary>
        /// No ProgresoConsultaMOADA exists until this getter first runs, since the field starts
        /// null when the class loads.
        /// </summary>
        public static Privenex.Operaciones.Datos.DA.ProgresoConsultaMOADA getProgresoConsultaMOADA()
        {
            if (_ProgresoConsultaMOADA == null)
            {
                _ProgresoConsultaMOADA = new Privenex.Operaciones.Datos.DA.ProgresoConsultaMOADA();
            }
            return _ProgresoConsultaMOADA;
        }

        // Usarios
        private static Privenex.Operaciones.Datos.DA.UsuarioDA _UsuarioDA = null;

        /// <summary>
        /// Returns the shared UsuarioDA; the object built on the first call is the one every later
        /// caller receives.
        /// </summary>
        public static Privenex.Operaciones.Datos.DA.UsuarioDA getUsuarioDA()
        {
            if (_UsuarioDA == null)
            {
                _UsuarioDA = new Privenex.Operaciones.Datos.DA.UsuarioDA();
            }
            return _UsuarioDA;
        }
        
        // O.T -3. Vias.
        private static Privenex.Operaciones.Datos.DA.ViaDA _ViaDA = null;

        /// <summary>
        /// getViaDA, getCanalDA and getVendedorDA follow the same null-check, create, store and
        /// return steps, each on its own field.
        /// </summary>
        public static Privenex.Operaciones.Datos.DA.ViaDA getViaDA()
        {
            if (_ViaDA == null)
            {
                _ViaDA = new Privenex.Operaciones.Datos.DA.ViaDA();
            }
            return _ViaDA;
        }

        // O.T -4. Canales.
        private static Privenex.Operaciones.Datos.DA.CanalDA _CanalDA = null;

        public static Privenex.Operaciones.Datos.DA.CanalDA getCanalDA()
        {
            if (_CanalDA == null)
            {
                _CanalDA = new Privenex.Operaciones.Datos.DA.CanalDA();
            }
            return _CanalDA;
        }
        
        private static Privenex.Operaciones.Datos.DA.VendedorDA _VendedorDA = null;

        public static Privenex.Operaciones.Datos.DA.VendedorDA getVendedorDA()
        {
            if (_VendedorDA == null)
            {
                _VendedorDA = new Privenex.Operaciones.Datos.DA.VendedorDA();
            }
            return _VendedorDA;
        }

        // O.T 1.1 - Control Servicios.
        // ... Agente de Transporte
        private static Privenex.Operaciones.Datos.DA.AgenteTransporteDA _AgenteTransporteDA = null;

        /// <summary>
        /// The AgenteTransporteDA is built only when this getter is first called, not when
        /// SqlFactory is loaded.
        /// </summary>
        public static Privenex.Operaciones.Datos.DA.AgenteTransporteDA getAgenteTransporteDA()
        {
            if (_AgenteTransporteDA == null)
            {
                _AgenteTransporteDA = new Privenex.Operaciones.Datos.DA.AgenteTransporteDA();
            }
            return _AgenteTransporteDA;
        }
        private static Privenex.Operaciones.Datos.DA.ErrorDA _ErrorDA = null;

        /// <summary>
        /// ErrorDA, ErrorServicioDA and ErrorServicioClientesDA are three separate cached objects;
        /// getting one never builds the others.
        /// </summary>
        public static Privenex.Operaciones.Datos.DA.ErrorDA getErrorDA()
        {
            if (_ErrorDA == null)
            {
                _ErrorDA = new Privenex.Operaciones.Datos.DA.ErrorDA();
            }
            return _ErrorDA;
        }


        private static Privenex.Operaciones.Datos.DA.ErrorServicioDA _ErrorServicioDA = null;

        public static Privenex.Operaciones.Datos.DA.ErrorServicioDA getErrorServicioDA()
        {
            if (_ErrorServicioDA == null)
            {
                _ErrorServicioDA = new Privenex.Operaciones.Datos.DA.ErrorServicioDA();
            }
            return _ErrorServicioDA;
        }

        private static Privenex.Operaciones.Datos.DA.ProgresoServicioDA _ProgresoServicioDA = null;

        /// <summary>
        /// Returns the one ProgresoServicioDA, distinct from the ProgresoConsultaMOADA cached
        /// earlier.
        /// </summary>
        public static Privenex.Operaciones.Datos.DA.ProgresoServicioDA getProgresoServicioDA()
        {
            if (_ProgresoServicioDA == null)
            {
                _ProgresoServicioDA = new Privenex.Operaciones.Datos.DA.ProgresoServicioDA();
            }
            return _ProgresoServicioDA;
        }

        private static Privenex.Operaciones.Datos.DA.ReporteFechasDA _ReporteFechasDA = null;

        /// <summary>
        /// No getter takes parameters, so the first ReporteFechasDA created is the only one handed
        /// out.
        /// </summary>
        public static Privenex.Operaciones.Datos.DA.ReporteFechasDA getReporteFechasDA()
        {
            if (_ReporteFechasDA == null)
            {
                _ReporteFechasDA = new Privenex.Operaciones.Datos.DA.ReporteFechasDA();
            }
            return _ReporteFechasDA;
        }

        // Empresa
        private static Privenex.Operaciones.Datos.DA.EmpresaDA _EmpresaDA = null;

        /// <summary>
        /// Returns the shared EmpresaDA, creating it with no arguments the first time.
        /// </summary>
        public static Privenex.Operaciones.Datos.DA.EmpresaDA getEmpresaDA()
        {
            if (_EmpresaDA == null)
            {
                _EmpresaDA = new Privenex.Operaciones.Datos.DA.EmpresaDA();
            }
            return _EmpresaDA;
        }

        //controlClientes

        private static Privenex.Operaciones.Datos.DA.ControlClientesPrivenexDA _ControlClientesPrivenexDA = null;

        /// <summary>
        /// The ControlClientesPrivenexDA is built with no arguments, so this getter passes it no
        /// connection or settings.
        /// </summary>
        public static Privenex.Operaciones.Datos.DA.ControlClientesPrivenexDA getControlClientesPrivenexDA()
        {
            if (_ControlClientesPrivenexDA == null)
            {
                _ControlClientesPrivenexDA = new Privenex.Operaciones.Datos.DA.ControlClientesPrivenexDA();
            }
            return _ControlClientesPrivenexDA;
        }

        // ImpoExpo

        private static Privenex.Operaciones.Datos.DA.ImportadorExportadorDA _ImportadorExportadorDA = null;

        /// <summary>
        /// Shared ImportadorExportadorDA, kept apart from the ImpoExpoDA returned by getImpoExpoDA.
        /// </summary>
        public static Privenex.Operaciones.Datos.DA.ImportadorExportadorDA getImportadorExportadorDA()
        {
            if (_ImportadorExportadorDA == null)
            {
                _ImportadorExportadorDA = new Privenex.Operaciones.Datos.DA.ImportadorExportadorDA();
            }
            return _ImportadorExportadorDA;
        }

        private static Privenex.Operaciones.Datos.DA.ErrorServicioClientesDA _ErrorServicioClientesDA = null;

        /// <summary>
        /// The same first-call creation applies here, and the field keeps the
        /// ErrorServicioClientesDA for the rest of the application domain's life.
        /// </summary>
        public static Privenex.Operaciones.Datos.DA.ErrorServicioClientesDA getErrorServicioClientesDA()
        {
            if (_ErrorServicioClientesDA == null)
            {
                _ErrorServicioClientesDA = new Privenex.Operaciones.Datos.DA.ErrorServicioClientesDA();
            }
            return _ErrorServicioClientesDA;
        }
    }
}
