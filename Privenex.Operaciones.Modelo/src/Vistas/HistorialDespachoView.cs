/*
 * Wraps one HistorialDespachos record with the date, user id and company id of that entry.
 */
using System;

namespace Privenex.Operaciones.Modelo.Vistas
{
    public class HistorialDespachoView
    {
        public HistorialDespachos HistorialDespachos { get; set; }

        public DateTime Fecha { get; set; }

        public int UsuarioID { get; set; }

        public int EmpresaID { get; set; }
    }
}
