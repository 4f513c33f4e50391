namespace Privenex.Operaciones.Datos.Migrations {
using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

[GeneratedCode("EntityFramework.Migrations", "6.1.1-30725")]
public sealed partial class InitialCreate23 : IMigrationMetadata {
    private readonly ResourceManager Resources = new ResourceManager(typeof(InitialCreate23));
    
    string IMigrationMetadata.Id {
        get { return "201502022026385_InitialCreate23"; }
    }
    
    string IMigrationMetadata.Source {
        get { return null; }
    }
    
    string IMigrationMetadata.Target {
        get { return Resources.GetString("Target"); }
    }
}
}
