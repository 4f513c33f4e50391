using log4net;
using log4net.Config;

namespace Privenex.Util.Log
{
    /// <summary>
    /// Punto de acceso al log de la aplicación. log4net se configura una sola vez con la sección
    /// log4net del archivo de configuración del programa.
    /// </summary>
    public static class MyLog
    {
        private static ILog _log = null;

        public static ILog getLog()
        {
            if (_log == null)
            {
                XmlConfigurator.Configure();
                _log = LogManager.GetLogger("Privenex");
            }
            return _log;
        }
    }
}
