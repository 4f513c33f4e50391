/*
 * Adds to dbo.Despacho the same seven columns, with the same types and lengths, that
 * InitialCreate4 adds to dbo.HistorialDespachos. Down drops them in reverse order of creation. Its
 * Id sorts after InitialCreate4's, so the history table is extended first.
 */
namespace Privenex.Operaciones.Datos.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class InitialCreate5 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(InitialCreate5));
        
        string IMigrationMetadata.Id
        {
            get { return "201501201452149_InitialCreate5"; }
        }
        
        string IMigrationMetadata.Source
        {
            // A null Source means no source model snapshot is supplied, and only Target is read
            // from resources.
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            AddColumn("dbo.Despacho", "Destinacion", c => c.String(maxLength: 4));
            AddColumn("dbo.Despacho", "FechaArribo", c => c.DateTime());
            AddColumn("dbo.Despacho", "Manifiesto", c => c.String(maxLength: 50));
            AddColumn("dbo.Despacho", "MedioTransporte", c => c.String(maxLength: 50));
            AddColumn("dbo.Despacho", "MontivoDeAnulacion", c => c.String(maxLength: 50));
            // Tipo is declared non-nullable, unlike the other six columns, so this column cannot
            // hold NULL for rows already in dbo.Despacho.
            AddColumn("dbo.Despacho", "Tipo", c => c.Int(nullable: false));
            AddColumn("dbo.Despacho", "VencimientoTemporal", c => c.DateTime());
        }
        
        public override void Down()
        {
            // Columns are dropped in the reverse of the order in which Up added them.
            DropColumn("dbo.Despacho", "VencimientoTemporal");
            DropColumn("dbo.Despacho", "Tipo");
            DropColumn("dbo.Despacho", "MontivoDeAnulacion");
            DropColumn("dbo.Despacho", "MedioTransporte");
            DropColumn("dbo.Despacho", "Manifiesto");
            DropColumn("dbo.Despacho", "FechaArribo");
            DropColumn("dbo.Despacho", "Destinacion");
        }
    }
}
