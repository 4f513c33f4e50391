/*
 * Adds a required integer column NroCliente to dbo.Empresa; Down drops it along with its stored
 * values.
 */
using System.Data.Entity.Migrations;
namespace Privenex.Operaciones.Datos.Migrations {
public partial class InitialCreate21 : DbMigration {
    public override void Up() {
        AddColumn("dbo.Empresa", "NroCliente", c => c.Int(nullable: false));
    }
    
    public override void Down() {
        DropColumn("dbo.Empresa", "NroCliente");
    }
}
}
