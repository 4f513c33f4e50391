/*
 * Shortens two Bloqueo columns that InitialCreate47 named, EntidadBloqueoID to EntidadID and
 * EstadoBloqueoID to EstadoID, and renames their indexes to match. Down restores the longer names.
 */
namespace Privenex.Operaciones.Datos.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class InitialCreate48 : DbMigration
    {
        public override void Up()
        {
            RenameColumn(table: "dbo.Bloqueo", name: "EntidadBloqueoID", newName: "EntidadID");
            RenameColumn(table: "dbo.Bloqueo", name: "EstadoBloqueoID", newName: "EstadoID");
            // Keeping IX_ plus the column name lets later migrations drop these indexes by column,
            // for example IX_EstadoID for EstadoID.
            RenameIndex(table: "dbo.Bloqueo", name: "IX_EstadoBloqueoID", newName: "IX_EstadoID");
            RenameIndex(table: "dbo.Bloqueo", name: "IX_EntidadBloqueoID", newName: "IX_EntidadID");
        }
        
        /// <summary>
        /// Down expects the IX_EntidadID and IX_EstadoID names that Up produced, so it only works
        /// after Up has run.
        /// </summary>
        public override void Down()
        {
            RenameIndex(table: "dbo.Bloqueo", name: "IX_EntidadID", newName: "IX_EntidadBloqueoID");
            RenameIndex(table: "dbo.Bloqueo", name: "IX_EstadoID", newName: "IX_EstadoBloqueoID");
            RenameColumn(table: "dbo.Bloqueo", name: "EstadoID", newName: "EstadoBloqueoID");
            RenameColumn(table: "dbo.Bloqueo", name: "EntidadID", newName: "EntidadBloqueoID");
        }
    }
}
