/*
 * Entity Framework migration that creates the dbo.ImportadorExportador table, keyed by an integer
 * CUIT column with a RazonSocial string column, and drops the table again when rolled back.
 */
namespace Privenex.Operaciones.Datos.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class InitialCreate15 : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Resource manager scoped to this type, used only to read the stored "Target" model
        /// snapshot.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(InitialCreate15));
        
        string IMigrationMetadata.Id
        {
            get { return "201501291854556_InitialCreate15"; }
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
                "dbo.ImportadorExportador",
                c => new
                    {
                        CUIT = c.Int(nullable: false, identity: true),
                        RazonSocial = c.String(),
                    })
                .PrimaryKey(t => t.CUIT);
        }
        
        public override void Down()
        {
            DropTable("dbo.ImportadorExportador");
        }
    }
}
