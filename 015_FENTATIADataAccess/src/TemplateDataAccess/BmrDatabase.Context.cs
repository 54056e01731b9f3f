namespace FENTATIA.DataAccess.TemplateDataAccess
{
    using System.Data.Entity;
    using SQLite.CodeFirst;
    using FENTATIA.DataAccess.Models.DbConfigurationModels;
    using System.Data.Common;
    using System.Data.SqlClient;

    /// <summary>
    ///     TemplateDataAccessContext class. The local database context based on EntityFramework.
    /// </summary>
    public class TemplateDataAccessContext : DbContext
    {
        /// <summary>
        /// Never read by the shown code; the connection string is always built from the user's
        /// local application data folder.
        /// </summary>
        public static string DataBaseFilePath;

        /// <summary>
        ///     Default DbContext() constructor.
        /// </summary>
        public TemplateDataAccessContext()
            : base(GetDbConnection(), true)
        {
        }

        /// <summary>
        ///     Some SQLLight specific initialization. 
        ///     Replace the DataBaseInitialize.
        /// </summary>
        /// <param name="modelBuilder"></param>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // SQLite has no built-in Entity Framework initializer, so the SQLite.CodeFirst one
            // creates the file and tables from this model when they do not exist yet.
            Database.SetInitializer(new SqliteCreateDatabaseIfNotExists<TemplateDataAccessContext>(modelBuilder));
        }

        /// <summary>
        ///     TemporaryData of ConfigurationSettings.
        /// </summary>
        public virtual DbSet<DbConfigurationSettings> ConfigurationSettings { get; set; }
        /// <summary>
        ///     TemporaryData of ConfigurationSettingsAssets.
        /// </summary>
        public virtual DbSet<DbConfigurationSettingsAsset> ConfigurationSettingsAssets { get; set; }


        /// <summary>
        /// The folder is created on every call, so the first connection works on a fresh machine.
        /// Foreign keys are switched on because SQLite leaves them off by default.
        /// </summary>
        private static string GetConnectionString()
        {
            var localApplicationDataFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            var localApplicationDataFolderInfo = new System.IO.DirectoryInfo(localApplicationDataFolder);
            var applicationDataFolderInfo = localApplicationDataFolderInfo.CreateSubdirectory("IxritorSxWeb");
            // Gives a connection string of the form data
            // source=<LocalAppData>\IxritorSxWeb\SettingsDb.sxt;foreign keys=true.
            return string.Format("data source={0}\\SettingsDb.sxt;foreign keys=true", applicationDataFolderInfo.FullName);
        }

        #region Connect to the local SQLite database.

        /// <summary>
        ///     Create a connection to the local SQLite database.
        /// </summary>
        /// <returns>Connection to the database.</returns>
        internal static DbConnection GetDbConnection()
        {
            // The "System.Data.SQLite" invariant name must be registered as a provider, or
            // GetFactory throws before the null check is reached.
            var factory = DbProviderFactories.GetFactory("System.Data.SQLite");
            var retVal = factory != null ? factory.CreateConnection() : new SqlConnection();
            // The connection is handed to the DbContext base with ownership, so the context
            // disposes it.
            retVal.ConnectionString = GetConnectionString();
            return retVal;
        }

        #endregion
    }
}
