/*
 * Holds a list of Despacho items plus a record count that is set separately; the constructor
 * starts the list empty.
 */
using Privenex.Operaciones.Modelo;
using System.Collections.Generic;

namespace Privenex.Operaciones.Modelo
{
    public class ListaDespachos
    {
        public int CantidadRegistros { get; set; }

        public List<Despacho> Despachos { get; set; }

        public ListaDespachos()
        {
            Despachos = new List<Despacho>();
        }
    }
}
