/*
 * Adds a nullable string column named Observaciones to the Despacho table. Down removes it and
 * discards any text stored in it.
 */
namespace Privenex.Operaciones.Datos.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class InitialCreate31 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Despacho", "Observaciones", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.Despacho", "Observaciones");
        }
    }
}
