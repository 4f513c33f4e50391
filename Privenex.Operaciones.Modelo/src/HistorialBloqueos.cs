namespace Privenex.Operaciones.Modelo
{
    /// <summary>
    /// Hold read from an AFIP query, kept as raw text until applied to the dispatch.
    /// </summary>
    public class HistorialBloqueos
    {
        public int ID { get; set; }
        public string NroDespacho { get; set; }
        public string CodigoBloqueo { get; set; }
        public string DescripcionBloqueo { get; set; }
        public string CodigoEstado { get; set; }
        public string DescripcionEstado { get; set; }
        public string FechaIntervencion { get; set; }
        public string FechaVencimiento { get; set; }
        public string MostrarMotivo { get; set; }
        public string EntidadBloqueo { get; set; }
        public string DescripcionRech { get; set; }
        public string DescripcionRechPart { get; set; }
        public bool Procesado { get; set; }
        public virtual ConsultaAFIP Consulta { get; set; }
    }
}
