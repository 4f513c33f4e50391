/*
 * Adds FechaVencimiento to HistorialBloqueos as a string column, nullable by default, so existing
 * rows get null. Down drops the column along with its data.
 */
namespace Privenex.Operaciones.Datos.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class InitialCreate52 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.HistorialBloqueos", "FechaVencimiento", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.HistorialBloqueos", "FechaVencimiento");
        }
    }
}
