using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Microsoft.EntityFrameworkCore;
using FENTATIA.DataAccess.DriverEditorEngine.Data;
using FENTATIA.DataAccess.PlantDbManager.Common;
using FENTATIA.DataAccess.PlantDbManager.Extensions;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Extensions;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using IDbConnection = FENTATIA.DataAccess.DriverEditorEngine.Data.IDbConnection;
using FENTATIA.ObjectModel.OptionModels.Modules.GroupProperty;
using FENTATIA.ObjectModel.OptionModels.Modules.ModbusDct;

namespace FENTATIA.DataAccess.PlantDbManager
{
    public class DbPlantQueries : IDbPlantQueries
    {
        
        /// <summary>
        /// The field is static, so every instance, and the testing hook, share the last access
        /// object that was set.
        /// </summary>
        private static IDbDriverEditorAccess _dbPlant;

        public DbPlantQueries(IDbDriverEditorAccess? dbPlant = null)
        {
            // Without an argument, the shared plant access singleton is used.
            if (dbPlant is null)
            {
                _dbPlant = DbPlantAccess.Instance;
            }
            else
            {
                _dbPlant = dbPlant;
            }
        }

        /// <summary>
        /// Used by integration tests to inject a known database access instance
        /// without going through the constructor.
        /// </summary>
        internal static void SetTestingInstance(IDbDriverEditorAccess newInstance)
            => _dbPlant = newInstance;

        /// <summary>
        /// Gets the connection and begins a SQLite transaction on it.
        ///
        /// The connection is handed back to the caller for passing to Commit
        /// or Rollback when needed.
        ///
        /// Returns null if no connection is available.
        /// </summary>
        /// <returns>The connection with an active transaction, or null.</returns>
        public IDbConnection? BeginTransaction()
        {
            // If there is no connection, no transaction is started and null is returned for the
            // caller to check.
            var conn = _dbPlant.GetDbConnection();
            conn?.BeginTransaction();
            return conn;
        }

        /// <summary>
        /// Commits the transaction on the connection returned by BeginTransaction.
        ///
        /// The null guard keeps a null connection safe without
        /// requiring the caller to null-check before every call.
        /// </summary>
        /// <param name="conn">Connection returned by BeginTransaction, or null.</param>
        public void CommitTransaction(IDbConnection? conn)
        {
            conn?.Commit();
        }

        /// <summary>
        /// Rolls back the transaction on the connection returned by
        /// BeginTransaction, discarding any partial inserts.
        ///
        /// Same null-safety pattern as CommitTransaction.
        /// </summary>
        /// <param name="conn">Connection returned by BeginTransaction, or null.</param>
        public void RollbackTransaction(IDbConnection? conn)
        {
            conn?.Rollback();
        }

