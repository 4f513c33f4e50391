/*
 * Describes one stored dispatch. Amounts, weights and package counts are nullable float, each
 * amount paired with a currency-code string, and dates are nullable, so an unknown value stays
 * null rather than zero. NombreDespachante and NombreImpoExpo are NotMapped: they are not stored
 * and must be filled by whoever loads the dispatch. Empresa, Bloqueos and Items are virtual
 * related properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace Privenex.Operaciones.Modelo
{
    /// <summary>
    /// Customs dispatch (declaration) with its parties, amounts, transport data and state.
    /// </summary>
    public class Despacho
    {
        public int ID { get; set; }
        public string CUIT_DESPACHANTE { get; set; }
        public string CUIT_IMPOEXPO { get; set; }
        public string VIA { get; set; }
        public DateTime? FECHA_OFICIALIZACION { get; set; }
        public string NroDespacho { get; set; }
        public string Estado { get; set; }
        public string CANAL { get; set; }
        public string VENDEDOR { get; set; }
        public string CondicionVenta { get; set; }
        public string DescripcionCondicionVenta { get; set; }
        public string FOB_MONEDA { get; set; }
        /// <summary>
        /// float keeps about seven significant digits, so an amount such as 12345678.91 is held as
        /// about 12345679.
        /// </summary>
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
        public int UsuarioID { get; set; }
        public string Subregimen { get; set; }
        public string Destinacion { get; set; }
        public DateTime? FechaArribo { get; set; }
        public string Manifiesto { get; set; }
        public string MedioTransporte { get; set; }
        public string MotivoDeAnulacion { get; set; }
        public int Tipo { get; set; }
        public DateTime? VencimientoTemporal { get; set; }
        public string Observaciones { get; set; }
        [NotMapped]
        public string NombreDespachante { get; set; }
        [NotMapped]
        public string NombreImpoExpo { get; set; }
        public virtual Empresa Empresa { get; set; }
        /// <summary>
        /// Unlike Empresa's collections, Bloqueos and Items get no initial list, so both are null
        /// on a new Despacho until set.
        /// </summary>
        public virtual ICollection<Bloqueo> Bloqueos { get; set; }
        public virtual ICollection<DespachoItems> Items { get; set; }
    }
}
