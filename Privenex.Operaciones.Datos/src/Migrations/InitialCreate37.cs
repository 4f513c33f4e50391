/*
 * Turns FechaIntervencion and MostrarMotivo in HistorialBloqueos into nullable text columns, and
 * Down restores their date and required boolean types.
 */
namespace Privenex.Operaciones.Datos.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class InitialCreate37 : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.HistorialBloqueos", "FechaIntervencion", c => c.String());
            AlterColumn("dbo.HistorialBloqueos", "MostrarMotivo", c => c.String());
        }
        
        public override void Down()
        {
            // Reverting needs stored text that converts back; a null MostrarMotivo cannot enter
            // the non-nullable column.
            AlterColumn("dbo.HistorialBloqueos", "MostrarMotivo", c => c.Boolean(nullable: false));
            AlterColumn("dbo.HistorialBloqueos", "FechaIntervencion", c => c.DateTime());
        }
    }
}
