/*
 * An Entity Framework 6 code-first migration that changes the database schema. Up adds one
 * nullable text column to dbo.Despacho. Down makes a wider set of changes: it restores three
 * columns, removes a foreign key and its index, redefines many string columns, drops two columns
 * and drops five tables. The partial class's metadata half supplies the migration Id and the
 * stored target model.
 */
namespace Privenex.Operaciones.Datos.Migrations
{
    using System;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;

    public partial class InitialCreate1 : DbMigration
    {
        /// <summary>
        /// Runs when the database is migrated forward past this migration. c.String() with no
        /// arguments makes a nullable column with no length limit.
        /// </summary>
        public override void Up()
        {
            AddColumn("dbo.Despacho", "NroDespacho", c => c.String());
        }
        
        /// <summary>
        /// Runs when rolling back to a migration before this one.
        /// </summary>
        public override void Down()
        {
            AddColumn("dbo.Despacho", "ViaID", c => c.String());
            AddColumn("dbo.Despacho", "ImpoExpoID", c => c.String());
            AddColumn("dbo.Despacho", "DespachanteID", c => c.String());
            // The index and foreign key on TipoConsultaAFIP_ID are removed before
            // dbo.TipoConsultaAFIP is dropped further down, because a table still referenced by a
            // foreign key cannot be dropped.
            DropIndex("dbo.ConsultaAFIP", new[] { "TipoConsultaAFIP_ID" });
            DropForeignKey("dbo.ConsultaAFIP", "TipoConsultaAFIP_ID", "dbo.TipoConsultaAFIP");
            AlterColumn("dbo.EstadoDespacho", "NRO_OFICIALIZACION", c => c.String());
            AlterColumn("dbo.EstadoDespacho", "ESTADO", c => c.String());
            AlterColumn("dbo.Via", "DESCRIPCION", c => c.String());
            // Columns marked nullable: false with maxLength: 128 get a bounded, non-null string
            // type.
            AlterColumn("dbo.Via", "VIA", c => c.String(nullable: false, maxLength: 128));
            AlterColumn("dbo.ImpoExpo", "NOMBRE", c => c.String());
            AlterColumn("dbo.ImpoExpo", "CUIT_IMPOEXPO", c => c.String(nullable: false, maxLength: 128));
            AlterColumn("dbo.Despachante", "NOMBRE", c => c.String());
            AlterColumn("dbo.Despachante", "CUIT_DESPACHANTE", c => c.String(nullable: false, maxLength: 128));
            AlterColumn("dbo.Despacho", "DOCUMENTO_TRANSPORTE", c => c.String());
            AlterColumn("dbo.Despacho", "NUMERO_TRANSPORTE", c => c.String());
            AlterColumn("dbo.Despacho", "AGENTE_TRANSPORTE", c => c.String());
            // These Despacho columns get the same 128 length as the matching lookup-table columns,
            // but they stay nullable.
            AlterColumn("dbo.Despacho", "VIA", c => c.String(maxLength: 128));
            AlterColumn("dbo.Despacho", "SEGURO_MONEDA", c => c.String());
            AlterColumn("dbo.Despacho", "FLETE_MONEDA", c => c.String());
            AlterColumn("dbo.Despacho", "FOB_MONEDA", c => c.String());
            AlterColumn("dbo.Despacho", "VENDEDOR", c => c.String());
            AlterColumn("dbo.Despacho", "CANAL", c => c.String());
            AlterColumn("dbo.Despacho", "CUIT_IMPOEXPO", c => c.String(maxLength: 128));
            AlterColumn("dbo.Despacho", "CUIT_DESPACHANTE", c => c.String(maxLength: 128));
            DropColumn("dbo.Despacho", "UsuarioID");
            DropColumn("dbo.Despacho", "NroDespacho");
            // Tables are dropped last, after the constraint that referred to one of them has
            // already been removed.
            DropTable("dbo.Declaracion");
            DropTable("dbo.TipoConsultaAFIP");
            DropTable("dbo.ConsultaAFIP");
            DropTable("dbo.CuitAFIP");
            DropTable("dbo.Divisa");
        }
    }
}
