using System.Data.Entity.Migrations;

namespace Privenex.Operaciones.Datos.Migrations
{
    public sealed partial class InitialCreate34 : DbMigration
    {
        public override void Up()
        {
            // Nullable, so rows already in Bloqueo get NULL, which the foreign key on Despacho
            // accepts.
            AddColumn("dbo.Bloqueo", "Despacho_ID", c => c.Int());
            AddForeignKey("dbo.Bloqueo", "Despacho_ID", "dbo.Despacho", "ID");
            CreateIndex("dbo.Bloqueo", "Despacho_ID");
        }
        
        public override void Down()
        {
            // Reverse of Up: index and key go before the column.
            DropIndex("dbo.Bloqueo", new[] { "Despacho_ID" });
            DropForeignKey("dbo.Bloqueo", "Despacho_ID", "dbo.Despacho");
            DropColumn("dbo.Bloqueo", "Despacho_ID");
        }
    }
}
