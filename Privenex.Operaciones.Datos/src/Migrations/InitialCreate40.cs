/*
 * Adds the same two nullable text columns that Bloqueo received, this time to HistorialBloqueos;
 * Down drops them in reverse order.
 */
namespace Privenex.Operaciones.Datos.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class InitialCreate40 : DbMigration
    {
        public override void Up()
        {
            // Existing rows get null in both new columns.
            AddColumn("dbo.HistorialBloqueos", "DescripcionRech", c => c.String());
            AddColumn("dbo.HistorialBloqueos", "DescripcionRechPart", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.HistorialBloqueos", "DescripcionRechPart");
            DropColumn("dbo.HistorialBloqueos", "DescripcionRech");
        }
    }
}
