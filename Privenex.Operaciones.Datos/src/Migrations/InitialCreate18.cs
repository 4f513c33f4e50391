/*
 * Changes the key of dbo.Despachante from the pair CUIT_DESPACHANTE and UsuarioID to
 * CUIT_DESPACHANTE alone, and moves the two tables that point at it onto single-column links. Up
 * drops the dependent foreign keys and indexes, swaps the primary keys, then recreates the links
 * and indexes on the CUIT column only, and finally removes Despachante_UsuarioID from
 * dbo.EmpresaDespachante. Down restores that column first and rebuilds the composite keys, indexes
 * and links in reverse.
 */
using System.Data.Entity.Migrations;
namespace Privenex.Operaciones.Datos.Migrations {
public partial class InitialCreate18 : DbMigration {
    public override void Up() {
        // The composite foreign keys and their indexes must be removed before the Despachante
        // primary key they reference can be dropped.
        DropForeignKey("dbo.Despacho", new [] {"CUIT_DESPACHANTE",
        "UsuarioID",}, "dbo.Despachante");
        DropIndex("dbo.Despacho", new [] {"CUIT_DESPACHANTE",
        "UsuarioID",});
        DropForeignKey("dbo.EmpresaDespachante", new [] {"Despachante_CUIT_DESPACHANTE",
        "Despachante_UsuarioID",}, "dbo.Despachante");
        DropIndex("dbo.EmpresaDespachante", new [] {"Despachante_CUIT_DESPACHANTE",
        "Despachante_UsuarioID",});
        DropPrimaryKey("dbo.Despachante", new [] {"CUIT_DESPACHANTE",
        "UsuarioID",});
        // Succeeds only if no two Despachante rows share a CUIT_DESPACHANTE; rows that differ only
        // in UsuarioID make this step fail.
        AddPrimaryKey("dbo.Despachante", "CUIT_DESPACHANTE");
        DropPrimaryKey("dbo.EmpresaDespachante", new [] {"Empresa_ID",
        "Despachante_CUIT_DESPACHANTE",
        "Despachante_UsuarioID",});
        // Each Empresa_ID and CUIT pair may now appear only once in the join table.
        AddPrimaryKey("dbo.EmpresaDespachante", new [] {"Empresa_ID",
        "Despachante_CUIT_DESPACHANTE",});
        // Only this link cascades, so deleting a Despachante removes its EmpresaDespachante rows
        // but is refused while Despacho rows still reference it.
        AddForeignKey("dbo.EmpresaDespachante", "Despachante_CUIT_DESPACHANTE", "dbo.Despachante", "CUIT_DESPACHANTE", cascadeDelete: true);
        AddForeignKey("dbo.Despacho", "CUIT_DESPACHANTE", "dbo.Despachante", "CUIT_DESPACHANTE");
        CreateIndex("dbo.Despacho", "CUIT_DESPACHANTE");
        CreateIndex("dbo.EmpresaDespachante", "Despachante_CUIT_DESPACHANTE");
        // Dropped last, once no key or index includes it; UsuarioID stays on Despacho and
        // Despachante.
        DropColumn("dbo.EmpresaDespachante", "Despachante_UsuarioID");
    }
    
    public override void Down() {
        // Restored first because the composite keys, indexes and links rebuilt below all include
        // it.
        AddColumn("dbo.EmpresaDespachante", "Despachante_UsuarioID", c => c.Int(nullable: false));
        DropIndex("dbo.EmpresaDespachante", new [] {"Despachante_CUIT_DESPACHANTE",});
        DropIndex("dbo.Despacho", new [] {"CUIT_DESPACHANTE",});
        DropForeignKey("dbo.EmpresaDespachante", "Despachante_CUIT_DESPACHANTE", "dbo.Despachante");
        DropForeignKey("dbo.Despacho", "CUIT_DESPACHANTE", "dbo.Despachante");
        DropPrimaryKey("dbo.EmpresaDespachante", new [] {"Empresa_ID",
        "Despachante_CUIT_DESPACHANTE",});
        AddPrimaryKey("dbo.EmpresaDespachante", new [] {"Empresa_ID",
        "Despachante_CUIT_DESPACHANTE",
        "Despachante_UsuarioID",});
        DropPrimaryKey("dbo.Despachante", new [] {"CUIT_DESPACHANTE",});
        AddPrimaryKey("dbo.Despachante", new [] {"CUIT_DESPACHANTE",
        "UsuarioID",});
        CreateIndex("dbo.EmpresaDespachante", new [] {"Despachante_CUIT_DESPACHANTE",
        "Despachante_UsuarioID",});
        CreateIndex("dbo.Despacho", new [] {"CUIT_DESPACHANTE",
        "UsuarioID",});
        // These links need the composite Despachante key rebuilt above to exist.
        AddForeignKey("dbo.EmpresaDespachante", new [] {"Despachante_CUIT_DESPACHANTE",
        "Despachante_UsuarioID",}, "dbo.Despachante", new [] {"CUIT_DESPACHANTE",
        "UsuarioID",}, cascadeDelete: true);
        AddForeignKey("dbo.Despacho", new [] {"CUIT_DESPACHANTE",
        "UsuarioID",}, "dbo.Despachante", new [] {"CUIT_DESPACHANTE",
        "UsuarioID",});
    }
}
}
