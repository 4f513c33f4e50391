/*
 * Holds one dispatch item as read from a query, with Procesado and ConsultaID as in
 * HistorialDespachos. Its dates are required. Its float quantities keep about seven significant
 * digits, so 1234567.89 becomes about 1234568, unlike the decimal fields of DespachoItems.
 */
using System;

namespace Privenex.Operaciones.Modelo
{
    /// <summary>
    /// Dispatch item read from an AFIP query, pending until applied to DespachoItems.
    /// </summary>
    public class HistorialDespachosItems
    {
        public int ID { get; set; }
        public string NroDespacho { get; set; }
        public string NroItem { get; set; }
        public string NroSubitem { get; set; }
        public DateTime FechaOficializacion { get; set; }
        public DateTime FechaVencimiento { get; set; }
        public string UnidadMedida { get; set; }
        public string NCM { get; set; }
        public string Estado { get; set; }
        public float Disponible { get; set; }
        public float Declarado { get; set; }
        public string CodProducto { get; set; }
        public bool Procesado { get; set; }
        public int ConsultaID { get; set; }
    }
}
