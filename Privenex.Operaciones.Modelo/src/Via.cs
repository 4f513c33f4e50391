using System.ComponentModel.DataAnnotations;

namespace Privenex.Operaciones.Modelo
{
    /// <summary>
    /// Transport route, keyed by its code.
    /// </summary>
    public class Via
    {
        [Key]
        public string VIA { get; set; }
        public string DESCRIPCION { get; set; }
    }
}
