namespace Privenex.Operaciones.Modelo
{
    /// <summary>
    /// Currency with its own and SIM codes and names.
    /// </summary>
    public class Divisa
    {
        public int ID { get; set; }
        public string Codigo { get; set; }
        public string Nombre { get; set; }
        public string CodigoSIM { get; set; }
        public string NombreSIM { get; set; }
        public double? Conversor { get; set; }
    }
}
