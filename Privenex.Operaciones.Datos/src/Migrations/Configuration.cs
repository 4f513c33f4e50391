using System.Data.Entity;
using System.Data.Entity.Migrations;
using Privenex.Operaciones.Modelo.Modelo;

namespace Privenex.Operaciones.Datos.Migrations
{
    internal sealed class Configuration : DbMigrationsConfiguration<Privenex.Operaciones.Datos.DefaultConnection>
    {
        public Configuration()
        {
            // With automatic migrations on, model changes that no explicit migration covers are
            // applied anyway.
            AutomaticMigrationsEnabled = true;
        }

        /// <summary>
        /// Runs after every migration to the latest version; it is empty, so no seed data is
        /// written.
        /// </summary>
        protected override void Seed(Privenex.Operaciones.Datos.DefaultConnection context)
        {
            //  This method will be called after migrating to the latest version.
        }
    }
}
