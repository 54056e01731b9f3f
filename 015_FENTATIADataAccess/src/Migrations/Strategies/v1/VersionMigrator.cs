using System;
using System.Data;
using System.Data.SQLite;
using FENTATIA.DataAccess.Strategies;

namespace FENTATIA.DataAccess.Migrations.Strategies.v1
{
    class VersionMigrator : IVersionMigrator
    {
        /// <summary>
        /// Created by Setup and left closed; Execute opens and closes it, so Setup must be called
        /// before Execute or Open is called on null.
        /// </summary>
        private SQLiteConnection _connection;
        private DataSet _dataSet = new DataSet();
        private DataTable _dataTable = new DataTable();


        /// <summary>
        /// Only builds the connection from the folder path; nothing touches the file until Execute
        /// opens it.
        /// </summary>
        public void Setup(string dbPath)
        {
            _connection = new SQLiteConnection(GetConnectionString(dbPath));
        }

        /// <summary>
        /// SQLite keeps user_version as an integer in the database header, 0 for a file that never
        /// set it, so a new or never-migrated database reads as version 0; ExecuteScalar returns it
        /// as a long, narrowed here to int.
        /// </summary>
        private int GetCurrentSchemaVersion()
        {
            var oCmd = _connection.CreateCommand();
            oCmd.CommandText = "PRAGMA user_version";

            return Convert.ToInt32(oCmd.ExecuteScalar());
        }

        /// <summary>
        /// The value goes into the header at once, so the next GetCurrentSchemaVersion, in this run
        /// or a later Execute, sees it; the SQL text is built from an int, so it holds just that
        /// number.
        /// </summary>
        private void SetCurrentSchemaVersion(int version)
        {
            var oCmd = _connection.CreateCommand();
            oCmd.CommandText = string.Format("PRAGMA user_version = {0}", version);
            oCmd.ExecuteNonQuery();
        }

