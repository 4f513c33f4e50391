/*
 * Creates the lock schema: Up builds Bloqueo plus three lookup tables it references through
 * required foreign keys. Down removes them again. Entity Framework runs Up when applying this step
 * and Down when rolling it back, so Down must undo exactly what Up creates.
 */
using System;
using System.Data.Entity.Migrations;

namespace Privenex.Operaciones.Datos.Migrations
{
    public sealed partial class InitialCreate32 : DbMigration
    {
        /// <summary>
        /// The three _ID columns are non-nullable, so every Bloqueo row must point to a type, a
        /// state and an entity; only FechaBloqueo may be NULL.
        /// </summary>
        public override void Up()
        {
            // Each foreign key column gets its own index, and Down drops these indexes by column
            // name.
            CreateTable(
                "dbo.Bloqueo",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        FechaBloqueo = c.DateTime(),
                        Desbloqueado = c.Boolean(nullable: false),
                        Tipo_ID = c.Int(nullable: false),
                        Estado_ID = c.Int(nullable: false),
                        Entidad_ID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.ID)
                .ForeignKey("dbo.TipoBloqueo", t => t.Tipo_ID)
                .ForeignKey("dbo.EstadoBloqueo", t => t.Estado_ID)
                .ForeignKey("dbo.EntidadBloqueo", t => t.Entidad_ID)
                .Index(t => t.Tipo_ID)
                .Index(t => t.Estado_ID)
                .Index(t => t.Entidad_ID);
            
            // TipoBloqueo and EstadoBloqueo have the same shape: an identity ID plus optional
            // Descripcion and Codigo strings with no length limit.
            CreateTable(
                "dbo.TipoBloqueo",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        Descripcion = c.String(),
                        Codigo = c.String(),
                    })
                .PrimaryKey(t => t.ID);
            
            CreateTable(
                "dbo.EstadoBloqueo",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        Descripcion = c.String(),
                        Codigo = c.String(),
                    })
                .PrimaryKey(t => t.ID);
            
            // Unlike the other two lookup tables, EntidadBloqueo has no Codigo column.
            CreateTable(
                "dbo.EntidadBloqueo",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        Descripcion = c.String(),
                    })
                .PrimaryKey(t => t.ID);
            
        }
        
        public override void Down()
        {
            // The order matters: the lookup tables cannot be dropped while Bloqueo's foreign keys
            // still reference them, so the indexes and constraints go first.
            DropIndex("dbo.Bloqueo", new[] { "Entidad_ID" });
            DropIndex("dbo.Bloqueo", new[] { "Estado_ID" });
            DropIndex("dbo.Bloqueo", new[] { "Tipo_ID" });
            DropForeignKey("dbo.Bloqueo", "Entidad_ID", "dbo.EntidadBloqueo");
            DropForeignKey("dbo.Bloqueo", "Estado_ID", "dbo.EstadoBloqueo");
            DropForeignKey("dbo.Bloqueo", "Tipo_ID", "dbo.TipoBloqueo");
            DropTable("dbo.EntidadBloqueo");
            DropTable("dbo.EstadoBloqueo");
            DropTable("dbo.TipoBloqueo");
            DropTable("dbo.Bloqueo");
        }
    }
}
