/*
 * Provides the EF Core context for the installation database, InstallationDb.sqlite, in the folder
 * held by the static DataBaseFilePath. DataAccessLayer.Init sets that folder before the first
 * context is built, and DataAccessContextPx reads the same folder for project databases. The model
 * adds the settings configuration and composite keys for two item types.
 */
using Microsoft.EntityFrameworkCore;
using FENTATIA.DataAccess.Models.DbSettings;
using FENTATIA.DataAccess.Models.DbManagements.DbCarParkLlpManagers;
using FENTATIA.DataAccess.Models.DbManagements.DbCpyDataManagers;

namespace FENTATIA.DataAccess
{
    public class DataAccessContext : DbContext
    {
        /// <summary>
        /// Shared by both contexts; if it is still null when a connection string is built,
        /// Path.Combine throws ArgumentNullException.
        /// </summary>
        public static string DataBaseFilePath;

        public DataAccessContext()
        { }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.ApplyConfiguration(new DbSettingsConfiguration());
            // The items' keys are two [Key] columns, which EF Core takes only from HasKey.
            modelBuilder.Entity<DbCpyDataItem>().HasKey(e => new { e.Id, e.ManagerId });
            // Bay objects are keyed by bay plus manager, so the same BayId may repeat under
            // different managers.
            modelBuilder.Entity<DbCarParkLlpObject>().HasKey(e => new { e.BayId, e.ManagerId });
        }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            optionsBuilder.UseSqlite(GetConnectionString(), options =>
                options.MigrationsAssembly(System.Reflection.Assembly.GetExecutingAssembly().FullName));
        }

        public virtual DbSet<DbSettings> SettingsData { get; set; }
        public virtual DbSet<DbCpyDataManager> ManagerCpyData { get; set; }
        public virtual DbSet<DbCarParkLlpManager> ManagerCarParkLlpData { get; set; }

        static string GetConnectionString()
        {
            string dbPath = (System.IO.Path.Combine(DataBaseFilePath, "InstallationDb.sqlite"));
            return string.Format("data source={0};foreign keys=true;Pooling=false", dbPath);
        }
    }
}
