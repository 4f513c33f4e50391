/*
 * Creates two standalone tables keyed by an identity ID with no foreign keys:
 * dbo.LogServicioClientes holds a Cuit and a timestamp, and dbo.ErrorServicioClientes adds message
 * and exception text. Down drops both.
 */
using System;
using System.Data.Entity.Migrations;
namespace Privenex.Operaciones.Datos.Migrations {
public partial class InitialCreate23 : DbMigration {
    public override void Up() {
        CreateTable(
            "dbo.LogServicioClientes",
            c => new {
                ID = c.Int(nullable: false, identity: true),
                Cuit = c.String(),
                Fecha = c.DateTime(nullable: false),
            })
            .PrimaryKey(t => t.ID);
        
        // Only ID and Fecha are required, so an error row may omit the Cuit, message or exception.
        CreateTable(
            "dbo.ErrorServicioClientes",
            c => new {
                ID = c.Int(nullable: false, identity: true),
                Cuit = c.String(),
                Mensaje = c.String(),
                Excepcion = c.String(),
                Fecha = c.DateTime(nullable: false),
            })
            .PrimaryKey(t => t.ID);
        
    }
    
    public override void Down() {
        DropTable("dbo.ErrorServicioClientes");
        DropTable("dbo.LogServicioClientes");
    }
}
}
