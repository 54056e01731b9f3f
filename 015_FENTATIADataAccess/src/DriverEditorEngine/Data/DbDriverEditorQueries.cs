/*
 * Reads and writes Modbus driver definitions in an SQLite database, one statement at a time. For
 * each statement it sets CommandText and named parameters on a connection object taken from
 * IDbDriverEditorAccess. DriverInsert writes the driver row, its options and its addresses, then
 * walks the tree of configurations, groups, labels, dependencies, subgroups, variables, rules,
 * digital warnings, bit modes, frames and super frames, each level calling the next insert method.
 * The Get methods read one level per query, and fill child lists with further queries after each
 * reader is disposed. Group names come from the per-language column picked by the language held in
 * _language. BeginTransaction, CommitTransaction and RollbackTransaction let a caller wrap a batch
 * of these calls on one connection.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using System.Data.Common;
using FENTATIA.Extensions;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Extensions;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.DataAccess.DriverEditorEngine.Extensions;

namespace FENTATIA.DataAccess.DriverEditorEngine.Data
{
    /// <summary>
    /// Keeps one access object and one language object for its whole life. Each method gets its
    /// connection from the access object, sets the command text and parameters on it, then
    /// executes. So the order of calls inside a method, such as closing a reader before the next
    /// command, matters for every method below.
    /// </summary>
    public class DbDriverEditorQueries : IDbDriverEditorQueries
    {
        /// <summary>
        /// The driver database editor
        /// </summary>
        private IDbDriverEditorAccess _driverDbEditor;

        /// <summary>
        /// The language
        /// </summary>
        protected DbLanguage _language;

        /// <summary>
        /// Initializes a new instance of the <see cref="DbDriverEditorQueries"/> class
        /// </summary>
        /// <param name="driverDbEditor">The driver database editor</param>
        /// <param name="vmucDriverLanguageId">The vmuc driver language identifier</param>
        public DbDriverEditorQueries(IDbDriverEditorAccess driverDbEditor, VmucDriverLanguageType vmucDriverLanguageId = VmucDriverLanguageType.ENGLISH)
        {
            // Stored as given with no null check, so a null access object only shows up as an
            // exception on the first query.
            _driverDbEditor = driverDbEditor;
            // The language decides which label column GroupListGet reads into a group's Name.
            // English is used when the caller passes nothing.
            _language = new DbLanguage(vmucDriverLanguageId);
        }

        /// <summary>
        /// Database language set.
        /// </summary>
        /// <param name="vmucDriverLanguageId">The Driver Vmuc language identifier.</param>
        public void DbLanguageSet(VmucDriverLanguageType vmucDriverLanguageId = VmucDriverLanguageType.ENGLISH){
            _language = null;
            // Replaces the language object. Later GroupListGet calls read names from the new
            // language's column, while groups already returned keep the names they were built
            // with.
            _language = new DbLanguage(vmucDriverLanguageId);
        }

        /// <summary>
        /// Database get language
        /// </summary>
        /// <returns>VmucDriverLanguageid</returns>
        public VmucDriverLanguageType DbLanguageGet()
        {
            // Returns the identifier held by the current language object, which is the value last
            // passed to the constructor or to DbLanguageSet.
            return _language.VmucDriverLanguageId;
        }

        /// <summary>
        /// Begins a transaction used to speed up generating drivers speeds.
        /// </summary>
        /// <returns>IDBConnection access</returns>
        public IDbConnection BeginTransaction()
        {
            // The transaction is started on the connection object returned here, and that same
            // object goes back to the caller to hand to CommitTransaction or RollbackTransaction
            // later.
            var conn = _driverDbEditor.GetDbConnection();
            // When the access object returns null, no transaction starts and null is returned. The
            // commit and rollback methods accept that null and do nothing with it.
            conn?.BeginTransaction();

            return conn;
        }

        /// <summary>
        /// Commits a transaction used to speed up generating drivers speeds.
        /// </summary>
        /// <param name="conn">The connection.</param>
        public void CommitTransaction(IDbConnection conn)
        {
            // A null connection is ignored, which matches a BeginTransaction call that got no
            // connection.
            conn?.Commit();
        }

        /// <summary>
        /// Rollbacks a transaction used to speed up generating drivers speeds.
        /// This transaction will cancell the driver genearation drivers speeds in VMU-C
        /// </summary>
        /// <param name="conn">The connection.</param>
        public void RollbackTransaction(IDbConnection conn)
        {
            // Passes the rollback to the connection. A null connection is ignored, as in
            // CommitTransaction.
            conn?.Rollback();
        }

        /// <summary>
        /// Get the main driver list
        /// </summary>
        /// <returns>A list of driver data</returns>
        public IEnumerable<DriverItem> DriverListGet()
        {
            // A HashSet drops any item that DriverItem's equality treats as equal to one already
            // added. The caller receives it as an IEnumerable with no promised order.
            var drvList = new HashSet<DriverItem>();
            // This method reads through the DbConnection property, while most other methods here
            // call GetDbConnection().
            var dbConn = _driverDbEditor.DbConnection;

            // Excludes drivers 1000 and 1001 and keeps only protocols 0, 35 and 36. Drivers with
            // ids at or below the threshold are listed only for the ELLEDOR brand. Only the two
            // usable statuses are returned. hiddenstatus repeats driverstatus under a second name.
            dbConn.CommandText = "SELECT iddrvhash,iddriver,name,brand,notes,driverversion,idtypelabel,driverstatus," +
                                 "driverdate,locked,driverstatus as hiddenstatus FROM EWdriverlist " +
                                 "WHERE iddriver NOT IN (1000, 1001) " +
                                 "AND (iddriver > 111368208384 OR (iddriver < 111368208384 AND brand = 'ELLEDOR')) " +
                                 $"AND (driverstatus == {(int)StatusCodeEnum.ReadyToUse} or driverstatus == {(int)StatusCodeEnum.ComissioningEnableWithWarnings}) " +
                                 "AND protocol IN (0, 35, 36);";

            // Each row becomes one DriverItem. Only list columns are read, so options, addresses
            // and configurations are not filled here and need DriverGeneralDataGet or the list
            // getters.
            using (var rdr = dbConn.CommandExecuteReader())
            {
                while (rdr.Read())
                {
                    // The raw iddriver value is unboxed straight to long, so the column must come
                    // back as a 64-bit integer. All other columns go through the GetAs helpers.
                    var drvItem = new DriverItem
                    {
                        DriverHash = rdr.GetAsString("iddrvhash"),
                        IdDriver = (long)rdr["iddriver"],
                        Name = rdr.GetAsString(DbColumnsName.Name),
                        Brand = rdr.GetAsString("brand"),
                        Notes = rdr.GetAsString("notes"),
                        Version = rdr.GetAsString("driverversion"),
                        IdTypeLabel = (IdTypeLabelEnum)rdr.GetAsInt("idtypelabel"),
                        DriverStatus = (StatusCodeEnum)rdr.GetAsInt("driverstatus"),
                        DriverDate = rdr.GetAsInt("driverdate"),
                        IsLocked = rdr.GetAsBool("locked"),
                        HiddenStatus = rdr.GetAsInt("hiddenstatus")
                    };

                    drvList.Add(drvItem);
                }
            }

            // With no matching rows the set is empty, never null.
            return drvList;
        }

        /// <summary>
        /// Get the main driver list in 
        /// </summary>
        /// <returns>A list of driver data</returns>
        public IEnumerable<DriverItem> DriverListEditingGet()
        {
            // Builds items with the same column mapping as DriverListGet, but with a filter meant
            // for drivers that can be opened for editing.
            var drvList = new HashSet<DriverItem>();
            var dbConn = _driverDbEditor.DbConnection;

            // Unlike DriverListGet, only ids strictly above the threshold pass, rows with locked
            // equal to 1 are dropped, and ComissioningEnable is accepted as a third status. An id
            // exactly equal to the threshold fails this test, and it also fails both branches of
            // the DriverListGet test.
            dbConn.CommandText = "SELECT iddrvhash,iddriver, name, brand, notes, driverversion,idtypelabel,driverstatus, driverdate,locked,driverstatus as hiddenstatus FROM EWdriverlist " +
                                 "WHERE iddriver NOT IN (1000, 1001) " +
                                 "AND (iddriver > 111368208384 AND locked != 1) " +
                                 "AND protocol IN (0, 35, 36) " +
                                 $"AND (driverstatus == {(int)StatusCodeEnum.ReadyToUse} or driverstatus == {(int)StatusCodeEnum.ComissioningEnableWithWarnings} " +
                                 $"or driverstatus == {(int)StatusCodeEnum.ComissioningEnable});";

            using (var rdr = dbConn.CommandExecuteReader())
            {
                while (rdr.Read())
                {
                    // The mapping is identical to DriverListGet, so a change to one list's columns
                    // usually needs the same change in the other.
                    var drvItem = new DriverItem
                    {
                        DriverHash = rdr.GetAsString("iddrvhash"),
                        IdDriver = (long)rdr["iddriver"],
                        Name = rdr.GetAsString(DbColumnsName.Name),
                        Brand = rdr.GetAsString("brand"),
                        Notes = rdr.GetAsString("notes"),
                        Version = rdr.GetAsString("driverversion"),
                        IdTypeLabel = (IdTypeLabelEnum)rdr.GetAsInt("idtypelabel"),
                        DriverStatus = (StatusCodeEnum)rdr.GetAsInt("driverstatus"),
                        DriverDate = rdr.GetAsInt("driverdate"),
                        IsLocked = rdr.GetAsBool("locked"),
                        HiddenStatus = rdr.GetAsInt("hiddenstatus")
                    };

                    drvList.Add(drvItem);
                }
            }

            // With no matching rows the set is empty, never null.
            return drvList;
        }

        /// <summary>
        /// Checks if a driver exists
        /// </summary>
        /// <param name="driverHash">The driver's hash</param>
        /// <returns>Bool result</returns>
        public bool DriverExists(string driverHash)
        {
            // Runs the full DriverGeneralDataGet lookup, so up to three queries. A driver exists
            // when a row in EWdriverlist has this hash, whatever its status or lock state, even
            // when the list queries above would hide it.
            var drv = DriverGeneralDataGet(driverHash);

            if (drv == null)
                return false;

            return true;
        }

        /// <summary>
        /// enum used to indicate the version of a driver
        /// </summary>
        public enum DriverVersionCheckEnum
        {
            /// <summary>
            /// Stored version text equals the incoming text exactly.
            /// </summary>
            Same,
            /// <summary>
            /// No stored driver has the incoming hash.
            /// </summary>
            New,
            /// <summary>
            /// The texts differ, and either the stored number is not greater or one of the versions
            /// does not parse as a number.
            /// </summary>
            Different,
            /// <summary>
            /// The stored version parses as a greater number than the incoming one.
            /// </summary>
            Previous
        }

        /// <summary>
        /// Deletes a driver
        /// </summary>
        /// <param name="driverHash">Hash of the driver</param>
        /// <returns>Bool result</returns>
        public bool DriverDelete(string driverHash)
        {
            // Becomes true only when a delete reports a negative count. The method returns its
            // negation, so true means success.
            var bResult = false;
            var dbConn = _driverDbEditor.GetDbConnection();
            // Every table named by DbTablesName.GetTables is tried in the order returned, so the
            // driver's rows are removed from each listed table that exists.
            var tableList = DbTablesName.GetTables();
            foreach (var table in tableList)
            {
                // Looks the table up in sqlite_master first, so a listed table that is missing
                // from this database file is skipped instead of making the DELETE fail.
                dbConn.CommandText = "SELECT name FROM sqlite_master WHERE type = 'table' AND name = '" + table + "'";
                using (var rdr = dbConn.CommandExecuteReader())
                {
                    if (rdr.Read())
                    {
                        // The reader is closed before the DELETE so that the same connection runs
                        // the next command with no reader still open on it.
                        rdr.Close();
                        dbConn.CommandText = "DELETE FROM " + table + " WHERE iddrvhash = @iddrvhash;";
                        dbConn.CommandParameters.AddWithValue("@iddrvhash", driverHash);
                        // Zero deleted rows is not an error, so a table with no rows for this hash
                        // still counts as success. A negative count stops the loop and leaves
                        // later tables untouched: with tables A, B and C where B reports -1, rows
                        // in A are gone, C is untouched, and the method returns false.
                        if (dbConn.CommandExecuteNonQuery() < 0)
                        {
                            bResult = true;
                            break;
                        }
                    }
                }
            }
            // True when every existing table's delete returned zero or more.
            return !bResult;
        }

        /// <summary>
        /// Deletes a driver
        /// </summary>
        /// <param name="driverId">Driver id</param>
        /// <returns>Bool result</returns>
        public bool DriverDelete(long driverId)
        {
            var bResult = false;
            var dbConn = _driverDbEditor.GetDbConnection();
            var tableList = DbTablesName.GetTables();
            foreach (var table in tableList)
            {
                // Same existence check as the hash overload, so a listed table that does not exist
                // is skipped.
                dbConn.CommandText = "SELECT name FROM sqlite_master WHERE type = 'table' AND name = '" + table + "'";
                using (var rdr = dbConn.CommandExecuteReader())
                {
                    if (rdr.Read())
                    {
                        // Closed before the DELETE for the same reason as in the hash overload.
                        rdr.Close();
                        // Matches by iddriver instead of hash, so every stored row with this id is
                        // removed whatever hash it has. The id is written into the SQL text as a
                        // quoted literal, not as a parameter.
                        dbConn.CommandText = "DELETE FROM " + table + " WHERE iddriver = '" + driverId + "';";
                        if (dbConn.CommandExecuteNonQuery() < 0)
                        {
                            bResult = true;
                            break;
                        }
                    }
                }
            }
            // True when no delete reported a negative count, as in the hash overload.
            return !bResult;
        }

        /// <summary>
        /// Verifies driver version in database
        /// </summary>
        /// <param name="drv">driver to insert</param>
        /// <param name="currentVersion">Resultant with the version version</param>
        /// <returns>Enum with result</returns>
        public DriverVersionCheckEnum DriverVerifyVersion(DriverItem drv, out string currentVersion)
        {
            // Get driver data from db
            currentVersion = "";
            // Looks the stored driver up by the incoming hash, so versions are compared only
            // between rows with the same hash, not between rows with the same driver id.
            var drvDb = DriverGeneralDataGet(drv.DriverHash);
            if (drvDb == null)
            {// New driver
                // currentVersion stays empty for a new driver, so the caller has no stored version
                // to show.
                return DriverVersionCheckEnum.New;
            }
            
            // The stored text is reported whatever the result is, so the caller can show it next
            // to the incoming version.
            currentVersion = drvDb.Version;

            // The numeric check runs only when both versions parse as invariant-culture floats. The
            // comparison is numeric, so stored "2.0" against incoming "1.9" gives Previous.
            if (float.TryParse(drvDb.Version, NumberStyles.Float, CultureInfo.InvariantCulture, out var dbVersion) &&
                float.TryParse(drv.Version, NumberStyles.Float, CultureInfo.InvariantCulture, out var newVersion) &&
                dbVersion > newVersion)
            {// Lower version
                return DriverVersionCheckEnum.Previous;
            }

            // Reached when the numbers are equal, the incoming one is higher or either does not
            // parse, so this compares the text. Stored "1.10" and incoming "1.1" both parse as
            // 1.1f, which gives Different, not Previous. Incoming "1.2" against stored "1.1" also
            // gives Different.
            if (drvDb.Version != drv.Version)
            {// Different versions
                return DriverVersionCheckEnum.Different;
            }
            // The texts match exactly. "1.0" against "1.0" gives Same, while "1.0" against "1"
            // parses equal but differs as text and gives Different.
            return DriverVersionCheckEnum.Same;
        }

        /// <summary>
        /// Inserts a driver in database
        /// </summary>
        /// <param name="Drv">Driver to insert</param>
        /// <returns>bool result</returns>
        public bool DriverInsert(DriverItem Drv)
        {
            // All inserts below run on this connection object one statement at a time, with no
            // transaction of their own. Wrapping the call in BeginTransaction and
            // CommitTransaction is left to the caller, so a failure part way through leaves the
            // rows already written.
            IDbConnection dbConn = _driverDbEditor.GetDbConnection();

            // ConfigsNum is overwritten from the list count only when the list has entries, so
            // three configurations give configsnum 3. With a null or empty list, the value already
            // on the item is stored as is.
            if (Drv.ConfigurationList != null && Drv.ConfigurationList.Any())
            {
                Drv.ConfigsNum = Drv.ConfigurationList.Count();
            }

            // Insert data in EWdriverlist table.
            dbConn.CommandText = "INSERT INTO EWdriverlist (iddrvhash, iddriver, name, brand, driverversion, idtypelabel, instrum, instrumcode, " +
                                 "datamaxsize, autoscan, codeaddress, instrumtype, protocol, locked, extraopt1, extraopt2, notes, imgsmall, imgbig," +
                                 "errskipthres, errskipcount, porttype, baudrate, paritybit, databit, stopbit, driverdate, configsnum, ipaddress, port, " +
                                 "addresstype, slvaddrtype, driverstatus, supframe, source) VALUES " +
                                 "(@iddrvhash,@iddriver,  @name,  @brand,  @driverversion,  @idtypelabel, @instrum,  @instrumcode,  " +
                                 "@datamaxsize,  @autoscan,  @codeaddress,  @instrumtype,  @protocol, @locked, @extraopt1, @extraopt2, @notes, " +
                                 "@imgsmall, @imgbig, @errskipthres, @errskipcount, @porttype, @baudrate, @paritybit, @databit, @stopbit, @driverdate, @configsnum, @ipaddress, @port, " +
                                 "@addresstype, @slvaddrtype, @driverstatus, @supframe, @source); ";

            // Parameter names must match the placeholders in the statement above one to one. They
            // are bound by name, so the order of the AddWithValue calls does not matter.
            dbConn.CommandParameters.AddWithValue("@iddrvhash", Drv.DriverHash); 
            dbConn.CommandParameters.AddWithValue("@iddriver", Drv.IdDriver);
            dbConn.CommandParameters.AddWithValue("@name", Drv.Name);
            // instrum receives the driver Name, the same value written to name.
            dbConn.CommandParameters.AddWithValue("@instrum", Drv.Name);
            dbConn.CommandParameters.AddWithValue("@brand", Drv.Brand);

            // Empty and null versions are both stored as NULL, so an empty version cannot be told
            // apart from a missing one once saved.
            if (!string.IsNullOrEmpty(Drv.Version))
                dbConn.CommandParameters.AddWithValue("@driverversion", Drv.Version);
            else
                dbConn.CommandParameters.AddWithValue("@driverversion", DBNull.Value);

            dbConn.CommandParameters.AddWithValue("@idtypelabel", (int)Drv.IdTypeLabel);
            dbConn.CommandParameters.AddWithValue("@instrumcode", Drv.InstrumCode);
            dbConn.CommandParameters.AddWithValue("@datamaxsize", Drv.DataMaxSize);
            dbConn.CommandParameters.AddWithValue("@autoscan", Drv.Autoscan);
            // A null CodeAddress is written as the text "0".
            dbConn.CommandParameters.AddWithValue("@codeaddress", Drv.CodeAddress ?? "0");
            // instrumtype is always written as -1, whatever the item holds.
            dbConn.CommandParameters.AddWithValue("@instrumtype", -1);
            dbConn.CommandParameters.AddWithValue("@protocol", (int)Drv.Protocol);
            // Booleans are written as 1 or 0. DriverGeneralDataGet reads locked back as true only
            // for 1.
            dbConn.CommandParameters.AddWithValue("@locked", Drv.IsLocked == true ? 1 : 0);
            dbConn.CommandParameters.AddWithValue("@imgsmall", Drv.ImageSmallName);
            dbConn.CommandParameters.AddWithValue("@imgbig", Drv.ImageBigName);
            dbConn.CommandParameters.AddWithValue("@errskipthres", Drv.ErrSkipThres);
            dbConn.CommandParameters.AddWithValue("@errskipcount", Drv.ErrSkipCount);
            dbConn.CommandParameters.AddWithValue("@porttype", (int)Drv.PortType);
            dbConn.CommandParameters.AddWithValue("@baudrate", Drv.BaudRate);
            dbConn.CommandParameters.AddWithValue("@paritybit", Drv.Parity);
            dbConn.CommandParameters.AddWithValue("@databit", Drv.DataBits);
            dbConn.CommandParameters.AddWithValue("@stopbit", Drv.StopBit);
            dbConn.CommandParameters.AddWithValue("@addresstype", (int)Drv.AddressMapSize);
            dbConn.CommandParameters.AddWithValue("@slvaddrtype", (int)Drv.SlaveAddressType);
            dbConn.CommandParameters.AddWithValue("@driverstatus", (int)Drv.DriverStatus);
            dbConn.CommandParameters.AddWithValue("@configsnum", Drv.ConfigsNum);
            dbConn.CommandParameters.AddWithValue("@supframe", Drv.UseFrameOptimization == true ? 1 : 0);
            // The source is stored only when DriverSourceWithoutFrames is true. Otherwise the
            // column is NULL.
            if (Drv.DriverSourceWithoutFrames)
                dbConn.CommandParameters.AddWithValue("@source", Drv.Source.ToString());
            else
                dbConn.CommandParameters.AddWithValue("@source", DBNull.Value);

            // Extra options follow the same rule as the version: empty or null text becomes NULL.
            if (!string.IsNullOrEmpty(Drv.ExtraOption1_Guid))
                dbConn.CommandParameters.AddWithValue("@extraopt1", Drv.ExtraOption1_Guid);
            else
                dbConn.CommandParameters.AddWithValue("@extraopt1", DBNull.Value);

            if (!string.IsNullOrEmpty(Drv.ExtraOption2))
                dbConn.CommandParameters.AddWithValue("@extraopt2", Drv.ExtraOption2);
            else
                dbConn.CommandParameters.AddWithValue("@extraopt2", DBNull.Value);

            // Notes also become NULL when empty, while DriverGeneralDataSet later writes an empty
            // string for them.
            if (!string.IsNullOrEmpty(Drv.Notes))
                dbConn.CommandParameters.AddWithValue("@notes", Drv.Notes);
            else
                dbConn.CommandParameters.AddWithValue("@notes", DBNull.Value);

            // A positive DriverDate is kept. Zero or a negative value is replaced by the current
            // local time converted by LocalTimeToEpoch, so a dateless driver takes the moment of
            // the insert. Both paths bind the value as a 32-bit integer.
            if (Drv.DriverDate > 0)
                dbConn.CommandParameters.Add("@driverdate", DbType.Int32).Value = Drv.DriverDate;
            else
            {
                dbConn.CommandParameters.Add("@driverdate", DbType.Int32).Value = DateTime.Now.LocalTimeToEpoch();
            }

            // Extra options for TCP connections
            if (!string.IsNullOrEmpty(Drv.TCPaddress))
                dbConn.CommandParameters.AddWithValue("@ipaddress", Drv.TCPaddress);
            else
                dbConn.CommandParameters.AddWithValue("@ipaddress", DBNull.Value);

            // A port of 0 is written as NULL, as is an empty TCP address above, so serial drivers
            // leave both TCP columns empty.
            if (Drv.TCPport != 0)
                dbConn.CommandParameters.AddWithValue("@port", Drv.TCPport);
            else
                dbConn.CommandParameters.AddWithValue("@port", DBNull.Value);

            // Insert data in EWdriverlist
            dbConn.CommandExecuteNonQuery();


            // Insert data in EWdriveroptions table.
            if (Drv.DriverOpt != null)
            {
                // Only the hash is a parameter. The id and every option value are numbers placed
                // into the SQL text using their default string form. The value order must match
                // the column list exactly: frame length, then the interframe, frame replay, slave
                // change, TCP timeout, reconnection and response timeout triples, then
                // repetitions.
                dbConn.CommandText = "INSERT INTO EWdriveroptions (iddrvhash, iddriver, maxframelen, interframetime, interframetimeMin, interframetimeMax, delayOnFrameReplay, " +
                                     "delayOnFrameReplayMin, delayOnFrameReplayMax, delayOnSlaveChange, delayOnSlaveChangeMin, delayOnSlaveChangeMax, tcpTimeout, tcpTimeoutMin, " +
                                     "tcpTimeoutMax, delayOnTcpReConnection, delayOnTcpReConnectionMin, delayOnTcpReConnectionMax, timeout, timeoutMin, timeoutMax, " +
                                     "frameRepetitionOnError) VALUES " +
                                     "(@iddrvhash," + Drv.IdDriver + ", " + Drv.DriverOpt.MaxFrameLen + ", " +
                                     Drv.DriverOpt.DelayOnNextFrame + "," + Drv.DriverOpt.DelayOnNextFrameMin + "," + Drv.DriverOpt.DelayOnNextFrameMax + ", " +
                                     Drv.DriverOpt.DelayOnFrameReplay + "," + Drv.DriverOpt.DelayOnFrameReplayMin + "," + Drv.DriverOpt.DelayOnFrameReplayMax + ", " +
                                     Drv.DriverOpt.DelayOnSlaveChange + "," + Drv.DriverOpt.DelayOnSlaveChangeMin + "," + Drv.DriverOpt.DelayOnSlaveChangeMax + ", " +
                                     Drv.DriverOpt.TcpConnectionTimeout + "," + Drv.DriverOpt.TcpConnectionTimeoutMin + "," + Drv.DriverOpt.TcpConnectionTimeoutMax + ", " +
                                     Drv.DriverOpt.DelayOnTcpReConnection + "," + Drv.DriverOpt.DelayOnTcpReConnectionMin + "," + Drv.DriverOpt.DelayOnTcpReConnectionMax + ", " +
                                     Drv.DriverOpt.FrameTimeoutResponse + "," + Drv.DriverOpt.FrameTimeoutResponseMin + "," + Drv.DriverOpt.FrameTimeoutResponseMax + ", " +
                                     Drv.DriverOpt.FrameRepetitionOnError + "); ";
                // Runs only when DriverOpt is set. A driver saved without options has no
                // EWdriveroptions row, so a later DriverGeneralDataSet carrying options updates
                // zero rows and reports false.
                dbConn.CommandParameters.AddWithValue("@iddrvhash", Drv.DriverHash);
                dbConn.CommandExecuteNonQuery();
            }

            // Insert data in EWdriveraddressing table.
            if (Drv.DriverAddessList != null)
            {
                // One EWdriveraddr row per address, each with its device side cast to int.
                // DriverGeneralDataGet reads back only the first SLAVE row and only its first
                // address range.
                foreach (var addr in Drv.DriverAddessList)
                {
                    dbConn.CommandText = "INSERT INTO EWdriveraddr (iddrvhash, iddriver, device, numaddr, addr1, addr1min, addr1max, addr2, addr2min, addr2max, addr3, addr3min, addr3max) VALUES " +
                                         "(@iddrvhash," + Drv.IdDriver + ", " + (int)addr.Device + ", @numaddr," +
                                         addr.Addr1 + ", " + addr.Addr1Min + ", " + addr.Addr1Max + ", " +
                                         addr.Addr2 + ", " + addr.Addr2Min + ", " + addr.Addr2Max + ", " +
                                         addr.Addr3 + ", " + addr.Addr3Min + ", " + addr.Addr3Max + ");";

                    dbConn.CommandParameters.AddWithValue("@iddrvhash", Drv.DriverHash);
                    // An empty NumAddr is stored as NULL; the other address values are numbers in
                    // the SQL text.
                    if (!string.IsNullOrEmpty(addr.NumAddr))
                        dbConn.CommandParameters.AddWithValue("@numaddr", addr.NumAddr);
                    else
                        dbConn.CommandParameters.AddWithValue("@numaddr", DBNull.Value);

                    dbConn.CommandExecuteNonQuery();
                }
            }

            // Insert data in EWdriverconfigs table.
            if (Drv.ConfigurationList != null)
            {
                // Each configuration goes through ConfigurationInsert, which in turn writes its
                // groups and super frames. Their return values are not checked here.
                foreach (var cfg in Drv.ConfigurationList)
                {
                    ConfigurationInsert(Drv.DriverHash, cfg);
                }
            }

            // Returns true whenever no exception escapes. The row counts of the statements above
            // are not checked.
            return true;
        }

        /// <summary>
        /// Gets the general data coming from two tables
        /// </summary>
        /// <param name="driverHash">Driver's hash</param>
        /// <returns>DriverItem object</returns>
        public DriverItem DriverGeneralDataGet(string driverHash)
        {
            // Stays null when no EWdriverlist row has this hash. The two later queries are then
            // skipped and null is returned.
            DriverItem drv = null;

            #region EWdriverlist
            var dbConn = _driverDbEditor.GetDbConnection();
            // SELECT * reads the whole row, and only the first matching row is used.
            dbConn.CommandText = "SELECT * FROM EWdriverlist WHERE (iddrvhash = @iddrvhash)";
            dbConn.CommandParameters.AddWithValue("@iddrvhash", driverHash);
            using (var rdr = dbConn.CommandExecuteReader())
            {
                if (rdr.Read())
                {
                    // Unlike the list queries, this mapping also fills protocol, serial and TCP
                    // settings, images, source, instrument code and counts. It turns locked and
                    // supframe into booleans by comparing them with 1, so any other stored number
                    // reads as false.
                    drv = new DriverItem
                    {
                        DriverHash = rdr.GetAsString("iddrvhash"),
                        IdDriver = rdr.GetAsLong("iddriver"),
                        Name = rdr.GetAsString("name"),
                        Brand = rdr.GetAsString("brand"),
                        Version = rdr.GetAsString("driverversion"),
                        Notes = rdr.GetAsString("notes"),
                        IdTypeLabel = (IdTypeLabelEnum)rdr.GetAsInt("idtypelabel"),
                        Protocol = (PROTOCOL_TYPE)rdr.GetAsInt("protocol"),
                        PortType = (PORT_TYPE)rdr.GetAsInt("porttype"),
                        SlaveAddressType = (SLAVE_ADDR_TYPE)rdr.GetAsInt("slvaddrtype"),
                        AddressMapSize = (ADDRESS_MAPPING_MODE)rdr.GetAsInt("addresstype"),
                        DriverDate = rdr.GetAsInt("driverdate"),
                        BaudRate = rdr.GetAsString("baudrate"),
                        Parity = rdr.GetAsString("paritybit"),
                        DataBits = rdr.GetAsString("databit"),
                        StopBit = rdr.GetAsString("stopbit"),
                        TCPaddress = rdr.GetAsString("ipaddress"),
                        TCPport = rdr.GetAsInt("port"),
                        ImageBigName = rdr.GetAsString("imgbig"),
                        ImageSmallName = rdr.GetAsString("imgsmall"),
                        Autoscan = rdr.GetAsInt("autoscan"),
                        CodeAddress = rdr.GetAsString("codeaddress"),
                        IsLocked = rdr.GetAsInt("locked") == 1,
                        ConfigsNum = rdr.GetAsInt("configsnum"),
                        DriverStatus = (StatusCodeEnum)rdr.GetAsInt("driverstatus"),
                        UseFrameOptimization = rdr.GetAsInt("supframe") == 1,
                        Source = DriverItem.GetDriverSource(rdr.GetAsString("source")),
                        InstrumCode = rdr.GetAsInt("instrumcode")
                    };
                }
            }
            #endregion

            #region EWdriveroptions
            // Options are read only when the driver row exists. With no option row, DriverOpt is
            // left unset on the item.
            if (drv != null)
            {
                dbConn.CommandText = "SELECT * FROM EWdriveroptions WHERE (iddrvhash = @iddrvhash)";
                dbConn.CommandParameters.AddWithValue("@iddrvhash", driverHash);
                using (var rdr = dbConn.CommandExecuteReader())
                {
                    if (rdr.Read())
                    {
                        // Maps database columns to the property names DriverInsert writes from.
                        // For example, interframetime maps to DelayOnNextFrame and timeout maps to
                        // FrameTimeoutResponse, so a column rename must change both methods.
                        drv.DriverOpt = new DriverOptions
                        {
                            IdDriver = rdr.GetAsLong("iddriver"),
                            // Variable response timeout
                            FrameTimeoutResponse = rdr.GetAsInt("timeout"),
                            FrameTimeoutResponseMin = rdr.GetAsInt("timeoutMin"),
                            FrameTimeoutResponseMax = rdr.GetAsInt("timeoutMax"),
                            // Inter Frame Timeout Group A
                            DelayOnNextFrame = rdr.GetAsInt("interframetime"),
                            DelayOnNextFrameMin = rdr.GetAsInt("interframetimeMin"),
                            DelayOnNextFrameMax = rdr.GetAsInt("interframetimeMax"),
                            // Inter Frame Timeout Group B - Waiting Time On Frame
                            DelayOnFrameReplay = rdr.GetAsInt("delayOnFrameReplay"),
                            DelayOnFrameReplayMin = rdr.GetAsInt("delayOnFrameReplayMin"),
                            DelayOnFrameReplayMax = rdr.GetAsInt("delayOnFrameReplayMax"),
                            // Inter Frame Timeout Group C
                            DelayOnSlaveChange = rdr.GetAsInt("delayOnSlaveChange"),
                            DelayOnSlaveChangeMin = rdr.GetAsInt("delayOnSlaveChangeMin"),
                            DelayOnSlaveChangeMax = rdr.GetAsInt("delayOnSlaveChangeMax"),
                            // TCP options
                            TcpConnectionTimeout = rdr.GetAsInt("tcpTimeout"),
                            TcpConnectionTimeoutMin = rdr.GetAsInt("tcpTimeoutMin"),
                            TcpConnectionTimeoutMax = rdr.GetAsInt("tcpTimeoutMax"),
                            DelayOnTcpReConnection = rdr.GetAsInt("delayOnTcpReConnection"),
                            DelayOnTcpReConnectionMin = rdr.GetAsInt("delayOnTcpReConnectionMin"),
                            DelayOnTcpReConnectionMax = rdr.GetAsInt("delayOnTcpReConnectionMax"),
                            // Repetitions when Gateway response error
                            FrameRepetitionOnError = rdr.GetAsInt("frameRepetitionOnError"),
                            MaxFrameLen = rdr.GetAsInt("maxframelen"),
                        };
                    }
                }
            }
            #endregion

            #region EWdriveraddr
            if (drv != null)
            {
                // Only rows for the SLAVE device side are read; rows for other sides written by
                // DriverInsert are ignored here.
                dbConn.CommandText = "SELECT * FROM EWdriveraddr WHERE (iddrvhash = @iddrvhash)" +
                                     $" AND device = {(int)DEVICE_SIDE.SLAVE}";
                dbConn.CommandParameters.AddWithValue("@iddrvhash", driverHash);
                using (var rdr = dbConn.CommandExecuteReader())
                {
                    // Only the first matching row is used, and only its id and Addr1Min and
                    // Addr1Max. These are the fields DriverGeneralDataSet writes back. With no
                    // row, DriverAddessList is left unset.
                    if (rdr.Read())
                    {
                        drv.DriverAddessList = new List<DriverAddress>
                        {
                            new DriverAddress
                            {
                                IdDriver = rdr.GetAsLong("iddriver"),
                                Addr1Min = rdr.GetAsInt("addr1min"),
                                Addr1Max = rdr.GetAsInt("addr1max")
                            }
                        };
                    }
                }
            }
            #endregion

            // Options and addresses may be unset even when the driver is returned, so callers
            // check them before use.
            return drv;
        }

        /// <summary>
        /// Gets the hash of the stored driver with this id, whatever its status; null when none.
        /// </summary>
        public string DriverHashGet(long driverId)
        {
            // Uses the DbConnection property rather than GetDbConnection().
            var dbConn = _driverDbEditor.DbConnection;
            dbConn.CommandText = "SELECT iddrvhash FROM EWdriverlist WHERE iddriver = @iddriver;";
            dbConn.CommandParameters.AddWithValue("@iddriver", driverId);
            try
            {
                using (var rdr = dbConn.CommandExecuteReader())
                {
                    // If several rows share the id, the first one the reader returns is used. With
                    // no row, the result is null.
                    return rdr.Read() ? rdr.GetAsString("iddrvhash") : null;
                }
            }
            finally
            {
                // Clears the parameters even when the read throws, so @iddriver is not left on the
                // connection for the next command.
                dbConn.CommandParameters.Clear();
            }
        }

        /// <summary>
        /// Gets the name of the driver.
        /// </summary>
        /// <param name="driverHash">Driver's hash</param>
        /// <returns>Driver's name</returns>
        public string DriverGetName(string driverHash)
        {
            // A hash with no driver row makes DriverGeneralDataGet return null, and reading Name
            // from it then throws a NullReferenceException. Callers with a possibly unknown hash
            // check DriverExists first.
            var name = DriverGeneralDataGet(driverHash).Name;

            return name;
        }

        /// <summary>
        /// Updates driver general data
        /// </summary>
        /// <param name="Driver">The driver's object</param>
        /// <returns>bool result</returns>
        public bool DriverGeneralDataSet(DriverItem Driver)
        {
            // Set to true when any of the updates below changes no row. The method returns its
            // negation.
            bool bResult = false;
            // The enum fields and the frame optimisation flag are written into the SQL text as
            // integers. The status is always set to ReadyToUse, whatever Driver.DriverStatus
            // holds. The source text comes from GetDriverSourceText(true) and is placed directly
            // into the statement.
            IDbConnection dbConn = _driverDbEditor.GetDbConnection();

            #region EWdriverlist
            // Update data in EWdriverlist table.
            dbConn.CommandText = "UPDATE EWdriverlist SET name = @name, brand = @brand, notes = @notes, " +
                                 $"slvaddrtype = {(int)Driver.SlaveAddressType}, " +
                                 $"addresstype = {(int)Driver.AddressMapSize}, " +
                                 "driverversion = @driverversion, instrum = @name, imgsmall = @imgsmall, imgbig = @imgbig, " +
                                 $"porttype = {(int)Driver.PortType}, " +
                                 "baudrate = @baudrate, paritybit = @paritybit, databit = @databit, stopbit = @stopbit, " +
                                 $"protocol = {(int)Driver.Protocol}, " +
                                 $"idtypelabel = {(int)Driver.IdTypeLabel}, " +
                                 $"driverstatus = {(int)StatusCodeEnum.ReadyToUse}, " +
                                 $"supframe = {(Driver.UseFrameOptimization == true ? 1 : 0)}, " +
                                 "source = " + Driver.GetDriverSourceText(true) + " WHERE (iddrvhash = @iddrvhash); ";

            // Null text fields are written as empty strings here, while DriverInsert writes NULL
            // for a missing version or missing notes. So the same item can leave different column
            // values depending on which method saved it.
            dbConn.CommandParameters.AddWithValue("@name", Driver.Name ?? string.Empty);
            dbConn.CommandParameters.AddWithValue("@brand", Driver.Brand ?? string.Empty);
            dbConn.CommandParameters.AddWithValue("@notes", Driver.Notes ?? string.Empty);
            dbConn.CommandParameters.AddWithValue("@driverversion", Driver.Version ?? string.Empty);
            dbConn.CommandParameters.AddWithValue("@imgsmall", Driver.ImageSmallName ?? string.Empty);
            dbConn.CommandParameters.AddWithValue("@imgbig", Driver.ImageBigName ?? string.Empty);
            dbConn.CommandParameters.AddWithValue("@baudrate", Driver.BaudRate ?? string.Empty);
            dbConn.CommandParameters.AddWithValue("@paritybit", Driver.Parity ?? string.Empty);
            dbConn.CommandParameters.AddWithValue("@databit", Driver.DataBits ?? string.Empty);
            dbConn.CommandParameters.AddWithValue("@stopbit", Driver.StopBit ?? string.Empty);
            // A null hash becomes an empty string, which matches no row. The update then changes
            // nothing and the method returns false.
            dbConn.CommandParameters.AddWithValue("@iddrvhash", Driver.DriverHash ?? string.Empty);

            // Zero changed rows, for example for an unknown hash, marks failure, but the option
            // and address updates below still run.
            if (dbConn.CommandExecuteNonQuery() <= 0)
                bResult = true;

            #endregion

            #region EWdriveroptions
            // Options are updated only when DriverOpt is set. A driver that has no option row
            // makes this update change nothing, and the method returns false even though the list
            // row was updated.
            if (Driver.DriverOpt != null)
            {
                // The option values are numbers placed into the SQL text, each matched to its
                // column by name rather than by position.
                dbConn.CommandText = "UPDATE EWdriveroptions SET " +
                                     $"maxframelen = {Driver.DriverOpt.MaxFrameLen}, " +
                                     $"interframetime = {Driver.DriverOpt.DelayOnNextFrame}, " +
                                     $"interframetimeMin = {Driver.DriverOpt.DelayOnNextFrameMin}, " +
                                     $"interframetimeMax = {Driver.DriverOpt.DelayOnNextFrameMax}, " +
                                     $"delayOnFrameReplay = {Driver.DriverOpt.DelayOnFrameReplay}, " +
                                     $"delayOnFrameReplayMin = {Driver.DriverOpt.DelayOnFrameReplayMin}, " +
                                     $"delayOnFrameReplayMax = {Driver.DriverOpt.DelayOnFrameReplayMax}, " +
                                     $"delayOnSlaveChange = {Driver.DriverOpt.DelayOnSlaveChange}, " +
                                     $"delayOnSlaveChangeMin = {Driver.DriverOpt.DelayOnSlaveChangeMin}, " +
                                     $"delayOnSlaveChangeMax = {Driver.DriverOpt.DelayOnSlaveChangeMax}, " +
                                     $"tcpTimeout = {Driver.DriverOpt.TcpConnectionTimeout}, " +
                                     $"tcpTimeoutMin = {Driver.DriverOpt.TcpConnectionTimeoutMin}, " +
                                     $"tcpTimeoutMax = {Driver.DriverOpt.TcpConnectionTimeoutMax}, " +
                                     $"delayOnTcpReConnection = {Driver.DriverOpt.DelayOnTcpReConnection}, " +
                                     $"delayOnTcpReConnectionMin = {Driver.DriverOpt.DelayOnTcpReConnectionMin}, " +
                                     $"delayOnTcpReConnectionMax = {Driver.DriverOpt.DelayOnTcpReConnectionMax}, " +
                                     $"timeout = {Driver.DriverOpt.FrameTimeoutResponse}, " +
                                     $"timeoutMin = {Driver.DriverOpt.FrameTimeoutResponseMin}, " +
                                     $"timeoutMax = {Driver.DriverOpt.FrameTimeoutResponseMax}, " +
                                     $"frameRepetitionOnError = {Driver.DriverOpt.FrameRepetitionOnError} " +
                                     "WHERE (iddrvhash = @iddrvhash); ";
                dbConn.CommandParameters.AddWithValue("@iddrvhash", Driver.DriverHash ?? string.Empty);

                if (dbConn.CommandExecuteNonQuery() <= 0)
                    bResult = true;
            }
            #endregion

            #region EWdriveraddr (limited to type GATEWAY)
            // Only the first list entry is used: its Addr1Min and Addr1Max are written to every
            // SLAVE row of this hash. An empty list makes DriverAddessList[0] throw.
            if (Driver.DriverAddessList != null)
            {
                // Supports only one GATEWAY addressing range  
                dbConn.CommandText = "UPDATE EWdriveraddr SET  " +
                                     $"addr1min = {Driver.DriverAddessList[0].Addr1Min},  " +
                                     $"addr1max = {Driver.DriverAddessList[0].Addr1Max} " +
                                     $"WHERE (iddrvhash = @iddrvhash AND device =  {(int)DEVICE_SIDE.SLAVE}); ";
                dbConn.CommandParameters.AddWithValue("@iddrvhash", Driver.DriverHash ?? string.Empty);

                if (dbConn.CommandExecuteNonQuery() <= 0)
                {
                    bResult = true;
                }
            }
            #endregion

            // True only when every update that ran changed at least one row.
            return !bResult;
        }

        /// <summary>
        /// Sets the driver status.
        /// </summary>
        /// <param name="driverHash">Driver's hash</param>
        /// <param name="driverStatus">The status for the driver</param>
        /// <returns>Bool result</returns>
        public bool DriverStatusSet(string driverHash, StatusCodeEnum driverStatus)
        {
            IDbConnection dbConn = _driverDbEditor.GetDbConnection();

            // The status is written into the SQL text as its integer value; only the hash is a
            // parameter.
            dbConn.CommandText = $"UPDATE EWdriverlist SET driverstatus = {(int)driverStatus} WHERE (iddrvhash = @iddrvhash);";
            dbConn.CommandParameters.AddWithValue("@iddrvhash", driverHash);
            // True when at least one row changed. An unknown hash gives false.
            if (dbConn.CommandExecuteNonQuery() > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Inserts a config in database
        /// </summary>
        /// <param name="driverHash">Drivers hash</param>
        /// <param name="drvConfig">Configuration to insert</param>
        /// <returns>Bool result</returns>
        protected bool ConfigurationInsert(string driverHash, DriverConfiguration drvConfig)
        {
            bool bResult = false;
            IDbConnection dbConn = _driverDbEditor.GetDbConnection();

            // GroupNumber is taken from the count of GroupListFull, and only when GroupList has
            // entries. Otherwise the value already on the configuration is stored.
            if (drvConfig.GroupList != null && drvConfig.GroupList.Any())
            {
                drvConfig.GroupNumber = drvConfig.GroupListFull.Count();
            }

            // The driver id, configuration id and group count are placed into the SQL text. The
            // hash and the name go through parameters.
            dbConn.CommandText = @"INSERT INTO EWdriverconfigs(iddrvhash, iddriver, iddrvconfig, name, groupsnum) " +
                                 $"VALUES (@iddrvhash, {drvConfig.IdDriver}, {drvConfig.IdDrvConfig}, @configname, {drvConfig.GroupNumber}); ";
            dbConn.CommandParameters.AddWithValue("@iddrvhash", driverHash);
            dbConn.CommandParameters.AddWithValue("@configname", drvConfig.Name);
            dbConn.CommandExecuteNonQuery();

            //** GROUP LIST **
            if (drvConfig.GroupList != null)
            {
                // Top-level groups are inserted with the default parent 0, which GroupInsert
                // writes as NULL. Each group then writes its own subgroups recursively.
                foreach (DriverGroup grp in drvConfig.GroupList)
                {
                    GroupInsert(driverHash, grp);
                }
            }

            //** SUPER-FRAME LIST **
            if (drvConfig.SuperFrameLst != null)
            {
                // Super frames are written after every group of the configuration, with the same
                // hash.
                SuperFrameListAdd(driverHash, drvConfig.SuperFrameLst);
            }


            // Returns true once the statements have run without an exception; row counts are not
            // checked.
            return !bResult;
        }

        /// <summary>
        /// Gets the configurations list
        /// </summary>
        /// <param name="driverHash">Driver's hash</param>
        /// <returns>A list of DriverConfiguration</returns>
        public IEnumerable<DriverConfiguration> ConfigurationListGet(string driverHash)
        {
            List<DriverConfiguration> drvCfgList = new List<DriverConfiguration>();
            IDbConnection dbConn = _driverDbEditor.GetDbConnection();

            // Rows come back ordered by iddrvconfig. Only configuration rows are read, so groups
            // and super frames need GroupListGet and SuperFrameListGet.
            dbConn.CommandText = "SELECT * FROM EWdriverconfigs " +
                                 "WHERE (iddrvhash = @iddrvhash) ORDER BY iddrvconfig;";
            dbConn.CommandParameters.AddWithValue("@iddrvhash", driverHash);
            using (var rdr = dbConn.CommandExecuteReader())
            {
                while (rdr.Read())
                {
                    var drvCfg = new DriverConfiguration
                    {
                        IdDriver = rdr.GetAsLong("iddriver"),
                        IdDrvConfig = rdr.GetAsInt("iddrvconfig"),
                        Name = rdr.GetAsString("name"),
                        GroupNumber = rdr.GetAsInt("groupsnum")
                    };

                    // GroupNumber holds the stored count, not a count of groups actually present.
                    drvCfgList.Add(drvCfg);
                }
            }

            // An unknown hash gives an empty list.
            return drvCfgList;
        }

        /// <summary>
        /// Inserts a group in db
        /// </summary>
        /// <param name="driverHash">Drivers hash</param>
        /// <param name="drvGroup">Group to insert</param>
        /// <param name="idDrvGroupParent">iddrvgroup of parent</param>
        /// <returns>bool result</returns>
        protected bool GroupInsert(string driverHash, DriverGroup drvGroup, int idDrvGroupParent = 0)
        {
            bool bResult = false;
            IDbConnection dbConn = _driverDbEditor.GetDbConnection();
            // Parent 0 means a top-level group and is written as SQL NULL. Any other value is
            // written as the parent's group id, so a subgroup of group 5 gets iddrvparentgroup 5.
            string sIdParent = (idDrvGroupParent == 0) ? "NULL" : idDrvGroupParent.ToString();


            #region DRIVERGROUP
            // Booleans become 1 or 0 and enums their integer values, all inside the SQL text. Only
            // the hash is a parameter.
            dbConn.CommandText = "INSERT INTO EWdrivergroups (iddrvhash, iddriver, iddrvconfig, iddrvgroup, category, groupenable, grouptype, contributive, instrumtype, wrframeinit, wrframetimer, iddrvparentgroup, isgrouptemplate, istemplateoffset, templateoffset, usestrictframes) VALUES " +
                                 $"(@iddrvhash, {drvGroup.IdDriver}, {drvGroup.IdDriverConfig}, {drvGroup.IdDriverGroup}, {(int)drvGroup.Category}, " +
                                 $"{(drvGroup.Enable == true ? 1 : 0)}, {(int)drvGroup.GroupType}, {(drvGroup.Contributive == true ? 1 : 0)}, {(int)drvGroup.InstrumType}, " +
                                 $"{(int)drvGroup.WriteFrameInitMode}, {drvGroup.WriteFrameRefreshTimer}, {sIdParent}, {(drvGroup.IsGroupTemplate == true ? 1 : 0)}, " +
                                 $"{(drvGroup.IsTemplateOffset == true ? 1 : 0)}, {drvGroup.TemplateOffset}, {(drvGroup.UseStrictFrames == true ? 1 : 0)}); ";
            dbConn.CommandParameters.AddWithValue("@iddrvhash", driverHash);
            dbConn.CommandExecuteNonQuery();
            #endregion

            #region DRIVERLABEL
            // The label row is written only when the group has labels. GroupListGet joins groups
            // to labels with an inner join, so a group stored without labels is not returned by
            // it.
            if (drvGroup.DeviceLabels != null && drvGroup.DeviceLabels.Any())
            {
                // Empty label insert
                dbConn.CommandText = "INSERT INTO EWdriverlabel (iddrvhash, iddriver, iddrvgroup) " +
                                     $"VALUES (@iddrvhash, {drvGroup.IdDriver}, {drvGroup.IdDriverGroup});";
                // The row is first inserted with only its keys; each language column is then
                // filled by its own update below.
                dbConn.CommandParameters.AddWithValue("@iddrvhash", driverHash);
                dbConn.CommandExecuteNonQuery();
                // Labels update
                foreach (DriverLabel drvLabel in drvGroup.DeviceLabels)
                {
                    // The column name is taken from DbLanguage.languageList, matched ignoring
                    // case, so the SQL only ever names a known language column. A label whose
                    // language is not in that list is skipped.
                    var labelColumn = DbLanguage.languageList
                        .FirstOrDefault(l => string.Equals(l, drvLabel.Lang, StringComparison.OrdinalIgnoreCase));
                    if (labelColumn == null)
                        continue;

                    // If two labels share a language, the later one overwrites the earlier one in
                    // that column.
                    dbConn.CommandText = $"UPDATE EWdriverlabel SET {labelColumn}=@grouplabel " +
                                         $"WHERE iddrvhash = @iddrvhash AND iddrvgroup = {drvGroup.IdDriverGroup}; ";

                    dbConn.CommandParameters.AddWithValue("@iddrvhash", driverHash);
                    dbConn.CommandParameters.AddWithValue("@grouplabel", drvLabel.Desc);
                    dbConn.CommandExecuteNonQuery();
                }
            }
            #endregion

            #region DRIVERGROUPDEPENDENCES
            // One EWdriverdependences row per dependency id, with each id placed into the SQL
            // text.
            if (drvGroup.Dependencies != null)
            {
                foreach (var drv in drvGroup.Dependencies)
                {
                    dbConn.CommandText = "INSERT INTO EWdriverdependences (iddrvhash, iddriver, iddrvgroup, iddrvgroupdep) " +
                                         $"VALUES (@iddrvhash, {drvGroup.IdDriver}, {drvGroup.IdDriverGroup}, {drv}); ";
                    dbConn.CommandParameters.AddWithValue("@iddrvhash", driverHash);
                    dbConn.CommandExecuteNonQuery();
                }
            }
            #endregion


            #region SUBGROUPS
            if (drvGroup.SubGroupsList != null)
            {
                foreach (DriverGroup subgrp in drvGroup.SubGroupsList)
                {
                    // Recursion passes this group's id as the parent, so nesting depth follows the
                    // item tree with no limit of its own.
                    GroupInsert(driverHash, subgrp, drvGroup.IdDriverGroup);
                }
            }
            #endregion

            #region VARIABLES
            if (drvGroup.VarList != null)
            {
                foreach (DriverVar drvVar in drvGroup.VarList)
                {
                    // VariableInsert skips cloned variables, and writes rules, digital warnings
                    // and bit modes only for phases 0 and 1.
                    VariableInsert(driverHash, drvVar);
                }
            }
            #endregion

            #region FRAMES
            if (drvGroup.FrameList != null)
            {
                // Frames are written after the group's variables and subgroups, so a frame row can
                // name variables already stored.
                FrameListAdd(driverHash, drvGroup.FrameList);
            }
            #endregion

            // Returns true once the statements have run without an exception; row counts are not
            // checked.
            return !bResult;
        }


        /// <summary>
        /// Gets the driver's group list
        /// </summary>
        /// <param name="driverHash">Driver's hash</param>
        /// <param name="iddrvconfig">Driver's configuration id</param>
        /// <param name="iddrvparentgroup">Parent's group id</param>
        /// <returns>A list of DriverGroup</returns>
        public IEnumerable<DriverGroup> GroupListGet(string driverHash, int iddrvconfig = 0, int iddrvparentgroup = 0)
        {
            HashSet<DriverGroup> drvGrpList = new HashSet<DriverGroup>();

            IDbConnection dbConn = _driverDbEditor.GetDbConnection();

            // The inner join drops groups without a label row. The WHERE clause filters on the
            // label table's hash, which the join makes equal to the group's hash.
            dbConn.CommandText = "SELECT g.*, l.* FROM EWdrivergroups g INNER JOIN EWdriverlabel l ON (g.iddrvhash = " +
                                 "l.iddrvhash) AND (g.iddrvgroup = l.iddrvgroup) WHERE (l.iddrvhash = @iddrvhash) ";

            // A value of 0 means no configuration filter, and a positive id limits the result to
            // that configuration.
            if (iddrvconfig > 0)
            {
                dbConn.CommandText += $"AND (g.iddrvconfig = {iddrvconfig}) ";
            }

            // A value of 0 means no parent filter, so groups of all levels come back together.
            // Top-level groups are stored with a NULL parent and cannot be selected on their own
            // through this filter.
            if (iddrvparentgroup > 0)
            {
                dbConn.CommandText += $"AND (g.iddrvparentgroup = {iddrvparentgroup}) ";
            }

            dbConn.CommandParameters.AddWithValue("@iddrvhash", driverHash);

            using (var rdr = dbConn.CommandExecuteReader())
            {
                while (rdr.Read())
                {
                    // Name is read from the column named by the current language, so the same row
                    // gives a different name after DbLanguageSet.
                    var drvGrp = new DriverGroup
                    {
                        IdDriver = rdr.GetAsLong("iddriver"),
                        IdDriverConfig = rdr.GetAsInt("iddrvconfig"),
                        IdDriverGroup = rdr.GetAsInt("iddrvgroup"),
                        IdDriverGroupParent = rdr.GetAsInt("iddrvparentgroup"),
                        Category = (CategoryType)rdr.GetAsInt("category"),
                        GroupType = (GroupType)rdr.GetAsInt("grouptype"),
                        Enable = rdr.GetAsBool("groupenable"),
                        Contributive = rdr.GetAsBool("contributive"),
                        Name = rdr.GetAsString(_language.GetLanguageName()),
                        WriteFrameInitMode = (WriteFrameInitMode)rdr.GetAsInt("wrframeinit"),
                        WriteFrameRefreshTimer = rdr.GetAsInt("wrframetimer"),
                        IsGroupTemplate = rdr.GetAsBool("isgrouptemplate"),
                        IsTemplateOffset = rdr.GetAsBool("istemplateoffset"),
                        TemplateOffset = rdr.GetAsInt("templateoffset"),
                        UseStrictFrames = rdr.GetAsBool("usestrictframes")
                    };

                    // Builds one label per entry of DbLanguage.languageList, in list order, each
                    // read from the column of the same name. Languages with no text still get a
                    // label.
                    drvGrp.DeviceLabels = new List<DriverLabel>();
                    foreach (var lang in DbLanguage.languageList)
                    {
                        drvGrp.DeviceLabels.Add(new DriverLabel()
                        {
                            Lang = lang,
                            Desc = rdr.GetAsString(lang)
                        });
                    }

                    // Groups that DriverGroup's equality treats as equal collapse into one entry
                    // in the set.
                    drvGrpList.Add(drvGrp);
                }
            }

            // Gets the group dependences
            foreach (DriverGroup drvGrp in drvGrpList)
            {
                // Dependencies are loaded after the reader is disposed, with one query per group.
                // Subgroups, variables and frames are not loaded here.
                drvGrp.Dependencies = GroupDependenciesGet(driverHash, drvGrp.IdDriverGroup);
            }

            return drvGrpList;
        }

        /// <summary>
        /// Gets the dependencies for a group
        /// </summary>
        /// <param name="driverHash">The driver's hash</param>
        /// <param name="iddrvgroup">Id of the group</param>
        /// <returns>A list of dependences</returns>
        protected List<int> GroupDependenciesGet(string driverHash, int iddrvgroup)
        {
            List<int> deps = new List<int>();
            IDbConnection dbConn = _driverDbEditor.GetDbConnection();

            // The group id is placed into the SQL text; only the hash is a parameter.
            dbConn.CommandText = $"SELECT iddrvgroupdep FROM EWdriverdependences WHERE iddrvhash = @iddrvhash AND iddrvgroup = {iddrvgroup};";
            dbConn.CommandParameters.AddWithValue("@iddrvhash", driverHash);
            using (var rdr = dbConn.CommandExecuteReader())
            {
                // The reader is cast to DbDataReader to check HasRows, so the reader returned by
                // the connection must be one. With no rows, the list stays empty.
                if (((DbDataReader)rdr).HasRows)
                {
                    while (rdr.Read())
                    {
                        int iddrvgroupdep = rdr.GetAsInt("iddrvgroupdep");
                        deps.Add(iddrvgroupdep);
                    }
                }
            }
            
            // An empty list, never null, when the group has no dependencies.
            return deps;
        }

        /// <summary> 
        /// Inserts a variable in db
        /// </summary>
        /// <param name="driverHash">The driver hash</param>
        /// <param name="drvVar">Variable object</param>
        /// <returns>bool result</returns>
        protected bool VariableInsert(string driverHash, DriverVar drvVar)
        {
            // Cloned variables are not stored, and the method returns false for them.
            // VariableListGet likewise drops any clone it reads.
            if (drvVar.IsAClonedVariable())
            {
                return false;
            }

            bool bResult = false;
            IDbConnection dbConn = _driverDbEditor.GetDbConnection();


            // INSERT OR REPLACE makes SQLite remove a row that conflicts with this one on a unique
            // constraint before inserting, so such a conflict replaces the old row instead of
            // failing. scale and scale2 are written as literal 0.
            dbConn.CommandText =
                // 0              1      2          3          4        5      6        7        8        9
                "INSERT OR REPLACE INTO EWdrivervars (iddrvhash, iddriver, iddrvgroup, varname, phaseid, label, unit, vartype, varoptype, varadd, " +
                // 10       11      12      13      14      15      16      17      18    19      20      21          22      23      24          25              26      27      28          29            30              31          32
                "length, funcr, funcw, offset, offset2, m1, m2, d1, d2, exp, offsetvar, offset2var, m1var, m2var, d1var, d2var, expvar, formula, system, priority, timer, defuse, blockadd, swapcomb, ctrlvarname, storage, strlen, weight, bindtype, " +
                // 33           34          35              36          37
                "overflow, underflow, maxvalue, minvalue, errvalue, rollover, clonedfrom,scale,scale2,digitpos,bitfieldlabel,initval,twinmode,twingroup,twinvar,tag_varname,tag_vartype,tag_varindex,bitmode,statemode) VALUES " +
                "(@iddrvhash, @iddriver, @iddrvgroup, @varname, @phaseid, @label, @unit, @vartype, @varoptype, @varadd, " +
                "@length, @funcr, @funcw, @offset, @offset2, @m1, @m2, @d1, @d2, @exp, @offsetvar, @offset2var, @m1var, @m2var, @d1var, @d2var, @expvar, @formula, @system, @priority, @timer, @defuse, @blockadd, @swapcomb, @ctrlvarname, @storage, @strlen, @weight, @bindtype, " +
                "@overflow, @underflow, @maxvalue, @minvalue, @errvalue, @rollover, @clonedfrom,0,0,@digitpos,@bitfieldlabel,@initval,@twinmode,@twingroup,@twinvar,@tag_varname,@tag_vartype,@tag_varindex,@bitmode,@statemode); ";


            // Clears earlier parameters first, so only the ones added below are bound to this
            // statement.
            dbConn.CommandParameters.Clear();

            dbConn.CommandParameters.AddWithValue("@bitmode", drvVar.IsBitMode);
            dbConn.CommandParameters.AddWithValue("@statemode", drvVar.IsStateMode);

            dbConn.CommandParameters.AddWithValue("@iddrvhash", driverHash);
            dbConn.CommandParameters.AddWithValue("@iddriver", drvVar.IdDriver);
            dbConn.CommandParameters.AddWithValue("@iddrvgroup", drvVar.IdDriverGroup);
            dbConn.CommandParameters.AddWithValue("@varname", drvVar.Name);
            dbConn.CommandParameters.AddWithValue("@phaseid", drvVar.PhaseId);

            dbConn.CommandParameters.AddWithValue("@twinmode", drvVar.TwinMode);
            // The twin group and twin variable are stored only in twin mode. Otherwise both are
            // NULL.
            if (drvVar.TwinMode)
            {
                dbConn.CommandParameters.AddWithValue("@twingroup", drvVar.TwinGroup);
                dbConn.CommandParameters.AddWithValue("@twinvar", drvVar.TwinVar);
            }
            else
            {
                dbConn.CommandParameters.AddWithValue("@twingroup", DBNull.Value);
                dbConn.CommandParameters.AddWithValue("@twinvar", DBNull.Value);
            }


            // An empty or null label is stored as NULL.
            if (!string.IsNullOrEmpty(drvVar.Label))
            {
                dbConn.CommandParameters.AddWithValue("@label", drvVar.Label); 
            }
            else
            {
                dbConn.CommandParameters.AddWithValue("@label", DBNull.Value);
            }
            dbConn.CommandParameters.AddWithValue("@unit", drvVar.Unit);
            dbConn.CommandParameters.AddWithValue("@vartype", (int)drvVar.VarType);
            dbConn.CommandParameters.AddWithValue("@varoptype", (int)drvVar.VarOpType);
            // The address is stored as hex text from AddressHexGet, and VariableListGet restores
            // it with AddressHexSet.
            dbConn.CommandParameters.AddWithValue("@varadd", drvVar.AddressHexGet());			    // Modbus Address
            dbConn.CommandParameters.AddWithValue("@length", drvVar.LengthInByte);		    // Big variables	
            dbConn.CommandParameters.AddWithValue("@funcr", (int)drvVar.FuncR);			    // Memory block for Read
            dbConn.CommandParameters.AddWithValue("@funcw", (int)drvVar.FuncW);		        // Memory block for Write

            // Avoids 0 when result is calculated
            if (drvVar.Formula.Multiplier1 == 0)
                drvVar.Formula.Multiplier1 = 1;

            // These checks change the caller's Formula object, not only the stored values, so
            // after the call a multiplier or divisor that was zero reads 1.
            if (drvVar.Formula.Multiplier2 == 0)
                drvVar.Formula.Multiplier2 = 1;

            if (drvVar.Formula.Divisor1 == 0)
                drvVar.Formula.Divisor1 = 1;

            if (drvVar.Formula.Divisor2 == 0)
                drvVar.Formula.Divisor2 = 1;

            //Variable's fixed formula
            dbConn.CommandParameters.AddWithValue("@offset", drvVar.Formula.Offset);					// Default = 0	
            dbConn.CommandParameters.AddWithValue("@offset2", drvVar.Formula.Offset2);					// Only for SGP addition of variables
            dbConn.CommandParameters.AddWithValue("@m1", drvVar.Formula.Multiplier1);					// Default = 1	Allways positive?
            dbConn.CommandParameters.AddWithValue("@m2", drvVar.Formula.Multiplier2);					// Default = 1	Only for SGP
            // Divisors that are still not positive are stored as 1 while the item keeps its own
            // value. Divisor1 = -2 is stored as 1, but Multiplier1 = -2 is stored as -2.
            dbConn.CommandParameters.AddWithValue("@d1", (drvVar.Formula.Divisor1 > 0) ? drvVar.Formula.Divisor1 : 1);			// Default = 1	Allways positive?
            dbConn.CommandParameters.AddWithValue("@d2", (drvVar.Formula.Divisor2 > 0) ? drvVar.Formula.Divisor2 : 1);			// Default = 1	Only for SGP
            dbConn.CommandParameters.AddWithValue("@exp", drvVar.Formula.Exponent); 					// Default = 1	Representation  y  =  (m*X^exp) / d
            //Variable's modifiable formula     
            if (!string.IsNullOrEmpty(drvVar.FormulaVar.Offset))
                dbConn.CommandParameters.AddWithValue("@offsetvar", drvVar.FormulaVar.Offset);		// Variable for general offset
            else
                dbConn.CommandParameters.AddWithValue("@offsetvar", DBNull.Value);
            // Each formula variable name that is empty or null is stored as NULL, as is an empty
            // complex formula below.
            if (!string.IsNullOrEmpty(drvVar.FormulaVar.Offset2))
                dbConn.CommandParameters.AddWithValue("@offset2var", drvVar.FormulaVar.Offset2);	// Variable for offset2
            else
                dbConn.CommandParameters.AddWithValue("@offset2var", DBNull.Value);
            if (!string.IsNullOrEmpty(drvVar.FormulaVar.Multiplier1))
                dbConn.CommandParameters.AddWithValue("@m1var", drvVar.FormulaVar.Multiplier1);     // Variable for general multiplier1
            else
                dbConn.CommandParameters.AddWithValue("@m1var", DBNull.Value);
            if (!string.IsNullOrEmpty(drvVar.FormulaVar.Multiplier2))
                dbConn.CommandParameters.AddWithValue("@m2var", drvVar.FormulaVar.Multiplier2);     // Variable for multiplier2
            else
                dbConn.CommandParameters.AddWithValue("@m2var", DBNull.Value);
            if (!string.IsNullOrEmpty(drvVar.FormulaVar.Divisor1))
                dbConn.CommandParameters.AddWithValue("@d1var", drvVar.FormulaVar.Divisor1);       // Variable for general divisor1
            else
                dbConn.CommandParameters.AddWithValue("@d1var", DBNull.Value);
            if (!string.IsNullOrEmpty(drvVar.FormulaVar.Divisor2))
                dbConn.CommandParameters.AddWithValue("@d2var", drvVar.FormulaVar.Divisor2);       // Variable for divisor2
            else
                dbConn.CommandParameters.AddWithValue("@d2var", DBNull.Value);
            if (!string.IsNullOrEmpty(drvVar.FormulaVar.Exponent))
                dbConn.CommandParameters.AddWithValue("@expvar", drvVar.FormulaVar.Exponent);      // Variable for general exponent
            else
                dbConn.CommandParameters.AddWithValue("@expvar", DBNull.Value);
            //Complex variable formula
            if (!string.IsNullOrEmpty(drvVar.ComplexFormula))
                dbConn.CommandParameters.AddWithValue("@formula", drvVar.ComplexFormula);     // Formula content
            else
                dbConn.CommandParameters.AddWithValue("@formula", DBNull.Value);
            // System and priority are stored as their integer enum values.
            dbConn.CommandParameters.AddWithValue("@system", (int)drvVar.System);				    // System Application
            dbConn.CommandParameters.AddWithValue("@priority", (int)drvVar.Priority);					// Variable Priority
            // A timer of zero or less is stored as NULL.
            if (drvVar.Timer > 0)
                dbConn.CommandParameters.AddWithValue("@timer", drvVar.Timer);			// Variable priority timer
            else
                dbConn.CommandParameters.AddWithValue("@timer", DBNull.Value);
            dbConn.CommandParameters.AddWithValue("@defuse", drvVar.Defuse);						// Variable defuse
            dbConn.CommandParameters.AddWithValue("@blockadd", drvVar.BlockAddress);				// Varible belongs to block address
            // SwapTypeBit.NONE is stored as NULL, and any other value as its integer.
            if (drvVar.SwapComb != SwapTypeBit.NONE)
                dbConn.CommandParameters.AddWithValue("@swapcomb", (int)drvVar.SwapComb);  // Allows variables combination
            else
                dbConn.CommandParameters.AddWithValue("@swapcomb", System.DBNull.Value);
            // An empty control variable name is stored as NULL.
            if (!string.IsNullOrEmpty(drvVar.ControlVariableName))
                dbConn.CommandParameters.AddWithValue("@ctrlvarname", drvVar.ControlVariableName);
            else
                dbConn.CommandParameters.AddWithValue("@ctrlvarname", DBNull.Value);
            dbConn.CommandParameters.AddWithValue("@storage", (int)drvVar.Storage);  // Variable storage
            // A string length of zero or less is stored as NULL.
            if (drvVar.StringLen > 0)
                dbConn.CommandParameters.AddWithValue("@strlen", drvVar.StringLen);
            else
                dbConn.CommandParameters.AddWithValue("@strlen", DBNull.Value);
            dbConn.CommandParameters.AddWithValue("@weight", drvVar.Weight);
            dbConn.CommandParameters.AddWithValue("@bindtype", (int)drvVar.BindType);
            dbConn.CommandParameters.AddWithValue("@weight", drvVar.Weight);

            // Limits without a value are stored as NULL. VariableListGet reads them back as
            // nullable decimals, so missing limits stay missing after a round trip.
            if (drvVar.Limits.Overflow.HasValue)            // Default = NULL
                dbConn.CommandParameters.AddWithValue("@overflow", drvVar.Limits.Overflow.Value);
            else
                dbConn.CommandParameters.AddWithValue("@overflow", DBNull.Value);
            if (drvVar.Limits.Underflow.HasValue)           // Default = NULL
                dbConn.CommandParameters.AddWithValue("@underflow", drvVar.Limits.Underflow.Value);
            else
                dbConn.CommandParameters.AddWithValue("@underflow", DBNull.Value);
            if (drvVar.Limits.MaxValue.HasValue)           // Default = NULL
                dbConn.CommandParameters.AddWithValue("@maxvalue", drvVar.Limits.MaxValue.Value);
            else
                dbConn.CommandParameters.AddWithValue("@maxvalue", DBNull.Value);
            if (drvVar.Limits.MinValue.HasValue)            // Default = NULL
                dbConn.CommandParameters.AddWithValue("@minvalue", drvVar.Limits.MinValue.Value);
            else
                dbConn.CommandParameters.AddWithValue("@minvalue", DBNull.Value);
            if (drvVar.Limits.ErrValue.HasValue)            // Default = NULL
                dbConn.CommandParameters.AddWithValue("@errvalue", drvVar.Limits.ErrValue.Value);
            else
                dbConn.CommandParameters.AddWithValue("@errvalue", DBNull.Value);
            if (drvVar.Limits.Rollover.HasValue)            // Default = NULL
                dbConn.CommandParameters.AddWithValue("@rollover", drvVar.Limits.Rollover.Value);
            else
                dbConn.CommandParameters.AddWithValue("@rollover", DBNull.Value);
            // An empty or null clone source name is stored as NULL.
            if (!string.IsNullOrEmpty(drvVar.ClonedFromName))
                dbConn.CommandParameters.AddWithValue("@clonedfrom", drvVar.ClonedFromName);
            else
                dbConn.CommandParameters.AddWithValue("@clonedfrom", DBNull.Value);
            dbConn.CommandParameters.AddWithValue("@digitpos", drvVar.DigitalPosition);  // Variable digital position
            if (!string.IsNullOrEmpty(drvVar.DigitalBitfieldLabel))
                dbConn.CommandParameters.AddWithValue("@bitfieldlabel", drvVar.DigitalBitfieldLabel);  // Variable digital bitfield label
            else
                dbConn.CommandParameters.AddWithValue("@bitfieldlabel", DBNull.Value);
            dbConn.CommandParameters.AddWithValue("@initval", drvVar.InitialValue);  // Initial value
            // The default name tags are each stored only when not empty, and as NULL otherwise.
            if(drvVar.DefaultNameTags.VarName.IsNotNullOrEmpty())
                dbConn.CommandParameters.AddWithValue("@tag_varname", drvVar.DefaultNameTags.VarName);  
            else
                dbConn.CommandParameters.AddWithValue("@tag_varname", DBNull.Value);  
            if (drvVar.DefaultNameTags.VarType.IsNotNullOrEmpty())
                dbConn.CommandParameters.AddWithValue("@tag_vartype", drvVar.DefaultNameTags.VarType);  
            else
                dbConn.CommandParameters.AddWithValue("@tag_vartype", DBNull.Value);  
            if (drvVar.DefaultNameTags.VarIndex.IsNotNullOrEmpty())
                dbConn.CommandParameters.AddWithValue("@tag_varindex", drvVar.DefaultNameTags.VarIndex);  
            else
                dbConn.CommandParameters.AddWithValue("@tag_varindex", DBNull.Value);  

            // A statement that changes no rows marks failure. The rule, warning and bit mode
            // inserts below still run.
            if (dbConn.CommandExecuteNonQuery() <= 0)
                bResult = true;


            #region RULES
            // Rules, digital warnings and bit modes are written only for phase 0 or 1. A variable
            // with any other phase gets only its own row.
            if (drvVar.PhaseId == 0 || drvVar.PhaseId == 1)
            {
                if (drvVar.Rules != null)
                {
                    foreach (var rule in drvVar.Rules)
                    {
                        // Each rule is inserted with its own ids and variable name, not those of
                        // drvVar.
                        VariableRulesInsert(driverHash, rule);
                    }
                }

                // Digital walues
                if (drvVar.IsStateMode)
                {
                    // Runs only in state mode, so digital warnings on a variable that is not in
                    // state mode are not stored.
                    VariableDigitalWarningsInsert(driverHash, drvVar);
                }

                // Digital Bitfield values
                if (drvVar.IsBitMode)
                {
                    // Runs only in bit mode, so a bit mode list on a variable that is not in bit
                    // mode is not stored.
                    VariableBitModeInsert(driverHash, drvVar);
                }
            }
            #endregion

            // The result reflects only the variable row; the child inserts are not checked.
            return !bResult;
        }

        private bool VariableBitModeInsert(string driverHash, DriverVar  drvVar)
        {
            bool bResult = false;
            IDbConnection dbConn = _driverDbEditor.GetDbConnection();


            // A null or empty list writes nothing and the method returns true.
            if (drvVar.BitModeList != null && drvVar.BitModeList.Any())
            {
                foreach (var bl in drvVar.BitModeList)
                {
                    // One EWdriverbitmode row per entry. The bit number and MakeSignal are placed
                    // into the SQL text, and the labels go through parameters, with null labels
                    // written as empty strings.
                    dbConn.CommandText = "INSERT INTO EWdriverbitmode (iddrvhash, iddriver, iddrvgroup, varname, bit, labelOff, labelOn, makeSignal) VALUES " +
                                         $"(@iddrvhash, {drvVar.IdDriver}, {drvVar.IdDriverGroup}, @varname, {bl.Bit}, " +
                                         $"@labeloff, @labelon, {bl.MakeSignal});";
                    dbConn.CommandParameters.AddWithValue("@iddrvhash", driverHash);
                    dbConn.CommandParameters.AddWithValue("@varname", drvVar.Name ?? string.Empty);
                    dbConn.CommandParameters.AddWithValue("@labeloff", bl.LabelOff ?? string.Empty);
                    dbConn.CommandParameters.AddWithValue("@labelon", bl.LabelOn ?? string.Empty);
                    if (dbConn.CommandExecuteNonQuery() <= 0)
                        bResult = true;
                }
            }

            // False when any row insert changed nothing.
            return !bResult;
        }

        /// <summary>
        /// Gets the varibale list for a specific variable
        /// </summary>
        /// <param name="driverHash">Driver's hash</param>
        /// <param name="iddrvgroup">Id of the group</param>
        /// <returns>A list of DriverVariable</returns>
        public IEnumerable<DriverVar> VariableListGet(string driverHash, int iddrvgroup)
        {
            HashSet<DriverVar> drvVarList = new HashSet<DriverVar>();

            IDbConnection dbConn = _driverDbEditor.GetDbConnection();

            // Empty units sort as 'z', and NOCASE ignores letter case, so units "V", "" and "A"
            // give A, V, then the empty unit. Within a unit, rows are ordered by label. The join
            // with EWdrivergroups adds the group type and drops variables whose group row is
            // missing.
            dbConn.CommandText = "SELECT v.*, CASE WHEN v.unit='' THEN 'z' ELSE v.unit END as filter_unit, g.grouptype " +
                                 "FROM EWdrivervars v JOIN EWdrivergroups g ON " +
                                 "(v.iddrvhash = g.iddrvhash AND v.iddrvgroup = g.iddrvgroup) " +
                                 $"WHERE (v.iddrvhash = @iddrvhash) AND (v.iddrvgroup = {iddrvgroup}) " +
                                 "ORDER BY filter_unit COLLATE NOCASE ASC, label COLLATE NOCASE ASC;";
            dbConn.CommandParameters.AddWithValue("@iddrvhash", driverHash);
            using (var rdr = dbConn.CommandExecuteReader())
            {
                while (rdr.Read())
                {
                    // Only the common fields are set here. Address, formulas, limits and tags are
                    // read only for rows that are not clones, below.
                    DriverVar drvVar = new DriverVar()
                    {
                        IdDriver = rdr.GetAsLong("iddriver"),
                        IdDriverConfig = rdr.GetAsInt("iddrvconfig"),
                        IdDriverGroup = rdr.GetAsInt("iddrvgroup"),
                        PhaseId = rdr.GetAsInt("phaseid"),
                        Name = rdr.GetAsString("varname"),
                        Label = rdr.GetAsString("label"),
                        Unit = rdr.GetAsString("unit"),
                        VarOpType = (VAROPTYPE)rdr.GetAsInt("varoptype"),
                        VarType = (VARTYPE)rdr.GetAsInt("vartype"),
                        ClonedFromName = rdr.GetAsString("clonedfrom"),
                        LengthInByte = rdr.GetAsInt("length"),
                        FuncR = (MODBUS_READ_FN)rdr.GetAsInt("funcr"),
                        FuncW = (MODBUS_WRITE_FN)rdr.GetAsInt("funcw"),
                        GroupType = (GroupType)rdr.GetAsInt("grouptype"),
                        Priority = (VariablePriorityLevelEnum)rdr.GetAsInt("priority"),
                        Timer = rdr.GetAsInt("timer"),
                        ControlVariableName = rdr.GetAsString("ctrlvarname"),
                        System = (SystemApplicationType)rdr.GetAsInt("system"),
                        BindType = (VARIABLE_BIND_TYPE)rdr.GetAsInt("bindtype"),
                        Defuse = rdr.GetAsInt("defuse"),
                        DigitalPosition = rdr.GetAsInt("digitpos"),
                        DigitalBitfieldLabel = rdr.GetAsString("bitfieldlabel"),
                        SwapComb = (SwapTypeBit)rdr.GetAsInt("swapcomb"),
                        InitialValue = rdr.GetAsString("initval"),
                        TwinMode = rdr.GetAsBool("twinmode"),
                        TwinGroup = rdr.GetAsInt("twingroup"),
                        TwinVar = rdr.GetAsString("twinvar"),
                        IsBitMode = rdr.GetAsBool("bitmode"),
                        IsStateMode = rdr.GetAsBool("statemode")
                    };
                    // Rows for which IsAClonedVariable is true are not added, so clones never
                    // reach the caller.
                    if (!drvVar.IsAClonedVariable())
                    {
                        drvVar.DefaultNameTags.VarName = rdr.GetAsString("tag_varname");
                        drvVar.DefaultNameTags.VarType = rdr.GetAsString("tag_vartype");
                        drvVar.DefaultNameTags.VarIndex = rdr.GetAsString("tag_varindex");
                        // Rebuilds the address from the hex text written by VariableInsert.
                        drvVar.AddressHexSet(rdr.GetAsString("varadd"));
                        //-- Variable's fixed formula
                        drvVar.Formula.Offset = rdr.GetAsDecimal("offset");
                        drvVar.Formula.Offset2 = rdr.GetAsDecimal("offset2");
                        // Multipliers and divisors come back as stored, which VariableInsert made
                        // 1 wherever they were zero.
                        drvVar.Formula.Multiplier1 = rdr.GetAsDecimal("m1");
                        drvVar.Formula.Multiplier2 = rdr.GetAsDecimal("m2");
                        drvVar.Formula.Divisor1 = rdr.GetAsDecimal("d1");
                        drvVar.Formula.Divisor2 = rdr.GetAsDecimal("d2");
                        drvVar.Formula.Exponent = rdr.GetAsDecimal("exp");
                        //-- Variable's modifiable formula
                        drvVar.FormulaVar.Offset = rdr.GetAsString("offsetvar");
                        drvVar.FormulaVar.Offset2 = rdr.GetAsString("offset2var");
                        drvVar.FormulaVar.Multiplier1 = rdr.GetAsString("m1var");
                        drvVar.FormulaVar.Multiplier2 = rdr.GetAsString("m2var");
                        drvVar.FormulaVar.Divisor1 = rdr.GetAsString("d1var");
                        drvVar.FormulaVar.Divisor2 = rdr.GetAsString("d2var");
                        drvVar.FormulaVar.Exponent = rdr.GetAsString("expvar");
                        // -- Overflow and others
                        drvVar.Limits.Overflow = rdr.GetAsDecimalOrNullable("overflow");    // Default = 4294967296 for 32bits, 65536 for 16 bits and 256 for 8 bits
                        drvVar.Limits.Underflow = rdr.GetAsDecimalOrNullable("underflow");   // Default = 0
                        drvVar.Limits.MaxValue = rdr.GetAsDecimalOrNullable("maxvalue");     // Default = NULL
                        drvVar.Limits.MinValue = rdr.GetAsDecimalOrNullable("minvalue");     // Default = NULL
                        drvVar.Limits.ErrValue = rdr.GetAsDecimalOrNullable("errvalue");     // Default = NULL
                        drvVar.Limits.Rollover = rdr.GetAsDecimalOrNullable("rollover");     // Default = NULL
                        
                        // Variables that DriverVar's equality treats as equal collapse into one
                        // entry in the set.
                        drvVarList.Add(drvVar);
                    }
                }
            }

            // Child data is loaded after the reader is disposed: one rules query per variable,
            // plus one more query for each bit mode or state mode variable.
            foreach (DriverVar drvVar in drvVarList)
            {
                // Gets variable rules
                drvVar.Rules = VariableRuleListGet(driverHash, drvVar.IdDriverGroup, drvVar.Name).ToList();

                // BitModeList is set only for bit mode variables, and DigitalWarnings only for
                // state mode ones. Other variables keep whatever the constructor gave them.
                if (drvVar.IsBitMode)
                {
                    // Gets variable bitmode
                    drvVar.BitModeList = VariableBitModeListGet(driverHash, drvVar.IdDriverGroup, drvVar.Name);
                }
                if (drvVar.IsStateMode)
                {
                    // Gets variable digital warnings
                    drvVar.DigitalWarnings = VariableMultiStateWarningsListGet(driverHash, drvVar.IdDriverGroup, drvVar.Name).ToList();
                }
            }

            // Holds only variables that are not clones of the requested group, with their rules
            // and mode data loaded.
            return drvVarList;
        }

        private List<DriverBitMode> VariableBitModeListGet(string driverHash, int idDriverGroup, string varName)
        {
            var bitModeList = new List<DriverBitMode>();

            var dbConn = _driverDbEditor.GetDbConnection();

            // Rows match on hash, group and variable name, the same key VariableBitModeInsert
            // writes. The group id is placed into the SQL text.
            dbConn.CommandText = "SELECT * FROM EWdriverbitmode WHERE iddrvhash = @iddrvhash AND " +
                                 $"iddrvgroup = {idDriverGroup} AND " +
                                 "varname = @varname";
            dbConn.CommandParameters.AddWithValue("@iddrvhash", driverHash);
            dbConn.CommandParameters.AddWithValue("@varname", varName ?? string.Empty);

            using (var rdr = dbConn.CommandExecuteReader())
            {
                while (rdr.Read())
                {
                    // Each row becomes one DriverBitMode. A name column is also read and passed to
                    // the constructor.
                    int bit = rdr.GetAsInt("bit");
                    string name = rdr.GetAsString("name");
                    string LabelOff = rdr.GetAsString("labelOff");
                    string LabelOn = rdr.GetAsString("labelOn");
                    bool MakeSignal = rdr.GetAsBool("makeSignal");

                    DriverBitMode blIns = new DriverBitMode(bit, name, LabelOff, LabelOn, MakeSignal);
                    bitModeList.Add(blIns);
                }
            }

            // An empty list when the variable has no bit mode rows.
            return bitModeList;
        }

        private IEnumerable<DriverVarRules> VariableRuleListGet(string driverHash, int idDrvGroup, string varName)
        {
            List<DriverVarRules> drvVarRuleList = new List<DriverVarRules>();

            IDbConnection dbConn = _driverDbEditor.GetDbConnection();
            // Rules are matched by hash, group and variable name, with the group id placed into
            // the SQL text. A null name is searched as an empty string.
            dbConn.CommandText = "SELECT * FROM EWdrivercfgvalues WHERE (iddrvhash = @iddrvhash) AND " +
                                 $"(iddrvgroup = {idDrvGroup}) AND (varname = @varname); ";
            dbConn.CommandParameters.AddWithValue("@iddrvhash", driverHash);
            dbConn.CommandParameters.AddWithValue("@varname", varName ?? string.Empty);
            using (var rdr = dbConn.CommandExecuteReader())
            {
                while (rdr.Read())
                {
                    // VmucValue stays nullable, so a NULL column is kept as missing. Value and
                    // Value2 are read as plain decimals.
                    var drvVarRule = new DriverVarRules()
                    {
                        IdDriver = rdr.GetAsLong("iddriver"),
                        IdDrvGroup = rdr.GetAsInt("iddrvgroup"),
                        VarName = rdr.GetAsString("varname"),
                        CfgType = rdr.GetAsInt("cfgtype"),
                        CfgType2 = rdr.GetAsInt("cfgtype2"),
                        Value = rdr.GetAsDecimal("value"),
                        Value2 = rdr.GetAsDecimal("value2"),
                        VmucValue = rdr.GetAsDecimalOrNullable("vmucvalue"),
                        PostFormula = rdr.GetAsInt("postformula")
                    };

                    drvVarRuleList.Add(drvVarRule);
                }
            }

            // An empty list when the variable has no rules.
            return drvVarRuleList;
        }

        /// <summary>
        /// Inserts a variable rule
        /// </summary>
        /// <param name="driverHash">The driver's hash</param>
        /// <param name="drvVarRule">DriverVarRules object</param>
        /// <returns>Bool</returns>
        protected bool VariableRulesInsert(string driverHash, DriverVarRules drvVarRule)
        {
            int nResult = 0;
            IDbConnection dbConn = _driverDbEditor.GetDbConnection();

            // Ids, configuration types and the post formula go into the SQL text. The values, the
            // variable name and the hash are parameters.
            dbConn.CommandText = "INSERT INTO EWdrivercfgvalues (iddrvhash, iddriver, iddrvgroup, varname, cfgtype, cfgtype2, value, value2, " +
                                 $"vmucvalue, postformula) VALUES " +
                                 $"(@iddrvhash, {drvVarRule.IdDriver}, {drvVarRule.IdDrvGroup}, @varname, {drvVarRule.CfgType}, {drvVarRule.CfgType2}, " +
                                 $"@value, @value2, @vmucvalue, {drvVarRule.PostFormula}); ";

            dbConn.CommandParameters.AddWithValue("@iddrvhash", driverHash);
            dbConn.CommandParameters.AddWithValue("@value", drvVarRule.Value);
            dbConn.CommandParameters.AddWithValue("@value2", drvVarRule.Value2);
            dbConn.CommandParameters.AddWithValue("@varname", drvVarRule.VarName ?? string.Empty);

            // A missing VmucValue is stored as NULL, which VariableRuleListGet reads back as null.
            if (drvVarRule.VmucValue.HasValue)
                dbConn.CommandParameters.AddWithValue("@vmucvalue", drvVarRule.VmucValue.Value);
            else
                dbConn.CommandParameters.AddWithValue("@vmucvalue", DBNull.Value);

            dbConn.CommandExecuteNonQuery();

            return (nResult == 0);
        }

        private IEnumerable<DriverLabel> VariableMultiStateWarningsListGet(string driverHash, int idDrvGroup, string varName)
        {
            List<DriverLabel> drvDgWarnList = new List<DriverLabel>();

            IDbConnection dbConn = _driverDbEditor.GetDbConnection();

            // Rows match on hash, group and variable name, the same key
            // VariableDigitalWarningsInsert writes.
            dbConn.CommandText = "SELECT * FROM EWdriverdigitwarns WHERE iddrvhash = @iddrvhash AND " +
                                 $"iddrvgroup = {idDrvGroup} AND " +
                                 "varname = @varname; ";
            dbConn.CommandParameters.AddWithValue("@iddrvhash", driverHash);
            dbConn.CommandParameters.AddWithValue("@varname", varName ?? string.Empty);
            using (var rdr = dbConn.CommandExecuteReader())
            {
                while (rdr.Read())
                {
                    // Each row yields one label per database language whose column holds text, and
                    // the column name is that language enum's description. A row with multivalue 2
                    // and text in two language columns gives two labels, both with Value 2 and
                    // that row's isdefault.
                    foreach (var drvDgWarnItem in DriverLanguages.Instance.GetFentatiaDatabaseLanguages())
                    {
                        var drvDgWarnLabel = rdr.GetAsString(ObjectModel.ModbusDriverEditor.Extensions.EnumExtensions.GetDescription(drvDgWarnItem));
                        // Empty or null text is skipped, so languages without a translation do not
                        // appear in the result.
                        if (!string.IsNullOrEmpty(drvDgWarnLabel))
                        {
                            var drvDgWarnPtr = new DriverLabel()
                            {
                                Lang = ObjectModel.ModbusDriverEditor.Extensions.EnumExtensions.GetDescription(drvDgWarnItem),
                                Desc = drvDgWarnLabel,
                                Value = rdr.GetAsInt("multivalue"),
                                IsDefault = rdr.GetAsBool("isdefault")
                            };
                            drvDgWarnList.Add(drvDgWarnPtr);
                        }
                    }
                }
            }

            // The labels are grouped row by row in reader order, and the query sets no ORDER BY.
            return drvDgWarnList;
        }

        private bool VariableDigitalWarningsInsert(string driverHash, DriverVar drvVar)
        {
            bool bResult = false;
            // A null or empty list writes nothing and the method returns true.
            if (drvVar.DigitalWarnings != null && drvVar.DigitalWarnings.Any())
            {
                IDbConnection dbConn = _driverDbEditor.GetDbConnection();

                // Digital labels
                int currentValue = 0;
                int count = 0;
                // Labels are handled in ascending Value order. OrderBy keeps the input order among
                // labels with equal values.
                foreach (var label in drvVar.DigitalWarnings.OrderBy(d => d.Value))
                {
                    // A new row is inserted for the first label of each distinct value, using that
                    // label's IsDefault. Later labels with the same value only fill their language
                    // column. Labels (1, en), (1, it) and (2, en) give two rows, for 1 and 2, and
                    // three updates.
                    if (count == 0 || currentValue != label.Value)
                    {
                        currentValue = label.Value;
                        dbConn.CommandText = "INSERT INTO EWdriverdigitwarns (iddrvhash, iddriver, iddrvgroup, varname, multivalue, isdefault) VALUES " +
                                             $"(@iddrvhash, {drvVar.IdDriver}, {drvVar.IdDriverGroup}, @varname, {label.Value}, {label.IsDefault}); ";
                        dbConn.CommandParameters.AddWithValue("@iddrvhash", driverHash);
                        dbConn.CommandParameters.AddWithValue("@varname", drvVar.Name ?? string.Empty);
                        dbConn.CommandExecuteNonQuery();
                    }

                    // The column name comes from the known database languages, never from
                    // label.Lang, and matching ignores case. A label in an unknown language leaves
                    // its row without text.
                    var langColumn = DriverLanguages.Instance.GetFentatiaDatabaseLanguages()
                        .Select(l => ObjectModel.ModbusDriverEditor.Extensions.EnumExtensions.GetDescription(l))
                        .FirstOrDefault(l => string.Equals(l, label.Lang, StringComparison.OrdinalIgnoreCase));
                    // The update targets the row for currentValue, which is always the value of
                    // the label being handled, since rows are inserted when the value changes.
                    if (langColumn != null)
                    {
                        dbConn.CommandText = $"UPDATE EWdriverdigitwarns SET {langColumn} = @desc " +
                                             $"WHERE iddrvhash=@iddrvhash AND iddrvgroup={drvVar.IdDriverGroup} AND " +
                                             $"varname=@varname AND multivalue={currentValue}; ";
                        dbConn.CommandParameters.AddWithValue("@desc", label.Desc ?? string.Empty);
                        dbConn.CommandParameters.AddWithValue("@iddrvhash", driverHash);
                        dbConn.CommandParameters.AddWithValue("@varname", drvVar.Name ?? string.Empty);
                        dbConn.CommandExecuteNonQuery();
                    }
                    // count only marks that the first label has been handled. Without it, a first
                    // label with value 0 would match the starting currentValue of 0 and get no
                    // row.
                    count++;
                }
            }

            // Returns true once the statements have run without an exception; row counts are not
            // checked.
            return !bResult;
        }

        /// <summary>
        /// Gets a list of driver's frames.
        /// </summary>
        /// <param name="driverHash">The driver hash.</param>
        /// <param name="iddrvconfig">DrvConfig Id</param>
        /// <returns>A list of calculation frames</returns>
        public IEnumerable<CalculationFrame> SuperFrameListGet(string driverHash, int iddrvconfig)
        {
            // As an iterator, this method does nothing until the result is enumerated. Each
            // enumeration sets the command and runs the query again, and the reader stays open
            // until enumeration ends.
            var dbConn = _driverDbEditor.GetDbConnection();

            // Filters on hash and configuration, with the configuration id placed into the SQL
            // text.
            dbConn.CommandText = "SELECT iddrvhash, iddriver, iddrvconfig, iddrvsuperframe, framename, startadd, framelen " +
                                 "FROM EWdriversuperframes WHERE iddrvhash = @iddrvhash AND " +
                                 $"iddrvconfig = {iddrvconfig} ;";
            dbConn.CommandParameters.AddWithValue("@iddrvhash", driverHash);
            using (var reader = dbConn.CommandExecuteReader())
            {
                while (reader.Read())
                {
                    var frame = new CalculationFrame
                    {
                        IdDriver = reader.GetAsLong("iddriver"),
                        IdDrvConfig = reader.GetAsInt("iddrvconfig"),
                        IdDrvSuperFrame = reader.GetAsInt("iddrvsuperframe"),
                        Name = reader.GetAsString("framename"),
                        Length = reader.GetAsInt("framelen")
                    };
                    // The start address is read back from the hex text that SuperFrameAdd writes.
                    frame.AddressHexSet(reader.GetAsString("startadd"));

                    // Each frame is handed out as soon as its row is read, while the reader is
                    // still open.
                    yield return frame;
                }
            }

        }

        /// <summary>
        /// Gets a list of driver's frames.
        /// </summary>
        /// <param name="driverHash">The driver hash.</param>
        /// <param name="iddrvgroup">DrvGroup Id</param>
        /// <returns>A list of calculation frames</returns>
        public IEnumerable<CalculationFrame> FrameListGet(string driverHash, int iddrvgroup)
        {
            // Also an iterator: the query runs when the result is enumerated, and the reader stays
            // open between items.
            var dbConn = _driverDbEditor.GetDbConnection();

            // Filters on hash and group, with the group id placed into the SQL text. VarsStr holds
            // the comma-joined variable names written by FrameAdd.
            dbConn.CommandText = "SELECT iddrvhash, iddriver, iddrvgroup, iddrvsuperframe, framename, vars, startadd, frametype, priority, phaseid " +
                                 "FROM EWdriverframes WHERE iddrvhash = @iddrvhash AND " +
                                 $"iddrvgroup = {iddrvgroup} ;";
            dbConn.CommandParameters.AddWithValue("@iddrvhash", driverHash);
            using (var reader = dbConn.CommandExecuteReader())
            {
                while (reader.Read())
                {
                    var frame = new CalculationFrame
                    {
                        IdDriver = reader.GetAsLong("iddriver"),
                        IdDrvGroup = reader.GetAsInt("iddrvgroup"),
                        IdDrvSuperFrame = reader.GetAsInt("iddrvsuperframe"),
                        Name = reader.GetAsString("framename"),
                        VarsStr = reader.GetAsString("vars"),
                        FrameType = reader.GetAsInt("frametype"),
                        Priority = reader.GetAsInt("priority"),
                        PhaseId = reader.GetAsInt("phaseid"),
                    };
                    // The start address is read back from the hex text that FrameAdd writes.
                    frame.AddressHexSet(reader.GetAsString("startadd"));

                    yield return frame;
                }
            }
        }

        protected bool SuperFrameListAdd(string driverHash, List<CalculationFrame> DrvSuperFrameLst)
        {
            bool bResult = false;

            // Each super frame is inserted in list order, and the results are not checked.
            foreach (var drvSuF in DrvSuperFrameLst)
            {
                SuperFrameAdd(driverHash, drvSuF);
            }

            return !bResult;
        }

        protected bool SuperFrameAdd(string driverHash, CalculationFrame DrvSuperFrame)
        {
            int error = 0;
            var dbConn = _driverDbEditor.GetDbConnection();

            // The start address from StartAddressHexGet goes into the SQL text inside quotes. The
            // hash and the name are parameters, with a null name written as an empty string.
            dbConn.CommandText = "INSERT INTO EWdriversuperframes (iddrvhash, iddriver, iddrvconfig, iddrvsuperframe, framename, startadd, framelen) VALUES " +
                                 $"(@iddrvhash,{DrvSuperFrame.IdDriver}, {DrvSuperFrame.IdDrvConfig}, {DrvSuperFrame.IdDrvSuperFrame}, " +
                                 $"@framename, '{DrvSuperFrame.StartAddressHexGet()}', {DrvSuperFrame.Length}); ";
            dbConn.CommandParameters.AddWithValue("@iddrvhash", driverHash);
            dbConn.CommandParameters.AddWithValue("@framename", DrvSuperFrame.Name ?? string.Empty);
            dbConn.CommandExecuteNonQuery();

            return error == 0;
        }

        protected bool FrameListAdd(string driverHash, List<CalculationFrame> DrvFrameLst)
        {
            bool bResult = false;

            // Each frame is inserted in list order, and the results are not checked.
            foreach (CalculationFrame drvF in DrvFrameLst)
            {
                FrameAdd(driverHash, drvF);
            }

            return !bResult;
        }

        protected bool FrameAdd(string driverHash, CalculationFrame DrvFrame)
        {
            bool bResult = false;

            var dbConn = _driverDbEditor.GetDbConnection();

            // When the frame carries variable objects, VarsStr is rebuilt from their names and its
            // old text is overwritten. Otherwise the existing VarsStr is stored. Variables named
            // V1 and I1 give "V1,I1".
            if (DrvFrame.Variables != null && DrvFrame.Variables.Any())
            {// New Calculation
                DrvFrame.VarsStr = String.Join(",", DrvFrame.Variables.Select(v => v.Name));
            }

            // A super frame id of 0 is written as NULL. The start address is quoted hex text, as
            // in SuperFrameAdd, and the frame type and priority are numbers in the SQL text.
            dbConn.CommandText = "INSERT INTO EWdriverframes (iddrvhash, iddriver, iddrvgroup, phaseid, framename, vars, startadd, frametype, priority, iddrvsuperframe) VALUES" +
                                 $"(@iddrvhash,{DrvFrame.IdDriver}, {DrvFrame.IdDrvGroup}, {DrvFrame.PhaseId}, " +
                                 $"@framename, @vars, '{DrvFrame.StartAddressHexGet()}', " +
                                 $"{DrvFrame.FrameType}, {DrvFrame.Priority}, " +
                                 (DrvFrame.IdDrvSuperFrame != 0 ? $"{DrvFrame.IdDrvSuperFrame}" : "NULL") +
                                 "); ";
            dbConn.CommandParameters.AddWithValue("@iddrvhash", driverHash);
            dbConn.CommandParameters.AddWithValue("@framename", DrvFrame.Name ?? string.Empty);
            // A null VarsStr is stored as an empty string, so a frame with no variables still has
            // a text value.
            dbConn.CommandParameters.AddWithValue("@vars", DrvFrame.VarsStr ?? string.Empty);
            dbConn.CommandExecuteNonQuery();

            return !bResult;
        }
    }

}
