/*
 * Provides one shared factory object that builds a new BaseDatos.clsSQL on each call, using a
 * connection string named in the application configuration file.
 */
using System.Configuration;
namespace Privenex.Operaciones.Datos
{
    public class ConnectionFactory
    {
        private static ConnectionFactory Instancia;
        private ConnectionFactory()
        {
        }

        public static ConnectionFactory getInstancia
        {
            get
            {
                // Created on first read and reused afterwards; the private constructor keeps other
                // code from making a second one.
                if (Instancia == null)
                {
                    Instancia = new ConnectionFactory();
                }
                return Instancia;
            }
            
        }

        public BaseDatos.clsSQL getConnection()
        {
            
            // If the configuration has no DefaultConnection entry, the indexer returns null and
            // reading ConnectionString throws NullReferenceException.
            return new BaseDatos.clsSQL(ConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString);
        }
        /// <summary>
        /// This works like getConnection but reads the "PrivenexConnection" entry, the secondary
        /// database.
        /// </summary>
        public BaseDatos.clsSQL getConnectionPrivenex()
        {

            return new BaseDatos.clsSQL(ConfigurationManager.ConnectionStrings["PrivenexConnection"].ConnectionString);
        }
    }
}
