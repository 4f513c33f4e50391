/*
 * String key and value pair, used in the login result lists.
 */
namespace Privenex.Operaciones.Modelo.Vistas
{
    public class ClaveValor
    {
        public string Clave { get; set; }

        public string Valor { get; set; }
    }
}
