/*
 * Reverses InitialCreate46, turning Bloqueo.DespachoID back into a nullable Despacho_ID with a
 * foreign key to Despacho and no cascade delete. Down makes the column required with cascade
 * again.
 */
namespace Privenex.Operaciones.Datos.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class InitialCreate50 : DbMigration
    {
        public override void Up()
        {
            // The cascading key and the IX_DespachoID index are dropped first so the column can be
            // renamed and altered. Both are then rebuilt on Despacho_ID.
            DropForeignKey("dbo.Bloqueo", "DespachoID", "dbo.Despacho");
            DropIndex("dbo.Bloqueo", new[] { "DespachoID" });
            RenameColumn(table: "dbo.Bloqueo", name: "DespachoID", newName: "Despacho_ID");
            AlterColumn("dbo.Bloqueo", "Despacho_ID", c => c.Int());
            CreateIndex("dbo.Bloqueo", "Despacho_ID");
            AddForeignKey("dbo.Bloqueo", "Despacho_ID", "dbo.Despacho", "ID");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.Bloqueo", "Despacho_ID", "dbo.Despacho");
            DropIndex("dbo.Bloqueo", new[] { "Despacho_ID" });
            // This step needs every Bloqueo row to have a Despacho_ID, because the column becomes
            // non-null.
            AlterColumn("dbo.Bloqueo", "Despacho_ID", c => c.Int(nullable: false));
            RenameColumn(table: "dbo.Bloqueo", name: "Despacho_ID", newName: "DespachoID");
            CreateIndex("dbo.Bloqueo", "DespachoID");
            AddForeignKey("dbo.Bloqueo", "DespachoID", "dbo.Despacho", "ID", cascadeDelete: true);
        }
    }
}
