/*
 * Holds one user's numeric progress for a status query, with start and end times that may be null.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Privenex.Operaciones.Modelo
{
    public class ProgresoConsultaEstados
    {
        public int ID { get; set; }

        public int UsuarioID { get; set; }

        public int Progreso { get; set; }

        public DateTime? FechaInicioConsulta { get; set; }

        public DateTime? FechaFinConsulta { get; set; }
    }
}
