/*
 * Changes the link from Despacho to Despachante, moving it from CUIT_DESPACHANTE alone to the pair
 * CUIT_DESPACHANTE and UsuarioID. Up applies this change and Down restores the single-column key.
 * The partial class is paired with metadata that supplies the migration Id and the Source and
 * Target models held in resources.
 */
namespace Privenex.Operaciones.Datos.Migrations
{
    using System.Data.Entity.Migrations;
    
    public sealed partial class InitialCreate2 : DbMigration
    {
        public override void Up()
        {
            // The foreign key and its index depend on the old primary key, so they are removed
            // before DropPrimaryKey runs.
            DropForeignKey("dbo.Despacho", "CUIT_DESPACHANTE", "dbo.Despachante");
            DropIndex("dbo.Despacho", new[] { "CUIT_DESPACHANTE" });
            DropPrimaryKey("dbo.Despachante", new[] { "CUIT_DESPACHANTE" });
            AddPrimaryKey("dbo.Despachante", new[] { "CUIT_DESPACHANTE", "UsuarioID" });
            // The foreign key is rebuilt on the new key, as Down expects to drop it.
            CreateIndex("dbo.Despacho", new[] { "CUIT_DESPACHANTE", "UsuarioID" });
            // With no principal columns listed, the reference points to the primary key of
            // Despachante, which is now the composite key.
            AddForeignKey("dbo.Despacho", new[] { "CUIT_DESPACHANTE", "UsuarioID" }, "dbo.Despachante");
        }
        
        public override void Down()
        {
            DropIndex("dbo.Despacho", new[] { "CUIT_DESPACHANTE", "UsuarioID" });
            DropForeignKey("dbo.Despacho", new[] { "CUIT_DESPACHANTE", "UsuarioID" }, "dbo.Despachante");
            DropPrimaryKey("dbo.Despachante", new[] { "CUIT_DESPACHANTE", "UsuarioID" });
            // Restoring a single-column key needs unique CUIT_DESPACHANTE values, so rows that
            // differ only in UsuarioID would make this step fail.
            AddPrimaryKey("dbo.Despachante", "CUIT_DESPACHANTE");
            DropColumn("dbo.Estado", "Actualizable");
            DropColumn("dbo.Estado", "Descripcion");
            DropColumn("dbo.CuitAFIP", "UserName");
            // The index and foreign key are rebuilt only after the old key exists again, the same
            // order Up uses.
            CreateIndex("dbo.Despacho", "CUIT_DESPACHANTE");
            AddForeignKey("dbo.Despacho", "CUIT_DESPACHANTE", "dbo.Despachante", "CUIT_DESPACHANTE");
        }
    }
}
