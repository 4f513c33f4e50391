/*
 * Tracks one run of a service with an integer Progreso and nullable start and end dates, so either
 * date can be unset.
 */
using System;

namespace Privenex.Operaciones.Modelo
{
    /// <summary>
    /// Progress of the update service.
    /// </summary>
    public class ProgresoServicio
    {
        public int ID { get; set; }
        public int Progreso { get; set; }
        public DateTime? FechaInicio { get; set; }
        public DateTime? FechaFin { get; set; }
        public string Descripcion { get; set; }
        public int UsuarioID { get; set; }
    }
}
