using System;

namespace Privenex.Operaciones.Modelo
{
    /// <summary>
    /// State change of a dispatch with its date.
    /// </summary>
    public class EstadoDespacho
    {
        public int ID { get; set; }
        public DateTime? FECHA { get; set; }
        public string ESTADO { get; set; }
        public int DespachoID { get; set; }
    }
}
