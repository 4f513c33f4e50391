/*
 * Holds one item line of a dispatch. Despacho_ID and UsuarioID are nullable, so an item can exist
 * unlinked. The two dates are not nullable and are DateTime.MinValue until set. Quantities are
 * decimal, unlike the float quantities of HistorialDespachosItems.
 */
using System;

namespace Privenex.Operaciones.Modelo
{
    /// <summary>
    /// Line item of a dispatch with its expiry date and declared/available quantities.
    /// </summary>
    public class DespachoItems
    {
        public int ID { get; set; }
        public int? Despacho_ID { get; set; }
        public int? UsuarioID { get; set; }
        public string Subregimen { get; set; }
        public DateTime? FechaActualizacion { get; set; }
        public string NroDespacho { get; set; }
        public string NroItem { get; set; }
        public string NroSubItem { get; set; }
        public DateTime FechaOficializacion { get; set; }
        public DateTime FechaVencimiento { get; set; }
        public string UnidadMedida { get; set; }
        public string NCM { get; set; }
        public string Estado { get; set; }
        public decimal Disponible { get; set; }
        public decimal Declarado { get; set; }
        public string CodProducto { get; set; }
        public virtual Empresa Empresa { get; set; }
    }
}
