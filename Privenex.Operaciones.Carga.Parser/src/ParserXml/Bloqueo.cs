namespace Privenex.MOA.ParserXml
{
    /// <summary>
    /// Un bloqueo de terceros organismos, con sus campos como texto.
    /// </summary>
    public class Bloqueo
    {
        public string codBloqueo;
        public string codEstadoInt;
        public string descBloqueo;
        public string descEstadoInt;
        public string descRech;
        public string descRech_part;
        public string entidadbloq;
        public string fInterv;
        public string mostrarMotivo;
    }
}
