/*
 * Adds a nullable NroDespacho text column to HistorialBloqueos on Up; Down drops it and any values
 * stored in it.
 */
namespace Privenex.Operaciones.Datos.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class InitialCreate39 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.HistorialBloqueos", "NroDespacho", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.HistorialBloqueos", "NroDespacho");
        }
    }
}
