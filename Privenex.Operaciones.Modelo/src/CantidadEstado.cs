/*
 * Pairs a state name with a count, one row per state.
 */
namespace Privenex.Operaciones.Modelo
{
    public class CantidadEstado
    {
        public string Estado { get; set; }
        public int Cantidad { get; set; }
    }
}
