/*
 * Adds a nullable string column named Error to ProgresoConsultaMOA on Up. Down drops the column
 * along with any text stored in it.
 */
namespace Privenex.Operaciones.Datos.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class InitialCreate29 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.ProgresoConsultaMOA", "Error", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.ProgresoConsultaMOA", "Error");
        }
    }
}
