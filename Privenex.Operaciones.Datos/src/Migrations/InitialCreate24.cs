/*
 * Adds a required integer EmpresaID to dbo.ErrorServicioClientes as a plain column with no foreign
 * key or index; Down drops it.
 */
using System.Data.Entity.Migrations;
namespace Privenex.Operaciones.Datos.Migrations {
public partial class InitialCreate24 : DbMigration {
    public override void Up() {
        AddColumn("dbo.ErrorServicioClientes", "EmpresaID", c => c.Int(nullable: false));
    }
    
    public override void Down() {
        DropColumn("dbo.ErrorServicioClientes", "EmpresaID");
    }
}
}
