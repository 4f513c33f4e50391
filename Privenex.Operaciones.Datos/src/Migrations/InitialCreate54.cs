/*
 * Up and Down are empty, so applying or reverting this migration changes no schema, only the
 * recorded migration history.
 */
using System.Data.Entity.Migrations;
using System.CodeDom.Compiler;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace Privenex.Operaciones.Datos.Migrations
{
    public sealed partial class InitialCreate54 : DbMigration
    {
        public override void Up()
        {
        }
        
        public override void Down()
        {
        }
    }
}
