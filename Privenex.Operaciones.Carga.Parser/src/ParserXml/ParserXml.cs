/*
 * Turns the XML text of an AFIP query into lists of record objects. Each public method loads the
 * whole text into a new XmlDocument through cargar, so malformed text makes LoadXml throw and
 * nothing is kept between calls. Record elements are found by tag name. leerCampos then fills a
 * new object's public string fields by reflection, so record classes need a parameterless
 * constructor and field names spelled like the XML elements.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;

namespace Privenex.MOA.ParserXml
{
    /// <summary>
    /// Lee el XML que guarda una consulta a AFIP en ConsultaAFIP.XML. Cada registro es un elemento
    /// (Declaracion, SeguimientoDjai, TercerosOrganismos con sus Bloqueo) y cada campo un elemento
    /// hijo con el nombre del campo. Un elemento Error con su Codigo indica que la consulta falló.
    /// </summary>
    public class ParserXml
    {
        public ParseMsg HasError(string xml)
        {
            ParseMsg parseMsg = new ParseMsg();
            XmlNodeList errores = cargar(xml).GetElementsByTagName("Error");
            if (errores.Count > 0)
            {
                XmlElement codigo = errores[0]["Codigo"];
                // An Error element without a Codigo child gives 0, the same as no error. A Codigo
                // whose trimmed text is not an integer makes Convert.ToInt32 throw.
                parseMsg.codigo = codigo == null ? 0 : Convert.ToInt32(codigo.InnerText.Trim());
            }
            return parseMsg;
        }

        public List<Declaracion> parse(string xml)
        {
            return leerRegistros<Declaracion>(cargar(xml).DocumentElement, "Declaracion");
        }

        public List<SeguimientoDjai> parseXmlSeguimientoDjai(string xml)
        {
            return leerRegistros<SeguimientoDjai>(cargar(xml).DocumentElement, "SeguimientoDjai");
        }

        public List<TercerosOrganismos> parseXmlTercerosOrganismos(string xml)
        {
            List<TercerosOrganismos> lista = new List<TercerosOrganismos>();
            foreach (XmlElement nodo in cargar(xml).GetElementsByTagName("TercerosOrganismos"))
            {
                TercerosOrganismos tercerosOrganismos = leerCampos<TercerosOrganismos>(nodo);
                // Bloqueo elements are searched only under this TercerosOrganismos element. The
                // list is set here because leerCampos fills string fields only.
                tercerosOrganismos.listBloqueos = leerRegistros<Bloqueo>(nodo, "Bloqueo");
                lista.Add(tercerosOrganismos);
            }
            return lista;
        }

        private static XmlDocument cargar(string xml)
        {
            XmlDocument documento = new XmlDocument();
            documento.LoadXml(xml);
            return documento;
        }

        private static List<T> leerRegistros<T>(XmlElement padre, string elemento) where T : new()
        {
            List<T> lista = new List<T>();
            // GetElementsByTagName returns matching descendants at any depth, in document order,
            // not just direct children.
            foreach (XmlElement nodo in padre.GetElementsByTagName(elemento))
            {
                lista.Add(leerCampos<T>(nodo));
            }
            return lista;
        }

        private static T leerCampos<T>(XmlElement nodo) where T : new()
        {
            T registro = new T();
            foreach (FieldInfo campo in typeof(T).GetFields())
            {
                // The indexer gives the first child element whose name matches exactly, case
                // included, or null. InnerText then joins all the text inside that element.
                XmlElement valor = nodo[campo.Name];
                if (campo.FieldType == typeof(string) && valor != null)
                {
                    campo.SetValue(registro, valor.InnerText);
                }
            }
            return registro;
        }
    }
}
