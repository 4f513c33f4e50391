/*
 * In each table the new column is added, a table-wide UPDATE fills it, and only then is the old
 * column dropped. Down runs the same three steps with the names swapped, so the values survive in
 * both directions.
 */
namespace Privenex.Operaciones.Datos.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    /// <summary>
    /// Replaces the MontivoDeAnulacion column with MotivoDeAnulacion on both shipment tables,
    /// keeping the same 50-character string type and the values.
    /// </summary>
    public sealed class InitialCreate6 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(InitialCreate6));
        
        string IMigrationMetadata.Id
        {
            get { return "201501201507395_InitialCreate6"; }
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
            // The new columns are added and filled from the old ones before those are dropped.
            AddColumn("dbo.Despacho", "MotivoDeAnulacion", c => c.String(maxLength: 50));
            AddColumn("dbo.HistorialDespachos", "MotivoDeAnulacion", c => c.String(maxLength: 50));
            // The UPDATE has no WHERE clause, so every row's value, including NULL, is copied into
            // the new column.
            Sql("UPDATE dbo.Despacho SET MotivoDeAnulacion = MontivoDeAnulacion");
            Sql("UPDATE dbo.HistorialDespachos SET MotivoDeAnulacion = MontivoDeAnulacion");
            // The old columns are dropped only after the copies, because the UPDATE statements
            // above read from them and dropping first would lose the values.
            DropColumn("dbo.Despacho", "MontivoDeAnulacion");
            DropColumn("dbo.HistorialDespachos", "MontivoDeAnulacion");
        }
        
        public override void Down()
        {
            // Recreates the column that InitialCreate4 and InitialCreate5 added, with the same
            // 50-character limit, so reverting past this migration restores the earlier schema.
            AddColumn("dbo.HistorialDespachos", "MontivoDeAnulacion", c => c.String(maxLength: 50));
            AddColumn("dbo.Despacho", "MontivoDeAnulacion", c => c.String(maxLength: 50));
            Sql("UPDATE dbo.HistorialDespachos SET MontivoDeAnulacion = MotivoDeAnulacion");
            Sql("UPDATE dbo.Despacho SET MontivoDeAnulacion = MotivoDeAnulacion");
            DropColumn("dbo.HistorialDespachos", "MotivoDeAnulacion");
            DropColumn("dbo.Despacho", "MotivoDeAnulacion");
        }
    }
}
