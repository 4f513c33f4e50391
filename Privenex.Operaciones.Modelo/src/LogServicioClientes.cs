using System;

namespace Privenex.Operaciones.Modelo
{
    /// <summary>
    /// Log line of the clients service.
    /// </summary>
    public class LogServicioClientes
    {
        public int ID { get; set; }
        public string Log { get; set; }
        public DateTime Fecha { get; set; }
    }
}
