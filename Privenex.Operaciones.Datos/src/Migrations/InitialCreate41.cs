/*
 * Makes no schema change; Up and Down are empty, so applying or reverting it only updates
 * migration history.
 */
namespace Privenex.Operaciones.Datos.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class InitialCreate41 : DbMigration
    {
        public override void Up()
        {
        }
        
        public override void Down()
        {
        }
    }
}
