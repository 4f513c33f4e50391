using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace Privenex.Operaciones.Datos.Migrations
{
    public sealed partial class InitialCreate33 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(InitialCreate33));
        
        string IMigrationMetadata.Id
        {
            get { return "201503061327117_InitialCreate33"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
