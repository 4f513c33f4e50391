/*
 * Builds the initial database schema as an Entity Framework migration. Up creates a Despacho table
 * whose three optional string columns point at the Despachante, ImpoExpo and Via lookup tables by
 * their string keys, plus an EstadoDespacho table whose rows each belong to one Despacho. Down
 * undoes this, removing indexes and foreign keys before the tables they link.
 */
namespace Privenex.Operaciones.Datos.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class InitialCreate : DbMigration
    {
        public override void Up()
        {
            // The database generates ID. The three reference columns allow null, so a Despacho may
            // lack any of them. They share the 128-character limit of the keys they point to, and
            // each gets an index for lookups and joins. The numeric columns are non-null
            // single-precision floats.
            CreateTable(
                "dbo.Despacho",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        CUIT_DESPACHANTE = c.String(maxLength: 128),
                        CUIT_IMPOEXPO = c.String(maxLength: 128),
                        VIA = c.String(maxLength: 128),
                        FECHA_INGRESO = c.DateTime(nullable: false),
                        DESPACHO_ADUANA = c.String(),
                        DESTINO = c.String(),
                        FECHA_OFICIALIZACION = c.DateTime(nullable: false),
                        NRO_CERTIFICADO_TRANSITO = c.String(),
                        NRO_DUA = c.String(),
                        OBSERVACIONES = c.String(),
                        PESO_BRUTO = c.Single(nullable: false),
                        PESO_NETO = c.Single(nullable: false),
                        PROVEEDOR = c.String(),
                        PUERTO_EMBARQUE = c.String(),
                        REFERENCIA_EXTERNA = c.String(),
                        REFERENCIA_INTERNA = c.String(),
                        VALOR_FOB = c.Single(nullable: false),
                        VOLUMEN = c.Single(nullable: false),
                        TIPO_BULTO = c.String(),
                        VALOR_CIF = c.Single(nullable: false),
                        DOCUMENTO_TRANSPORTE = c.String(),
                        BULTOS = c.Single(nullable: false),
                    })
                .PrimaryKey(t => t.ID)
                .ForeignKey("dbo.Despachante", t => t.CUIT_DESPACHANTE)
                .ForeignKey("dbo.ImpoExpo", t => t.CUIT_IMPOEXPO)
                .ForeignKey("dbo.Via", t => t.VIA)
                .Index(t => t.CUIT_DESPACHANTE)
                .Index(t => t.CUIT_IMPOEXPO)
                .Index(t => t.VIA);
            
            // Lookup table keyed by the value Despacho stores in CUIT_DESPACHANTE. The key here
            // must be non-null, unlike the referencing column.
            CreateTable(
                "dbo.Despachante",
                c => new
                    {
                        CUIT_DESPACHANTE = c.String(nullable: false, maxLength: 128),
                        NOMBRE = c.String(),
                    })
                .PrimaryKey(t => t.CUIT_DESPACHANTE);
            
            CreateTable(
                "dbo.ImpoExpo",
                c => new
                    {
                        CUIT_IMPOEXPO = c.String(nullable: false, maxLength: 128),
                        NOMBRE = c.String(),
                    })
                .PrimaryKey(t => t.CUIT_IMPOEXPO);
            
            // Follows the same pattern as Despachante and ImpoExpo: a required string key of up to
            // 128 characters plus one free-text column.
            CreateTable(
                "dbo.Via",
                c => new
                    {
                        VIA = c.String(nullable: false, maxLength: 128),
                        DESCRIPCION = c.String(),
                    })
                .PrimaryKey(t => t.VIA);
            
            // Each row must point at an existing Despacho. With cascadeDelete, deleting a Despacho
            // also deletes all of its EstadoDespacho rows.
            CreateTable(
                "dbo.EstadoDespacho",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        FECHA_CONTROL = c.DateTime(nullable: false),
                        CIRCUITO = c.String(),
                        ESTADO = c.String(),
                        DespachoID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.ID)
                .ForeignKey("dbo.Despacho", t => t.DespachoID, cascadeDelete: true)
                .Index(t => t.DespachoID);
            
        }
        
        /// <summary>
        /// Reverses Up. Indexes and foreign keys are removed before any table, because a table
        /// still referenced by a foreign key cannot be dropped.
        /// </summary>
        public override void Down()
        {
            DropIndex("dbo.EstadoDespacho", new[] { "DespachoID" });
            DropIndex("dbo.Despacho", new[] { "VIA" });
            DropIndex("dbo.Despacho", new[] { "CUIT_IMPOEXPO" });
            DropIndex("dbo.Despacho", new[] { "CUIT_DESPACHANTE" });
            DropForeignKey("dbo.EstadoDespacho", "DespachoID", "dbo.Despacho");
            DropForeignKey("dbo.Despacho", "VIA", "dbo.Via");
            DropForeignKey("dbo.Despacho", "CUIT_IMPOEXPO", "dbo.ImpoExpo");
            DropForeignKey("dbo.Despacho", "CUIT_DESPACHANTE", "dbo.Despachante");
            // All foreign keys are already gone at this point, so the five tables can be dropped
            // without constraint errors.
            DropTable("dbo.EstadoDespacho");
            DropTable("dbo.Via");
            DropTable("dbo.ImpoExpo");
            DropTable("dbo.Despachante");
            DropTable("dbo.Despacho");
        }
    }
}
