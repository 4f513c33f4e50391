/*
 * Creates the CambioEstadoBloqueo table with an identity key, two nullable dates and three
 * nullable integer columns, each linked by a foreign key and an index to Despacho, EstadoBloqueo
 * or TipoBloqueo. Down removes the keys, then the indexes, then the table, which is the reverse of
 * how Up builds them.
 */
namespace Privenex.Operaciones.Datos.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class InitialCreate42 : DbMigration
    {
        public override void Up()
        {
            // The foreign key columns are nullable, so a row can exist without a linked Despacho,
            // state or type. No cascadeDelete is passed, so deleting a referenced row does not
            // remove its rows here.
            CreateTable(
                "dbo.CambioEstadoBloqueo",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        FechaCambio = c.DateTime(),
                        FechaFinTemporal = c.DateTime(),
                        Despacho_ID = c.Int(),
                        Estado_ID = c.Int(),
                        Tipo_ID = c.Int(),
                    })
                .PrimaryKey(t => t.ID)
                .ForeignKey("dbo.Despacho", t => t.Despacho_ID)
                .ForeignKey("dbo.EstadoBloqueo", t => t.Estado_ID)
                .ForeignKey("dbo.TipoBloqueo", t => t.Tipo_ID)
                .Index(t => t.Despacho_ID)
                .Index(t => t.Estado_ID)
                .Index(t => t.Tipo_ID);
            
        }
        
        public override void Down()
        {
            // The foreign keys are dropped before the indexes and the table because the
            // constraints depend on those columns.
            DropForeignKey("dbo.CambioEstadoBloqueo", "Tipo_ID", "dbo.TipoBloqueo");
            DropForeignKey("dbo.CambioEstadoBloqueo", "Estado_ID", "dbo.EstadoBloqueo");
            DropForeignKey("dbo.CambioEstadoBloqueo", "Despacho_ID", "dbo.Despacho");
            DropIndex("dbo.CambioEstadoBloqueo", new[] { "Tipo_ID" });
            DropIndex("dbo.CambioEstadoBloqueo", new[] { "Estado_ID" });
            DropIndex("dbo.CambioEstadoBloqueo", new[] { "Despacho_ID" });
            DropTable("dbo.CambioEstadoBloqueo");
        }
    }
}
