/*
 * Database-first EF6 context for the log database, with lazy loading turned off. It exposes log
 * entries, their typed element tables, the shared unique text rows and the maintenance table.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public class LogDbContext : DbContext
    {
        public LogDbContext(string connectionString)
            : base(connectionString)
        {
            // With lazy loading off, navigation collections such as
            // LogEntries.LogEntryBoolElements stay as constructed unless a query Includes them.
            this.Configuration.LazyLoadingEnabled = false;
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Code First model building is refused here, so the model must come from the mapping
            // metadata named by the connection string.
            throw new UnintentionalCodeFirstException();
        }
    
        public virtual DbSet<LogEntries> LogEntries { get; set; }
        public virtual DbSet<LogEntryBoolElements> LogEntryBoolElements { get; set; }
        public virtual DbSet<LogEntryDatetimeElements> LogEntryDatetimeElements { get; set; }
        public virtual DbSet<LogEntryNumberElements> LogEntryNumberElements { get; set; }
        public virtual DbSet<LogEntryOidElements> LogEntryOidElements { get; set; }
        public virtual DbSet<efUniqueLogTextElements> UniqueLogTextElements { get; set; }
        public virtual DbSet<LogEntryGuidElements> LogEntryGuidElements { get; set; }
        public virtual DbSet<efDatabaseMaintenance> DatabaseMaintenance { get; set; }
    }
}
