namespace Privenex.Operaciones.Modelo
{
    /// <summary>
    /// State name to query.
    /// </summary>
    public class EstadosConsultar
    {
        public int ID { get; set; }
        public string Nombre { get; set; }
    }
}
