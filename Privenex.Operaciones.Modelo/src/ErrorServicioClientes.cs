using System;

namespace Privenex.Operaciones.Modelo
{
    /// <summary>
    /// Error of the clients service for a company.
    /// </summary>
    public class ErrorServicioClientes
    {
        public int ID { get; set; }
        public string Descripcion { get; set; }
        public string Detalle { get; set; }
        public string Metodo { get; set; }
        public DateTime? Fecha { get; set; }
        public int EmpresaID { get; set; }
    }
}
