/*
 * One service error with its text, detail, user and the ids of the related query and history
 * records.
 */
using System;

namespace Privenex.Operaciones.Modelo.Vistas
{
    public class ErrorServicioView
    {
        public int ID { get; set; }

        public string Descripcion { get; set; }

        public string Detalle { get; set; }

        /// <summary>
        /// Null when no time was recorded, whereas the int ids default to 0.
        /// </summary>
        public DateTime? Fecha { get; set; }

        public int ConsultaID { get; set; }

        public int HistorialDespachoID { get; set; }

        public int HistorialItemID { get; set; }

        public string Usuario { get; set; }
    }
}
