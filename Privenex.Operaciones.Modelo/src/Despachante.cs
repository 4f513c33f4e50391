using System.ComponentModel.DataAnnotations;

namespace Privenex.Operaciones.Modelo
{
    /// <summary>
    /// Customs broker, keyed by CUIT.
    /// </summary>
    public class Despachante
    {
        [Key]
        public string CUIT_DESPACHANTE { get; set; }
        public string NOMBRE { get; set; }
        public int UsuarioID { get; set; }
    }
}
