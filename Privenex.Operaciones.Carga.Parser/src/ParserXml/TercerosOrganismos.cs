using System.Collections.Generic;

namespace Privenex.MOA.ParserXml
{
    /// <summary>
    /// Un bloque de la consulta de bloqueos: el despacho, el vencimiento y sus bloqueos.
    /// </summary>
    public class TercerosOrganismos
    {
        public string iddtext;
        public string fvencimiento;
        public List<Bloqueo> listBloqueos;
    }
}
