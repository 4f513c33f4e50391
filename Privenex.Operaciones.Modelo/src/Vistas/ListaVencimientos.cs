/*
 * Holds expiry rows and a record count that is set separately; the constructor starts the list
 * empty.
 */
#pragma warning disable CS1591

using System.Collections.Generic;

namespace Privenex.Operaciones.Modelo.Vistas
{
    public class ListaVencimientos
    {
        public List<VencimientoView> Vencimientos { get; set; }

        public int CantidadRegistros { get; set; }

        public ListaVencimientos()
        {
            Vencimientos = new List<VencimientoView>();
        }
    }
}
