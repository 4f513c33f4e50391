/*
 * Holds one declaration of the state query, every value kept as unparsed text.
 * ParserXml.leerCampos sets each field from the child element with exactly the same name. Renaming
 * a field therefore stops it being filled, and a missing element leaves the field null.
 */
namespace Privenex.MOA.ParserXml
{
    /// <summary>
    /// Una declaración de la consulta de estados, con sus campos como texto.
    /// </summary>
    public class Declaracion
    {
        public string AgenteTransporte;
        public string Canal;
        public string CondicionVenta;
        public string CuitDespa;
        public string CuitImpoExpo;
        public string DescCondicionVenta;
        public string DescDespa;
        public string DescImpoExpo;
        public string DescVendedor;
        public string Destinacion;
        public string DocumentoTransporte;
        public string Estado;
        public string FechaArribo;
        public string FechaEstado;
        public string FechaOficializacion;
        public string FleteImporte;
        public string FleteMoneda;
        public string FobImporte;
        public string FobMoneda;
        public string Manifiesto;
        public string MedioTransporte;
        /// <summary>
        /// Spelled as it stands: this exact name is the XML element the value is read from.
        /// </summary>
        public string MontivoDeAnulacion;
        public string PesoBruto;
        public string PesoGuia;
        public string SeguroImporte;
        public string SeguroMoneda;
        public string Tipo;
        public string TotalBultos;
        public string Transporte;
        public string Valor;
        public string VencimientoTemporal;
        public string Via;
    }
}
