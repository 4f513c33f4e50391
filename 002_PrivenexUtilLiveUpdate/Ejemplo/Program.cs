using System;
using Privenex.Util.LiveUpdate;

namespace Privenex.Util.LiveUpdate.Ejemplo
{
    // Does the host program's part: reads the database's version and shows frmUpdate with the
    // scripts Sqls/*Privenex*_N.sql (or *name*_N.sql, name the first argument) newer than it.
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            UpdateSql updateSql = new UpdateSql();
            int version = updateSql.getVersion();
            bool canceladoOError = updateSql.getFrmUpdate(version, args.Length > 0 ? args[0] : "Privenex");
            Console.WriteLine("Version " + version + (canceladoOError ? ": cancelado o con error" : ": listo"));
        }
    }
}