        /// <summary>
        /// Deletes all rows from every table in the plant database.
        ///
        /// It iterates over the table list returned by SQLite's internal
        /// sqlite_master catalogue, which means new tables added to the schema
        /// are cleared automatically without any code change here.
        ///
        /// The method returns true as soon as one DELETE fails with a negative
        /// row count or throws AmbiguousMatchException.
        /// Note the inverted logic here: the returned bool means "has failed",
        /// not "has succeeded".
        /// </summary>
        /// <returns>True if any DELETE failed; false if all tables were cleared.</returns>
        public bool DatabaseClear()
        {
            bool ret = false;
            // The connection is assumed to be non-null. A null connection throws at the first
            // property access.
            var conn = _dbPlant.GetDbConnection()!;

            // Collect all table names first into a separate list,
            // then issue a DELETE for each one.
            List<string> tables = [];
            conn.CommandText = "SELECT name FROM sqlite_master WHERE type = 'table'";

            using (var reader = conn.CommandExecuteReader())
            
            {
                while (reader.Read())
                {
                    tables.Add(reader.GetAsString("name"));
                }
            }

            foreach (var table in tables)
            {
                // This only checks that the catalogue still lists at least one table. It does not
                // select the current table by name.
                conn.CommandText = "SELECT name FROM sqlite_master WHERE type = 'table'";
                using (var reader = conn.CommandExecuteReader())
                {
                    // An empty catalogue skips the DELETE for this table.
                    if (!reader.Read())
                    {
                        continue;
                    }

                    // The reader is closed before CommandText is reused for the DELETE on the same
                    // connection.
                    reader.Close();
                    // Double quotes inside the name are doubled so the name stays a single quoted
                    // identifier. For example, a"b becomes "a""b".
                    conn.CommandText = "DELETE FROM \"" + table?.Replace("\"", "\"\"") + "\";";
                    var rows = 0;
                    try
                    {
                        rows = conn.CommandExecuteNonQuery();
                    }
                    catch (System.Reflection.AmbiguousMatchException)
                    {
                        rows = -1;
                    }
                    // A negative row count stops the loop at once, so the tables after it keep
                    // their rows and the method reports failure as true.
                    if (rows < 0)
                    {
                        ret = true;
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Writes the schema version number into the SQLite user_version pragma.
        /// </summary>
        /// <param name="ver">The schema version number to write.</param>
        /// <returns>True on success; false if the pragma fails.</returns>
        public bool DbUserVersionSet(int ver)
        {
            var conn = _dbPlant.GetDbConnection()!;
            conn.CommandText = $"PRAGMA user_version = {ver};";

            try
            {
                conn.CommandExecuteNonQuery();
            }
            catch (AmbiguousMatchException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Inserts or replaces the EWplantinfo row with basic plant metadata.
        ///
        /// Always sets id = 1. The name is tagged "UWP4" and the install date
        /// is set to today.
        /// </summary>
        /// <returns>True on success; false if the insert throws AmbiguousMatchException.</returns>
        public bool PlantInfoInsert()
        {
            var conn = _dbPlant.GetDbConnection()!;
            string nameTag = "UWP4";
            // The date uses the local clock in ISO form, for example 2024-03-07 written as
            // "yyyy-MM-dd".
            string strDate = DateTime.Now.ToString("yyyy-MM-dd");

            // INSERT OR REPLACE on id 1 keeps exactly one plant row. Calling this again overwrites
            // the name and date.
            conn.CommandText =
                "INSERT OR REPLACE INTO EWplantinfo (id, nome, localizzazione, proprieta, aziendainstallatrice, datainstallazioneesolar, currency, latitudine, longitudine) " +
                $"VALUES (1, '{nameTag}', NULL, NULL, NULL, '{strDate}', '€', NULL, NULL); ";
            try
            {
                conn.CommandExecuteNonQuery();
            }
            catch (AmbiguousMatchException)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Inserts the default parameter row into EWparam_c.
        /// </summary>
        /// <returns>True on success; false if the insert throws AmbiguousMatchException.</returns>
        public bool ParamCInsert()
        {
            var conn = _dbPlant.GetDbConnection()!;

            // This is a positional insert with no column list, so the values must match the
            // table's column count and order exactly.
            conn.CommandText =
                "INSERT INTO EWparam_c VALUES(NULL, 1, NULL, NULL, NULL, NULL, NULL, 1, 1, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL);";
            try
            {
                conn.CommandExecuteNonQuery();
            }
            catch (AmbiguousMatchException)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Inserts a row into EWcfgconverter using INSERT OR IGNORE.
        ///
        /// INSERT OR IGNORE is used so that converters shared between multiple
        /// instruments are only written once. The first inserter wins; subsequent
        /// calls for the same converter ID are silently discarded by SQLite.
        ///
        /// The address string is parsed here (split on ":") rather than in the
        /// caller, keeping the call site clean and concentrating the format
        /// knowledge in one place.
        /// </summary>
        /// <param name="convId">Converter ID (idconverter primary key).</param>
        /// <param name="convPN">Hardware part number; "DCTCONVERTEROVERTCP" maps to protocol type 1.</param>
        /// <param name="convName">Human-readable converter name.</param>
        /// <param name="convAddr">IP address and port string, e.g. "192.168.1.1:502".</param>
        /// <param name="convTimeout">Connection timeout.</param>
        /// <returns>True on success; false on AmbiguousMatchException.</returns>
        public bool ConverterInsert(int convId, string convPN, string convName, string convAddr, int convTimeout)
        {
            int convType = 0;
            // Only this exact, case-sensitive part number gives protocol 1. Every other value,
            // including null, gives 0.
            if (convPN == "DCTCONVERTEROVERTCP")
            {
                convType = 1;
            }
            // Parse "ip:port" into its two components.
            string[] addrParts = convAddr.Split(new[] { ':' });
            // The address must contain a colon. Without one, addrParts[1] throws
            // IndexOutOfRangeException. A non-numeric port throws FormatException.
            string ipAddress = addrParts[0];
            // For an IPv6 text with several colons, only the first two pieces are used.
            int port = Convert.ToInt32(addrParts[1]);

            var conn = _dbPlant.GetDbConnection()!;
            // INSERT OR IGNORE: if this converter ID is already present (shared
            // across instruments) the row is silently skipped rather than erroring.
            conn.CommandText =
                "INSERT OR IGNORE INTO EWcfgconverter (idconverter, protocol, name, enable, address, port, timeout, notes) " +
                $"VALUES ({convId}, {convType}, '{EscapeSql(convName)}', 1, '{EscapeSql(ipAddress)}', {port}, {convTimeout}, ''); ";

            try
            {
                conn.CommandExecuteNonQuery();
            }
            catch (AmbiguousMatchException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Inserts the instrument row and its frames for one device in the plant.
        ///
        /// For new instruments (isNewInstr=true) it also creates an entry in EWcfgconfig and,
        /// if driver superframes are defined, the corresponding EWcfgsuperframe rows. For
        /// subsequent instruments from the same driver it reuses the existing EWcfgconfig row
        /// and adds new instrument/frame rows under it.
        ///
        /// For the AsIs and AsIsTcps template modes the Modbus slave ID is taken from
        /// templateIndex. For the Normal and AsIsTcp modes the map offset is computed as
        /// templateOffset * templateIndex; otherwise it is 0.
        /// </summary>
        /// <param name="idDrvHash">Hash of the driver package.</param>
        /// <param name="devId">Config ID (EWcfgconfig.idconfig) the instrument belongs to.</param>
        /// <param name="groupId">Instrument ID written to EWcfginstrum.idinstrum.</param>
        /// <param name="drvCfgId">Driver configuration ID (EWdriverconfig.iddrvconfig).</param>
        /// <param name="drvId">Internal driver ID (EWdriverlist.iddriver).</param>
        /// <param name="drvVer">Driver version string.</param>
        /// <param name="moduleName">Module name written to EWcfginstrum.name.</param>
        /// <param name="groupName">Group name written to EWcfginstrum.instrumname.</param>
        /// <param name="drvGroupId">Driver group index (EWdrivergroups.iddrvgroup).</param>
        /// <param name="phaseId">Phase ID, or -1 to skip phase filtering.</param>
        /// <param name="groupsNum">Total groups in this module; > 1 assigns the instrument to a group.</param>
        /// <param name="comPort">Serial port string ("COM1"-"COM4", or "TCPIP").</param>
        /// <param name="moduleOptions">Modbus communication timing settings (delays, timeouts, retries).</param>
        /// <param name="mbsAddr">Modbus slave ID. Remapped to templateIndex for the AsIs and AsIsTcps modes.</param>
        /// <param name="baudRate">Baud rate string, e.g. "9600".</param>
        /// <param name="parityBit">Parity string: "None", "Even", "Odd", "Mark", or "Space".</param>
        /// <param name="dataBit">Data bits: 7 or 8.</param>
        /// <param name="stopBit">Stop bits string.</param>
        /// <param name="ethAddr">IP address for TCP/IP instruments, ignored for serial.</param>
        /// <param name="tcpPort">TCP port number. -1 for serial instruments.</param>
        /// <param name="tcpSlave">Modbus slave ID over TCP. -1 for serial instruments.</param>
        /// <param name="convId">Converter ID. 0 means a direct serial/TCP connection with no protocol converter.</param>
        /// <param name="isNewInstr">True only the first time a driver is added to the plant.</param>
        /// <param name="templateMode">Controls how Modbus address offsets are computed for multi-instance devices.</param>
        /// <param name="templateIndex">Instance index for the current instrument in a multi-instance device.</param>
        /// <param name="templateOffset">Register address offset between successive instances.</param>
        /// <returns>True on success; false on any AmbiguousMatchException.</returns>
        public bool InstrumInsert(
            string idDrvHash, int devId, int groupId, int drvCfgId,
            long drvId, string drvVer,
            string moduleName, string groupName, int drvGroupId, int phaseId, int groupsNum,
            string comPort, ModbusComSettings moduleOptions, int mbsAddr = 0,
            string baudRate = "9600", string parityBit = "None", string dataBit = "8", string stopBit = "1.0",
            string ethAddr = "", int tcpPort = -1, int tcpSlave = -1, int convId = 0, bool isNewInstr=false,
            GroupProperty.TmpModeEnum templateMode = GroupProperty.TmpModeEnum.NoTemplate, int templateIndex = 0, int templateOffset = 0)
        {
            // In the AsIs and AsIsTcps modes the slave ID passed in is replaced by the instance
            // index. For example, templateIndex 4 writes slave 4 whatever mbsAddr held.
            if (templateMode == GroupProperty.TmpModeEnum.AsIs || templateMode == GroupProperty.TmpModeEnum.AsIsTcps)
            {
                mbsAddr = templateIndex;
            }
            int eMap = 0;
            // The map offset grows linearly with the instance index. For example, offset 100 at
            // index 3 gives mapoffset 300. In every other mode it stays 0.
            if (templateMode == GroupProperty.TmpModeEnum.Normal || templateMode == GroupProperty.TmpModeEnum.AsIsTcp)
            {
                // The product is plain int arithmetic and can wrap around on very large inputs
                // without raising an error.
                eMap = (templateOffset * templateIndex);

            }

            // Read communication timing fields from the module's settings overlay.
            int delayOnNextFrame = moduleOptions.DelayOnNextFrame.Value;
            int frameTimeoutResponse = moduleOptions.FrameTimeoutResponse.Value;
            int delayOnFrameReplay = moduleOptions.DelayOnFrameReplay.Value;
            int delayOnSlaveChange = moduleOptions.DelayOnSlaveChange.Value;
            int tcpConTim = moduleOptions.TcpConnectionTimeout.Value;
            int delayOnTcpReCon = moduleOptions.DelayOnTcpReConnection.Value;
            int frameRepetitionOnError = moduleOptions.FrameRepetitionOnError.Value;

            // Use TCP connection timeout for TCP instruments, serial timeout otherwise.
            int tmout = frameTimeoutResponse;
            // TCP instruments use the TCP connection timeout in the timeout column. Serial
            // instruments use the frame response timeout.
            if (comPort == "TCPIP")
            {
                tmout = tcpConTim;
            }
            bool ret = true;

            // idconfig is needed before any inserts, so query the current max up front.
            int idConfig = 0;

            var conn = _dbPlant.GetDbConnection()!;
            conn.CommandText = "SELECT MAX(c.idconfig) AS maxConfig, MAX(i.idgroup) AS maxGroup FROM EWcfgconfig c LEFT JOIN EWcfginstrum i ON c.idconfig = i.idconfig; ";
            
            // If the table is empty, no row value is read, so the counter stays 0.
            using (var reader = conn.CommandExecuteReader())
            {
                while (reader.Read())
                {
                    idConfig = reader.GetAsInt("maxGroup");
                }
            }

            // Superframe and frame inserts run after config is guaranteed to exist.
            var superframeCount = 0;

            // Only the first instrument of a driver creates the config row and the superframe
            // rows. Later instruments reuse them.
            if (isNewInstr)
            {
                idConfig++;

                // Every new driver gets one EWcfgconfig row per plant.
                ret = ConfigInsert(idDrvHash, drvId, devId, drvCfgId);

                // If the config row is missing, the instrument and frame inserts would have no
                // parent config, so the method stops here.
                if (!ret)
                {
                    return false;
                }

                // A failed superframe insert stops the method, so no instrument is written
                // without its superframe rows.
                if (SuperFramesInsert(idDrvHash, drvId, groupId, drvCfgId, devId, drvGroupId, phaseId) < 0)
                {
                    return false;
                }
            }

            // This runs for every instrument, new or not, so each instrument gets its own frame
            // rows under superframes that already exist for the config.
            superframeCount = SuperFramesFramesInsert(idDrvHash, drvId, groupId, drvCfgId, devId, drvGroupId, phaseId);

            // A count of 0 means the driver declares no superframes, so frames are written
            // directly with no superframe link. A positive count means the frames were already
            // written per superframe.
            if (superframeCount == 0)
            {
                ret = FramesInsert(
                idDrvHash,
                drvId,
                groupId,
                drvCfgId,
                drvGroupId,
                phaseId,  // No superframe
                0,       // idSupFrame = 0 (not linked to any superframe)
                0        // idDrvSupFrame = 0
            );
                if (!ret)
                {
                    return false;
                }
            }
            else if (superframeCount < 0)
            {
                // Inserts failed.
                return false;
            }
            // These defaults stay in place when the driver query returns no row: blank texts, type
            // -1, threshold 3 and count 5.
            string descrDbl = "";
            string descrHlf = "";
            string descrShrt = "";
            int contribute = 0;
            int autoscan = 0;
            int instrumType = -1;
            int errskipthre = 3;
            int errskipcoun = 5;

            conn.CommandText = "SELECT d.autoscan, d.imgsmall, d.imgbig, d.notes, d.errskipthres, d.errskipcount, o.interframetime, l.english AS label, g.instrumtype, g.contributive " +
                               "FROM EWdriverlist d " +
                               "INNER JOIN EWdrivergroups g ON d.iddrvhash = g.iddrvhash " +
                               "INNER JOIN EWdriverlabel l ON g.iddrvhash = l.iddrvhash AND g.iddrvgroup = l.iddrvgroup " +
                               "INNER JOIN EWdriveroptions AS o ON d.iddrvhash = o.iddrvhash " +
                               $"WHERE d.iddrvhash = '{EscapeSql(idDrvHash)}' AND g.iddrvgroup = {drvGroupId} ;";
            using (var reader = conn.CommandExecuteReader())
            {
                // If the join returns several rows, the values from the last row are kept.
                while (reader.Read())
                {
                    autoscan = reader.GetAsInt("autoscan");
                    descrDbl = reader.GetAsString("imgsmall");
                    descrHlf = reader.GetAsString("imgbig");
                    descrShrt = reader.GetAsString("notes");

                    errskipthre = reader.GetAsInt("errskipthres");
                    errskipcoun = reader.GetAsInt("errskipcount");
                    reader.GetAsString("label");   // read from DB but not used in this method
                    instrumType = reader.GetAsInt("instrumtype");
                    contribute = reader.GetAsInt("contributive");
     
                }
            }

            string eMapTmp = "";
            // A converter ID of 0 means a direct link, so idconverter is written as NULL and the
            // slave addresses are left unchanged.
            if (convId == 0)
            {
                eMapTmp = "NULL";
            }
            else
            {
                // Behind a converter, the Modbus slave ID moves to the TCP slave column (addr2)
                // and slavemodbus becomes 0. For example, mbsAddr 5 with convId 3 writes addr2 = 5
                // and slavemodbus = 0. This runs after the template remap, so in AsIs modes the
                // value moved is templateIndex.
                eMapTmp = convId.ToString();
                tcpSlave = mbsAddr;
                mbsAddr = 0;
            }

            conn.CommandText =
                "INSERT INTO EWcfginstrum (idinstrum, iddrvhash, idgroup, iddrvgroup, " +
                "iddriver, driverversion, idzone, autoscan, slavemodbus, idcomport, " +
                "ethernetadd, saveinterval, imgsmall, imgbig, name, instrumname, " +
                "enable, consumed, instrumtype, configM, notes, errskipthres, " +
                "errskipcount, actotal, accontribute, virtual, baudrate, paritybit, " +
                "databit, stopbit, interframetime, addr1, addr2, addrstr, " +
                "enmbmap, modbusvirt, enmbmapTmp, modbusvirtTmp, " +
                "substitution, timeout, idconverter, instweight, phaseid, idconfig, " +
                "sin, delayOnFrameReplay, delayOnSlaveChange, " +
                "delayOnTcpReConnection, frameRepetitionOnError, mapoffset) " +
                "VALUES (@f1, @f2, @f3, @f4, @f5, @f6, @f7, @f8, @f9,  @f10, @f11, @f12, @f13, @f14, @f15, @f16, @f17, @f18, @f19,  @f20, @f21, @f22, @f23, @f24, @f25, @f26, @f27, @f28, @f29,  @f30, @f31, @f32, @f33, @f34, @f35, @f36, @f37, @f38, @f39,  @f40, @f41, @f42, @f43, @f44, @f45, @f46, @f47, @f48, @f49,  @f50); ";
            // Force specific types on each parameter to prevent implicit conversion mistakes.
            conn.CommandParameters.Add("@f1", DbType.VarNumeric).Value = groupId;
            // Null strings are written as empty text rather than NULL, so the text columns are
            // never NULL from this insert.
            conn.CommandParameters.Add("@f2", DbType.String).Value = idDrvHash ?? "";
            // The group column is set only when the module has more than one group. A single-group
            // module stores NULL.
            if (groupsNum > 1)
                conn.CommandParameters.Add("@f3", DbType.VarNumeric).Value = idConfig;
            else
                conn.CommandParameters.Add("@f3", DbType.VarNumeric).Value = null;
            conn.CommandParameters.Add("@f4", DbType.VarNumeric).Value = drvGroupId;
            conn.CommandParameters.Add("@f5", DbType.VarNumeric).Value = drvId;
            conn.CommandParameters.Add("@f6", DbType.String).Value = drvVer ?? "";
            conn.CommandParameters.Add("@f7", DbType.VarNumeric).Value = 0;
            conn.CommandParameters.Add("@f8", DbType.VarNumeric).Value = autoscan;
            conn.CommandParameters.Add("@f9", DbType.VarNumeric).Value = mbsAddr;
            // Port, baud rate and parity strings are turned into numeric codes, so the column
            // holds the code and not the text.
            conn.CommandParameters.Add("@f10", DbType.VarNumeric).Value = (int)Utils.GetComPortId(comPort);
            conn.CommandParameters.Add("@f11", DbType.String).Value = "0.0.0.0";
            conn.CommandParameters.Add("@f12", DbType.VarNumeric).Value = 300;
            conn.CommandParameters.Add("@f13", DbType.String).Value = descrDbl ?? "";
            conn.CommandParameters.Add("@f14", DbType.String).Value = descrHlf ?? "";
            conn.CommandParameters.Add("@f15", DbType.String).Value = moduleName ?? "";
            conn.CommandParameters.Add("@f16", DbType.String).Value = groupName ?? "";
            conn.CommandParameters.Add("@f17", DbType.VarNumeric).Value = 1;
            conn.CommandParameters.Add("@f18", DbType.VarNumeric).Value = 0;
            conn.CommandParameters.Add("@f19", DbType.VarNumeric).Value = instrumType;
            conn.CommandParameters.Add("@f20", DbType.String).Value = "";
            conn.CommandParameters.Add("@f21", DbType.String).Value = descrShrt ?? "";
            conn.CommandParameters.Add("@f22", DbType.VarNumeric).Value = errskipthre;
            conn.CommandParameters.Add("@f23", DbType.VarNumeric).Value = errskipcoun;
            conn.CommandParameters.Add("@f24", DbType.VarNumeric).Value = 0;
            conn.CommandParameters.Add("@f25", DbType.VarNumeric).Value = contribute;
            conn.CommandParameters.Add("@f26", DbType.VarNumeric).Value = 0;
            conn.CommandParameters.Add("@f27", DbType.VarNumeric).Value = (int)Utils.GetBaudRate(baudRate);
            conn.CommandParameters.Add("@f28", DbType.VarNumeric).Value = (int)Utils.GetSerialParity(parityBit);
            // Data and stop bits are bound as their raw strings, for example "8" and "1.0".
            conn.CommandParameters.Add("@f29", DbType.VarNumeric).Value = dataBit;
            conn.CommandParameters.Add("@f30", DbType.VarNumeric).Value = stopBit;
            conn.CommandParameters.Add("@f31", DbType.VarNumeric).Value = delayOnNextFrame;
            conn.CommandParameters.Add("@f32", DbType.VarNumeric).Value = tcpPort;
            conn.CommandParameters.Add("@f33", DbType.VarNumeric).Value = tcpSlave;
            conn.CommandParameters.Add("@f34", DbType.String).Value = ethAddr ?? "";
            conn.CommandParameters.Add("@f35", DbType.VarNumeric).Value = 1;
            conn.CommandParameters.Add("@f36", DbType.VarNumeric).Value = 0;
            conn.CommandParameters.Add("@f37", DbType.VarNumeric).Value = 1;
            conn.CommandParameters.Add("@f38", DbType.VarNumeric).Value = 0;
            conn.CommandParameters.Add("@f39", DbType.VarNumeric).Value = 0;
            conn.CommandParameters.Add("@f40", DbType.VarNumeric).Value = tmout;
            // This holds either a real database NULL or the converter ID, bound to a numeric
            // parameter.
            conn.CommandParameters.Add("@f41", DbType.VarNumeric).Value = convId == 0 ? DBNull.Value : convId;
            conn.CommandParameters.Add("@f42", DbType.VarNumeric).Value = 0; // instweight
            conn.CommandParameters.Add("@f43", DbType.VarNumeric).Value = phaseId;
            conn.CommandParameters.Add("@f44", DbType.VarNumeric).Value = devId;
            conn.CommandParameters.Add("@f45", DbType.VarNumeric).Value = 0;
            conn.CommandParameters.Add("@f46", DbType.VarNumeric).Value = delayOnFrameReplay;
            conn.CommandParameters.Add("@f47", DbType.VarNumeric).Value = delayOnSlaveChange;
            conn.CommandParameters.Add("@f48", DbType.VarNumeric).Value = delayOnTcpReCon;
            conn.CommandParameters.Add("@f49", DbType.VarNumeric).Value = frameRepetitionOnError;
            conn.CommandParameters.Add("@f50", DbType.VarNumeric).Value = eMap;

            // Only AmbiguousMatchException is turned into false. Any other exception from the
            // insert propagates to the caller.
            try
            {
                conn.CommandExecuteNonQuery();
            }
            catch (AmbiguousMatchException)
            {
                return false;
            }


            // This is true whenever the insert succeeded, because earlier failures have already
            // returned false.
            return ret;
        }

        /// <summary>
        /// Inserts one row into EWcfgconfig for a specific driver.
        ///
        /// Uses INSERT OR IGNORE, so an already existing config ID is left unchanged.
        /// </summary>
        /// <param name="idDrvHash">Driver package hash.</param>
        /// <param name="idDriver">Driver ID (EWdriverlist.iddriver).</param>
        /// <param name="idConfig">Config ID.</param>
        /// <param name="idDrvConfig">Driver config ID (EWdriverconfig.iddrvconfig).</param>
        /// <returns>True on success; false on AmbiguousMatchException.</returns>
        public bool ConfigInsert(string idDrvHash, long idDriver, int idConfig, int idDrvConfig)
        {
            var conn = _dbPlant.GetDbConnection()!;

            // configcrc is written as -1 in every new row.
            conn.CommandText =
                "INSERT OR IGNORE INTO EWcfgconfig (idconfig, iddrvhash, iddriver, iddrvconfig, configcrc) " +
                $"VALUES ({idConfig}, '{EscapeSql(idDrvHash)}', {idDriver}, {idDrvConfig}, -1); ";

            try
            {
                conn.CommandExecuteNonQuery();
            }
            catch (AmbiguousMatchException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Inserts rows into EWcfgsuperframe and their associated frame rows for
        /// any driver that declares superframe groupings.
        ///
        /// Returns the count of driver superframes found (0 = no superframes).
        /// Returns -1 if any insert fails.
        /// </summary>
        /// <param name="idDrvHash">Driver package hash.</param>
        /// <param name="idDriver">Driver ID.</param>
        /// <param name="idInstrum">Instrument ID for this device.</param>
        /// <param name="idDrvConfig">Driver config ID.</param>
        /// <param name="idConfig">Config ID.</param>
        /// <param name="idDrvGroup">Driver group ID.</param>
        /// <param name="phaseId">Phase ID (-1 to ignore phase filtering).</param>
        /// <returns>Number of superframes, or -1 on failure.</returns>
        public int SuperFramesInsert(
            string idDrvHash, long idDriver, int idInstrum, int idDrvConfig,
            int idConfig, int idDrvGroup, int phaseId)
        {
            Dictionary<int, string> superFrames = new Dictionary<int, string>();

            var conn = _dbPlant.GetDbConnection()!;
            conn.CommandText = "SELECT iddrvsuperframe, framename FROM EWdriversuperframes " +
                               $"WHERE iddrvhash = '{EscapeSql(idDrvHash)}' AND iddrvconfig = {idDrvConfig} ;";

            // Add throws if the driver lists the same superframe ID twice for this config.
            using (var reader = conn.CommandExecuteReader())
            {
                while (reader.Read())
                {
                    var iddrvsuperframe = reader.GetAsInt("iddrvsuperframe");
                    var framename = reader.GetAsString("framename");
                    superFrames.Add(iddrvsuperframe, framename);
                }
            }

            if (superFrames.Count > 0)
            {
                var idsuperframe = 0;

                // New IDs continue after the highest existing one. For example, max 7 makes the
                // first new superframe 8. On an empty table MAX is NULL and the start is read as 0
                // + 1 if the helper returns 0.
                conn.CommandText = "SELECT MAX(idsupframe) AS maxframe FROM EWcfgsuperframe; ";

                using (var reader = conn.CommandExecuteReader())
                {
                    while (reader.Read())
                    {
                        idsuperframe = reader.GetAsInt("maxframe") + 1;
                    }
                }

                foreach (var frame in superFrames)
                {
                    // Each superframe gets the next sequential ID, and its frames are linked to
                    // that same ID just after.
                    conn.CommandText =
                        "INSERT INTO EWcfgsuperframe (idconfig, idsupframe, framename, iddrvsuperframe, enable) " +
                        $"VALUES ({idConfig}, {idsuperframe}, '{EscapeSql(frame.Value)}', {frame.Key}, 1); ";

                    try
                    {
                        conn.CommandExecuteNonQuery();
                    }
                    catch (AmbiguousMatchException)
                    {
                        return -1;
                    }

                    var ret = FramesInsert( idDrvHash, idDriver, idInstrum, idDrvConfig,
                        idDrvGroup, phaseId, idsuperframe, frame.Key );
                    if (!ret)
                    {
                        return -1;
                    }
                    // The ID is advanced only after both the row and its frames succeed. Any
                    // failure returns -1 with the earlier rows already written.
                    idsuperframe++;
                }
            }

            // The count is driver superframes found, not rows written. 0 means the driver declares
            // none.
            return superFrames.Count;
        }
        /// <summary>
        /// Re-links an instrument's frames to superframe rows that already exist for the config. It
        /// returns the driver superframe count, or -1 if a frame insert fails.
        /// </summary>
        public int SuperFramesFramesInsert(string idDrvHash, long idDriver, int idInstrum, int idDrvConfig, int idConfig, int idDrvGroup, int phaseId)
        {
            Dictionary<int, string> superFrames = new Dictionary<int, string>();
            var conn = _dbPlant.GetDbConnection();

            // Get super frames from driver configuration
            conn.CommandText =
                  "SELECT iddrvsuperframe, framename FROM EWdriversuperframes "
                + $"WHERE iddrvhash = '{EscapeSql(idDrvHash)}' AND iddrvconfig = {idDrvConfig} ;";

            using (var reader = conn.CommandExecuteReader())
            {
                while (reader.Read())
                {
                    var iddrvsuperframe = reader.GetAsInt("iddrvsuperframe");
                    var framename = reader.GetAsString("framename");
                    superFrames.Add(iddrvsuperframe, framename);
                }
            }

            // Get instances of my super frame
            foreach (var frame in superFrames)
            {
                var idsupframe = 0;
                conn.CommandText = "SELECT idsupframe FROM EWcfgsuperframe " +
                    $"WHERE idconfig = {idConfig} AND iddrvsuperframe = {frame.Key}; ";

                using (var reader = conn.CommandExecuteReader())
                {
                    // Only the first matching superframe row is used for each driver superframe.
                    while (reader.Read())
                    {
                        idsupframe = reader.GetAsInt("idsupframe");
                        break;
                    }
                }

                // A 0 result means no superframe row exists for this config yet, so that
                // superframe is skipped without error.
                if (idsupframe != 0)
                {
                    var ret = FramesInsert(
                        idDrvHash,
                        idDriver,
                        idInstrum,
                        idDrvConfig,
                        idDrvGroup,
                        phaseId,
                        idsupframe,
                        frame.Key
                        );
                    if (!ret)
                    {
                        return -1;
                    }
                }
            }

            return superFrames.Count;
        }

        /// <summary>
        /// Inserts all frame definitions from EWdriverframes into EWcfgframes for
        /// one instrument, using INSERT OR IGNORE.
        /// </summary>
        /// <param name="idDrvHash">Driver package hash.</param>
        /// <param name="idDriver">Driver ID.</param>
        /// <param name="idInstrum">Instrument ID for this device.</param>
        /// <param name="idConfig">Driver config ID.</param>
        /// <param name="idDrvGroup">Driver group ID.</param>
        /// <param name="phaseId">Phase ID (-1 to ignore phase filtering).</param>
        /// <param name="idSupFrame">Superframe ID, or 0 if not part of a superframe.</param>
        /// <param name="idDrvSupFrame">Driver superframe ID.</param>
        /// <returns>True on success; false on AmbiguousMatchException.</returns>
        public bool FramesInsert(string idDrvHash, long idDriver, int idInstrum, int idConfig,
            int idDrvGroup, int phaseId=-1, int idSupFrame=0, int idDrvSupFrame = 0)
        {
            List<string> frames = new List<string>();
            // The group filter is always applied. Phase and superframe filters are added only for
            // phaseId >= 0 and idDrvSupFrame > 0.
            var phase = $"AND iddrvgroup = {idDrvGroup} ";
            if (phaseId >= 0)
            {
                phase += $"AND phaseid = {phaseId} ";
            }

            if (idDrvSupFrame > 0)
            {
                phase += $"AND iddrvsuperframe = {idDrvSupFrame} ";
            }
            // Get frames from driver files      
            var conn = _dbPlant.GetDbConnection();
            // The trailing filter is appended as raw text after the quoted hash, so each piece
            // must begin with AND and end with a space.
            conn.CommandText = "SELECT framename FROM EWdriverframes WHERE iddrvhash = '" + EscapeSql(idDrvHash) + "' " + phase;

            using (var reader = conn.CommandExecuteReader())
            {
                while (reader.Read())
                {
                    var framename = reader.GetAsString("framename");
                    frames.Add(framename);
                }
            }

            // A driver with no matching frames inserts nothing and still returns true.
            foreach (var frame in frames)
            {
                // With OR IGNORE, repeating this for the same instrument and frame does not fail
                // when a uniqueness rule covers them, so the second call is harmless.
                conn.CommandText = "INSERT OR IGNORE INTO EWcfgframes (idinstrum, framename, enable, idsupframe) VALUES " +
                    $"({idInstrum}, '{EscapeSql(frame)}', 1, {(idSupFrame == 0 ? "NULL" : idSupFrame.ToString())}); ";

                try
                {
                    conn.CommandExecuteNonQuery();
                }
                catch (AmbiguousMatchException)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Inserts a variable row and its associated rows for one
        /// sensor channel in a driver instrument:
        ///   - EWcfgvars        : the variable itself (name, enable, subaddr)
        ///   - EWinstrumsignals : the signal classification of the variable
        ///   - EWcfgdigitwarns  : digital warning texts for all languages
        /// </summary>
        /// <param name="idDrvHash">Driver package hash.</param>
        /// <param name="idDriver">Driver ID.</param>
        /// <param name="idInstrum">Instrument ID for this device.</param>
        /// <param name="idDrvGroup">Driver group ID.</param>
        /// <param name="idSignal">Signal type code.</param>
        /// <param name="varName">Variable name as it appears in the driver frame.</param>
        /// <returns>False as soon as any of the three inserts fails.</returns>
        public bool VariablesInsert(string idDrvHash, long idDriver, int idInstrum,
            int idDrvGroup, int idSignal, string varName)
        {
            // Insert variable
            {
                var conn = _dbPlant.GetDbConnection();
                conn.CommandText =
                      "INSERT INTO EWcfgvars (idinstrum, varname, enable, subaddr) VALUES " +
                    $"({idInstrum}, '{EscapeSql(varName)}', 1, 0); ";

                try
                {
                    conn.CommandExecuteNonQuery();
                }
                catch (AmbiguousMatchException)
                {
                    return false;
                }
            }

            // Insert signal
            if (!UWPSignalsInsert(idInstrum, varName, idSignal))
                return false;
            // Insert warnings
            if (!DigitalWarningsInsert(idDrvHash, idDriver, idInstrum, idDrvGroup, varName))
                return false;

            return true;
        }

        /// <summary>
        /// Inserts only EWcfgvars and EWinstrumsignals rows for a variable.
        /// Skips EWcfgdigitwarns.
        /// </summary>
        public bool ControlVariablesInsert(int idInstrum, int idSignal, string varName)
        {
            // Insert variable

            var conn = _dbPlant.GetDbConnection()!;
            conn.CommandText =
                  "INSERT INTO EWcfgvars (idinstrum, varname, enable, subaddr) VALUES " +
                $"({idInstrum}, '{EscapeSql(varName)}', 1, 0); ";

            try
            {
                conn.CommandExecuteNonQuery();
            }
            catch (AmbiguousMatchException)
            {
                return false;
            }

            // Insert signal
            return UWPSignalsInsert(idInstrum, varName, idSignal);
        }

        /// <summary>
        /// Inserts one counter row into EWgencounter, filling the numbered columns
        /// (enable, description, engunit, decpos) of the given slot index.
        /// </summary>
        /// <param name="idInstrum">Instrument ID.</param>
        /// <param name="description">Counter description text.</param>
        /// <param name="engUnit">Engineering unit string (e.g. "kWh", "A", "%").</param>
        /// <param name="decimals">Number of decimal places to display.</param>
        /// <param name="index">Slot index.</param>
        /// <returns>True on success; false on AmbiguousMatchException.</returns>
        public bool GenCountersInsert(int idInstrum, string description, string engUnit, int decimals, int index)
        {
            var conn = _dbPlant.GetDbConnection();
            // The slot index is spliced into the column names. For example, index 2 writes
            // enable2, description2, engunit2 and decpos2, so it must match an existing column
            // suffix.
            conn.CommandText =
                  "INSERT INTO EWgencounter " +
                  $"(idinstrum, enable{index}, description{index}, engunit{index}, decpos{index}) " +
                  "VALUES " +
                  $"({idInstrum}, 1, '{EscapeSql(description)}', '{EscapeSql(engUnit)}', {decimals}); ";

            try
            {
                conn.CommandExecuteNonQuery();
            }
            catch (AmbiguousMatchException)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Patches an existing EWgencounter row for a given slot index.
        ///
        /// Issues an UPDATE scoped to idinstrum. If no row exists yet for this
        /// instrument, the UPDATE affects 0 rows and the method falls through to
        /// GenCountersInsert.
        /// </summary>
        /// <param name="idInstrum">Instrument ID.</param>
        /// <param name="description">New description text.</param>
        /// <param name="engUnit">New engineering unit.</param>
        /// <param name="decimals">New decimal places.</param>
        /// <param name="index">Slot index.</param>
        /// <returns>True on success; false on AmbiguousMatchException.</returns>
        public bool GenCountersUpdate(int idInstrum, string description, string engUnit, int decimals, int index)
        {
            var conn = _dbPlant.GetDbConnection();
            // Only the chosen slot's columns change. Other slots in the row keep their values.
            conn.CommandText =
                $"UPDATE EWgencounter SET " +
                $"enable{index} = 1, description{index} = '{EscapeSql(description)}', " +
                $"engunit{index} = '{EscapeSql(engUnit)}', decpos{index} = {decimals} " +
                $"WHERE idinstrum = {idInstrum}; ";

            try
            {
                // Zero affected rows means the instrument has no counter row yet, so one is
                // inserted for this slot.
                if (conn.CommandExecuteNonQuery() == 0)
                {
                    return GenCountersInsert(idInstrum, description, engUnit, decimals, index);
                }
            }
            catch (AmbiguousMatchException)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Inserts one row into EWinstrumsignals — the classification of what a
        /// variable means.
        /// </summary>
        /// <param name="idInstrum">Instrument ID.</param>
        /// <param name="varName">Variable name (must match the name in EWcfgvars).</param>
        /// <param name="idSignal">Signal type code.</param>
        /// <returns>True on success; false on AmbiguousMatchException.</returns>
        public bool UWPSignalsInsert(int idInstrum, string varName, int idSignal)
        {
            var conn = _dbPlant.GetDbConnection();
            conn.CommandText =
                  "INSERT INTO EWinstrumsignals (idinstrum, varname, idsignal) VALUES " +
                  $"({idInstrum}, '{EscapeSql(varName)}', {idSignal}); ";
            try
            {
                conn.CommandExecuteNonQuery();
            }
            catch (AmbiguousMatchException)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies digital warning descriptions from EWdriverdigitwarns (the driver
        /// package source table) into EWcfgdigitwarns (the plant-side copy).
        ///
        /// The rows of the variable are read in one pass, keyed by multivalue,
        /// then written as rows in EWcfgdigitwarns with all 23 language columns populated.
        /// </summary>
        /// <param name="idDrvHash">Driver package hash.</param>
        /// <param name="idDriver">Driver ID.</param>
        /// <param name="idInstrum">Instrument ID.</param>
        /// <param name="idDrvGroup">Driver group ID.</param>
        /// <param name="varName">Variable name.</param>
        /// <returns>True on success; false on AmbiguousMatchException.</returns>
        public bool DigitalWarningsInsert(string idDrvHash, long idDriver, int idInstrum,
            int idDrvGroup, string varName)
        {
            var conn = _dbPlant.GetDbConnection()!;
            conn.CommandText =
                  "SELECT * FROM EWdriverdigitwarns " +
                 $"WHERE iddrvhash = '{EscapeSql(idDrvHash)}' " +
                 $"AND iddrvgroup = {idDrvGroup} " +
                 $"AND varname = '{EscapeSql(varName)}'; ";

            // Rows are buffered first so the reader is closed before the inserts reuse the
            // connection.
            var warns = new Dictionary<int, Dictionary<string, string>>();

            using (var reader = conn.CommandExecuteReader())
            {
                while (reader.Read())
                {
                    // Add throws ArgumentException if two source rows share a multivalue for the
                    // same variable. That exception is not caught here.
                    var multivalue = reader.GetAsInt("multivalue");
                    var english = reader.GetAsString("english");
                    var italian = reader.GetAsString("italian");
                    var german = reader.GetAsString("german");
                    var spanish = reader.GetAsString("spanish");
                    var french = reader.GetAsString("french");
                    var slovene = reader.GetAsString("slovene");
                    var czech = reader.GetAsString("czech");
                    var slovak = reader.GetAsString("slovak");
                    var chinese = reader.GetAsString("chinese");
                    var chinese_s = reader.GetAsString("chinese_s");
                    var polish = reader.GetAsString("polish");
                    var greek = reader.GetAsString("greek");
                    var turkish = reader.GetAsString("turkish");
                    var romanian = reader.GetAsString("romanian");
                    var japanese = reader.GetAsString("japanese");
                    var swedish = reader.GetAsString("swedish");
                    var finnish = reader.GetAsString("finnish");
                    var portuguese = reader.GetAsString("portuguese");
                    var farsi = reader.GetAsString("farsi");
                    var dutch = reader.GetAsString("dutch");
                    var norwegian = reader.GetAsString("norwegian");
                    var russian = reader.GetAsString("russian");
                    var dansk = reader.GetAsString("dansk");

                    warns.Add(multivalue, new Dictionary<string, string> {
                        { "english", english},
                        { "italian", italian},
                        { "german", german},
                        { "spanish", spanish},
                        { "french", french},
                        { "slovene", slovene},
                        { "czech", czech},
                        { "slovak", slovak},
                        { "chinese", chinese},
                        { "chinese_s", chinese_s},
                        { "polish", polish},
                        { "greek", greek},
                        { "turkish", turkish},
                        { "romanian", romanian},
                        { "japanese", japanese},
                        { "swedish", swedish},
                        { "finnish", finnish},
                        { "portuguese", portuguese},
                        { "farsi", farsi},
                        { "dutch", dutch},
                        { "norwegian", norwegian},
                        { "russian", russian},
                        { "dansk", dansk} });
                }
            }

            // A variable with no warning rows inserts nothing and returns true.
            foreach (var warn in warns)
            {
                // Every language value is quote-escaped. A null text passes through EscapeSql as
                // null, and interpolation writes it as empty quotes.
                conn.CommandText =
                    "INSERT INTO EWcfgdigitwarns (idinstrum, varname, multivalue, " +
                    "english, italian, german, spanish, french, slovene, czech, " +
                    "slovak, chinese, chinese_s, polish, greek, turkish, romanian, " +
                    "japanese, swedish, finnish, portuguese, farsi, dutch, norwegian, " +
                    "russian, dansk) VALUES " +
                    $"({idInstrum}, '{EscapeSql(varName)}', {warn.Key}, '{EscapeSql(warn.Value["english"])}', " +
                    $"'{EscapeSql(warn.Value["italian"])}', '{EscapeSql(warn.Value["german"])}', '{EscapeSql(warn.Value["spanish"])}', " +
                    $"'{EscapeSql(warn.Value["french"])}', '{EscapeSql(warn.Value["slovene"])}', '{EscapeSql(warn.Value["czech"])}', " +
                    $"'{EscapeSql(warn.Value["slovak"])}', '{EscapeSql(warn.Value["chinese"])}', '{EscapeSql(warn.Value["chinese_s"])}', " +
                    $"'{EscapeSql(warn.Value["polish"])}', '{EscapeSql(warn.Value["greek"])}', '{EscapeSql(warn.Value["turkish"])}', " +
                    $"'{EscapeSql(warn.Value["romanian"])}', '{EscapeSql(warn.Value["japanese"])}', '{EscapeSql(warn.Value["swedish"])}', " +
                    $"'{EscapeSql(warn.Value["finnish"])}', '{EscapeSql(warn.Value["portuguese"])}', '{EscapeSql(warn.Value["farsi"])}', " +
                    $"'{EscapeSql(warn.Value["dutch"])}', '{EscapeSql(warn.Value["norwegian"])}', '{EscapeSql(warn.Value["russian"])}', " +
                    $"'{EscapeSql(warn.Value["dansk"])}'); ";

                try
                {
                    conn.CommandExecuteNonQuery();
                }
                catch (AmbiguousMatchException)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Inserts the full set of EWdriverXXX definition rows for the given drivers
        /// into the plant database.
        ///
        /// All inserts run in one transaction, so a failure leaves the database
        /// in its previous state rather than in a half-inserted state.
        /// </summary>
        /// <param name="drivers">Collection of driver objects to insert.</param>
        /// <returns>True on success; false if any insert throws.</returns>
        public bool DriverTablesInsert(IEnumerable<DriverItem> drivers)
        {
            // Guard: nothing to insert, treat as a no-op success.
            if (!drivers.Any())
            {
                return true;
            }

            // The language passed here is fixed for this driver query helper.
            var db = new DbDriverEditorQueries(_dbPlant, FENTATIA.ObjectModel.ModbusDriverEditor.Common.VmucDriverLanguageType.SPANISH);

            // The transaction is opened through the helper on the shared access object, so the
            // driver inserts run inside it.
            var conn = db.BeginTransaction();
            var ret = false;
            try
            {
                foreach (var driver in drivers)
                {
                    db.DriverInsert(driver);
                }
                // The commit happens only after every driver is inserted. A throw from the commit
                // itself also leads to a rollback.
                db.CommitTransaction(conn);
                ret = true;
            }

            catch (Exception)
            {
                // If no connection was available, rollback does nothing, and the caller still gets
                // false.
                db.RollbackTransaction(conn);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Doubles single quotes so the value can be placed inside a SQL string literal.
        /// </summary>
        private static string? EscapeSql(string? value) => value?.Replace("'", "''");
    }
}
