/*
 * Reverses the table creation: Up drops DiferenciasAdicionales, and Down recreates it with the
 * same six non-nullable integer columns and identity key.
 */
namespace Privenex.Operaciones.Datos.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class InitialCreate26 : DbMigration
    {
        public override void Up()
        {
            DropTable("dbo.DiferenciasAdicionales");
        }
        
        public override void Down()
        {
            // Rebuilding the table restores only its schema, so rows removed by Up are not brought
            // back.
            CreateTable(
                "dbo.DiferenciasAdicionales",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        IDAdicional = c.Int(nullable: false),
                        Cantidad = c.Int(nullable: false),
                        Pales = c.Int(nullable: false),
                        Stock = c.Int(nullable: false),
                        Diferencia = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.ID);
            
        }
    }
}
