using System;

namespace Privenex.Operaciones.Modelo
{
    /// <summary>
    /// Hold (bloqueo) on a dispatch: its type, state and agency, with the dates and reason shown.
    /// </summary>
    public class Bloqueo
    {
        public int ID { get; set; }
        public int TipoID { get; set; }
        public int EstadoID { get; set; }
        public DateTime? FechaIntervencion { get; set; }
        public DateTime? FechaVencimiento { get; set; }
        public bool MostrarMotivo { get; set; }
        public int EntidadID { get; set; }
        public int? DespachoID { get; set; }
        public string DescripcionRech { get; set; }
        public string DescripcionRechPart { get; set; }
        public virtual TipoBloqueo Tipo { get; set; }
        public virtual EstadoBloqueo Estado { get; set; }
        public virtual EntidadBloqueo Entidad { get; set; }
    }
}
