/*
 * Turns dbo.Bloqueo's nullable Despacho_ID into a required DespachoID foreign key to dbo.Despacho
 * with cascade delete. Down restores the nullable, non-cascading column.
 */
using System.Data.Entity.Migrations;
using System.CodeDom.Compiler;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace Privenex.Operaciones.Datos.Migrations
{
    public sealed partial class InitialCreate55 : DbMigration
    {
        public override void Up()
        {
            // The key and index are dropped first because altering a column is blocked while they
            // depend on it. They are recreated on the new name afterwards.
            DropForeignKey("dbo.Bloqueo", "Despacho_ID", "dbo.Despacho");
            DropIndex("dbo.Bloqueo", new[] { "Despacho_ID" });
            RenameColumn(table: "dbo.Bloqueo", name: "Despacho_ID", newName: "DespachoID");
            // Making the column non-nullable fails if any existing Bloqueo row still holds NULL
            // there.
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
