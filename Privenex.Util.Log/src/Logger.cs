namespace Privenex.Util.Log
{
    /// <summary>
    /// Atajo estático sobre el mismo log que devuelve MyLog.getLog().
    /// </summary>
    public static class Logger
    {
        public static void Debug(string mensaje)
        {
            MyLog.getLog().Debug(mensaje);
        }

        public static void Error(string mensaje)
        {
            MyLog.getLog().Error(mensaje);
        }
    }
}
