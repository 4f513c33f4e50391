/*
 * Id and display text pair; the lowercase names serialize unchanged.
 */
namespace Privenex.Operaciones.Modelo.Vistas
{
    public class Combo
    {
        public string id { get; set; }

        public string text { get; set; }
    }
}
