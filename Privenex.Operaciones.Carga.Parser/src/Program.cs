namespace Privenex.Operaciones.Carga.Parser
{
    /// <summary>
    /// Carga las consultas pendientes a AFIP en el historial y luego lo aplica a los despachos.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            new ParserConsulta().ParsearConsultasAFIP();
            new Actualizador().ActualizarDatos();
        }
    }
}
