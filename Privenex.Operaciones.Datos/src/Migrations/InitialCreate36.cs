/*
 * Adds two nullable text columns to Bloqueo on Up and drops them on Down.
 */
namespace Privenex.Operaciones.Datos.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class InitialCreate36 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Bloqueo", "DescripcionRech", c => c.String());
            AddColumn("dbo.Bloqueo", "DescripcionRechPart", c => c.String());
        }
        
        public override void Down()
        {
            // Columns are dropped in the reverse of the order Up added them.
            DropColumn("dbo.Bloqueo", "DescripcionRechPart");
            DropColumn("dbo.Bloqueo", "DescripcionRech");
        }
    }
}
