/*
 * Holds the title, new version and download URL that Update.parseXml reads from the update XML;
 * each stays null when its element is absent.
 */
using System;


namespace Privenex.Util.LiveUpdate
{
    public class FileXmlUpdate
    {        
        private String _newversion = null;
        private String _title = null;        
        private String _url = null;

        public string Newversion
        {
            get { return _newversion; }
            set { _newversion = value; }
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }
    }
}
