/*
 * Turns Bloqueo.Despacho_ID into a required DespachoID column with a cascading foreign key to
 * Despacho. Down restores the nullable Despacho_ID without cascade.
 */
namespace Privenex.Operaciones.Datos.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class InitialCreate46 : DbMigration
    {
        public override void Up()
        {
            // The foreign key and index are removed before the rename and type change, then
            // rebuilt on the new column name.
            DropForeignKey("dbo.Bloqueo", "Despacho_ID", "dbo.Despacho");
            DropIndex("dbo.Bloqueo", new[] { "Despacho_ID" });
            RenameColumn(table: "dbo.Bloqueo", name: "Despacho_ID", newName: "DespachoID");
            // Making the column non-null fails if any existing Bloqueo row still has a null
            // Despacho_ID.
            AlterColumn("dbo.Bloqueo", "DespachoID", c => c.Int(nullable: false));
            CreateIndex("dbo.Bloqueo", "DespachoID");
            AddForeignKey("dbo.Bloqueo", "DespachoID", "dbo.Despacho", "ID", cascadeDelete: true);
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.Bloqueo", "DespachoID", "dbo.Despacho");
            DropIndex("dbo.Bloqueo", new[] { "DespachoID" });
            AlterColumn("dbo.Bloqueo", "DespachoID", c => c.Int());
            RenameColumn(table: "dbo.Bloqueo", name: "DespachoID", newName: "Despacho_ID");
            CreateIndex("dbo.Bloqueo", "Despacho_ID");
            AddForeignKey("dbo.Bloqueo", "Despacho_ID", "dbo.Despacho", "ID");
        }
    }
}
