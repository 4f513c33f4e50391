/*
 * Renames three Bloqueo foreign key columns and their indexes from the underscore form to new
 * names, and Down renames them back in reverse order. No foreign key is dropped or recreated.
 */
namespace Privenex.Operaciones.Datos.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class InitialCreate47 : DbMigration
    {
        public override void Up()
        {
            // Entidad_ID and Estado_ID get names qualified with Bloqueo here, which
            // InitialCreate48 later shortens; Tipo_ID becomes TipoID.
            RenameColumn(table: "dbo.Bloqueo", name: "Tipo_ID", newName: "TipoID");
            RenameColumn(table: "dbo.Bloqueo", name: "Entidad_ID", newName: "EntidadBloqueoID");
            RenameColumn(table: "dbo.Bloqueo", name: "Estado_ID", newName: "EstadoBloqueoID");
            // DropIndex by column name derives the index name as IX_ plus the column name, so each
            // index is renamed to follow its column, for example IX_Estado_ID becomes
            // IX_EstadoBloqueoID.
            RenameIndex(table: "dbo.Bloqueo", name: "IX_Tipo_ID", newName: "IX_TipoID");
            RenameIndex(table: "dbo.Bloqueo", name: "IX_Estado_ID", newName: "IX_EstadoBloqueoID");
            RenameIndex(table: "dbo.Bloqueo", name: "IX_Entidad_ID", newName: "IX_EntidadBloqueoID");
        }
        
        /// <summary>
        /// Indexes are restored first and columns second, undoing Up step for step.
        /// </summary>
        public override void Down()
        {
            RenameIndex(table: "dbo.Bloqueo", name: "IX_EntidadBloqueoID", newName: "IX_Entidad_ID");
            RenameIndex(table: "dbo.Bloqueo", name: "IX_EstadoBloqueoID", newName: "IX_Estado_ID");
            RenameIndex(table: "dbo.Bloqueo", name: "IX_TipoID", newName: "IX_Tipo_ID");
            RenameColumn(table: "dbo.Bloqueo", name: "EstadoBloqueoID", newName: "Estado_ID");
            RenameColumn(table: "dbo.Bloqueo", name: "EntidadBloqueoID", newName: "Entidad_ID");
            RenameColumn(table: "dbo.Bloqueo", name: "TipoID", newName: "Tipo_ID");
        }
    }
}
