using System;

namespace Privenex.Operaciones.Modelo
{
    /// <summary>
    /// State change of a dispatch together with the dispatch's main data.
    /// </summary>
    public class DespachoCambiosDeEstado
    {
        public int ID { get; set; }
        public string NroDespacho { get; set; }
        public string CUIT_IMPOEXPO { get; set; }
        public string CUIT_DESPACHANTE { get; set; }
        public string Destinacion { get; set; }
        public DateTime? FECHA_OFICIALIZACION { get; set; }
        public DateTime? FechaCambioEstado { get; set; }
        public string ESTADO { get; set; }
    }
}
