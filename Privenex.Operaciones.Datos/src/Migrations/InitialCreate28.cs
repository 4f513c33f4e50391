/*
 * Changes ProgresoConsultaMOA.Progreso from a non-nullable int to a non-nullable double, and back
 * again on Down.
 */
namespace Privenex.Operaciones.Datos.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class InitialCreate28 : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.ProgresoConsultaMOA", "Progreso", c => c.Double(nullable: false));
        }
        
        public override void Down()
        {
            // Converting back to int can lose fractions, so a value such as 0.75 stored after Up
            // will not come back unchanged.
            AlterColumn("dbo.ProgresoConsultaMOA", "Progreso", c => c.Int(nullable: false));
        }
    }
}