        /// <summary>
        /// SQLite gives no separate error code for a column that already exists, so the test
        /// matches this phrase anywhere in the message, ignoring case; any other SQLiteException
        /// fails the filter below and falls to the outer catch.
        /// </summary>
        private static bool IsDuplicateColumn(SQLiteException ex)
        {
            return ex.Message.IndexOf("duplicate column name", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        #region Migrations

        /// <summary>
        /// Version 1
        /// </summary>
        private void MoveFrom0To1()
        {
            // A column that already exists is skipped and the others are still added. Any other
            // failure (an InstallationDb without the DbOptionAssets table, which the options
            // context keeps in P{n}.sqlite) is swallowed, and the version is still bumped to 1,
            // so the database moves on instead of stopping.
            try
            {
                // Disposed at the end of the block; the same command object is reused for every
                // statement below.
                using (SQLiteCommand cmd = _connection.CreateCommand())
                {
                    // All seven ALTERs go in one command text, but each runs on its own, in order.
                    // One that fails on a duplicate column does not stop the ones after it.
                    cmd.CommandText = @"ALTER TABLE ""DbOptionAssets"" ADD COLUMN ""ValueDateTimeMin"" datetime null;";
                    cmd.CommandText += @"ALTER TABLE ""DbOptionAssets"" ADD COLUMN ""ValueDateTimeMax"" datetime null;";
                    cmd.CommandText += @"ALTER TABLE ""DbOptionAssets"" ADD COLUMN ""ValueDoubleMin"" float null;";
                    cmd.CommandText += @"ALTER TABLE ""DbOptionAssets"" ADD COLUMN ""ValueDoubleMax"" float null;";
                    // The trailing spaces on this and the next two lines leave whitespace after
                    // the last semicolon, which the blank check below drops.
                    cmd.CommandText += @"ALTER TABLE ""DbOptionAssets"" ADD COLUMN ""ValueIntMin"" int null; ";
                    cmd.CommandText += @"ALTER TABLE ""DbOptionAssets"" ADD COLUMN ""ValueIntMax"" int null; ";
                    cmd.CommandText += @"ALTER TABLE ""DbOptionAssets"" ADD COLUMN ""Symbol"" text null; ";

                    // Splitting on every ';' works only because no statement holds a semicolon
                    // inside a quoted name; seven statements give eight pieces, the last being the
                    // single space after the final semicolon.
                    var statements = cmd.CommandText.Split(';');
                    foreach (var statement in statements)
                    {
                        // Drops that trailing piece, so no empty command is sent.
                        if (string.IsNullOrWhiteSpace(statement))
                            continue;

                        // Split removed the terminator, so it is put back; overwriting CommandText
                        // each pass does no harm because the full text was already copied into
                        // statements.
                        cmd.CommandText = statement + ";";
                        try
                        {
                            // A non-duplicate error leaves the loop at once, so later columns are
                            // not tried while columns already added stay in the table.
                            cmd.ExecuteNonQuery();
                        }
                        catch (SQLiteException ex) when (IsDuplicateColumn(ex))
                        {
                            // the column was already added. go on
                        }
                    }
                }
            }
            catch
            {
                // go on
            }

            // Outside the try, so an error while writing the version is not swallowed and
            // propagates out of Execute.
            SetCurrentSchemaVersion(1);
        }

        /// <summary>
        /// Version 2
        /// </summary>
        private void MoveFrom1To2()
        {
            // Any exception from creating or running the batch is caught below and ends the method
            // without touching the version.
            try
            {
                using (SQLiteCommand cmd = _connection.CreateCommand())
                {
                    // Every UPDATE is appended into one text and run by one ExecuteNonQuery; each
                    // matches AvailableDisplay rows of Options.CarParkDisplayModule by one integer
                    // ValueInt, clears the integer columns and turns the row into a string asset
                    // with a fixed code. It relies on ValueIntMin and ValueIntMax from step one:
                    // if they are missing, the batch fails and the version stays 1.
                    cmd.CommandText = @"UPDATE DbOptionAssets SET ValueInt = NULL, ValueIntMin = NULL, ValueIntMax = NULL, Discriminator = ""DbOptionAssetString"", ValueString = ""CP2"" WHERE Name = ""AvailableDisplay"" AND SystemName = ""Options.CarParkDisplayModule"" AND ValueInt = 65535;";
                    // No transaction is opened here, so statements before a failing one keep their
                    // changes. A converted row has ValueInt NULL and is not matched again: a row
                    // with ValueInt = 5 becomes SBPDISAT once, and a rerun of the same UPDATE
                    // finds nothing.
                    cmd.CommandText += @"UPDATE DbOptionAssets SET ValueInt = NULL, ValueIntMin = NULL, ValueIntMax = NULL, Discriminator = ""DbOptionAssetString"", ValueString = ""SBPDISA"" WHERE Name = ""AvailableDisplay"" AND SystemName = ""Options.CarParkDisplayModule"" AND ValueInt = 1;";
                    cmd.CommandText += @"UPDATE DbOptionAssets SET ValueInt = NULL, ValueIntMin = NULL, ValueIntMax = NULL, Discriminator = ""DbOptionAssetString"", ValueString = ""SBPDISAT"" WHERE Name = ""AvailableDisplay"" AND SystemName = ""Options.CarParkDisplayModule"" AND ValueInt = 5;";
                    cmd.CommandText += @"UPDATE DbOptionAssets SET ValueInt = NULL, ValueIntMin = NULL, ValueIntMax = NULL, Discriminator = ""DbOptionAssetString"", ValueString = ""SBPDISALH"" WHERE Name = ""AvailableDisplay"" AND SystemName = ""Options.CarParkDisplayModule"" AND ValueInt = 18;";
                    cmd.CommandText += @"UPDATE DbOptionAssets SET ValueInt = NULL, ValueIntMin = NULL, ValueIntMax = NULL, Discriminator = ""DbOptionAssetString"", ValueString = ""SBPDISALHT"" WHERE Name = ""AvailableDisplay"" AND SystemName = ""Options.CarParkDisplayModule"" AND ValueInt = 22;";
                    cmd.CommandText += @"UPDATE DbOptionAssets SET ValueInt = NULL, ValueIntMin = NULL, ValueIntMax = NULL, Discriminator = ""DbOptionAssetString"", ValueString = ""SBPDISARH"" WHERE Name = ""AvailableDisplay"" AND SystemName = ""Options.CarParkDisplayModule"" AND ValueInt = 9;";
                    cmd.CommandText += @"UPDATE DbOptionAssets SET ValueInt = NULL, ValueIntMin = NULL, ValueIntMax = NULL, Discriminator = ""DbOptionAssetString"", ValueString = ""SBPDISARHT"" WHERE Name = ""AvailableDisplay"" AND SystemName = ""Options.CarParkDisplayModule"" AND ValueInt = 13;";
                    cmd.CommandText += @"UPDATE DbOptionAssets SET ValueInt = NULL, ValueIntMin = NULL, ValueIntMax = NULL, Discriminator = ""DbOptionAssetString"", ValueString = ""SBPDIS2"" WHERE Name = ""AvailableDisplay"" AND SystemName = ""Options.CarParkDisplayModule"" AND ValueInt = 64;";
                    cmd.CommandText += @"UPDATE DbOptionAssets SET ValueInt = NULL, ValueIntMin = NULL, ValueIntMax = NULL, Discriminator = ""DbOptionAssetString"", ValueString = ""SBPDIS2T"" WHERE Name = ""AvailableDisplay"" AND SystemName = ""Options.CarParkDisplayModule"" AND ValueInt = 68;";
                    cmd.CommandText += @"UPDATE DbOptionAssets SET ValueInt = NULL, ValueIntMin = NULL, ValueIntMax = NULL, Discriminator = ""DbOptionAssetString"", ValueString = ""SBPDIS2AL"" WHERE Name = ""AvailableDisplay"" AND SystemName = ""Options.CarParkDisplayModule"" AND ValueInt = 66;";
                    cmd.CommandText += @"UPDATE DbOptionAssets SET ValueInt = NULL, ValueIntMin = NULL, ValueIntMax = NULL, Discriminator = ""DbOptionAssetString"", ValueString = ""SBPDIS2ALT"" WHERE Name = ""AvailableDisplay"" AND SystemName = ""Options.CarParkDisplayModule"" AND ValueInt = 70;";
                    cmd.CommandText += @"UPDATE DbOptionAssets SET ValueInt = NULL, ValueIntMin = NULL, ValueIntMax = NULL, Discriminator = ""DbOptionAssetString"", ValueString = ""SBPDIS2AR"" WHERE Name = ""AvailableDisplay"" AND SystemName = ""Options.CarParkDisplayModule"" AND ValueInt = 65;";
                    cmd.CommandText += @"UPDATE DbOptionAssets SET ValueInt = NULL, ValueIntMin = NULL, ValueIntMax = NULL, Discriminator = ""DbOptionAssetString"", ValueString = ""SBPDIS2ART"" WHERE Name = ""AvailableDisplay"" AND SystemName = ""Options.CarParkDisplayModule"" AND ValueInt = 69;";
                    cmd.CommandText += @"UPDATE DbOptionAssets SET ValueInt = NULL, ValueIntMin = NULL, ValueIntMax = NULL, Discriminator = ""DbOptionAssetString"", ValueString = ""SBPDIS2ARH"" WHERE Name = ""AvailableDisplay"" AND SystemName = ""Options.CarParkDisplayModule"" AND ValueInt = 73;";
                    cmd.CommandText += @"UPDATE DbOptionAssets SET ValueInt = NULL, ValueIntMin = NULL, ValueIntMax = NULL, Discriminator = ""DbOptionAssetString"", ValueString = ""SBPDIS3"" WHERE Name = ""AvailableDisplay"" AND SystemName = ""Options.CarParkDisplayModule"" AND ValueInt = 128;";
                    cmd.CommandText += @"UPDATE DbOptionAssets SET ValueInt = NULL, ValueIntMin = NULL, ValueIntMax = NULL, Discriminator = ""DbOptionAssetString"", ValueString = ""SBPDIS3T"" WHERE Name = ""AvailableDisplay"" AND SystemName = ""Options.CarParkDisplayModule"" AND ValueInt = 132;";
                    cmd.CommandText += @"UPDATE DbOptionAssets SET ValueInt = NULL, ValueIntMin = NULL, ValueIntMax = NULL, Discriminator = ""DbOptionAssetString"", ValueString = ""SBPDIS3AL"" WHERE Name = ""AvailableDisplay"" AND SystemName = ""Options.CarParkDisplayModule"" AND ValueInt = 130;";
                    cmd.CommandText += @"UPDATE DbOptionAssets SET ValueInt = NULL, ValueIntMin = NULL, ValueIntMax = NULL, Discriminator = ""DbOptionAssetString"", ValueString = ""SBPDIS3ALT"" WHERE Name = ""AvailableDisplay"" AND SystemName = ""Options.CarParkDisplayModule"" AND ValueInt = 134;";
                    cmd.CommandText += @"UPDATE DbOptionAssets SET ValueInt = NULL, ValueIntMin = NULL, ValueIntMax = NULL, Discriminator = ""DbOptionAssetString"", ValueString = ""SBPDIS3AR"" WHERE Name = ""AvailableDisplay"" AND SystemName = ""Options.CarParkDisplayModule"" AND ValueInt = 129;";
                    cmd.CommandText += @"UPDATE DbOptionAssets SET ValueInt = NULL, ValueIntMin = NULL, ValueIntMax = NULL, Discriminator = ""DbOptionAssetString"", ValueString = ""SBPDIS3ART"" WHERE Name = ""AvailableDisplay"" AND SystemName = ""Options.CarParkDisplayModule"" AND ValueInt = 133;";
                    cmd.CommandText += @"UPDATE DbOptionAssets SET ValueInt = NULL, ValueIntMin = NULL, ValueIntMax = NULL, Discriminator = ""DbOptionAssetString"", ValueString = ""SBPDIS1ARH"" WHERE Name = ""AvailableDisplay"" AND SystemName = ""Options.CarParkDisplayModule"" AND ValueInt = 41;";
                    cmd.CommandText += @"UPDATE DbOptionAssets SET ValueInt = NULL, ValueIntMin = NULL, ValueIntMax = NULL, Discriminator = ""DbOptionAssetString"", ValueString = ""SBPDIS1ARHT"" WHERE Name = ""AvailableDisplay"" AND SystemName = ""Options.CarParkDisplayModule"" AND ValueInt = 45;";
                    cmd.CommandText += @"UPDATE DbOptionAssets SET ValueInt = NULL, ValueIntMin = NULL, ValueIntMax = NULL, Discriminator = ""DbOptionAssetString"", ValueString = ""SBPDIS1ALH"" WHERE Name = ""AvailableDisplay"" AND SystemName = ""Options.CarParkDisplayModule"" AND ValueInt = 50;";
                    cmd.CommandText += @"UPDATE DbOptionAssets SET ValueInt = NULL, ValueIntMin = NULL, ValueIntMax = NULL, Discriminator = ""DbOptionAssetString"", ValueString = ""SBPDIS1ALHT"" WHERE Name = ""AvailableDisplay"" AND SystemName = ""Options.CarParkDisplayModule"" AND ValueInt = 54;";
                    cmd.CommandText += @"UPDATE DbOptionAssets SET ValueInt = NULL, ValueIntMin = NULL, ValueIntMax = NULL, Discriminator = ""DbOptionAssetString"", ValueString = ""SBPDIS4"" WHERE Name = ""AvailableDisplay"" AND SystemName = ""Options.CarParkDisplayModule"" AND ValueInt = 256;";
                    cmd.CommandText += @"UPDATE DbOptionAssets SET ValueInt = NULL, ValueIntMin = NULL, ValueIntMax = NULL, Discriminator = ""DbOptionAssetString"", ValueString = ""SBPDIS4T"" WHERE Name = ""AvailableDisplay"" AND SystemName = ""Options.CarParkDisplayModule"" AND ValueInt = 260;";
                    cmd.CommandText += @"UPDATE DbOptionAssets SET ValueInt = NULL, ValueIntMin = NULL, ValueIntMax = NULL, Discriminator = ""DbOptionAssetString"", ValueString = ""SBPDIS9"" WHERE Name = ""AvailableDisplay"" AND SystemName = ""Options.CarParkDisplayModule"" AND ValueInt = 512;";
                    // Rows whose ValueInt matches none of these values are left as they are and
                    // stay integer assets.
                    cmd.CommandText += @"UPDATE DbOptionAssets SET ValueInt = NULL, ValueIntMin = NULL, ValueIntMax = NULL, Discriminator = ""DbOptionAssetString"", ValueString = ""SBPDIS9T"" WHERE Name = ""AvailableDisplay"" AND SystemName = ""Options.CarParkDisplayModule"" AND ValueInt = 516;";

                    // One call steps through all statements in order.
                    cmd.ExecuteNonQuery();
                }
            }
            catch
            {
                // Returning here skips SetCurrentSchemaVersion, and Execute then goes on to close
                // the connection normally.
                return;
            }

            // The version is set to 2 only when the batch ran without error, so rows left
            // unconverted are retried on a later run; a failure does not stop the load.
            SetCurrentSchemaVersion(2);
        }

        #endregion


        /// <summary>
        /// Needs Setup first. Version 0 runs both steps in one call, version 1 runs only the
        /// second, and version 2 or higher, or a negative value, does nothing. Example: a version-0
        /// file ends at 2 when the batch succeeds, or at 1 when it fails.
        /// </summary>
        public void Execute()
        {
            _connection.Open();

            var version = GetCurrentSchemaVersion();
            if (version == 0)
            {
                MoveFrom0To1();
                version = 1;
            }

            // True both for a file read as 1 and for one just moved from 0.
            if(version == 1)
            {
                MoveFrom1To2();
            }

            // Reached only when no exception escaped the steps; failures inside MoveFrom1To2 are
            // caught there, so they still get here.
            _connection.Close();
        }

        /// <summary>
        /// dbPath is a folder: "dir" gives "data source=dir\InstallationDb.sqlite;foreign
        /// keys=true", which also turns on foreign-key enforcement for this connection.
        /// </summary>
        private static string GetConnectionString(string dbPath)
        {
            return $"data source={dbPath}\\InstallationDb.sqlite;foreign keys=true";
        }
    }
}
