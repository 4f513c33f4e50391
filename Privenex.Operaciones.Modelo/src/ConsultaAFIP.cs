/*
 * Keeps one AFIP query with its returned XML as a single string, the two CUITs it was filtered by
 * and a Procesado flag. Fecha is required, while the FechaDesde and FechaHasta bounds may be null.
 */
using System;

namespace Privenex.Operaciones.Modelo
{
    /// <summary>
    /// Query made to AFIP with the XML it returned, pending until parsed.
    /// </summary>
    public class ConsultaAFIP
    {
        public int ID { get; set; }
        public string XML { get; set; }
        public DateTime Fecha { get; set; }
        public bool Procesado { get; set; }
        public DateTime? FechaDesde { get; set; }
        public DateTime? FechaHasta { get; set; }
        public string CuitDespachante { get; set; }
        public string CuitImpoExpo { get; set; }
        public int UsuarioID { get; set; }
        public int Tipo { get; set; }
        public virtual Empresa Empresa { get; set; }
        public virtual TipoConsultaAFIP TipoConsultaAFIP { get; set; }
    }
}
