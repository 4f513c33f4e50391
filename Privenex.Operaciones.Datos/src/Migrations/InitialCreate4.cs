/*
 * Extends dbo.HistorialDespachos with seven columns in Up and removes the same seven in Down, each
 * as a separate schema operation that Entity Framework turns into SQL when the migration is
 * applied or reverted. InitialCreate5 adds the identical set of columns to dbo.Despacho, and
 * InitialCreate6 later replaces MontivoDeAnulacion.
 */
namespace Privenex.Operaciones.Datos.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class InitialCreate4 : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Looks up the Target model snapshot in the resources embedded under this class's name.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(InitialCreate4));
        
        string IMigrationMetadata.Id
        {
            get { return "201501201444474_InitialCreate4"; }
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
            // String and DateTime columns are nullable by default, so existing rows get NULL.
            // maxLength caps Destinacion at 4 characters and the other string columns at 50.
            AddColumn("dbo.HistorialDespachos", "Destinacion", c => c.String(maxLength: 4));
            AddColumn("dbo.HistorialDespachos", "FechaArribo", c => c.DateTime());
            AddColumn("dbo.HistorialDespachos", "Manifiesto", c => c.String(maxLength: 50));
            AddColumn("dbo.HistorialDespachos", "MedioTransporte", c => c.String(maxLength: 50));
            AddColumn("dbo.HistorialDespachos", "MontivoDeAnulacion", c => c.String(maxLength: 50));
            // Tipo is the only non-nullable column this migration adds.
            AddColumn("dbo.HistorialDespachos", "Tipo", c => c.Int(nullable: false));
            AddColumn("dbo.HistorialDespachos", "VencimientoTemporal", c => c.DateTime());
        }
        
        public override void Down()
        {
            DropColumn("dbo.HistorialDespachos", "VencimientoTemporal");
            DropColumn("dbo.HistorialDespachos", "Tipo");
            DropColumn("dbo.HistorialDespachos", "MontivoDeAnulacion");
            DropColumn("dbo.HistorialDespachos", "MedioTransporte");
            DropColumn("dbo.HistorialDespachos", "Manifiesto");
            DropColumn("dbo.HistorialDespachos", "FechaArribo");
            DropColumn("dbo.HistorialDespachos", "Destinacion");
        }
    }
}
