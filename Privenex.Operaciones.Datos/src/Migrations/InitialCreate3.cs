/*
 * Adds a non-nullable Cancelado boolean column to dbo.ProgresoConsultaMOA in Up and drops it in
 * Down. Entity Framework reads this migration's identity and model snapshot through the
 * IMigrationMetadata members.
 */
namespace Privenex.Operaciones.Datos.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class InitialCreate3 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(InitialCreate3));
        
        string IMigrationMetadata.Id
        {
            // Entity Framework sorts migrations by this Id, and its leading timestamp places this
            // one before InitialCreate4.
            get { return "201501191726517_InitialCreate3"; }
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
            AddColumn("dbo.ProgresoConsultaMOA", "Cancelado", c => c.Boolean(false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.ProgresoConsultaMOA", "Cancelado");
        }
    }
}
