using System;

namespace Privenex.Operaciones.Modelo
{
    /// <summary>
    /// Error of the update service, linked to the query, dispatch or item it happened on.
    /// </summary>
    public class ErrorServicio
    {
        public int ID { get; set; }
        public string Descripcion { get; set; }
        public string Detalle { get; set; }
        public DateTime? Fecha { get; set; }
        public int ConsultaID { get; set; }
        public int HistorialDespachoID { get; set; }
        public int HistorialItemID { get; set; }
    }
}
