namespace Privenex.MOA.ParserXml
{
    /// <summary>
    /// Un ítem de la consulta de vencimientos, con sus campos como texto.
    /// </summary>
    public class SeguimientoDjai
    {
        public string codproducto;
        public string declarado;
        public string disponible;
        public string estado;
        public string fec_oficializa;
        public string fec_vencimiento;
        public string iddtext;
        public string ncm;
        public string num_item;
        public string num_subitem;
        public string uni_medida;
    }
}
