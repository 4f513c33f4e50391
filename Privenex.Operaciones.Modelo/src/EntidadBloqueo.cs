namespace Privenex.Operaciones.Modelo
{
    /// <summary>
    /// Agency that places holds, identified by name.
    /// </summary>
    public class EntidadBloqueo
    {
        public int ID { get; set; }
        public string Nombre { get; set; }
    }
}
