/*
 * Holds the name of one report field, which is null until set.
 */
#pragma warning disable CS1591


namespace Privenex.Operaciones.Modelo.Modelo
{
    public class CampoReporte
    {
        private string _Nombre = null;
        public string Nombre { get => _Nombre; set => _Nombre = value; }
    }
}
