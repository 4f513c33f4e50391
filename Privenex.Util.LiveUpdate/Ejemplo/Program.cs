using System;
using System.Reflection;
using Privenex.Util.LiveUpdate;

[assembly: AssemblyVersion("1.0")]

namespace Privenex.Util.LiveUpdate.Ejemplo
{
    // Does the host program's part: reads the database's version and shows frmUpdate with the
    // scripts Sqls/*Privenex*_N.sql (or *name*_N.sql, name the first argument) newer than it.
    // Then checks online: reads <servidorActualizacion>Ejemplo/Actualizacion/versionapp.xml and,
    // when the version offered is newer than its own, hands its url to iexplore.
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            UpdateSql updateSql = new UpdateSql();
            int version = updateSql.getVersion();
            bool canceladoOError = updateSql.getFrmUpdate(version, args.Length > 0 ? args[0] : "Privenex");
            Console.WriteLine("Version " + version + (canceladoOError ? ": cancelado o con error" : ": listo"));

            AssemblyName programa = typeof(Program).Assembly.GetName();
            Update update = new Update { Folder = programa.Name };
            if (update.loadXmlFromUrl() == null)
            {
                Console.WriteLine("Sin servidor de actualizaciones: no se busca una version nueva");
                return;
            }
            FileXmlUpdate info = update.parseXml();
            Console.WriteLine(info.Title + ": version " + info.Newversion + " (esta es " + programa.Version + ")");
            if (new Version(info.Newversion) > programa.Version)
            {
                Helper.executeIExplore(info.Url);
            }
        }
    }
}
