/*
 * Entity Framework migration that adds dbo.EmpresaImportadorExportador, a link table in which each
 * row pairs one Empresa ID with one ImportadorExportador CUIT. Its foreign keys need dbo.Empresa
 * and dbo.ImportadorExportador to exist already. Down removes the indexes and foreign keys before
 * it drops the table.
 */
namespace Privenex.Operaciones.Datos.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class InitialCreate16 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(InitialCreate16));
        
        string IMigrationMetadata.Id
        {
            get { return "201501291858092_InitialCreate16"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            CreateTable(
                "dbo.EmpresaImportadorExportador",
                c => new
                    {
                        Empresa_ID = c.Int(nullable: false),
                        ImportadorExportador_CUIT = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Empresa_ID, t.ImportadorExportador_CUIT })
                .ForeignKey("dbo.Empresa", t => t.Empresa_ID, cascadeDelete: true)
                .ForeignKey("dbo.ImportadorExportador", t => t.ImportadorExportador_CUIT, cascadeDelete: true)
                .Index(t => t.Empresa_ID)
                .Index(t => t.ImportadorExportador_CUIT);
        }
        
        public override void Down()
        {
            // Indexes and constraints are dropped in the reverse order of Up, and the table is
            // dropped only after nothing references its columns.
            DropIndex("dbo.EmpresaImportadorExportador", new[] { "ImportadorExportador_CUIT" });
            DropIndex("dbo.EmpresaImportadorExportador", new[] { "Empresa_ID" });
            DropForeignKey("dbo.EmpresaImportadorExportador", "ImportadorExportador_CUIT", "dbo.ImportadorExportador");
            DropForeignKey("dbo.EmpresaImportadorExportador", "Empresa_ID", "dbo.Empresa");
            DropTable("dbo.EmpresaImportadorExportador");
        }
    }
}
