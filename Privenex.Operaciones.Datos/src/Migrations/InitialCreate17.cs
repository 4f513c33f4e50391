/*
 * Uses Entity Framework code-first migrations to add three many-to-many join tables, linking
 * Empresa to CuitAFIP, ImportadorExportador and Despachante, and to remove the old
 * EmpresaImportadorExportador join table. Up builds each new table with a composite primary key,
 * cascading foreign keys and an index per foreign key, then drops the old table. Down restores the
 * old table and deletes the three new ones.
 */
namespace Privenex.Operaciones.Datos.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class InitialCreate17 : DbMigration
    {
        /// <summary>
        /// The new tables are created before the old one is dropped.
        /// </summary>
        public override void Up()
        {
            // Each pair of CuitAFIP and Empresa can appear only once, because both ids form the
            // primary key. Deleting either parent row removes its links.
            CreateTable(
                "dbo.CuitAFIPEmpresa",
                c => new
                    {
                        CuitAFIP_ID = c.Int(nullable: false),
                        Empresa_ID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.CuitAFIP_ID, t.Empresa_ID })
                .ForeignKey("dbo.CuitAFIP", t => t.CuitAFIP_ID, cascadeDelete: true)
                .ForeignKey("dbo.Empresa", t => t.Empresa_ID, cascadeDelete: true)
                .Index(t => t.CuitAFIP_ID)
                .Index(t => t.Empresa_ID);
            
            // Holds the same two columns as the table dropped at the end of Up, with
            // ImportadorExportador_CUIT placed first in the key.
            CreateTable(
                "dbo.ImportadorExportadorEmpresa",
                c => new
                    {
                        ImportadorExportador_CUIT = c.Int(nullable: false),
                        Empresa_ID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.ImportadorExportador_CUIT, t.Empresa_ID })
                .ForeignKey("dbo.ImportadorExportador", t => t.ImportadorExportador_CUIT, cascadeDelete: true)
                .ForeignKey("dbo.Empresa", t => t.Empresa_ID, cascadeDelete: true)
                .Index(t => t.ImportadorExportador_CUIT)
                .Index(t => t.Empresa_ID);
            
            // Despachante has a two-column key, so this table's key has three parts. Its foreign
            // key and index on Despachante each span both of those columns together.
            CreateTable(
                "dbo.EmpresaDespachante",
                c => new
                    {
                        Empresa_ID = c.Int(nullable: false),
                        Despachante_CUIT_DESPACHANTE = c.String(nullable: false, maxLength: 15),
                        Despachante_UsuarioID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Empresa_ID, t.Despachante_CUIT_DESPACHANTE, t.Despachante_UsuarioID })
                .ForeignKey("dbo.Empresa", t => t.Empresa_ID, cascadeDelete: true)
                .ForeignKey("dbo.Despachante", t => new { t.Despachante_CUIT_DESPACHANTE, t.Despachante_UsuarioID }, cascadeDelete: true)
                .Index(t => t.Empresa_ID)
                .Index(t => new { t.Despachante_CUIT_DESPACHANTE, t.Despachante_UsuarioID });
            
            // Link rows in this table are not copied into ImportadorExportadorEmpresa before the
            // drop.
            DropTable("dbo.EmpresaImportadorExportador");
        }
        
        /// <summary>
        /// Undoes Up. The old table comes back with only its primary key at first. Its indexes and
        /// foreign keys are added at the very end.
        /// </summary>
        public override void Down()
        {
            CreateTable(
                "dbo.EmpresaImportadorExportador",
                c => new
                    {
                        Empresa_ID = c.Int(nullable: false),
                        ImportadorExportador_CUIT = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Empresa_ID, t.ImportadorExportador_CUIT });
            
            // Removes the indexes and then the foreign keys that Up created on the three new
            // tables, before those tables are dropped.
            DropIndex("dbo.EmpresaDespachante", new[] { "Despachante_CUIT_DESPACHANTE", "Despachante_UsuarioID" });
            DropIndex("dbo.EmpresaDespachante", new[] { "Empresa_ID" });
            DropIndex("dbo.ImportadorExportadorEmpresa", new[] { "Empresa_ID" });
            DropIndex("dbo.ImportadorExportadorEmpresa", new[] { "ImportadorExportador_CUIT" });
            DropIndex("dbo.CuitAFIPEmpresa", new[] { "Empresa_ID" });
            DropIndex("dbo.CuitAFIPEmpresa", new[] { "CuitAFIP_ID" });
            DropForeignKey("dbo.EmpresaDespachante", new[] { "Despachante_CUIT_DESPACHANTE", "Despachante_UsuarioID" }, "dbo.Despachante");
            DropForeignKey("dbo.EmpresaDespachante", "Empresa_ID", "dbo.Empresa");
            DropForeignKey("dbo.ImportadorExportadorEmpresa", "Empresa_ID", "dbo.Empresa");
            DropForeignKey("dbo.ImportadorExportadorEmpresa", "ImportadorExportador_CUIT", "dbo.ImportadorExportador");
            DropForeignKey("dbo.CuitAFIPEmpresa", "Empresa_ID", "dbo.Empresa");
            DropForeignKey("dbo.CuitAFIPEmpresa", "CuitAFIP_ID", "dbo.CuitAFIP");
            DropTable("dbo.EmpresaDespachante");
            DropTable("dbo.ImportadorExportadorEmpresa");
            DropTable("dbo.CuitAFIPEmpresa");
            // The foreign keys restored below point to ImportadorExportador.CUIT and Empresa.ID,
            // with cascading deletes.
            CreateIndex("dbo.EmpresaImportadorExportador", "ImportadorExportador_CUIT");
            CreateIndex("dbo.EmpresaImportadorExportador", "Empresa_ID");
            AddForeignKey("dbo.EmpresaImportadorExportador", "ImportadorExportador_CUIT", "dbo.ImportadorExportador", "CUIT", cascadeDelete: true);
            AddForeignKey("dbo.EmpresaImportadorExportador", "Empresa_ID", "dbo.Empresa", "ID", cascadeDelete: true);
        }
    }
}
