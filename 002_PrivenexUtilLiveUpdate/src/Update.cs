using System;
using System.Xml;
using System.Net;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;

namespace Privenex.Util.LiveUpdate
{
    public class Update
    {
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
            return loadXmlFrom("http://updates.example/sistemas/clientes/"+_Folder+"/ActualizacionDebug/versionapp.xml");
        }
        
        public String loadXmlFromUrl()
        {
            return loadXmlFrom("http://updates.example/sistemas/clientes/"+_Folder+"/Actualizacion/versionapp.xml");
        }

        private string loadXmlFrom (string url){
            try
            {
                HttpWebRequest req = WebRequest.Create(url) as HttpWebRequest;
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";

                HttpWebResponse response = (HttpWebResponse)req.GetResponse();
                StreamReader reader = new StreamReader(response.GetResponseStream());
                _bufferXml = reader.ReadToEnd();
                reader.Close();
                loadXml = true;
                return _bufferXml;
            }
            catch
            {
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
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(_bufferXml);
                String xmlSelectNode = "/update";
                XmlNodeList xmlNodeList;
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
                new Exception("Previamente debe llamar al metodo loadXmlFromUrl para obtener el xml a parsear");
                return null;
            }
        }

       public String getVersionNewFile()
        {
            return null;
        }
    }
}
