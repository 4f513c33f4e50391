/*
 * Holds a list of state-change rows together with a record count; the constructor starts the list
 * empty.
 */
using Privenex.Operaciones.Modelo.Vistas;
using System.Collections.Generic;

namespace Privenex.Operaciones.Modelo
{
    public class ListaCambiosEstado
    {
        public List<EstadoDespachoView> CambiosEstado { get; set; }

        /// <summary>
        /// Set apart from CambiosEstado, so it need not equal the list's Count.
        /// </summary>
        public int CantidadRegistros { get; set; }

        public ListaCambiosEstado()
        {
            CambiosEstado = new List<EstadoDespachoView>();
        }
    }
}
