/*
 * Holds the process-wide data access singleton, created once by the static constructor, together
 * with its options repository and the current project number. Init must run before any context is
 * used. It stores the database folder that both DataAccessContext and DataAccessContextPx read,
 * then ensures the installation database schema. ProjectNumber selects which P{n}.sqlite file
 * later project contexts open.
 */
using Microsoft.EntityFrameworkCore;
using System;
using FENTATIA.DataAccess.Models;

namespace FENTATIA.DataAccess
{
    public class DataAccessLayer
    {
        private static readonly DataAccessLayer _configModel;

        static DataAccessLayer()
        {
            if (_configModel == null)
                _configModel = new DataAccessLayer();
        }

        public static DataAccessLayer Instance
        {
            get { return _configModel; }
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        public DataAccessLayer()
        {
            _repoOptions = new OptionsRepository();
        }

        public int ProjectNumber { get; set; } = 0;

        /// <summary>
        /// Inizializzate, must be invoke one time at application starts.
        /// </summary>
        public void Init(string path)
        {
            DataAccessContext.DataBaseFilePath = path;
            using (var contextInst = new DataAccessContext())
            {
                // Runs before the schema is ensured, on the same installation database file.
                contextInst.Database.ExecuteSqlRaw("PRAGMA user_version = 3");
                contextInst.MigrateAndSetAutodetectChanges(false, true);
            }
        }
        /// <summary>
        /// Repository available for DbOptions
        /// </summary>
        public OptionsRepository RepoOptions { get { return _repoOptions; } }
        private OptionsRepository _repoOptions;
 
        /// <summary>
        /// Close connection. Be carefully!
        /// </summary>
        public void CloseConnection()
        {
            // Only forces a garbage collection and waits for finalizers; it closes no connection
            // itself, so contexts still alive stay open.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }      
    }

    public class DataAccessSettings
    {
        public int SchemaRevision { get; set; }
        public DateTime DataBaseCreateTimestamp { get; set; }
    }
}
