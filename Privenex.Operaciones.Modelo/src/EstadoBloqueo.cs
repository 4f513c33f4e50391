namespace Privenex.Operaciones.Modelo
{
    /// <summary>
    /// Hold state with code and description.
    /// </summary>
    public class EstadoBloqueo
    {
        public int ID { get; set; }
        public string Codigo { get; set; }
        public string Descripcion { get; set; }
    }
}
