/*
 * Links HistorialBloqueos to ConsultaAFIP through an optional Consulta_ID key and adds a required
 * Procesado flag; Down undoes both.
 */
namespace Privenex.Operaciones.Datos.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class InitialCreate38 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.HistorialBloqueos", "Procesado", c => c.Boolean(nullable: false));
            AddColumn("dbo.HistorialBloqueos", "Consulta_ID", c => c.Int());
            CreateIndex("dbo.HistorialBloqueos", "Consulta_ID");
            // cascadeDelete false means deleting a referenced ConsultaAFIP row is refused instead
            // of removing its history rows.
            AddForeignKey("dbo.HistorialBloqueos", "Consulta_ID", "dbo.ConsultaAFIP", "ID", cascadeDelete: false);
        }
        
        public override void Down()
        {
            // The constraint and the index are removed before the column they depend on.
            DropForeignKey("dbo.HistorialBloqueos", "Consulta_ID", "dbo.ConsultaAFIP");
            DropIndex("dbo.HistorialBloqueos", new[] { "Consulta_ID" });
            DropColumn("dbo.HistorialBloqueos", "Consulta_ID");
            DropColumn("dbo.HistorialBloqueos", "Procesado");
        }
    }
}
