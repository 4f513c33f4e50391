/*
 * Up adds a nullable FechaVencimiento datetime column to dbo.Bloqueo, and Down drops it, so
 * rolling back discards any stored values.
 */
using System;
using System.Data.Entity.Migrations;
using System.CodeDom.Compiler;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace Privenex.Operaciones.Datos.Migrations
{
    public sealed partial class InitialCreate53 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Bloqueo", "FechaVencimiento", c => c.DateTime());
        }
        
        public override void Down()
        {
            DropColumn("dbo.Bloqueo", "FechaVencimiento");
        }
    }
}
