/*
 * Links dbo.Despacho and dbo.ConsultaAFIP to dbo.Empresa, each through a new Empresa_ID column
 * with a foreign key to Empresa.ID and an index. Down drops the indexes, foreign keys and columns,
 * and also alters CUIT columns on two ImportadorExportador tables.
 */
using System.Data.Entity.Migrations;
namespace Privenex.Operaciones.Datos.Migrations {
public partial class InitialCreate19 : DbMigration {
    public override void Up() {
        // Nullable, so existing rows are kept with no Empresa assigned.
        AddColumn("dbo.Despacho", "Empresa_ID", c => c.Int());
        AddColumn("dbo.ConsultaAFIP", "Empresa_ID", c => c.Int());
        AddForeignKey("dbo.Despacho", "Empresa_ID", "dbo.Empresa", "ID");
        AddForeignKey("dbo.ConsultaAFIP", "Empresa_ID", "dbo.Empresa", "ID");
        CreateIndex("dbo.Despacho", "Empresa_ID");
        CreateIndex("dbo.ConsultaAFIP", "Empresa_ID");
    }
    
    public override void Down() {
        DropIndex("dbo.ConsultaAFIP", new [] {"Empresa_ID",});
        DropIndex("dbo.Despacho", new [] {"Empresa_ID",});
        DropForeignKey("dbo.ConsultaAFIP", "Empresa_ID", "dbo.Empresa");
        DropForeignKey("dbo.Despacho", "Empresa_ID", "dbo.Empresa");
        AlterColumn("dbo.ImportadorExportadorEmpresa", "ImportadorExportador_CUIT", c => c.Int(nullable: false));
        AlterColumn("dbo.ImportadorExportador", "CUIT", c => c.Int(nullable: false, identity: true));
        DropColumn("dbo.ConsultaAFIP", "Empresa_ID");
        DropColumn("dbo.Despacho", "Empresa_ID");
    }
}
}
