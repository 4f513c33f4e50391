/*
 * Entity Framework migration that creates the DiferenciasAdicionales table with six non-nullable
 * integer columns, where ID is an identity primary key. Down drops the whole table, so any rows
 * stored in it are lost on rollback.
 */
namespace Privenex.Operaciones.Datos.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class InitialCreate25 : DbMigration
    {
        public override void Up()
        {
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
        
        public override void Down()
        {
            // Dropping the table needs no earlier steps, because Up adds no foreign keys or
            // indexes that would depend on it.
            DropTable("dbo.DiferenciasAdicionales");
        }
    }
}
