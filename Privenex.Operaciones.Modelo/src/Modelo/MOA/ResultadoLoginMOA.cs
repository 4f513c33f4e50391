/*
 * Login result with two key-value lists and an error text; nothing is initialized here, so each
 * may be null.
 */
using System.Collections.Generic;
using Privenex.Operaciones.Modelo.Vistas;

namespace Privenex.Operaciones.Modelo.Modelo.MOA
{
    public class ResultadoLoginMOA
    {
        public List<ClaveValor> Despachantes { get; set; }

        public List<ClaveValor> ImportadoresExportadores { get; set; }

        public string Error { get; set; }
    }
}
