using System;
using System.Data;
using System.Data.SQLite;
using FENTATIA.DataAccess.Strategies;

namespace FENTATIA.DataAccess.Migrations.Strategies.v3
{
    class VersionMigrator : IVersionMigrator
    {
        private SQLiteConnection _connection;
        private DataSet _dataSet = new DataSet();
        private DataTable _dataTable = new DataTable();


        public void Setup(string dbPath)
        {
            _connection = new SQLiteConnection(GetConnectionString(dbPath));
        }

        private int GetCurrentSchemaVersion()
        {
            var oCmd = _connection.CreateCommand();
            oCmd.CommandText = "PRAGMA user_version";

            return Convert.ToInt32(oCmd.ExecuteScalar());
        }

        private void SetCurrentSchemaVersion(int version)
        {
            var oCmd = _connection.CreateCommand();
            oCmd.CommandText = string.Format("PRAGMA user_version = {0}", version);
            oCmd.ExecuteNonQuery();
        }


        /// <summary>
        /// Version 3
        /// </summary>
        private void MoveFrom2To3()
        {
            try
            {
                using (SQLiteCommand cmd = _connection.CreateCommand())
                {
                    // Only the Discriminator changes and the value columns are left alone; when no
                    // row matches, the update still succeeds and the version moves to 3.
                    cmd.CommandText = @"UPDATE ""DbConfigurationSettingsAssets"" SET ""Discriminator"" = ""DbConfigurationSettingsAssetString"" WHERE AssetName = ""AssetDisasterRecoveryScheduleDateTime"";";
                    cmd.ExecuteNonQuery();
                }
            }
            catch
            {
                return;
            }

            // The version is bumped to 3 only when the update succeeded; otherwise it stays at 2
            // so the migration runs again next time.
            SetCurrentSchemaVersion(3);
        }


        public void Execute()
        {
            _connection.Open();


            var version = GetCurrentSchemaVersion();
            // Only exactly 2 qualifies: a file at 0 or 1 is left unchanged here, and one at 3 or
            // more is skipped, so a second run does nothing.
            if (version == 2)
            {
                MoveFrom2To3();
            }

            _connection.Close();
        }

        private static string GetConnectionString(string dbPath)
        {
            // dbPath is a folder; the file name is appended after a backslash, and foreign keys
            // are enforced on this connection.
            return $"data source={dbPath}\\InstallationDb.sqlite;foreign keys=true";
        }
    }
}
