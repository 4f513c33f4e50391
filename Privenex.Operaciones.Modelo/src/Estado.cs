namespace Privenex.Operaciones.Modelo
{
    /// <summary>
    /// Dispatch state; Actualizable marks states that are still queried.
    /// </summary>
    public class Estado
    {
        public int ID { get; set; }
        public string Nombre { get; set; }
        public string Descripcion { get; set; }
        public int Actualizable { get; set; }
    }
}
