/*
 * Both Up and Down are empty, so applying or reverting this step changes no schema.
 */
using System.Data.Entity.Migrations;

namespace Privenex.Operaciones.Datos.Migrations
{
    public sealed partial class InitialCreate33 : DbMigration
    {
        public override void Up()
        {
        }
        
        public override void Down()
        {
        }
    }
}
