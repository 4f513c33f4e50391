namespace Privenex.MOA.ParserXml
{
    /// <summary>
    /// Resultado de buscar un error en el XML: codigo 0 cuando no hay error.
    /// </summary>
    public class ParseMsg
    {
        public int codigo;
    }
}
