/*
 * Fetches the update descriptor XML from the update server and parses it. Either loadXmlFromUrl or
 * loadXmlFromUrlDebug must run first: it stores the response text and a loaded flag in the
 * instance. parseXml reads that stored text and throws if the last load failed or none was made.
 * Folder selects the client folder under the server address.
 */
using System;
using System.Xml;
using System.Net;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using System.Configuration;

namespace Privenex.Util.LiveUpdate
{
    public class Update
    {
        // Address of the update server: appSettings "servidorActualizacion" of the program's config file.
        static readonly string Servidor = ConfigurationManager.AppSettings["servidorActualizacion"] ?? "https://updates.example/sistemas/clientes/";
        string _bufferXml = null;
        bool loadXml = false;
        String _Folder = "";
        public string Folder
        {
            get { return _Folder; }
            set { _Folder = value; }
        }
        public String loadXmlFromUrlDebug()
        {
            // The URL is Servidor + Folder + "/ActualizacionDebug/versionapp.xml", so Servidor
            // must end with a slash and Folder must not start with one; with Folder "abc" the path
            // ends in "abc/ActualizacionDebug/versionapp.xml".
            return loadXmlFrom(Servidor+_Folder+"/ActualizacionDebug/versionapp.xml");
        }
        
        public String loadXmlFromUrl()
        {
            return loadXmlFrom(Servidor+_Folder+"/Actualizacion/versionapp.xml");
        }

        private string loadXmlFrom (string url){
            try
            {
                // Sent as a POST with an empty body; the whole response is read as text into
                // _bufferXml.
                HttpWebRequest req = WebRequest.Create(url) as HttpWebRequest;
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";
                req.ContentLength = 0; // Mono sends no Content-Length for an empty POST otherwise (411 Length Required)

                using (HttpWebResponse response = (HttpWebResponse)req.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    _bufferXml = reader.ReadToEnd();
                }
                loadXml = true;
                return _bufferXml;
            }
            catch
            {
                // Any failure, whether network, HTTP error status or reading, returns null and
                // clears loadXml, so a following parseXml throws.
                loadXml = false;
                return null;
            }

        }
 
        public FileXmlUpdate parseXml()
        {
            if (loadXml)
            {
                FileXmlUpdate fileXmlUpdate = new FileXmlUpdate();
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external DTDs and entities in the downloaded text are not
                // fetched.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(_bufferXml);
                String xmlSelectNode = "/update";
                XmlNodeList xmlNodeList;
                // Matches only a root element named update. The direct children title, newversion
                // and url are copied by exact, case-sensitive name, and a later duplicate
                // overwrites an earlier one.
                xmlNodeList = xmlDoc.SelectNodes(xmlSelectNode);
                foreach (XmlNode node in xmlNodeList)
                {
                    if (node.HasChildNodes)
                    {
                        foreach (XmlNode xmlSunNode in node.ChildNodes)
                        {
                            if (xmlSunNode.Name.Equals("title"))
                            {
                                fileXmlUpdate.Title = xmlSunNode.InnerText;
                            }
                            if (xmlSunNode.Name.Equals("newversion"))
                            {
                                fileXmlUpdate.Newversion = xmlSunNode.InnerText;
                            }
                            if (xmlSunNode.Name.Equals("url"))
                            {
                                fileXmlUpdate.Url = xmlSunNode.InnerText;
                            }
                        }
                    }

                }
                return fileXmlUpdate;
            }
            else
            {
                throw new Exception("Previamente debe llamar al metodo loadXmlFromUrl para obtener el xml a parsear");
            }
        }

       public String getVersionNewFile()
        {
            return null;
        }
    }
}
