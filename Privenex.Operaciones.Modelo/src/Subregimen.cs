/*
 * Id and name pair for a subregimen entry.
 */
namespace Privenex.Operaciones.Modelo
{
    public class Subregimen
    {
        public int ID { get; set; }
        public string Nombre { get; set; }
    }
}
