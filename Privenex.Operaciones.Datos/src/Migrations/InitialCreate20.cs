/*
 * Gives dbo.DespachoItems a nullable Empresa_ID column referencing dbo.Empresa.ID, with an index;
 * Down drops the index and foreign key before the column they depend on.
 */
using System.Data.Entity.Migrations;
namespace Privenex.Operaciones.Datos.Migrations {
public partial class InitialCreate20 : DbMigration {
    public override void Up() {
        AddColumn("dbo.DespachoItems", "Empresa_ID", c => c.Int());
        AddForeignKey("dbo.DespachoItems", "Empresa_ID", "dbo.Empresa", "ID");
        CreateIndex("dbo.DespachoItems", "Empresa_ID");
    }
    
    public override void Down() {
        DropIndex("dbo.DespachoItems", new [] {"Empresa_ID",});
        DropForeignKey("dbo.DespachoItems", "Empresa_ID", "dbo.Empresa");
        DropColumn("dbo.DespachoItems", "Empresa_ID");
    }
}
}
