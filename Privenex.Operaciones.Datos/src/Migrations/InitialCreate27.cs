/*
 * Adds two non-nullable integer columns to Empresa in Up, and Down drops them.
 */
namespace Privenex.Operaciones.Datos.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class InitialCreate27 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Empresa", "CantidadAdicionales", c => c.Int(nullable: false));
            AddColumn("dbo.Empresa", "CantidadAdicionalesPrivenex", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            // Down drops the columns in the reverse of the order Up added them.
            DropColumn("dbo.Empresa", "CantidadAdicionalesPrivenex");
            DropColumn("dbo.Empresa", "CantidadAdicionales");
        }
    }
}
