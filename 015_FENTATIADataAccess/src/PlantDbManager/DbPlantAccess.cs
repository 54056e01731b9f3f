/*
 * Gives lazy singleton access, through IDbDriverEditorAccess, to the plant database file
 * AllaNia.db. Setup must come first: it stores the folder, builds the connection and calls
 * Connect. Open and Close then forward to that connection and record the state in IsOpen. Calling
 * Open or Close before Setup finds DbConnection null. Tests can swap the file helper through
 * SetTestingInstance.
 */
using System;
using System.IO;
using System.Reflection;
using FENTATIA.DataAccess.DriverEditorEngine.Data;
using FENTATIA.DataAccess.PlantDbManager.Helpers;

namespace FENTATIA.DataAccess.PlantDbManager
{
    /// <summary>
    /// Singleton access to the plant database AllaNia.db, which must already exist in the folder
    /// given to Setup.
    /// </summary>
    public class DbPlantAccess : IDbDriverEditorAccess
    {
        #region Constants
        private const string DB_MAIN_NAME = @"AllaNia.db";
        /// <summary>
        /// With folder C:\data the string is Data Source=C:\data\AllaNia.db;Version=3;.
        /// </summary>
        private const string CONN_STRING_FORMAT = @"Data Source={0};Version=3;";
        #endregion
        #region Properties
        public DbConnection DbConnection { get; set; }
        private static DbPlantAccess _instance;
        private string _dbPath;
        #endregion Properties

        #region Constructors
        public static IDbDriverEditorAccess Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new DbPlantAccess();
                }
                return _instance;
            }
        }

        private DbPlantAccess() { }

        // Testing singleton instances replace methods.
        internal static void SetTestingInstance(IFileHelper newInstance)
        {
            _fileHelper = newInstance;
        }
        #endregion Constructors

        // This is specifically for easy testing as the File functions are static classes and could not be mocked directly.
        private static IFileHelper _fileHelper;
        /// <summary>
        /// Creates the default FileHelper on first use unless a test instance was set.
        /// </summary>
        private static IFileHelper FileHelper
        {
            get
            {
                if (_fileHelper == null)
                {
                    _fileHelper = new FileHelper(null);
                }
                return _fileHelper;
            }
        }

        #region Methods
        /// <summary>
        /// Throws FileNotFoundException before any connection is made, so a failed Setup keeps any
        /// previous DbConnection while _dbPath already holds the new folder.
        /// </summary>
        public IDbDriverEditorAccess Setup(string path)
        {
            _dbPath = path;
            var dbpath = Path.Combine(path, DB_MAIN_NAME);
            var location = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);

            if (!File.Exists(dbpath))
            {
                throw new FileNotFoundException(@"File not exists", dbpath);
            }

            var connString = string.Format(CONN_STRING_FORMAT, dbpath);
            DbConnection = new DbConnection();
            DbConnection.Connect(connString);

            return this;
        }

        /// <summary>
        /// Reflects only calls to Open and Close on this class, and callers can also set it
        /// directly.
        /// </summary>
        public Boolean IsOpen { get; set; }

        public IDbDriverEditorAccess Open()
        {
            DbConnection.Open();
            IsOpen = true;
            return this;
        }

        public IDbDriverEditorAccess Close()
        {
            DbConnection.Close();
            IsOpen = false;
            return this;
        }

        public IDbConnection GetDbConnection()
        {
            return DbConnection;
        }

        /// <summary>
        /// Returns "" before Setup; otherwise it joins with a backslash, so C:\data gives
        /// C:\data\AllaNia.db, the same file Setup opened on Windows.
        /// </summary>
        public String GetDbFilePath()
        {
            if (String.IsNullOrEmpty(_dbPath))
                return String.Empty;

            return _dbPath + @"\" + DB_MAIN_NAME;
        }
        #endregion
    }
}
