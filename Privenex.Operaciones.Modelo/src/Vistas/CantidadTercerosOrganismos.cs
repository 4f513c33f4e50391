/*
 * Count paired with an entity name, one row per entity.
 */
#pragma warning disable CS1591


namespace Privenex.Operaciones.Modelo.Vistas
{
    public class CantidadTercerosOrganismos
    {        
        public int Cantidad { get; set; }
        
        public string Entidad { get; set; }
    }
}
