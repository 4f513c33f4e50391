/*
 * Base type for one versioned SQL script file. It carries the file's version number, name and full
 * path, and orders scripts by version so a list can be sorted ascending. It raises
 * GenerateProgress while a subclass's ActualizarBD runs the script.
 */
using System;
using Privenex.Util.Log;
using System.Data.SqlClient;

namespace Privenex.Util.LiveUpdate
{
    public abstract class AFileSqlUpdate : IComparable<AFileSqlUpdate>
    {
        private int _Version = 0;
        private String _NameFile = "";
        private String _FullPath = "";
        public abstract bool ActualizarBD(int totalScript);
 
        /// <summary>
        /// Orders by Version ascending: versions 3 and 7 give -4, so List.Sort puts 3 first.
        /// </summary>
        public int CompareTo(AFileSqlUpdate other)
        {
            return _Version - other.Version;
        }
        
        #region Implement Events
        public delegate void CopyProgressEventHandler(object sender, GenerateProgressEventArgs e);
        public event CopyProgressEventHandler GenerateProgress;
        public void InvokeGenerateProgress(GenerateProgressEventArgs e)
        {
            // Raising with no subscriber does nothing.
            if (GenerateProgress != null)
            {
                GenerateProgress(this, e);
            }
        }
        #endregion

        public int Version
        {
            get { return _Version; }
            set { _Version = value; }
        }

        public string NameFile
        {
            get { return _NameFile; }
            set { _NameFile = value; }
        }

        public string FullPath
        {
            get { return _FullPath; }
            set { _FullPath = value; }
        }
    }
}
