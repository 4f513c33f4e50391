/*
 * One agency row for display, with code, name, entity, state and date, all kept as text.
 */
#pragma warning disable CS1591


namespace Privenex.Operaciones.Modelo.Vistas
{
    public class OrganismoView
    {
        public string Codigo { get; set; }

        public string Nombre { get; set; }

        public string Entidad { get; set; }

        public string Estado { get; set; }

        public string Fecha { get; set; }

        /// <summary>
        /// Sets every field to empty and Estado to "No interviene", so an unfilled row shows that
        /// text and holds no nulls until a setter writes one.
        /// </summary>
        public OrganismoView()
        {
            this.Estado = "No interviene";
            Codigo = "";
            Nombre = "";
            Entidad = "";
            Fecha = "";
        }
    }
}
