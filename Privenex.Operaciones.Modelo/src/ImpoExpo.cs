using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Privenex.Operaciones.Modelo
{
    /// <summary>
    /// Importer/exporter registered by a user; keyed by CUIT and user, with its own ID.
    /// </summary>
    public class ImpoExpo
    {
        [Key, Column(Order = 0)]
        public string CUIT_IMPOEXPO { get; set; }
        [Key, Column(Order = 1)]
        public int UsuarioID { get; set; }
        public int ID { get; set; }
        public string NOMBRE { get; set; }
        [NotMapped]
        public string UserName { get; set; }
    }
}
