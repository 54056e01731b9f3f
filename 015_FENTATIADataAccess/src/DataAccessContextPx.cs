/*
 * Provides the EF Core context for one project's database, whose file name comes from
 * DataAccessLayer.Instance.ProjectNumber and whose folder is the one set on
 * DataAccessContext.DataBaseFilePath. Both values are read when a new context configures itself,
 * so Init and the project number must be set first. Changing ProjectNumber points later contexts
 * at another file. The model gathers the BACnet, element, Modbus and option configurations plus
 * one configuration per typed option asset.
 */
using Microsoft.EntityFrameworkCore;
using FENTATIA.DataAccess.Models.DbBacnet;
using FENTATIA.DataAccess.Models.DbElement;
using FENTATIA.DataAccess.Models.DbModbus;
using FENTATIA.DataAccess.Models.DbOptions;
using FENTATIA.DataAccess.Models.DbOptions.Configurations;

namespace FENTATIA.DataAccess
{
    public class DataAccessContextPx : DbContext
    {
        public DataAccessContextPx()
        { }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            optionsBuilder.UseSqlite(GetConnectionString(), options =>
                options.MigrationsAssembly(System.Reflection.Assembly.GetExecutingAssembly().FullName));
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.ApplyConfiguration(new DbBacnetConfiguration());
            modelBuilder.ApplyConfiguration(new DbElementConfiguration());
            modelBuilder.ApplyConfiguration(new DbModbusConfiguration());
            modelBuilder.ApplyConfiguration(new DbOptionConfiguration());
            modelBuilder.ApplyConfiguration(new DbOptionAssetConfigurator());
            modelBuilder.ApplyConfiguration(new DbOptionAssetBoolConfiguration());
            modelBuilder.ApplyConfiguration(new DbOptionAssetDoubleConfiguration());
            modelBuilder.ApplyConfiguration(new DbOptionAssetIntConfiguration());
            modelBuilder.ApplyConfiguration(new DbOptionAssetObjectConfiguration());
            modelBuilder.ApplyConfiguration(new DbOptionAssetStringConfiguration());
        }

        public virtual DbSet<DbOption> Options { get; set; }
        public virtual DbSet<DbOptionAsset> OptionAssets { get; set; }
        public virtual DbSet<DbElement> ElementData { get; set; }
        public virtual DbSet<DbModbus> ModbusData { get; set; }
        public virtual DbSet<DbBacnet> BacnetData { get; set; }

        static string GetConnectionString()
        {
            // ProjectNumber 12 yields P12.sqlite; the default 0 yields P0.sqlite.
            string dbName = string.Format("P{0}.sqlite", DataAccessLayer.Instance.ProjectNumber.ToString());
            string dbPath = (System.IO.Path.Combine(DataAccessContext.DataBaseFilePath, dbName));
            // Foreign keys are enforced and pooling is off, matching the installation context's
            // connection string.
            return string.Format("data source={0};foreign keys=true;Pooling=false", dbPath);
        }
    }
}
