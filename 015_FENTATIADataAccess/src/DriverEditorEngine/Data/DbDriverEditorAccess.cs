using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using FENTATIA.DataAccess.DriverEditorEngine.Helpers;

namespace FENTATIA.DataAccess.DriverEditorEngine.Data
{
    public class DbDriverEditorAccess : IDbDriverEditorAccess
    {
        private const string DB_MAIN_NAME = "EWdrveditor.db";

        private const string CONN_STRING_FORMAT = "Data Source={0};Version=3;";

        private string _dbPath;       
        private static DbDriverEditorAccess _instance = null;
        private static IFileHelper _fileHelper;
        public DbConnection DbConnection { get; set; }
        /// <summary>
        /// Created lazily on first access, and every later call returns the same object. So Setup
        /// on it replaces the connection for all users.
        /// </summary>
        public static DbDriverEditorAccess Instance
        {
            get
            {
                if (_instance is null)
                    _instance = new DbDriverEditorAccess();
                return _instance;
            }
        }

        /// <summary>
        /// constructor is private, because this is a singleton class
        /// </summary>
        private DbDriverEditorAccess()
        {
        }

        /// <summary>
        /// This method exists only for allow testing.
        /// </summary>
        /// <param name="newInstance"></param>
        internal static void SetTestingInstance(IFileHelper newInstance)
        {
            _fileHelper = newInstance;
        }

        /// <summary>
        /// Uses the helper given to SetTestingInstance when there is one; otherwise it creates a
        /// FileHelper on first use and keeps it.
        /// </summary>
        private static IFileHelper FileHelper
        {
            get
            {
                if (_fileHelper is null)
                    _fileHelper = new FileHelper(null);

                return _fileHelper;
            }
        }

        /// <summary>
        /// The folder is stored before the existence check, so a missing file throws
        /// FileNotFoundException after only _dbPath has changed. The connection string is Data
        /// Source= followed by the combined file path and ;Version=3;.
        /// </summary>
        public IDbDriverEditorAccess Setup(string path)
        {
            _dbPath = path;

            string dbPath = Path.Combine(path, DB_MAIN_NAME);
            if (FileHelper.Exists(dbPath) == false)
                throw new FileNotFoundException("File not exists", dbPath); ;

            string ConnString = string.Format(CONN_STRING_FORMAT, dbPath);

            DbConnection = new DbConnection();
            DbConnection.Connect(ConnString);
            // A new connection starts closed, also when an earlier one was open.
            IsOpen = false;

            return this;
        }

        public bool IsOpen { get; set; }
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
        /// le todos os registros da tabela atual e copia para outro driver. "IdDriver" não é atualizado automaticamente, deve ser passado no parâmetro newDriverData
        /// </summary>
        /// <param name="db">deve ser o db do driver atual</param>       
        /// <returns></returns>
        public bool DriverDbClone(DbConnection db, long iddriver, ObjectModel.ModbusDriverEditor.Models.DriverItem newDriverData)
        {
            bool hadError = false;
            List<string> columns = new List<string>();

            try
            {                
                // For each table: read the columns, delete any rows already under the new driver
                // id, then insert copies of the source driver's rows.
                foreach (string tableName in DbTablesName.GetTables())
                {
                    db.CommandText = "PRAGMA table_info('" + tableName + "')";
                    using (IDataReader columnsreader = db.CommandExecuteReader())
                    {
                        // The first Read consumes the first table_info row, which describes the
                        // first column, so only the columns after it enter the list. A table for
                        // which table_info returns no rows is skipped.
                        if (columnsreader.Read() == true)
                        {
                            columns.Clear();
                            while (columnsreader.Read() == true)
                            {
                                columns.Add((string)columnsreader["name"]);
                            }
                            // Closed here rather than at the end of the using block, because the
                            // same command object runs the next statement.
                            columnsreader.Close();

                            string sColumns = string.Join(", ", columns.ToArray());
                            // Example: with columns iddriver, name, notes and a new id of 7, the
                            // select list becomes 7, name, notes. Each copied row gets the new
                            // driver id, while the insert list keeps the real column names.
                            string svalues = sColumns.Replace("iddriver", newDriverData.IdDriver.ToString());

                            db.CommandText =
                                $"DELETE FROM {tableName} WHERE iddriver = {newDriverData.IdDriver};" +
                                    $"INSERT INTO {tableName} ({sColumns}) SELECT {svalues} FROM {tableName} " +
                                    $"WHERE iddriver = {iddriver};";

                            db.CommandExecuteNonQuery();

                            // customização para o nome do driver, versão e lock/unlock
                            if (tableName == DbTablesName.EwDriverList)
                            {
                                db.CommandText =
                                    $"UPDATE {DbTablesName.EwDriverList} SET " +
                                    $"name = @name," +
                                    $"locked = {(newDriverData.IsLocked ? 1 : 0)}," +
                                    $"driverversion = @driverversion," +
                                    $"notes = @notes," +
                                    $"driverstatus = {(int)newDriverData.DriverStatus}, " +
                                    $"driverdate = {newDriverData.DriverDate}, " +
                                    $"protocol = {(int)newDriverData.Protocol}, " +
                                    $"porttype = {(int)newDriverData.PortType} " +
                                    $"WHERE iddriver = {newDriverData.IdDriver};";
                                db.CommandParameters.AddWithValue("@name", $"{newDriverData.Name}");
                                db.CommandParameters.AddWithValue("@driverversion", $"{newDriverData.Version}");
                                db.CommandParameters.AddWithValue("@notes", $"{newDriverData.Notes}");

                                db.CommandExecuteNonQuery();
                                // Cleared so these parameters do not stay on the shared command
                                // for the next table.
                                db.CommandParameters.Clear();
                            }
                        }
                    }
                }               
            }
            catch (Exception e)
            {
                hadError = true;
                // A failure stops the remaining tables, and statements already run are not undone
                // here. A caller that wants all-or-nothing needs a transaction around the call.
                Console.WriteLine(e.Message + ": " + db.CommandText);
            }

            return hadError == false;
        }

