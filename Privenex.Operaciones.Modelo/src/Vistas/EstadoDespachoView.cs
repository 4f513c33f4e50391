/*
 * One state change of a Despacho, with its number, the parties and nullable official, change and
 * expiry dates.
 */
using System;

namespace Privenex.Operaciones.Modelo.Vistas
{
    public class EstadoDespachoView
    {
        public string Estado { get; set; }

        public DateTime? FechaOficializacion { get; set; }

        public string NroDespacho { get; set; }

        public DateTime? FechaCambioEstado { get; set; }

        public string Despachante { get; set; }

        public string ImpoExpo { get; set; }

        /// <summary>
        /// Plain int, so an unset id reads 0 rather than null.
        /// </summary>
        public int DespachoID { get; set; }

        public DateTime? FechaVencimiento { get; set; }
    }
}
