/*
 * Stores a saved custom report: who created and last modified it and when, its name, its field
 * list kept as a single string, and notes. The backing fields supply the defaults: the ids are 0,
 * the texts are null, and both dates are set when the object is built.
 */
using System;

namespace Privenex.Operaciones.Modelo
{
    public class ReportesPersonalizados
    {
        private int _ID = 0;
        public int ID { get => _ID; set => _ID = value; }

        private int _CreadoPor = 0;
        public int CreadoPor { get => _CreadoPor; set => _CreadoPor = value; }

        /// <summary>
        /// DateTime.Now is read once per instance at construction, in local time and not UTC.
        /// </summary>
        private DateTime _Creadoel = DateTime.Now;
        public DateTime Creadoel { get => _Creadoel; set => _Creadoel = value; }

        private int _ModificadoPor = 0;
        public int ModificadoPor { get => _ModificadoPor; set => _ModificadoPor = value; }

        private DateTime _ModificadoEl = DateTime.Now;
        public DateTime ModificadoEl { get => _ModificadoEl; set => _ModificadoEl = value; }

        private string _Nombre = null;
        public string Nombre { get => _Nombre; set => _Nombre = value; }

        private string _Campos = null;
        public string Campos { get => _Campos; set => _Campos = value; }

        private string _Notas = null;
        public string Notas { get => _Notas; set => _Notas = value; }

        /// <summary>
        /// Lists that display items through ToString show the name, or nothing when Nombre is null.
        /// </summary>
        public override string ToString()
        {
            return _Nombre;
        }
    }
}
