/*
 * Holds one dispatch as read from a query, already typed: dates are nullable DateTime, and
 * amounts, weights and package counts are nullable float. Compared with Despacho it adds
 * FechaEstado, the two CUIT descriptions, ConsultaID and Procesado. It lacks Subregimen,
 * UsuarioID, Observaciones and the related properties. The link to its query is a plain int, not a
 * navigation property.
 */
using System;

namespace Privenex.Operaciones.Modelo
{
    /// <summary>
    /// Dispatch read from an AFIP query, pending until applied to Despacho.
    /// </summary>
    public class HistorialDespachos
    {
        public int ID { get; set; }
        public string CUIT_DESPACHANTE { get; set; }
        public string CUIT_IMPOEXPO { get; set; }
        public string DescripcionDespachante { get; set; }
        public string DescripcionImpoExpo { get; set; }
        public string VIA { get; set; }
        public DateTime? FECHA_OFICIALIZACION { get; set; }
        public DateTime? FechaEstado { get; set; }
        public string NroDespacho { get; set; }
        public string Estado { get; set; }
        public string CANAL { get; set; }
        public string VENDEDOR { get; set; }
        public string CondicionVenta { get; set; }
        public string DescripcionCondicionVenta { get; set; }
        public string FOB_MONEDA { get; set; }
        public float? FOB { get; set; }
        public string FLETE_MONEDA { get; set; }
        public float? FLETE { get; set; }
        public string SEGURO_MONEDA { get; set; }
        public float? SEGURO { get; set; }
        public string AGENTE_TRANSPORTE { get; set; }
        public string NUMERO_TRANSPORTE { get; set; }
        public string DOCUMENTO_TRANSPORTE { get; set; }
        public float? TOTAL_BULTOS { get; set; }
        public float? PESO_BRUTO { get; set; }
        public float? PESO_GUIA { get; set; }
        /// <summary>
        /// Not nullable, so a new row holds 0 until the query's ID is assigned.
        /// </summary>
        public int ConsultaID { get; set; }
        public bool Procesado { get; set; }
        public string Destinacion { get; set; }
        public DateTime? FechaArribo { get; set; }
        public string Manifiesto { get; set; }
        public string MedioTransporte { get; set; }
        public string MotivoDeAnulacion { get; set; }
        public int Tipo { get; set; }
        public DateTime? VencimientoTemporal { get; set; }
    }
}
