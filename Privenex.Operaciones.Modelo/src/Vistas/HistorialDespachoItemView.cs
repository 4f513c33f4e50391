/*
 * Wraps one HistorialDespachosItems record with its date, user id and company id.
 */
using System;

namespace Privenex.Operaciones.Modelo.Vistas
{
    public class HistorialDespachoItemView
    {
        public HistorialDespachosItems HistorialDespachosItem { get; set; }

        /// <summary>
        /// Not nullable; if unset it reads DateTime.MinValue.
        /// </summary>
        public DateTime Fecha { get; set; }

        public int UsuarioID { get; set; }

        public int EmpresaID { get; set; }
    }
}
