/*
 * Entity Framework context for the operations data, with one DbSet per table. The tables cover
 * Despacho with its items and history, AFIP lookups, companies, users, service progress and error
 * logs, and the Bloqueo tables with their states and history. Only two mapping changes are made
 * when the model is built, and both are in OnModelCreating.
 */
using System.Collections.Generic;
using System.Data.Entity;
using Privenex.Operaciones.Modelo;
using System.Data.Entity.ModelConfiguration.Conventions;

namespace Privenex.Operaciones.Datos
{
    /// <summary>
    /// No constructor is declared, so the base parameterless one applies and Entity Framework looks
    /// up a connection string named after this class, DefaultConnection, the same entry
    /// ConnectionFactory.getConnection reads.
    /// </summary>
    public class DefaultConnection : DbContext
    {
        public DbSet<Despacho> Despachos { get; set; }
        public DbSet<DespachoItems> DespachosItems { get; set; }
        public DbSet<ImpoExpo> ImpoExpo { get; set; }
        public DbSet<ImportadorExportador> ImportadoresExportadores { get; set; }
        public DbSet<Despachante> Despachantes { get; set; }
        public DbSet<Via> Vias { get; set; }
        public DbSet<EstadoDespacho> EstadosDespacho { get; set; }
        public DbSet<Divisa> Divisas { get; set; }
        public DbSet<CuitAFIP> CuitsAFIP { get; set; }
        public DbSet<ConsultaAFIP> ConsultasAFIP { get; set; }
        public DbSet<TipoConsultaAFIP> TiposConsultaAFIP { get; set; }
        public DbSet<HistorialDespachos> HistorialDespachos { get; set; }
        public DbSet<HistorialDespachosItems> HistorialDespachosItems { get; set; }
        public DbSet<Subregimen> Subregimen { get; set; }
        public DbSet<Estado> Estados { get; set; }
        public DbSet<EstadosConsultar> EstadosConsultar { get; set; }
        public DbSet<ProgresoConsultaMOA> ProgresoConsultaMOA { get; set; }
        /// <summary>
        /// Errores, ErroresServicio and ErroresServicioclientes use three distinct entity types and
        /// therefore three separate tables.
        /// </summary>
        public DbSet<Error> Errores { get; set; }
        public DbSet<ProgresoServicio> ProgresoServicio { get; set; }
        public DbSet<ErrorServicio> ErroresServicio { get; set; }
        public DbSet<Empresa> Empresas { get; set; }
        public DbSet<UserProfile> Usuarios { get; set; }
        public DbSet<LogServicioClientes> LogsServicioClientes { get; set; }
        public DbSet<ErrorServicioClientes> ErroresServicioclientes { get; set; }

        public DbSet<Bloqueo> Bloqueos { get; set; }
        public DbSet<TipoBloqueo> TiposBloqueo { get; set; }
        public DbSet<EstadoBloqueo> EstadosBloqueo { get; set; }
        public DbSet<EntidadBloqueo> EntidadesBloqueo { get; set; }
        public DbSet<HistorialBloqueos> HistorialBloqueos { get; set; }
        public DbSet<CambioEstadoBloqueo> CambiosEstadoBloqueo { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // With pluralizing removed, each table takes its entity class name as is, so
            // UserProfile maps to table UserProfile, not UserProfiles; DbSet property names such
            // as Usuarios never name a table.
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();

            // Despachante has no collection of companies, so the many-to-many link with Empresa
            // (join table EmpresaDespachante) is declared here; conventions alone would give a
            // one-to-many with an Empresa_ID column on Despachante.
            modelBuilder.Entity<Empresa>().HasMany(e => e.Despachantes).WithMany();
        }
    }
}
