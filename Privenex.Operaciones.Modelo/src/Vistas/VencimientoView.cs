/*
 * One expiry row for display, with the dates as strings plus the parties, seller and state of the
 * Despacho.
 */
#pragma warning disable CS1591

namespace Privenex.Operaciones.Modelo.Vistas
{
    public class VencimientoView
    {
        public string FechaOficializacion { get; set; }

        public string FechaVencimiento { get; set; }

        public int DespachoID { get; set; }

        public string NroDespacho { get; set; }

        public string Despachante { get; set; }

        public string ImpoExpo { get; set; }

        public string Vendedor { get; set; }

        public string Estado { get; set; }

        /// <summary>
        /// Whole days only; nothing in this class derives it from the two date strings.
        /// </summary>
        public int DiasVencimiento { get; set; }
    }
}
