/*
 * Creates the HistorialBloqueos table on Up and removes it on Down, so the two methods are exact
 * inverses.
 */
namespace Privenex.Operaciones.Datos.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class InitialCreate35 : DbMigration
    {
        public override void Up()
        {
            // ID is an identity integer key; every text column and FechaIntervencion accept null,
            // while MostrarMotivo is a required boolean.
            CreateTable(
                "dbo.HistorialBloqueos",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        NroConsulta = c.String(),
                        Terminal = c.String(),
                        Destino = c.String(),
                        Motivo = c.String(),
                        FechaIntervencion = c.DateTime(),
                        MostrarMotivo = c.Boolean(nullable: false),
                        NB = c.String(),
                    })
                .PrimaryKey(t => t.ID);
            
        }
        
        public override void Down()
        {
            // Dropping the table discards every stored row.
            DropTable("dbo.HistorialBloqueos");
        }
    }
}
