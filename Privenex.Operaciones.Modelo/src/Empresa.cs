/*
 * Describes a client company and its links. The constructor gives each of the four collections an
 * empty List, so code can add to them on a new Empresa without a null check. The public setters
 * still allow replacing a collection, even with null.
 */
using System.Collections.Generic;

namespace Privenex.Operaciones.Modelo
{
    /// <summary>
    /// Client company with its users, AFIP CUITs, brokers and importers/exporters.
    /// </summary>
    public class Empresa
    {
        public Empresa()
        {
            Usuarios = new List<UserProfile>();
            CuitsAFIP = new List<CuitAFIP>();
            Despachantes = new List<Despachante>();
            ImportadoresExportadores = new List<ImportadorExportador>();
        }

        public int ID { get; set; }
        public string Nombre { get; set; }
        public int NroCliente { get; set; }
        public bool Habilitado { get; set; }
        public int CantidadAdicionales { get; set; }
        public int CantidadAdicionalesPrivenex { get; set; }
        public virtual ICollection<UserProfile> Usuarios { get; set; }
        public virtual ICollection<CuitAFIP> CuitsAFIP { get; set; }
        public virtual ICollection<Despachante> Despachantes { get; set; }
        public virtual ICollection<ImportadorExportador> ImportadoresExportadores { get; set; }
    }
}
