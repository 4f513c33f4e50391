using System.Collections.Generic;

namespace Privenex.Operaciones.Modelo
{
    /// <summary>
    /// CUIT used to query AFIP, with a description and the user that owns it.
    /// </summary>
    public class CuitAFIP
    {
        public int ID { get; set; }
        public string CUIT { get; set; }
        public string Descripcion { get; set; }
        public int UsuarioID { get; set; }
        public string UserName { get; set; }
        public virtual ICollection<Empresa> Empresas { get; set; }
    }
}
