using System;

namespace Privenex.Operaciones.Modelo
{
    /// <summary>
    /// Record of a hold reaching a type and state on a dispatch, dated by the query that reported it.
    /// </summary>
    public class CambioEstadoBloqueo
    {
        public int ID { get; set; }
        public DateTime? FechaIntervencion { get; set; }
        public DateTime Fecha { get; set; }
        public virtual Despacho Despacho { get; set; }
        public virtual EstadoBloqueo Estado { get; set; }
        public virtual TipoBloqueo Tipo { get; set; }
    }
}
