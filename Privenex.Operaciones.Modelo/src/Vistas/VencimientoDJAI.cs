/*
 * One expiry row for a Despacho, with both dates held as strings rather than DateTime.
 */
#pragma warning disable CS1591

namespace Privenex.Operaciones.Modelo.Vistas
{
    public class VencimientoDJAI
    {
        public int DespachoID { get; set; }

        public string NroDespacho { get; set; }

        public string FechaOficializacion { get; set; }

        public string FechaVencimiento { get; set; }
    }
}