        /// <summary>
        /// Return the database path
        /// </summary>
        /// <returns></returns>
        public string GetDbFilePath()
        {
            // Returns empty before Setup. Otherwise it joins the stored folder and the file name
            // with a backslash.
            if (string.IsNullOrEmpty(_dbPath))
                return string.Empty;

            return _dbPath + "\\" + DB_MAIN_NAME;
        }

        /// <summary>
        /// do not change FromDB
        /// </summary>
        /// <param name="ToDb">deve ser o db mais recente do driver</param>
        /// <param name="FromDb"></param>
        /// <param name="iddriverhash"></param>
        /// <returns></returns>
        protected bool DriverDbCopy(DbConnection ToDb, string FromDb, string driverHash)
        {
            bool hadError = false;

            // Attaches the source file under the alias FromDb before the try block, so a failure
            // here throws to the caller instead of returning false.
            ToDb.CommandText = "ATTACH @fromdb AS FromDb;";
            ToDb.CommandParameters.AddWithValue("@fromdb", $"{FromDb}");
            ToDb.CommandExecuteNonQuery();
            ToDb.CommandParameters.Clear();

            List<string> columns = new List<string>();

            try
            {
                foreach (string tableName in DbTablesName.GetTables())
                {
                    ToDb.CommandText = "PRAGMA table_info('" + tableName + "')";
                    using (IDataReader columnsreader = ToDb.CommandExecuteReader())
                    {
                        if (columnsreader.Read() == true)
                        {
                            columns.Clear();
                            while (columnsreader.Read() == true)
                            {
                                columns.Add((string)columnsreader["name"]);
                            }
                            columnsreader.Close();

                            string scolumns = string.Join(", ", columns.ToArray());

                            // Rows are matched by iddrvhash rather than driver id. They are copied
                            // with unchanged values from FromDb into main, replacing the target's
                            // rows for that hash.
                            ToDb.CommandText =
                                $"DELETE FROM main.{tableName} WHERE iddrvhash = @driverhash;" +
                                $"INSERT INTO main.{tableName} ({scolumns}) SELECT {scolumns} FROM FromDb.{tableName} " +
                                $"WHERE iddrvhash = @driverhash;";
                            ToDb.CommandParameters.AddWithValue("@driverhash", $"{driverHash}");
                            ToDb.CommandExecuteNonQuery();
                            ToDb.CommandParameters.Clear();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                hadError = true;
                Console.WriteLine(e.Message + ": " + ToDb.CommandText);
            }
            finally
            {
                // Runs on success and failure alike. It clears any parameter left by a failed
                // statement and detaches FromDb, so a later call can attach it again.
                ToDb.CommandParameters.Clear();
                ToDb.CommandText = "DETACH FromDb;";
                ToDb.CommandExecuteNonQuery();
            }

            return hadError == false;
        }
    }
}
