using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace Privenex.Operaciones.Datos.Migrations
{
    public sealed partial class InitialCreate32 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(InitialCreate32));
        
        string IMigrationMetadata.Id
        {
            get { return "201503061326285_InitialCreate32"; }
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
