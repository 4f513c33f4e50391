namespace Privenex.Operaciones.Datos.Migrations {
using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

[GeneratedCode("EntityFramework.Migrations", "6.1.1-30725")]
public sealed partial class InitialCreate20 : IMigrationMetadata {
    private readonly ResourceManager Resources = new ResourceManager(typeof(InitialCreate20));
    
    string IMigrationMetadata.Id {
        get { return "201501301746013_InitialCreate20"; }
    }
    
    string IMigrationMetadata.Source {
        get { return null; }
    }
    
    string IMigrationMetadata.Target {
        get { return Resources.GetString("Target"); }
    }
}
}
