/*
 * Builds the list of pending script files from a folder. File names matching a pattern are parsed
 * for their version number, and a file is kept only when that number exceeds the version already
 * applied. The lists come back in file-system order, so callers sort them before running them;
 * frmUpdate uses AFileSqlUpdate.CompareTo for this.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Privenex.Util.LiveUpdate
{
    public static class FileSqlUpdateDA
    {
        /// <summary>
        /// The version is the second piece after splitting on '_' and '.': "Seguimiento_12.sql"
        /// gives 12. A name whose second piece is not a number, like "a.sql", makes Convert.ToInt32
        /// throw FormatException.
        /// </summary>
        private static int getNroVersion(string name)
        {
            Char[] delimitador = {'_','.'}; //Text must be delimited by this character
            string[] palabras = name.Split(delimitador);

            String version = palabras[1];

            return Convert.ToInt32(version);
        }
        public static List<AFileSqlUpdate> getFileSqlGenerica(String file,Int32 versionActual)
        {
             
            List<AFileSqlUpdate> list = new List<AFileSqlUpdate>();
            DirectoryInfo di = new DirectoryInfo(file);
            foreach (System.IO.FileInfo fi in di.GetFiles("*Generica*.sql"))
            {
                FileSqlUpdateGenerica fsu = new FileSqlUpdateGenerica();                
                int nroVersion = getNroVersion(fi.Name);
                // Strictly greater, so the script matching the current version is skipped; with
                // versionActual -1 every file from version 0 up is taken.
                if (nroVersion > versionActual)
                {
                    fsu.Version = nroVersion;
                    fsu.NameFile = fi.Name;
                    fsu.FullPath = fi.FullName;
                    list.Add(fsu);
                }
            }
            return list;
        }
        public static List<AFileSqlUpdate> getFileSql(string file, string findFile, int versionActual)
        {

            List<AFileSqlUpdate> list = new List<AFileSqlUpdate>();
            DirectoryInfo di = new DirectoryInfo(file);
            
            foreach (System.IO.FileInfo fi in di.GetFiles("*"+ findFile + "*.sql"))
            {                
                FileSqlUpdate fsu = new FileSqlUpdate();                
                int nroVersion = getNroVersion(fi.Name);
                if (nroVersion > versionActual)
                {
                    fsu.Version = nroVersion;
                    fsu.NameFile = fi.Name;
                    fsu.FullPath = fi.FullName;
                    list.Add(fsu);
                }
            }
            return list;
        }
         
    }
}
