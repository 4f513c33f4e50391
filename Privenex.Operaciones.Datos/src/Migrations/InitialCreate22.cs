/*
 * Adds a required Boolean Habilitado column to dbo.Empresa; Down removes it, discarding each
 * company's stored flag.
 */
using System;
using System.Data.Entity.Migrations;
namespace Privenex.Operaciones.Datos.Migrations {
public partial class InitialCreate22 : DbMigration {
    public override void Up() {
        AddColumn("dbo.Empresa", "Habilitado", c => c.Boolean(nullable: false));
    }
    
    public override void Down() {
        DropColumn("dbo.Empresa", "Habilitado");
    }
}
}
