using System;

namespace Privenex.Operaciones.Modelo
{
    /// <summary>
    /// Progress of a user's MOA query run, with its cancel flag and error.
    /// </summary>
    public class ProgresoConsultaMOA
    {
        public int ID { get; set; }
        public int UsuarioID { get; set; }
        public double Progreso { get; set; }
        public DateTime? FechaInicioConsulta { get; set; }
        public DateTime? FechaFinConsulta { get; set; }
        public string Tipo { get; set; }
        public bool Cancelado { get; set; }
        public string Error { get; set; }
    }
}
