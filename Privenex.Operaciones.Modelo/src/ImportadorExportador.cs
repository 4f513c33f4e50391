/*
 * An importer/exporter keyed by its CUIT string. Each side of the link with Empresa holds a
 * collection of the other; this side's collection starts unset.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Privenex.Operaciones.Modelo
{
    /// <summary>
    /// Importer/exporter, keyed by CUIT.
    /// </summary>
    public class ImportadorExportador
    {
        [Key]
        public string CUIT { get; set; }
        public string Nombre { get; set; }
        public virtual ICollection<Empresa> Empresas { get; set; }
    }
}
