/*
 * User record holding an id, a user name and a password string.
 */
#pragma warning disable CS1591


namespace Privenex.Operaciones.Modelo.Vistas
{
    public class Usuario
    {
        public int ID { get; set; }

        public string UserName { get; set; }

        public string Contraseña { get; set; }
    }
}
