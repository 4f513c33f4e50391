/*
 * Id and name pair for an AFIP query type.
 */
namespace Privenex.Operaciones.Modelo
{
    public class TipoConsultaAFIP
    {
        public int ID { get; set; }
        public string Nombre { get; set; }
    }
}
