/*
 * Entity Framework 6 context over MySQL that exposes five entity tables as DbSets and wraps two
 * stored functions whose rows come back as Anlage and Wartung entities. The model is taken from
 * the metadata in the named or supplied connection string, not built by code-first conventions.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;

namespace AutonomousMaintenance
{
    /// <summary>
    /// Makes EF load the MySQL provider services and settings for this context.
    /// </summary>
    [DbConfigurationType(typeof(MySql.Data.Entity.MySqlEFConfiguration))]
    public class MaintenanceManagerEntities : DbContext
    {
        public MaintenanceManagerEntities()
            : base("name=MaintenanceManagerEntities")
        {
        }
    
        /// <summary>
        /// Accepts either a "name=" reference to a configured connection string or a full EF
        /// connection string with model metadata.
        /// </summary>
        public MaintenanceManagerEntities(string connectionString) : base (connectionString)
        {

        }
        /// <summary>
        /// EF throws UnintentionalCodeFirstException here if it tries to build the model by code
        /// first, so a connection string without model metadata fails fast.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        public virtual DbSet<Anlage> Anlage { get; set; }
        public virtual DbSet<Station> Station { get; set; }
        public virtual DbSet<Wartung> Wartung { get; set; }
        public virtual DbSet<MesAnlage> MesAnlage { get; set; }
        public virtual DbSet<Anhang> Anhang { get; set; }
    
        public virtual ObjectResult<Anlage> GetAllAnlagenWithTPM()
        {
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Anlage>("GetAllAnlagenWithTPM");
        }
    
        /// <summary>
        /// mergeOption decides how returned rows combine with entities this context already tracks,
        /// for example NoTracking or OverwriteChanges.
        /// </summary>
        public virtual ObjectResult<Anlage> GetAllAnlagenWithTPM(MergeOption mergeOption)
        {
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Anlage>("GetAllAnlagenWithTPM", mergeOption);
        }
    
        public virtual ObjectResult<Wartung> GetAllWartungenByStation(Nullable<int> stationId)
        {
            // A null stationId still yields a typed int parameter with no value, so the function
            // receives a database null rather than losing the parameter.
            var stationIdParameter = stationId.HasValue ?
                new ObjectParameter("stationId", stationId) :
                new ObjectParameter("stationId", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Wartung>("GetAllWartungenByStation", stationIdParameter);
        }

        public virtual ObjectResult<Wartung> GetAllWartungenByStation(Nullable<int> stationId, MergeOption mergeOption)
        {
            var stationIdParameter = stationId.HasValue ?
                new ObjectParameter("stationId", stationId) :
                new ObjectParameter("stationId", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Wartung>("GetAllWartungenByStation", mergeOption, stationIdParameter);
        }
    }
}
