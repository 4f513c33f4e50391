/*
 * Lock type with a numeric id, a short code and a description.
 */
namespace Privenex.Operaciones.Modelo
{
    public class TipoBloqueo
    {
        public int ID { get; set; }
        public string Codigo { get; set; }
        public string Descripcion { get; set; }
    }
}
