/*
 * Keeps a registry of Modbus drivers and of the devices their configurations define, and writes
 * the drivers and instruments a project uses into the plant database. Drivers come from embedded
 * resources, a custom folder on disk, temporary files, the editor database, copies and fresh
 * builds. Most of these add paths do the same steps: the driver goes into _drivers under its
 * DriverKeyHash and its brand into the brand list. Each configuration then becomes a DeviceInfo
 * that CleanDoubleElements normalizes before it is stored in _dctDevices. Compile refreshes used
 * flags, rebuilds the module lists and inserts converter, instrument, variable and counter rows
 * inside one transaction. The single Instance holds this state for all callers and sets up the
 * driver editor manager when the type is first used.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using FENTATIA.DataAccess.DriverEditorEngine.Data;
using FENTATIA.DataAccess.DriverEditorEngine.Engine;
using FENTATIA.DataAccess.PlantDbManager;
using FENTATIA.Events;
using FENTATIA.Extensions;
using FENTATIA.Helpers;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Compile;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Groups;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Modules.Dct;
using FENTATIA.Model.Core.Modules.Net;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.WorkSpace.Events;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.ObjectModel.OptionModels.Modules.ModbusDct;
using FENTATIA.ObjectModel.OptionModels.Signals;
using FENTATIA.ObjectModel.OptionModels.Modules.GroupProperty;
using SignalProperty = FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;
using static FENTATIA.Common.Used;
using NLog;
using DataObject = System.Windows.DataObject;

namespace FENTATIA.Model.ModbusDrivers
{
    /// <summary>Modbus Driver module</summary>
    public class ModbusDrivers : IModbusDrivers
    {
        #region Data

        /// <summary>
        /// Registered drivers keyed by DriverKeyHash. Every add path checks ContainsKey first, so a
        /// second driver with the same key is ignored rather than replacing the first one.
        /// </summary>
        private readonly IDictionary<string, DriverInfo> _drivers;
        /// <summary>
        /// Devices of all registered drivers keyed by DeviceKeyHash, one per driver configuration.
        /// Devices_Remove and DeleteDeviceDriver remove entries together with their driver.
        /// </summary>
        private readonly IDictionary<string, DeviceInfo> _dctDevices;

        /// <summary>Modbus dirver names to Combobox strings</summary>
        public IList<string> DctBrandNames;

        /// <summary>
        /// Distinct group names gathered by CleanDoubleElements from every device added. Names are
        /// only appended, so the list keeps names from drivers that were removed later.
        /// </summary>
        private IList<string> _dctGroupNames;
        /// <summary>
        /// Maps each driver variable name to the distinct labels seen for it across all added
        /// devices. CleanDoubleElements fills it, and GetVarNameLabels reads it.
        /// </summary>
        private readonly IDictionary<string, IList<string>> _VarNameLabels;
        /// <summary>
        /// Class logger used by the LogError, LogInfo and LogWarning helpers, and directly by
        /// SetGroupName and ImportTemporaryDriver.
        /// </summary>
        private static readonly NLog.Logger Logger = LogManager.GetCurrentClassLogger();

        /// <inheritdoc />
        public static ModbusDrivers Instance { get; } = new ModbusDrivers();

        #endregion <Data>

        #region Constructors

        /// <summary>
        /// Private, so Instance is the only object. The collections are created first, then the
        /// driver editor manager is pointed at DriverEditorDbPath and given the object type
        /// manager's default variable name lookup. This runs during type initialization, so the
        /// manager is configured before any caller can reach Instance.
        /// </summary>
        private ModbusDrivers()
        {
            _drivers = new Dictionary<string, DriverInfo>();
            _dctDevices = new Dictionary<string, DeviceInfo>();
            DctBrandNames = new List<string>();
            _dctGroupNames = new List<string>();
            _VarNameLabels = new Dictionary<string, IList<string>>();

            DataAccess.DriverEditorEngine.Engine.DriverModelManager.Instance.Setup(DriverEditorDbPath);
            //Manage Unknown variables
            DataAccess.DriverEditorEngine.Engine.DriverModelManager.Instance.SetDefaultVarNameDictionary(Model.ToolBehaviour.ObjectTypes.ObjectTypeManager.Instance.GetDefaultVarName);
        }

        #endregion <Constructors>

        #region Properties

        /// <inheritdoc />
        public string DriverEditorDbPath => Path.Combine(ResourcePathHelper.GetResourcePathInAssemblyDirectory(""), "EWDriverEditorDb");

        /// <inheritdoc />
        public string EwPlantDbPath => Path.Combine(ResourcePathHelper.GetResourcePathInAssemblyDirectory(""), "EWPlantDb");

        /// <inheritdoc />
        public IList<string> GetBrandNames()
        {
            // Returns the live list rather than a copy, so callers see later additions and
            // removals made by the add and delete paths.
            return DctBrandNames;
        }

        /// <inheritdoc />
        public IList<string> GetGroupNames()
        {
            // The live list that CleanDoubleElements appends to; callers holding it see new names
            // as devices are added.
            return _dctGroupNames;
        }

        /// <inheritdoc />
        public IObjectTypeManager ObjectManager => ObjectTypeManager.Instance;

        /// <inheritdoc />
        /// <summary>
        /// returns a list of labels for the requested varname
        /// </summary>
        public IList<string> GetVarNameLabels(string varname)
        {
            // A null or empty name, or one CleanDoubleElements never saw, yields a new empty list.
            // A known name yields a ToList copy, so callers cannot change the stored labels
            // through the result.
            if (varname.IsNotNullOrEmpty() && _VarNameLabels.ContainsKey(varname))
            {
                return _VarNameLabels[varname].ToList();
            }
            return new List<string>();
        }

        #endregion <Properties>

        #region Methods

        #region DRIVERS

        /// <inheritdoc />
        public DriverInfo GetDriverInfo(string key)
        {
            // Null or empty keys return null before the dictionary lookup, which would throw
            // ArgumentNullException on a null key.
            if (string.IsNullOrEmpty(key))
            {
                return null;
            }

            // An unknown key also gives null, so callers cannot tell an empty key from an
            // unregistered one.
            return _drivers.ContainsKey(key) ? _drivers[key] : null;

        }

        /// <inheritdoc />
        public IDictionary<string, DriverInfo> Drivers => _drivers;

        /// <inheritdoc />
        public IDictionary<string, DriverInfo> UsedDrivers()
        {
            // Builds a new dictionary of the drivers whose Used flag is set. The flag is only
            // current after RefreshUsedDriver, which Compile calls just before this.
            return _drivers.Where(d => d.Value.Used).ToDictionary(d => d.Key, d => d.Value);
        }

        #endregion <Drivers>

        #region DEVICES

        /// <inheritdoc />
        public IDictionary<string, DeviceInfo> GetDevices()
        {
            // The live device dictionary is returned, so additions or removals made through it
            // change the registry itself.
            return _dctDevices;
        }

        /// <inheritdoc />
        public DeviceInfo GetDevice(string deviceKeyHash)
        {
            // An unknown hash returns null. Unlike GetDriverInfo there is no guard, so a null hash
            // reaches ContainsKey and throws.
            return _dctDevices.ContainsKey(deviceKeyHash) ? _dctDevices[deviceKeyHash] : null;
        }

        #endregion <Devices>

        #region INSTRUMENTS

        /// <inheritdoc />
        public List<string> SaveInstrumentDct(IDictionary<string, StringBuilder> importedDriversDct)
        {
            // Collects the full paths of driver files written to the temporary folder. The
            // dictionary keys of importedDriversDct are not used; each driver is identified by the
            // signature read from its XML.
            var successList = new List<string>();

            // Gathers the exception messages of failed writes, which are shown together in one
            // warning dialog after the loop.
            var failureList = new List<string>();

            foreach (KeyValuePair<string, StringBuilder> kvp in importedDriversDct)
            {
                // A new importer is created for each entry; the XML text is split on line feeds
                // because the signature is read line by line.
                var driverXmlString = kvp.Value.ToString();
                var importer = new DriverXmlImporter();
                // This signature is both the registry key checked below and, through
                // GetDriverFileName, the base of the file name.
                string signature = importer.GetSignatureFrom(driverXmlString.Split('\n'));

                //discard duplicate driver files
                if (GetDriverInfo(signature) == null)
                {
                    // Characters not allowed in file names are replaced. For example, a signature
                    // a:b/c becomes a_b_c, and the file written is a_b_c.xml in the temporary
                    // folder.
                    string tmpFileName = GetDriverFileName(signature);
                    string tmpFile = GetTemporaryDriversDirPath() + "/" + tmpFileName + ".xml";

                    try
                    {
                        // Write failures are caught per driver, so one bad file does not stop the
                        // others; its message goes to failureList instead of successList.
                        File.WriteAllText(tmpFile, driverXmlString);
                        successList.Add(tmpFile);
                    }
                    catch (Exception e)
                    {
                        failureList.Add(e.Message);
                    }
                }
            }

            // The dialog only appears when at least one write failed, and it lists one message per
            // line.
            if (failureList.Any())
            {
                //display a list of driver files failed to upload. (including the driver/file name) and display a reason for each failure
                WorkSpace.Dialog.ShowDialogWarning(String.Join("\n", failureList),
                    FENTATIA.Model.WorkSpace.Dialog.DialogChoices.Yes);
            }

            // Only paths written in this call are returned. Drivers already registered under the
            // same signature are skipped and appear in neither list.
            return successList;
        }

        #endregion <Instruments>

        #region APP SUPPORT METHODS

        /// <inheritdoc />
        public void RefreshUsedDriver()
        {
            // Clears every driver first: Used becomes false, and a Used status drops back to
            // Loaded while other statuses are kept. The second loop can then set the flags from
            // scratch.
            foreach (KeyValuePair<string, DriverInfo> d in _drivers)
            {
                d.Value.Used = false;
                if (d.Value.DriverItem.DriverStatus == StatusCodeEnum.Used)
                {
                    d.Value.DriverItem.DriverStatus = StatusCodeEnum.Loaded;
                }
            }

            // Only DCT RTU and DCT TCP modules count as users of a driver. A module without a
            // meter, or whose driver item is null, marks nothing.
            foreach (IModule moduleDct in Project.GetAllModules().Where(o => o.ObjectType == ObjectTypes.ObjEnum.DctModuleRtu
            || o.ObjectType == ObjectTypes.ObjEnum.DctModuleTcp))
            {
                if (moduleDct.Meter != null && moduleDct.Meter.DriverInfo.DriverItem != null)
                {
                    // A meter whose driver hash is not in the registry is ignored, so a project
                    // can reference drivers that were never loaded without this method failing.
                    if (_drivers.ContainsKey(moduleDct.Meter.DriverInfo.DriverKeyHash))
                    {
                        _drivers[moduleDct.Meter.DriverInfo.DriverKeyHash].Used = true;
                        _drivers[moduleDct.Meter.DriverInfo.DriverKeyHash].DriverItem.DriverStatus = StatusCodeEnum.Used;
                    }
                }
            }
        }

        /// <summary>
        /// Null items and empty brands are skipped, and a brand already in the list is not added
        /// again, which keeps DctBrandNames distinct.
        /// </summary>
        private void AddToBrandNameList(DriverItem driverItem)
        {
            if (driverItem == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(driverItem.Brand))
            {
                return;
            }

            if (DctBrandNames != null && !DctBrandNames.Contains(driverItem.Brand))
            {
                DctBrandNames.Add(driverItem.Brand);
            }
        }

        /// <summary>
        /// Removes the brand of the given item from the list; null items and empty brands do
        /// nothing.
        /// </summary>
        private void RemoveFromBrandNameList(DriverItem driverItem)
        {
            if (driverItem == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(driverItem.Brand))
            {
                return;
            }

            if (DctBrandNames != null && DctBrandNames.Contains(driverItem.Brand))
            {
                DctBrandNames.Remove(driverItem.Brand);
            }
        }

        /// <summary>
        /// Returns the folder named Drivers next to the running process that holds custom driver
        /// XML files. The folder is created on first use, so callers can write into the returned
        /// path directly.
        /// </summary>
        private static string GetCustomDriversDirPath()
        {
            var tmpPath = "";

            tmpPath = Path.Combine(DescriptiveInformationHelper.GetCurrentProcessPath(), CustomDriverDirName);

            if (!Directory.Exists(tmpPath))
            {
                // CreateDirectory runs only when the folder is missing; every caller reaches this
                // check because the path is recomputed on each call.
                Directory.CreateDirectory(tmpPath);
            }

            return tmpPath;
        }

        /// <summary>
        /// Returns the folder under the system temporary path where SaveInstrumentDct writes
        /// uploaded drivers and from which AddTemporaryDriverToCustom deletes them. Unlike the
        /// custom folder, this one is not created here.
        /// </summary>
        private static string GetTemporaryDriversDirPath()
        {
            return Path.Combine(Path.GetTempPath(), "IxritorUWP");
        }

        private void LogError(string text)
        {
            // Errors and warnings share the Model, Task and Download tags, while informational
            // messages use Model and Compile.
            Logger.AddError(text, new[] { "Model", "Task", "Download" });
        }

        private void LogInfo(string text)
        {
            Logger.AddInfo(text, new[] { "Model", "Compile" });
        }

        private void LogWarning(string text)
        {
            Logger.AddWarn(text, new[] { "Model", "Task", "Download" });
        }

        /// <summary>
        /// Shortcut to the workspace singleton, read on each access; it provides the file, save and
        /// warning dialogs used here.
        /// </summary>
        private static FENTATIA.Model.WorkSpace.WorkSpace WorkSpace
        {
            get
            {
                return FENTATIA.Model.WorkSpace.WorkSpace.Instance;
            }
        }

        /// <summary>
        /// Project singleton fetched on each access. Its module list feeds RefreshUsedDriver and
        /// both module list builders used by Compile.
        /// </summary>
        private static FENTATIA.Model.Project.Project Project
        {
            get
            {
                return FENTATIA.Model.Project.Project.GetInstance();
            }
        }

        /// <summary>
        /// Event service fetched on each access; Compile publishes its progress events through it.
        /// </summary>
        private static IEventService EvtService
        {
            get
            {
                return FactoryEventService.GetEventService();
            }
        }

        #endregion <APP Support Methods>

        #region EDITOR METHODS

        /// <summary>
        /// Name of the folder under the process path that holds custom drivers;
        /// GetCustomDriversDirPath combines it with that path.
        /// </summary>
        private const string CustomDriverDirName = "Drivers";

        /// <inheritdoc />
        public List<DeviceInfo> Devices_AddNew(DriverItem driverItem, string driveKeyHash = "", string driverPath = "")
        {
            // Returns only the devices created in this call. When the driver key is already
            // registered, nothing is added and the list is empty, even if some of its devices are
            // missing.
            var retList = new List<DeviceInfo>();
            // DriverInfo computes DriverKeyHash from the item and the optional hash and path
            // arguments; that key decides whether the driver is new.
            var drvInfo = new DriverInfo(driverItem, driveKeyHash, driverPath);

            if (!_drivers.ContainsKey(drvInfo.DriverKeyHash))
            {
                _drivers.Add(drvInfo.DriverKeyHash, drvInfo);
                AddToBrandNameList(driverItem);
                foreach (DriverConfiguration deviceProperties in drvInfo.DriverItem.ConfigurationList)
                {
                    // One DeviceInfo per driver configuration. A device whose key already exists
                    // is skipped, so a configuration cannot be registered twice.
                    var device = new DeviceInfo(drvInfo, deviceProperties);
                    if (!_dctDevices.ContainsKey(device.DeviceKeyHash))
                    {
                        // Normalizes group names, phase ids and variable flags on the device, and
                        // records its group names and variable labels, before the device becomes
                        // visible in the registry.
                        CleanDoubleElements(device.Device, _dctGroupNames, _VarNameLabels);
                        _dctDevices.Add(device.DeviceKeyHash, device);
                        retList.Add(device);
                    }
                }
            }

            return retList;
        }

        /// <inheritdoc />
        public DeviceInfo Devices_AddNew(DriverInfo driverInfo)
        {
            // Unlike the list overload, this returns only the first newly registered device and
            // stops, so later configurations of the driver are not added. It returns null when the
            // driver was already registered or no device was new.
            DriverItem driverItem = driverInfo.DriverItem;

            if (!_drivers.ContainsKey(driverInfo.DriverKeyHash))
            {
                _drivers.Add(driverInfo.DriverKeyHash, driverInfo);
                AddToBrandNameList(driverItem);

                foreach (DriverConfiguration deviceProperties in driverInfo.DriverItem.ConfigurationList)
                {
                    var device = new DeviceInfo(driverInfo, deviceProperties);
                    if (!_dctDevices.ContainsKey(device.DeviceKeyHash))
                    {
                        CleanDoubleElements(device.Device, _dctGroupNames, _VarNameLabels);
                        _dctDevices.Add(device.DeviceKeyHash, device);
                        // Returning inside the loop ends the registration after the first new
                        // device, while the driver itself stays registered.
                        return device;
                    }
                }
            }

            return null;
        }

        /// <inheritdoc />
        public DeviceInfo Devices_Get(DriverItem driverItem, string driverKeyHash = "")
        {
            // Returns the first device of the item's configurations found in the registry, or
            // null. The driver must already be registered under driverKeyHash; with the default
            // empty hash, only a driver stored under the empty key matches.
            DeviceInfo deviceInfo = null;

            if (_drivers.ContainsKey(driverKeyHash))
            {
                foreach (DriverConfiguration deviceProperties in driverItem.ConfigurationList)
                {
                    // A DriverInfo is rebuilt for each configuration only so that the helper
                    // computes the device hash the same way the registry did.
                    string deviceKeyHash = ModbusDriversHelper.DeviceInfo_Get_DeviceKeyHash(new DriverInfo(driverItem, driverKeyHash), deviceProperties);
                    if (_dctDevices.ContainsKey(deviceKeyHash))
                    {
                        deviceInfo = _dctDevices[deviceKeyHash];
                        break;
                    }
                }
            }

            return deviceInfo;
        }

        /// <inheritdoc />
        public List<DeviceInfo> Devices_Get(DriverInfo driverInfo)
        {
            // Collects every registered, non-null device of the driver's configurations, in
            // configuration order. The list is empty when the driver is not registered.
            var retListDeviceInfo = new List<DeviceInfo>();
            DriverItem driverItem = driverInfo.DriverItem;
            string driverKeyHash = driverInfo.DriverKeyHash;

            if (_drivers.ContainsKey(driverKeyHash))
            {
                foreach (DriverConfiguration deviceProperties in driverItem.ConfigurationList)
                {
                    string deviceKeyHash = ModbusDriversHelper.DeviceInfo_Get_DeviceKeyHash(driverInfo, deviceProperties);
                    if (_dctDevices.ContainsKey(deviceKeyHash) && (_dctDevices[deviceKeyHash] != null))
                    {
                        retListDeviceInfo.Add(_dctDevices[deviceKeyHash]);
                    }
                }
            }

            return retListDeviceInfo;
        }

        /// <inheritdoc />
        public bool Devices_Remove(DriverItem driverItem, string driveKeyHash = "")
        {
            // Builds the driver key from the item and hash the same way the add paths do, so the
            // same arguments that added the driver are needed to find it.
            var drvInfo = new DriverInfo(driverItem, driveKeyHash);
            var retVal = false;

            if (_drivers.ContainsKey(drvInfo.DriverKeyHash))
            {
                // The driver and its brand are removed first, then every device whose DriverInfo
                // carries the same DriverKeyHash.
                _drivers.Remove(drvInfo.DriverKeyHash);
                RemoveFromBrandNameList(driverItem);

                // ToList collects the matching keys before removing them, because removing from a
                // dictionary while enumerating it throws InvalidOperationException. Devices with a
                // null DriverInfo never match.
                foreach (string key in _dctDevices.Where(o => o.Value.DriverInfo?.DriverKeyHash == drvInfo.DriverKeyHash).Select(o => o.Key).ToList())
                {
                    _dctDevices.Remove(key);
                    retVal = true;
                }
            }

            // True only when at least one device was removed. A registered driver with no devices
            // is still removed, but the result is false.
            return retVal;
        }

        /// <inheritdoc />
        public bool Devices_Remove(DriverInfo driverInfo)
        {
            // Finds devices by rebuilding a DeviceInfo for each configuration instead of scanning.
            // Only devices matching the current configuration list are removed, and the result is
            // true when at least one was.
            var retVal = false;

            DriverItem driverItem = driverInfo.DriverItem;

            if (_drivers.ContainsKey(driverInfo.DriverKeyHash))
            {
                _drivers.Remove(driverInfo.DriverKeyHash);
                RemoveFromBrandNameList(driverItem);

                foreach (DriverConfiguration deviceProperties in driverInfo.DriverItem.ConfigurationList)
                {
                    var device = new DeviceInfo(driverInfo, deviceProperties);
                    if (_dctDevices.ContainsKey(device.DeviceKeyHash))
                    {
                        _dctDevices.Remove(device.DeviceKeyHash);
                        retVal = true;
                    }
                }
            }

            return retVal;
        }

        /// <inheritdoc />
        public void Compile()
        {
            // Opens the plant database at EwPlantDbPath. The order matters: clear the database,
            // refresh driver used flags, insert driver tables, and build the module lists, which
            // also set used flags. Plant, converter, instrument and variable rows are then written
            // in one transaction, committed at the end before the database is closed.
            var engine = new DbPlantQueries(DbPlantAccess.Instance.Setup(EwPlantDbPath).Open());

            // tmpAdd is true only for the first group written for each instrument, and
            // tmpMmodCount holds the UId of the last module that set it. Example: a module with
            // UId 5 and groups A and B gives A true and B false. A first module with UId 0 leaves
            // tmpAdd false because the counter starts at 0.
            var tmpAdd = false;
            int tmpMmodCount = 0;

            // Clearing runs outside the transaction opened later, so the previous content is gone
            // even if later inserts fail.
            engine.DatabaseClear();

            // Must run before UsedDrivers below, which reads the Used flags this method rebuilds
            // from the project modules.
            RefreshUsedDriver();

            // The driver items of used drivers are inserted as a batch. A failure is logged, but
            // compilation continues with the instruments.
            var tmpDictionary = UsedDrivers().Select(d => d.Value.DriverItem);

            if (!engine.DriverTablesInsert(tmpDictionary))
            {
                LogError((string)FENTATIA.Localization.Keys.Logger.Errors.lgrErrDriverTables);
            }

            //FILL Converters and Instruments
            IList<ModuleModbusRtu> listDctRtu = GetListModuleModbusRtu();
            // Both builders also merge and store used flags on groups, modules, ports and
            // converters, and return only modules with a non-zero status.
            IList<ModuleModbusTcpIp> listDctTcp = GetListModuleModbusTcpIp();

            //Progress bar
            int DriversTotal = (listDctRtu.Count + listDctTcp.Count);
            // DriversTotal counts RTU and TCP instruments. DriversCounter advances only for
            // modules that reach the end of their loop body, so skipped modules leave the
            // published progress short of the total.
            int DriversCounter = 0;

            // The returned connection is the handle that CommitTransaction takes after both loops.
            IDbConnection tran = engine.BeginTransaction();

            // Plant info and parameter rows are written once, inside the transaction, before any
            // instrument row.
            engine.PlantInfoInsert();
            engine.ParamCInsert();

            foreach (ModuleModbusRtu dctMod in listDctRtu)
            {
                // Progress is published before the module is handled, so the counter shows how
                // many modules were already done.
                EvtService.Publish(new FileMonitorProgressEvent(FileMonitorEvent.StepEnum.S01_Dct, DriversTotal,
                DriversCounter));

                // Logged at info level with the module UId, before any of its rows are written.
                LogInfo($"Adding DCT Instrument Id = {dctMod.UId} ");

                //Ensure driver is correctly flagged
                dctMod.Provider.UpdateUsedFlag(UsedEnum.DCT, true);

                // conId stays 0 for modules on a serial port. It becomes the converter UId only
                // when the converter's global property is ModbusComSettings.
                var conId = 0;
                // The connection name comes from the provider or parent: a COM1 master gives
                // COM_1, a COM2 master gives COM_2, and either converter type gives TCPIP. A
                // module matching none of these is skipped by continue.
                var tcpConnection = "COM_1";

                if (dctMod.Provider is PNRS485COM1MASTER)
                {
                    tcpConnection = "COM_1";
                }
                else if (dctMod.Provider is PNRS485COM2MASTER)
                {
                    tcpConnection = "COM_2";
                }
                else if  (dctMod.ParentMod is DctConverterTcp dctConvTcp){
                    tcpConnection = "TCPIP";

                    // A converter without ModbusComSettings still sets TCPIP, but writes no
                    // converter row and leaves conId at 0.
                    if (dctConvTcp.GetGlobalProperty() is ModbusComSettings gblProp) {
                        conId = dctConvTcp.UId;

                        var partnumber = dctConvTcp.PartNumber;
                        var name = dctConvTcp.Name;
                        var Address = gblProp.AddressTcpIpPort.Value;
                        var Timeout = gblProp.Timeout.Value;

                        if (String.IsNullOrEmpty(Address))
                        {
                            // An empty address is logged against the converter and no converter
                            // row is written, but the instrument itself is still processed below.
                            LogHelper.LogError((string)FENTATIA.Localization.Keys.Logger.Errors.lgrErrConvTcp, dctMod.ParentMod);
                        }
                        else if (!engine.ConverterInsert(conId, partnumber, name, Address, Timeout))
                        {
                            LogHelper.LogError((string)FENTATIA.Localization.Keys.Logger.Errors.lgrErrTpc, dctMod.ParentMod);
                        }
                    }
                }
                else if (dctMod.ParentMod is DctConverterOverTcp dctConvOverTcpIp){
                    // Handled like the converter branch above, with its own error messages for an
                    // empty address and a failed insert.
                    tcpConnection = "TCPIP";

                    if (dctConvOverTcpIp.GetGlobalProperty() is ModbusComSettings gblProp) {
                        conId = dctConvOverTcpIp.UId;

                        var partnumber = dctConvOverTcpIp.PartNumber;
                        var name = dctConvOverTcpIp.Name;
                        var Address = gblProp.AddressTcpIpPort.Value;
                        var Timeout = gblProp.Timeout.Value;

                        if (String.IsNullOrEmpty(Address))
                        {
                            LogHelper.LogError((string)FENTATIA.Localization.Keys.Logger.Errors.lgrErrConvOverTcp, dctMod.ParentMod);
                        }
                        else if (!engine.ConverterInsert(conId, partnumber, name, Address, Timeout))
                        {
                            LogHelper.LogError((string)FENTATIA.Localization.Keys.Logger.Errors.lgrErrOverTpc, dctMod.ParentMod);
                        }
                    }
                }
                else
                {
                    continue;
                }

                // Modules without ModbusComSettings or without a meter are skipped here, after any
                // converter row was already written for them.
                if (!(dctMod.GetGlobalProperty() is ModbusComSettings @protocol) || dctMod.Meter == null) continue;
                {
                    var Baud = @protocol.Baud.Value;
                    var DataLength = @protocol.DataLenght.Value;
                    var Parity = @protocol.Parity.Value;
                    var StopBits = @protocol.StopBit.Value;
                    // The device configuration id falls back to 0 when the meter has no device;
                    // the same values are reused for every group row below.
                    var devConfId = dctMod.Meter?.Device.IdDrvConfig ?? 0;
                    var Address = @protocol.Address.Value;
                    var IdDriver = Convert.ToInt64(dctMod.Meter?.DriverInfo.DriverItem.IdDriver ?? 0);
                    var DriverVersion = dctMod.Meter?.DriverInfo.DriverItem.Version;
                    var Name = dctMod.Name;
                    var DriverHash = dctMod.Meter?.DriverInfo.DriverItem.DriverHash;

                    if (tmpMmodCount != dctMod.UId)
                    {
                        tmpAdd = true;
                        tmpMmodCount = dctMod.UId;
                    }

                    // Control-family variables of the meter's driver groups are written per
                    // matching project group. A driver group matches the project group whose
                    // GroupId equals IdDriverGroup; unmatched driver groups are skipped.
                    foreach (DriverGroup @group in dctMod.Meter?.Device?.GroupList)
                    {
                        IGroup groupCorresponding = dctMod.GroupListFull.FirstOrDefault(o => o.GetGroupProperty()?.GroupId.Value == @group.IdDriverGroup);
                        if (groupCorresponding != null)
                        {
                            var groupUid = groupCorresponding.UId;
                            foreach (DriverVar varDriver in @group.VarList)
                            {
                                // insert the control variables for the whole instrument (not the group)
                                if ((varDriver.VarFamily == VariableFamilyEnum.Control))
                                {
                                    if (!engine.ControlVariablesInsert(groupUid, -1, varDriver.Name))
                                    {
                                        LogError($"Failed to add ControlVar {varDriver.Name} for DCT Instrument Id = {groupUid}, check settings ");
                                    }
                                }

                            }
                        }
                    }

                    // One instrument row per project group, each carrying the module UId, the
                    // group UId, the device configuration id, the driver identity and the serial
                    // settings.
                    foreach (IGroup group in dctMod.GroupListFull)
                    {
                        int instrId = dctMod.UId;
                        var pDctProperties = @group.GetGroupProperty();
                        // GroupId identifies the group inside the driver and is written as the
                        // group id; the group UId below is the instrument structure id.
                        int groupId = pDctProperties.GroupId.Value;

                        int phase = pDctProperties.Phase.Value;
                        // Any positive phase is written as 1 for RTU instruments, so phase 3
                        // becomes 1, while zero and negatives are kept. The TCP loop writes the
                        // phase unchanged.
                        if (phase > 0) phase = 1;

                        int instrumStructId = group.UId;
                        var pModBusCom = dctMod.GetGlobalProperty() as ModbusComSettings;

                        // The template mode is stored as an int on the group property and cast
                        // back to the enum the insert expects.
                        GroupProperty.TmpModeEnum tmpMode = (GroupProperty.TmpModeEnum)pDctProperties.TmpMode.Value;
                        int tmpIndex = pDctProperties.TmpIndex.Value;
                        string instrumStructName = group.Name;
                        // The template offset defaults to 1 when the group has no driver group
                        // behind it.
                        int groupOffset = 1;
                        if (group.DriverGroup != null)
                        {
                            groupOffset = group.DriverGroup.TemplateOffset;
                        }

                        // Address is passed twice, and the empty string and -1 fill the positions
                        // where the TCP loop passes IP and port. A failed insert is logged, but
                        // the group's variables are still written.
                        if (!engine.InstrumInsert(DriverHash, instrId, instrumStructId, devConfId, IdDriver,
                            DriverVersion, Name, instrumStructName, groupId, phase, dctMod.GroupList.Count,
                            tcpConnection, pModBusCom, Address, Baud, Parity, DataLength, StopBits,
                            "", -1, Address, conId, tmpAdd, tmpMode, tmpIndex, groupOffset))
                        {
                            LogError($"Failed to add DCT Instrument Id = {instrumStructId}, check settings ");
                        }

                        // Every signal of the group is considered; only those passing the name and
                        // bit-mask checks below produce rows.
                        foreach (KeyValuePair<string, ISignal> signal in @group.SignalList)
                        {
                            ISignal variable = signal.Value;

                            // gid is the group's GroupId, not its UId; VariablesInsert and the
                            // error messages use it.
                            int gid = group.GetGroupProperty().GroupId.Value;

                            int Lid = variable.UId;
                            string Name0 = variable.GetSignalProperty().DctVarName.Value;

                            // Signals with an empty driver variable name are logged and not
                            // written.
                            if (string.IsNullOrEmpty(Name0))
                            {
                                LogError($"DCT variable id={variable.UId} has null VarName, driver must be updated! ");
                            }
                            else
                            {
                                // conId0 is the UId of the signal's parent module and keys both
                                // the variable row and the counter rows.
                                int conId0 = variable.ParentMod.UId;
                                SignalProperty.SignalProperty signalbitProp = variable.GetSignalProperty();

                                // Only signals without a property or with a negative BitMask
                                // become variable rows. Bit-masked signals are left out of
                                // VariablesInsert and of the counter tables.
                                if ((signalbitProp == null) || (signalbitProp.BitMask.Value < 0))
                                {
                                    if (!engine.VariablesInsert(DriverHash, IdDriver, conId0, gid, Lid, Name0))
                                    {
                                        LogError($"Failed to add variables for DCT Instrument Id = {gid}, check settings ");
                                    }
                                    else if (Name0 is "counter1" or "counter2" or "counter3")
                                    {
                                        //Energy Manager requires a custom table with the following static values
                                        //dctMod (parent module) as well as the name, unit and resolution of the variable
                                        //are imported from the variable within a group we want to use as the main counter

                                        var Name1 = variable.Name;
                                        var LabelUnit = variable.GetSignalProperty().LabelUnit.Value;
                                        int Resolution = (int)variable.GetSignalProperty().Resolution.Value;

                                        // Counters are handled only after their variable row was
                                        // written. counter1 inserts with index 1 and counter2 and
                                        // counter3 update with index 2 and 3, all keyed by conId0.
                                        // The unit and the resolution, cast to int, come from the
                                        // signal's properties.
                                        if (Name0 == "counter1")
                                        {
                                            // first insert on custom tableCounter
                                            if (!engine.GenCountersInsert(conId0, Name1, LabelUnit, Resolution, 1))
                                            {
                                                LogError($"Failed to add DCT counter variable Id = {variable.UId} ");
                                            }
                                        }
                                        else if (Name0 == "counter2")
                                        {
                                            // then udpdate further counters if the first 
                                            if (!engine.GenCountersUpdate(conId0, Name1, LabelUnit, Resolution, 2))
                                            {
                                                LogError($"Failed to add DCT counter variable Id = {variable.UId} ");
                                            }
                                        }
                                        else if (Name0 == "counter3")
                                        {
                                            // then udpdate further counters if the second
                                            if (!engine.GenCountersUpdate(conId0, Name1, LabelUnit, Resolution, 3))
                                            {
                                                LogError($"Failed to add DCT counter variable Id = {variable.UId} ");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Cleared after each group, so only the first group of the instrument is
                        // flagged.
                        tmpAdd = false;
                    }

                    // Counted only for modules that got past all skip checks.
                    DriversCounter++;

                }
            }

            // Only modules whose provider is the TCP/IP DCT master are processed. Others, and
            // modules without ModbusComSettings or a meter, are skipped without advancing the
            // progress counter.
            foreach (ModuleModbusTcpIp dctMod in listDctTcp)
            {
                EvtService.Publish(new FileMonitorProgressEvent(FileMonitorEvent.StepEnum.S01_Dct, DriversTotal,
                DriversCounter));

                LogInfo($"Adding DCT Instrument Id = {dctMod.UId} ");

                if (dctMod.Provider is Model.Core.Modules.Net.PNTCPIPMASTERDCT)
                {
                    var tcpConnection = "TCPIP";

                    // The pattern variable is needed below for the address, unit address and the
                    // instrument insert.
                    if (!(dctMod.GetGlobalProperty() is ModbusComSettings @protocol)) continue;

                    if (dctMod.Meter != null)
                    {
                        // IP and port stay empty and 0 when the address is empty; the error is
                        // logged and the instrument is still written.
                        var Ip = "";
                        var Port = 0;

                        if (String.IsNullOrEmpty(@protocol.AddressTcpIpPort.Value))
                        {
                            LogHelper.LogError((string)FENTATIA.Localization.Keys.Compile.ModuleWarnings.TcpIpAddressCannotBeAnEmptyString, dctMod);
                        }
                        else
                        {
                            // The value is read as host and port separated by a colon, so host:502
                            // gives Ip host and Port 502.
                            string[] ipAndPort = @protocol.AddressTcpIpPort.Value.Split(new[] { ":" }, StringSplitOptions.None);
                            Ip = ipAndPort[0];
                            Port = Convert.ToInt32(ipAndPort[1]);
                        }

                        // Read without null checks, because the Meter null case was excluded just
                        // above.
                        var devConfId = dctMod.Meter.Device.IdDrvConfig;
                        // The Modbus unit address defaults to 1 and takes the configured value
                        // only when it is above 0.
                        int Address = 1;
                        
                        {
                            if (@protocol.Address.Value > 0)
                            {
                                Address = @protocol.Address.Value;
                            }

                            // Driver identity is read once per module and reused for all its
                            // groups.
                            var IdDriver = Convert.ToInt64(dctMod.Meter.DriverInfo.DriverItem.IdDriver);
                            var DriverVersion = dctMod.Meter.DriverInfo.DriverItem.Version;
                            var Name = dctMod.Name;
                            var DriverHash = dctMod.Meter.DriverInfo.DriverItem.DriverHash;

                            if (tmpMmodCount != dctMod.UId)
                            {
                                tmpAdd = true;
                                tmpMmodCount = dctMod.UId;
                            }

                            // Matches driver groups to project groups by GroupId against
                            // IdDriverGroup, as the RTU loop does.
                            foreach (DriverGroup group in dctMod.Meter?.Device?.GroupList)
                            {
                                IGroup groupCorresponding = dctMod.GroupListFull.FirstOrDefault(o => o.GetGroupProperty()?.GroupId.Value == group.IdDriverGroup);
                                if (groupCorresponding != null)
                                {
                                    foreach (DriverVar varDriver in group.VarList)
                                    {
                                        if ((varDriver.VarFamily == VariableFamilyEnum.Control))
                                        {
                                            if (!engine.ControlVariablesInsert(groupCorresponding.UId, -1, varDriver.Name))
                                            {
                                                LogError($"Failed to add ControlVar {varDriver.Name} for DCT Instrument Id = {groupCorresponding.UId}, check settings ");
                                            }
                                        }
                                    }
                                }
                            }

                            foreach (IGroup group in dctMod.GroupListFull)
                            {
                                int instrId = dctMod.UId;
                                int groupId = group.GetGroupProperty().GroupId.Value;

                                // The phase is written as configured, unlike the RTU loop, which
                                // turns any positive value into 1.
                                int phase = group.GetGroupProperty().Phase.Value;

                                int instrumStructId = group.UId;
                                var pModBusCom = dctMod.GetGlobalProperty() as ModbusComSettings;

                                GroupProperty.TmpModeEnum tmpMode = (GroupProperty.TmpModeEnum)group.GetGroupProperty().TmpMode.Value;
                                int tmpIndex = group.GetGroupProperty().TmpIndex.Value;
                                string instrumStructName = group.Name;
                                int groupOffset = 1;
                                if (group.DriverGroup != null)
                                {
                                    groupOffset = group.DriverGroup.TemplateOffset;
                                }

                                // Serial positions get fixed values: address 0, baud "0", parity
                                // "None", and data length and stop bits "0". IP and port fill the
                                // slots that RTU leaves empty, and the converter id is 0.
                                if (!engine.InstrumInsert(DriverHash, instrId, instrumStructId, devConfId, IdDriver,
                                    DriverVersion, Name, instrumStructName, groupId, phase, dctMod.GroupList.Count, tcpConnection,
                                    pModBusCom, 0, "0", "None", "0", "0", Ip, Port, Address, 0, tmpAdd,
                                    tmpMode, tmpIndex, groupOffset))
                                {
                                    LogError($"Failed to add DCT Instrument Id = {instrumStructId}, check settings ");
                                    // On a failed insert, the group's signals are skipped and the
                                    // loop moves to the next group.
                                    continue;
                                }

                                foreach (KeyValuePair<string, ISignal> signal in @group.SignalList)
                                {
                                    ISignal variable = signal.Value;

                                    int gid = group.GetGroupProperty().GroupId.Value;

                                    int Lid = variable.UId;
                                    // Empty variable names are logged and skipped, as in the RTU
                                    // loop.
                                    string Name0 = variable.GetSignalProperty().DctVarName.Value;

                                    if (string.IsNullOrEmpty(Name0))
                                    {
                                        LogError($"DCT variable id={variable.UId} has null VarName, driver must be updated! ");
                                    }
                                    else
                                    {
                                        int conId0 = variable.ParentMod.UId;

                                        SignalProperty.SignalProperty signalbitProp = variable.GetSignalProperty();
                                        // Same bit-mask rule as the RTU loop: only signals with no
                                        // property or a negative BitMask become variable and
                                        // counter rows.
                                        if ((signalbitProp == null) || (signalbitProp.BitMask.Value < 0))
                                        {
                                            if (!engine.VariablesInsert(DriverHash, IdDriver, conId0, gid, Lid, Name0))
                                            {
                                                LogError($"Failed to add variables for DCT Instrument Id = {gid}, check settings ");
                                            }
                                            else if (Name0 is "counter1" or "counter2" or "counter3")
                                            {
                                                //Energy Manager requires a custom table with the following static values
                                                //dctMod (parent module) as well as the name, unit and resolution of the variable
                                                //are imported from the variable within a group we want to use as the main counter

                                                var Name1 = variable.Name;
                                                var LabelUnit = variable.GetSignalProperty().LabelUnit.Value;
                                                int Resolution = (int)variable.GetSignalProperty().Resolution.Value;

                                                if (Name0 == "counter1")
                                                {
                                                    // first insert on custom tableCounter
                                                    if (!engine.GenCountersInsert(conId0, Name1, LabelUnit, Resolution, 1))
                                                    {
                                                        LogError($"Failed to add DCT counter variable Id = {variable.UId} ");
                                                    }
                                                }
                                                else if (Name0 == "counter2")
                                                {
                                                    // then udpdate further counters if the first 
                                                    if (!engine.GenCountersUpdate(conId0, Name1, LabelUnit, Resolution, 2))
                                                    {
                                                        LogError($"Failed to add DCT counter variable Id = {variable.UId} ");
                                                    }
                                                }
                                                else if (Name0 == "counter3")
                                                {
                                                    // then udpdate further counters if the second
                                                    if (!engine.GenCountersUpdate(conId0, Name1, LabelUnit, Resolution, 3))
                                                    {
                                                        LogError($"Failed to add DCT counter variable Id = {variable.UId} ");
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                tmpAdd = false;
                            }
                            DriversCounter++;
                        }
                    }
                }
            }
            // Rows from both loops are committed together, after which the plant database is
            // closed.
            engine.CommitTransaction(tran);

            DbPlantAccess.Instance.Close();
        }

        /// <summary>
        /// Returns the RTU modules that have any used signal, and along the way stores merged used
        /// flags bottom-up. Signals feed their groups, groups and module signals feed the module,
        /// and modules feed their COM port provider or their converter.
        /// </summary>
        private IList<ModuleModbusRtu> GetListModuleModbusRtu()
        {
            var tmpCon1 = 0;
            var tmpCon2 = 0;

            // A HashSet keeps each module once.
            var filtered = new HashSet<ModuleModbusRtu>();

            //Works with DCT COM and over TCP/IP
            foreach (IModule iMod in Project.GetAllModules())
            {
                if (iMod is ModuleModbusRtu moduleDct)
                {
                    var groupUsedStatus = 0;
                    var unitUsedStatus = 0;

                    // Groups are taken from GroupListFull, so every group of the module
                    // contributes to its status.
                    foreach (IGroup iGroup in iMod.GroupListFull)
                    {
                        // merge variable used flags
                        foreach (KeyValuePair<string, ISignal> iMemberSignal in iGroup.SignalList)
                        {
                            // Flags combine by bitwise OR; signals with bits 1 and 4 give a group
                            // value of 5.
                            groupUsedStatus |= (int)iMemberSignal.Value.GetUsedStatus();
                        }
                        // add group bit if any of variables was DctUsed
                        if (groupUsedStatus > 0) groupUsedStatus |= (int)UsedEnum.Client;
                        // set group status
                        iGroup.SetUsedStatus(groupUsedStatus);
                        // merge group used flags
                        unitUsedStatus |= groupUsedStatus;
                    }

                    // Signals attached directly to the module also count toward its status.
                    foreach (KeyValuePair<string, ISignal> iMemberSignal in iMod.SignalList)
                    {
                        unitUsedStatus |= (int)iMemberSignal.Value.GetUsedStatus();
                    }

                    // A module with a non-zero merged status gets the DCT bit added and is kept. A
                    // module with status 0 is still stored with 0 but left out of the result.
                    if (unitUsedStatus > 0)
                    {
                        //do not  wack the existing
                        unitUsedStatus |= (int)UsedEnum.DCT;
                        filtered.Add(iMod as ModuleModbusRtu);
                    }

                    // set module status
                    iMod.SetUsedStatus(unitUsedStatus);

                    // COM1 and COM2 statuses are gathered across modules and applied once after
                    // the loop. A module behind a TCP converter instead ORs its status into the
                    // converter and into its provider right away.
                    if (iMod.Provider is PNRS485COM1MASTER)
                    {
                        tmpCon1 |= unitUsedStatus;
                    }
                    else if (iMod.Provider is PNRS485COM2MASTER)
                    {
                        tmpCon2 |= unitUsedStatus;
                    }
                    // if the module is connected with a dct converter, the converter
                    // mmust be flagged as used instead of the converter's provider
                    else if (iMod.ParentMod is DctConverterTcp)
                    {
                        // ORing with the converter's current status keeps bits set by other
                        // modules on the same converter.
                        var converterUsedStatus = (int)iMod.ParentMod.GetUsedStatus() | unitUsedStatus;
                        iMod.ParentMod.SetUsedStatus(converterUsedStatus);

                        converterUsedStatus = (int)iMod.Provider.GetUsedStatus() | unitUsedStatus;
                        iMod.Provider.SetUsedStatus(converterUsedStatus);
                    }
                }
            }

            // The gathered COM1 status is set on the provider of the first kept COM1 module; if no
            // COM1 module is kept, nothing is set.
            if (filtered.Any(o => o.Provider is PNRS485COM1MASTER))
            {
                filtered.First(o => o.Provider is PNRS485COM1MASTER).Provider.SetUsedStatus(tmpCon1);
            }

            // The same rule applies to COM2.
            if (filtered.Any(o => o.Provider is PNRS485COM2MASTER))
            {
                filtered.First(o => o.Provider is PNRS485COM2MASTER).Provider.SetUsedStatus(tmpCon2);
            }

            // The result follows HashSet enumeration order, which the type does not guarantee.
            return filtered.ToList();
        }

        /// <summary>
        /// Uses the same flag merging as the RTU builder, for Modbus TCP modules. The status of
        /// every TCP module is ORed into one value for the TCP master.
        /// </summary>
        private IList<ModuleModbusTcpIp> GetListModuleModbusTcpIp()
        {
            var tmpCon1 = 0;

            var filtered = new HashSet<ModuleModbusTcpIp>();

            foreach (IModule iMod in Project.GetAllModules())
            {
                if (iMod is ModuleModbusTcpIp moduleDct)
                {
                    var groupUsedStatus = 0;
                    var unitUsedStatus = 0;

                    foreach (IGroup iGroup in iMod.GroupListFull)
                    {
                        // merge variable used flags
                        foreach (KeyValuePair<string, ISignal> iMemberSignal in iGroup.SignalList)
                        {
                            // Flags from all signals of the group are merged with bitwise OR.
                            groupUsedStatus |= (int)iMemberSignal.Value.GetUsedStatus();
                        }
                        // add group bit if any of variables was DctUsed
                        if (groupUsedStatus > 0) groupUsedStatus |= (int)UsedEnum.Client;
                        // set group status
                        iGroup.SetUsedStatus(groupUsedStatus);
                        // merge group used flags
                        unitUsedStatus |= groupUsedStatus;
                    }

                    foreach (KeyValuePair<string, ISignal> iMemberSignal in iMod.SignalList)
                    {
                        unitUsedStatus |= (int)iMemberSignal.Value.GetUsedStatus();
                    }

                    if (unitUsedStatus > 0)
                    {
                        //do not  wack the existing
                        unitUsedStatus |= (int)UsedEnum.DCT;
                        filtered.Add(iMod as ModuleModbusTcpIp);
                    }

                    // set module status
                    iMod.SetUsedStatus(unitUsedStatus);

                    // mark the tcpip master as used with the combined usage code from all the connected instruments
                    tmpCon1 |= unitUsedStatus;
                }
            }

            // The combined status goes to the provider of the first kept module. If no module is
            // kept, the providers are left untouched.
            if (filtered.Any())
            {
                // set the TCPIP port used flag
                filtered.First().Provider.SetUsedStatus(tmpCon1);
            }

            return filtered.ToList();

        }


        /// <inheritdoc />
        public IList<DeviceInfo> CreateNewDevicesDriver(string driverName, DriverPatternType driverType, PROTOCOL_TYPE protocoType = PROTOCOL_TYPE.MODBUS_RTU)
        {
            // A null, empty or blank name creates nothing and returns an empty list.
            if (string.IsNullOrWhiteSpace(driverName))
            {
                return new List<DeviceInfo>();
            }

            IList<DeviceInfo> retListDeviceInfo = new List<DeviceInfo>();
            DataAccess.DriverEditorEngine.Engine.DriverModelManager manager = DataAccess.DriverEditorEngine.Engine.DriverModelManager.Instance;
            DriverItem driverItem = manager.CreateNewDriver(driverType, driverName);
            if (driverItem != null)
            {
                // The protocol is set before saving, so the database row carries it.
                driverItem.Protocol = protocoType;
                manager.SaveDriverToDb(driverItem);

                // An empty hash is passed, so the key comes from DriverInfo and the new item
                // alone.
                var drvInfo = new DriverInfo(driverItem, "");

                if (!_drivers.ContainsKey(drvInfo.DriverKeyHash))
                {
                    _drivers.Add(drvInfo.DriverKeyHash, drvInfo);
                    AddToBrandNameList(driverItem);
                    foreach (DriverConfiguration deviceProperties in drvInfo.DriverItem.ConfigurationList)
                    {
                        // The device key joins DriverKey and the configuration id, so DriverKey
                        // ABC and IdDrvConfig 7 give ABC7. The existence check uses DriverKeyHash
                        // followed by that key, while the entry is stored under the DeviceKeyHash
                        // that DeviceInfo computes.
                        string keyDevice = drvInfo.DriverKey + deviceProperties.IdDrvConfig.ToString();
                        if (!_dctDevices.ContainsKey(drvInfo.DriverKeyHash + keyDevice))
                        {
                            var device = new DeviceInfo(keyDevice, drvInfo, deviceProperties);
                            CleanDoubleElements(device.Device, _dctGroupNames, _VarNameLabels);
                            _dctDevices.Add(device.DeviceKeyHash, device);
                            retListDeviceInfo.Add(device);
                        }
                    }
                }
            }
            return retListDeviceInfo;
        }

        /// <inheritdoc />
        public DriverItem CreateNewDriver(string driverName, DriverPatternType driverType, bool dbSave = true)
        {
            // A blank name returns null. With dbSave false the driver is created but not written
            // to the database, and in neither case is it registered here.
            if (string.IsNullOrWhiteSpace(driverName))
            {
                return null;
            }

            DataAccess.DriverEditorEngine.Engine.DriverModelManager manager = DataAccess.DriverEditorEngine.Engine.DriverModelManager.Instance;
            DriverItem driver = manager.CreateNewDriver(driverType, driverName);

            if (dbSave)
            {
                if (driver != null)
                {
                    manager.SaveDriverToDb(driver);
                }
            }

            return driver;
        }

        /// <inheritdoc />
        public List<DeviceInfo> BuildAndUpdateDriver(DriverInfo driverToBuild, DriverInfo driverToRemove = null)
        {
            DriverItem driver = driverToBuild.DriverItem;
            DataAccess.DriverEditorEngine.Engine.DriverModelManager manager = DataAccess.DriverEditorEngine.Engine.DriverModelManager.Instance;
            // Nothing happens unless the manager builds the driver; a failed build returns an
            // empty list.
            if (manager.Build(driver, null, true))
            {
                // remove temporary
                if (driverToRemove != null)
                {
                    // The old driver's custom XML file, named from its key hash, is deleted if
                    // present, followed by its database row and its registry entries.
                    string removeFileName = GetDriverFileName(driverToRemove.DriverKeyHash);
                    string removeFile = GetCustomDriversDirPath() + "/" + removeFileName + ".xml";
                    if (File.Exists(removeFile))
                    {
                        File.Delete(removeFile);
                    }

                    DeleteDriverFromDb(driverToRemove.DriverKeyHash);
                    // The removal pairs the new item with the old key hash, so the old key decides
                    // which registry entries go.
                    Devices_Remove(driver, driverToRemove.DriverKeyHash);
                }

                // build the new
                var driverXmlString = GetXmlString(driver);

                var importer = new DriverXmlImporter();
                // The signature of the freshly exported XML becomes the file name, the driver's
                // DriverHash and the registry key.
                string driverSignature = importer.GetSignatureFrom(driverXmlString.Split('\n'));

                string tmpFileName = GetDriverFileName(driverSignature);
                string tmpFile = GetCustomDriversDirPath() + "/" + tmpFileName + ".xml";
                manager.SaveDriverToFile(driver, tmpFile);
                // DriverHash is set after the file is written and before the database save, so the
                // saved row carries the signature.
                driver.DriverHash = driverSignature;

                SaveDriverToDb(driver);

                // Returns the devices registered for the rebuilt driver, whose path is the custom
                // file just written.
                return Devices_AddNew(driver, driverSignature, tmpFile);
            }

            return new List<DeviceInfo>();
        }

        /// <inheritdoc />
        public bool ActivateDriver(DriverInfo driverInfo)
        {
            DriverItem driver = driverInfo.DriverItem;
            // On successful activation, the database row stored under the driver's hash is
            // deleted; the result of that delete is not checked.
            bool retVal = DataAccess.DriverEditorEngine.Engine.DriverModelManager.Instance.Activate(driver);
            if (retVal)
            {
                // remove temporary
                DeleteDriverFromDb(driver.DriverHash);
            }
            return retVal;
        }

        /// <inheritdoc />
        public bool SaveDriverToDb(DriverItem driver, bool doVersionCkeck = true)
        {
            DataAccess.DriverEditorEngine.Engine.DriverModelManager manager = DataAccess.DriverEditorEngine.Engine.DriverModelManager.Instance;
            // Version checking is on unless the caller turns it off.
            return manager.SaveDriverToDb(driver, doVersionCkeck);
        }

        /// <inheritdoc />
        public IList<DeviceInfo> CreateNewDriverFromCopy(string NewDriverName, PROTOCOL_TYPE protocolType, DriverItem drvItem)
        {
            IList<DeviceInfo> retListDeviceInfo = new List<DeviceInfo>();
            DataAccess.DriverEditorEngine.Engine.DriverModelManager manager = DataAccess.DriverEditorEngine.Engine.DriverModelManager.Instance;
            string driverName = NewDriverName;
            // Asks for one copy and uses the first item returned; a null or empty result gives an
            // empty list.
            IEnumerable<DriverItem> lstDrvItem = manager.CopyDriver(drvItem, driverName, protocolType, 1);
            if (lstDrvItem != null && lstDrvItem.Any())
            {
                DriverItem drvNewItem = lstDrvItem.First();

                var drvInfo = new DriverInfo(drvNewItem, "");

                // Drivers in work, loaded with an exception or activated are kept in the database.
                // Any other status is exported to the custom folder, where the XML signature
                // replaces the key hash and names the file.
                if (drvNewItem.DriverStatus == StatusCodeEnum.Wip || drvNewItem.DriverStatus == StatusCodeEnum.ExceptionLoaded || drvNewItem.DriverStatus == StatusCodeEnum.Activated)
                {
                    manager.SaveDriverToDb(drvNewItem);
                }
                else
                {
                    var driverXmlString = GetXmlString(drvNewItem);
                    var importer = new DriverXmlImporter();
                    string signature = importer.GetSignatureFrom(driverXmlString.Split('\n'));
                    drvInfo.DriverKeyHash = signature;
                    string tmpFileName = GetDriverFileName(drvInfo.DriverKeyHash);
                    string tmpFile = GetCustomDriversDirPath() + "/" + tmpFileName + ".xml";
                    manager.SaveDriverToFile(drvNewItem, tmpFile);
                    drvInfo.DriverPath = tmpFile;
                }

                // The copy is registered only when its key is new, so a copy whose signature
                // matches an existing driver adds no devices.
                if (!_drivers.ContainsKey(drvInfo.DriverKeyHash))
                {
                    _drivers.Add(drvInfo.DriverKeyHash, drvInfo);
                    AddToBrandNameList(drvNewItem);
                    foreach (DriverConfiguration deviceProperties in drvInfo.DriverItem.ConfigurationList)
                    {
                        // The device key rule is the same as in CreateNewDevicesDriver.
                        string keyDevice = drvInfo.DriverKey + deviceProperties.IdDrvConfig.ToString();
                        if (!_dctDevices.ContainsKey(drvInfo.DriverKeyHash + keyDevice))
                        {
                            var device = new DeviceInfo(keyDevice, drvInfo, deviceProperties);
                            CleanDoubleElements(device.Device, _dctGroupNames, _VarNameLabels);
                            _dctDevices.Add(device.DeviceKeyHash, device);
                            retListDeviceInfo.Add(device);
                        }
                    }
                }
            }
            return retListDeviceInfo;
        }

        /// <inheritdoc />
        public bool DeleteDriverFromDb(string driverHash)
        {
            DataAccess.DriverEditorEngine.Engine.DriverModelManager manager = DataAccess.DriverEditorEngine.Engine.DriverModelManager.Instance;
            return manager.DeleteDriverFromDb(driverHash);
        }

        /// <inheritdoc />
        public bool DeleteDriverFromDb(long id)
        {
            DataAccess.DriverEditorEngine.Engine.DriverModelManager manager = DataAccess.DriverEditorEngine.Engine.DriverModelManager.Instance;
            return manager.DeleteDriverFromDb(id);
        }

        /// <inheritdoc />
        public void DeleteDeviceDriver(string keyHash)
        {
            // Unknown keys do nothing.
            if (!_drivers.ContainsKey(keyHash))
            {
                return;
            }

            DriverItem driverItem = _drivers[keyHash].DriverItem;

            DataAccess.DriverEditorEngine.Engine.DriverModelManager manager = DataAccess.DriverEditorEngine.Engine.DriverModelManager.Instance;
            // The database row is deleted by the item's DriverHash, while the registry entries
            // below use keyHash.
            manager.DeleteDriverFromDb(driverItem.DriverHash);

            // ToList takes a snapshot of the matches because Remove changes the dictionary. Each
            // pair is removed through the collection interface, which matches both key and value.
            foreach (KeyValuePair<string, DeviceInfo> kvp in _dctDevices.Where(o => o.Value.DriverInfo.DriverKeyHash == keyHash).ToList())
            {
                _dctDevices.Remove(kvp);
            }
            _drivers.Remove(keyHash);

            // Locked drivers keep their file. For the others, the custom file named from keyHash
            // is deleted, and any error is ignored so the registry removal above stands.
            if (!driverItem.IsLocked)
            {
                try
                {
                    string tmpFileName = GetDriverFileName(keyHash);
                    File.Delete(GetCustomDriversDirPath() + "/" + tmpFileName + ".xml");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <inheritdoc />
        public void DeleteTemporaryDrivers()
        {
            // ToList is needed because DeleteDeviceDriver removes from _drivers while the loop
            // runs.
            foreach (KeyValuePair<string, DriverInfo> kvp in _drivers.Where(o => o.Value.IsTemporary).ToList())
            {
                DeleteDeviceDriver(kvp.Value.DriverKeyHash);
            }
        }

        /// <inheritdoc />
        public bool AddTemporaryDriverToCustom(DriverInfo driverInfo)
        {
            // Moves a temporary driver into the custom folder by saving it there under the name
            // derived from its key hash.
            var driverKeyHash = driverInfo.DriverKeyHash;
            DriverItem driver = driverInfo.DriverItem;
            DataAccess.DriverEditorEngine.Engine.DriverModelManager manager = DataAccess.DriverEditorEngine.Engine.DriverModelManager.Instance;
            var driverXmlString = GetXmlString(driver);
            string tmpFileName = GetDriverFileName(driverKeyHash);
            string destFile = GetCustomDriversDirPath() + "/" + tmpFileName + ".xml";

            // Success means SaveDriverToFile returned a non-empty string.
            var result = manager.SaveDriverToFile(driver, destFile) != string.Empty;

            if (result)
            {
                string srcFile = GetTemporaryDriversDirPath() + "/" + tmpFileName + ".xml";
                // Only after a successful save is the temporary copy of the same name deleted, and
                // the info switched to non-temporary with the new path.
                File.Delete(srcFile);

                driverInfo.IsTemporary = false;
                driverInfo.DriverPath = destFile;
            }

            return result;
        }

        /// <inheritdoc />
        public bool ExportCustomDriver(DriverItem drv)
        {
            var exported = false;
            // The default file name is the driver name. A cancelled dialog returns null, and the
            // method then returns false.
            FileInfo pFileInfo = WorkSpace.Dialog.GetSaveFileDialog("xml", "xml File (*.xml)|*.xml", drv.Name);
            if (pFileInfo != null)
            {
                DataAccess.DriverEditorEngine.Engine.DriverModelManager manager = DataAccess.DriverEditorEngine.Engine.DriverModelManager.Instance;
                if (manager.SaveDriverToFile(drv, pFileInfo.FullName) != string.Empty)
                {
                    exported = true;
                }
            }

            return exported;
        }

        /// <inheritdoc />
        public DriverItem LastAvailableVersion(long driverId)
        {
            // Among registered drivers with the given IdDriver, the one with the latest DriverDate
            // wins; the result is null when none match.
            IEnumerable<DriverItem> drvList = _drivers.Where(o => o.Value.DriverItem != null && (o.Value.DriverItem.IdDriver == driverId)).OrderByDescending(o => o.Value.DriverItem.DriverDate).Select(o => o.Value.DriverItem);
            if (drvList.Any())
            {
                return drvList.First();
            }

            return null;
        }

        /// <inheritdoc />
        public DriverConfiguration CreateNewDriverDevice(DriverItem driver, string deviceName)
        {
            // The new configuration points at its driver and copies its id. The manager creates
            // the element, and the as cast yields null if it returns anything else.
            var driverNode = new DriverConfiguration
            {
                IdDriver = driver.IdDriver,
                Name = deviceName,
                Parent = driver
            };
            DataAccess.DriverEditorEngine.Engine.DriverModelManager manager = DataAccess.DriverEditorEngine.Engine.DriverModelManager.Instance;
            var node = manager.CreateNewDriverElement(driver, driverNode) as DriverConfiguration;

            return node;
        }

        /// <inheritdoc />
        public DriverGroup CreateNewDriverGroup(DriverConfiguration driverDevice, string groupName)
        {
            // The group copies the driver and configuration ids, starts with an undefined group
            // type, and is linked to its configuration before the manager creates it.
            var driverNode = new DriverGroup
            {
                IdDriver = driverDevice.IdDriver,
                IdDriverConfig = driverDevice.IdDrvConfig,
                Name = groupName,
                Category = CategoryType.Group,
                GroupType = GroupType.Undef,
                Parent = driverDevice
            };

            DataAccess.DriverEditorEngine.Engine.DriverModelManager manager = DataAccess.DriverEditorEngine.Engine.DriverModelManager.Instance;
            var node = manager.CreateNewDriverElement(driverDevice, driverNode, false) as DriverGroup;

            return node;
        }

        /// <inheritdoc />
        public DriverGroup CreateNewDriverSubGroup(DriverGroup driverParentGroup, string groupName)
        {
            // A subgroup also records the parent group's id as IdDriverGroupParent, on top of the
            // driver and configuration ids.
            var driverNode = new DriverGroup
            {
                IdDriver = driverParentGroup.IdDriver,
                IdDriverConfig = driverParentGroup.IdDriverConfig,
                IdDriverGroupParent = driverParentGroup.IdDriverGroup,
                Name = groupName,
                Category = CategoryType.Group,
                GroupType = GroupType.Undef,
                Parent = driverParentGroup
            };
            DataAccess.DriverEditorEngine.Engine.DriverModelManager manager = DataAccess.DriverEditorEngine.Engine.DriverModelManager.Instance;
            var node = manager.CreateNewDriverElement(driverParentGroup, driverNode, false) as DriverGroup;

            return node;
        }

        /// <inheritdoc />
        public DriverVar CreateNewDriverVariable(DriverGroup driverGroup, string variableName, string variableLabel, int variableAddress)
        {
            // The variable carries all three parent ids, plus its name, label and register
            // address.
            var driverNode = new DriverVar
            {
                IdDriver = driverGroup.IdDriver,
                IdDriverConfig = driverGroup.IdDriverConfig,
                IdDriverGroup = driverGroup.IdDriverGroup,
                Name = variableName,
                Label = variableLabel,
                Address = variableAddress,
                Parent = driverGroup
            };


            driverNode.Unit = string.Empty;

            DataAccess.DriverEditorEngine.Engine.DriverModelManager manager = DataAccess.DriverEditorEngine.Engine.DriverModelManager.Instance;
            var node = manager.CreateNewDriverElement(driverGroup, driverNode) as DriverVar;
            return node;
        }

        /// <inheritdoc />
        public DriverConfiguration InsertDriverDevice(DriverItem driverItem, DriverConfiguration driverConfig)
        {
            DataAccess.DriverEditorEngine.Engine.DriverModelManager manager = DataAccess.DriverEditorEngine.Engine.DriverModelManager.Instance;
            // The insert methods add an existing element under a parent through the manager. The
            // as cast returns null when the manager returns a different type.
            var node = manager.InsertDriverElement(driverItem, driverConfig) as DriverConfiguration;

            return node;
        }

        /// <inheritdoc />
        public DriverGroup InsertDriverGroup(DriverConfiguration driverConfig, DriverGroup drvGroup)
        {
            DataAccess.DriverEditorEngine.Engine.DriverModelManager manager = DataAccess.DriverEditorEngine.Engine.DriverModelManager.Instance;
            var node = manager.InsertDriverElement(driverConfig, drvGroup) as DriverGroup;
            return node;
        }

        /// <inheritdoc />
        public DriverGroup InsertDriverSubGroup(DriverGroup driverParentGroup, DriverGroup drvSubGroup)
        {
            DataAccess.DriverEditorEngine.Engine.DriverModelManager manager = DataAccess.DriverEditorEngine.Engine.DriverModelManager.Instance;
            var node = manager.InsertDriverElement(driverParentGroup, drvSubGroup) as DriverGroup;
            return node;
        }

        /// <inheritdoc />
        public DriverVar InsertDriverVariable(DriverGroup driverGroup, DriverVar drvVar)
        {
            DataAccess.DriverEditorEngine.Engine.DriverModelManager manager = DataAccess.DriverEditorEngine.Engine.DriverModelManager.Instance;
            var node = manager.InsertDriverElement(driverGroup, drvVar) as DriverVar;

            return node;
        }

        /// <inheritdoc />
        public DataObject GetDataObject(string val)
        {
            // Wraps the string in a WPF DataObject for clipboard or drag and drop use.
            return new DataObject(val);
        }

        /// <inheritdoc />
        public int GetAddressMin(DriverItem drv)
        {
            // Uses the first address range of the driver; without a driver or any ranges, the
            // minimum is 1.
            if (drv != null && drv.DriverAddessList != null && drv.DriverAddessList.Count > 0)
            {
                return drv.DriverAddessList[0].Addr1Min;
            }

            return 1;
        }

        /// <inheritdoc />
        public int GetAddressMax(DriverItem drv)
        {
            if (drv != null && drv.DriverAddessList != null && drv.DriverAddessList.Count > 0)
            {
                return drv.DriverAddessList[0].Addr1Max;
            }

            // Without ranges, the maximum is 247, the top of the Modbus unicast address range.
            return 247;
        }

        /// <summary>
        /// Overwrites the group name with the description of its English label, whose Lang must
        /// equal the lowercased enum name, english. Without such a label the name becomes group,
        /// and an info message is logged on every call.
        /// </summary>
        private void SetGroupName(DriverGroup grp)
        {
            DriverLabel label = grp.DeviceLabels.FirstOrDefault(l => l.Lang == VmucDriverLanguageType.ENGLISH.ToString().ToLower());
            grp.Name = label != null ? label.Desc : "group";

            string msg = string.Format("Name group is empty [Driver={0} Device{1}]", grp.GetAncestorRootNode().Name, grp.GetAncestorConfigNode().Name);
            Logger.AddInfo(msg, new[] { "DriverManager" });
        }

        /// <summary>
        /// Normalizes one device in place and records its names. Groups are visited sorted by
        /// GroupType, PhaseId is assigned by group type, and every variable's label is recorded.
        /// Control and constant variables are forced to NotReal, and a null device does nothing.
        /// </summary>
        public void CleanDoubleElements(DriverConfiguration dev, IList<string> grpNames, IDictionary<string, IList<string>> varNameLabels)
        {
            if (dev == null)
            {
                return;
            }

            // Two wrapping counters, each running from 1 to 3, carry state across groups. Because
            // groups are sorted by type, all groups of one type are visited together.
            int extUniqueIdComplexLevel1 = 1;
            int extUniqueIdComplexLevel2 = 1;

            foreach (DriverGroup grp in dev.GroupList.OrderBy(o => o.GroupType).ToList())
            {
                if (!grpNames.Contains(grp.Name))
                {
                    // The name recorded is the one read from the driver, before SetGroupName
                    // rewrites it.
                    grpNames.Add(grp.Name);
                }

                SetGroupName(grp);


                // Each SubDevice group takes the next level-1 value, so successive ones get 1, 2,
                // 3, 1 and so on.
                if (grp.GroupType == GroupType.SubDevice)
                {
                    grp.PhaseId = extUniqueIdComplexLevel1++;
                    if (extUniqueIdComplexLevel1 > 3)
                    {
                        extUniqueIdComplexLevel1 = 1;
                    }
                }

                // SubDeviceComplex groups take the level-2 value, which advances after every third
                // such group: from 1 and 1, groups get 1, 1, 1, 2, 2, 2, 3, 3, 3, 1. The level-1
                // counter is shared with SubDevice groups, so their leftover count shifts the
                // first step.
                if (grp.GroupType == GroupType.SubDeviceComplex)
                {
                    grp.PhaseId = extUniqueIdComplexLevel2;
                    extUniqueIdComplexLevel1++;

                    if (extUniqueIdComplexLevel1 > 3)
                    {
                        extUniqueIdComplexLevel1 = 1;
                        extUniqueIdComplexLevel2++;
                        if (extUniqueIdComplexLevel2 > 3)
                        {
                            extUniqueIdComplexLevel2 = 1;
                        }
                    }
                }

                //Define the internal group variable for full group connector
                if (grp.GroupType == GroupType.SubDeviceConnectorFull1)
                {
                    // Full connector groups get a fixed PhaseId of 1, 2 or 3, whatever the
                    // counters hold.
                    grp.PhaseId = 1;
                }

                if (grp.GroupType == GroupType.SubDeviceConnectorFull2)
                {
                    grp.PhaseId = 2;
                }

                if (grp.GroupType == GroupType.SubDeviceConnectorFull3)
                {
                    grp.PhaseId = 3;
                }

                foreach (DriverVar vr in grp.VarList)
                {
                    // A null label dictionary skips the recording, but the variables are still
                    // adjusted. Each label is stored only once per name.
                    if (varNameLabels != null)
                    {
                        if (!varNameLabels.ContainsKey(vr.Name))
                        {
                            varNameLabels.Add(vr.Name, new List<string>());
                        }
                        if (!varNameLabels[vr.Name].Contains(vr.Label))
                        {
                            varNameLabels[vr.Name].Add(vr.Label);
                        }
                    }
                    // Variables already marked NotReal are left as they are.
                    if (!vr.NotReal)
                    {
                        //if var family is set to control/constant, force notreal flag
                        if (vr.VarFamily == VariableFamilyEnum.Control)
                        {
                            vr.NotReal = true;
                        }
                        else if (vr.VarFamily == VariableFamilyEnum.Constant)
                        {
                            vr.NotReal = true;
                        }
                    }
                }
            }
        }

        /// <inheritdoc />
        public void SortGroupElements()
        {
        }

        /// <inheritdoc />
        public string GetDriverFileName(string keyHash)
        {
            // Characters reserved in Windows file names become underscores; backslash is not in
            // the set. For example, a:b*c gives a_b_c.
            string regexEx = @"[\/:*?""<>|]";
            var reg = new Regex(regexEx);
            return reg.Replace(keyHash, "_");
        }

        /// <inheritdoc />
        public string GetXmlString(DriverItem driver)
        {
            // A null driver gives an empty string; otherwise the driver is exported to XML and
            // serialized to text.
            var driverXmlString = "";
            if (driver != null)
            {
                var tmpExporter = new DriverXmlExporter();
                driverXmlString = tmpExporter.SaveToString(tmpExporter.ExportDriver(driver));
            }
            return driverXmlString;
        }
        #endregion <App Support Methods>

        #region Import Drivers

        /// <inheritdoc />
        public void ImportDriverEmbedded()
        {
            // add embedded drivers
            var filesPathDriver = GetXmlListDefaultDrivers();

            // Each manifest resource found by GetXmlListDefaultDrivers is imported on its own;
            // invalid or unlisted ones are dropped inside ImportEmbeddedDriver.
            foreach (var pathDriver in filesPathDriver)
            {
                ImportEmbeddedDriver(pathDriver);
            }
        }

        /// <inheritdoc />
        public void ImportDriverCustom()
        {
            // add custom drivers
            var filesDriver = GetXmlListCustomDrivers();


            // Every file in the custom folder is read and validated against the driver schema,
            // whatever its extension. Invalid files are logged as warnings and skipped.
            foreach (var pathDriver in filesDriver)
            {
                if (!IsValid(XmlCustomDriverContent(pathDriver), out string exception, out string error))
                {
                    LogWarning(pathDriver + ": " + exception);
                    continue;
                }

                var importer = new DriverXmlImporter();
                DriverItem driver = importer.ImportDriver(pathDriver);

                // The signature read from the file becomes the registry key, so two files with the
                // same signature are registered once.
                string signature = importer.GetSignatureFromFile(pathDriver);

                if (driver != null)
                {
                    // Imported drivers are marked Loaded; RefreshUsedDriver later moves this to
                    // Used for drivers that modules reference.
                    driver.DriverStatus = StatusCodeEnum.Loaded;
                    var driverInfo = new DriverInfo(driver, signature, pathDriver);

                    if (!_drivers.ContainsKey(driverInfo.DriverKeyHash))
                    {
                        _drivers.Add(driverInfo.DriverKeyHash, driverInfo);
                        AddToBrandNameList(driver);
                        foreach (DriverConfiguration deviceProperties in driverInfo.DriverItem.ConfigurationList)
                        {
                            // The device key rule is the same as in CreateNewDevicesDriver.
                            string key = driverInfo.DriverKey + deviceProperties.IdDrvConfig.ToString();
                            if (!_dctDevices.ContainsKey(driverInfo.DriverKeyHash + key))
                            {
                                var device = new DeviceInfo(key, driverInfo, deviceProperties);
                                CleanDoubleElements(device.Device, _dctGroupNames, _VarNameLabels);
                                _dctDevices.Add(device.DeviceKeyHash, device);
                            }
                        }
                    }
                }
            }
        }

        /// <inheritdoc />
        public IList<DeviceInfo> ImportCustomDriver()
        {
            IList<DeviceInfo> retListDeviceInfo = new List<DeviceInfo>();
            // The dialog filters XML files, and an empty result returns an empty list. The
            // extension check is case-sensitive, so only a lower-case .xml passes.
            string fileName = WorkSpace.Dialog.GetFileDialog("xml File (*.xml)|*.xml", "xml", "");
            if (!string.IsNullOrEmpty(fileName))
            {
                if (Path.GetExtension(fileName).Replace(".", "").Equals("xml"))
                {
                    var pInfo = new FileInfo(fileName);

                    DriverItem driver = DataAccess.DriverEditorEngine.Engine.DriverModelManager.Instance.LoadDriverFromFile(pInfo.FullName);

                    if (driver != null)
                    {
                        var importer = new DriverXmlImporter();
                        string signature = importer.GetSignatureFromFile(fileName);
                        string tmpFileName = GetDriverFileName(signature);
                        string tmpFile = GetCustomDriversDirPath() + "/" + tmpFileName + ".xml";
                        // The file is copied into the custom folder under the signature-derived
                        // name, overwriting any file with that name. The DriverInfo keeps the path
                        // the user picked.
                        File.Copy(fileName, tmpFile, true);

                        driver.DriverStatus = StatusCodeEnum.Loaded;
                        var driverInfo = new DriverInfo(driver, signature, fileName);

                        if (!_drivers.ContainsKey(driverInfo.DriverKeyHash))
                        {
                            _drivers.Add(driverInfo.DriverKeyHash, driverInfo);
                            AddToBrandNameList(driver);

                            foreach (DriverConfiguration deviceProperties in driverInfo.DriverItem.ConfigurationList)
                            {
                                string key = driverInfo.DriverKey + deviceProperties.IdDrvConfig.ToString();
                                if (!_dctDevices.ContainsKey(driverInfo.DriverKeyHash + key))
                                {
                                    var device = new DeviceInfo(key, driverInfo, deviceProperties);
                                    CleanDoubleElements(device.Device, _dctGroupNames, _VarNameLabels);
                                    _dctDevices.Add(device.DeviceKeyHash, device);
                                    retListDeviceInfo.Add(device);
                                }
                            }
                        }
                    }
                }
            }

            return retListDeviceInfo;
        }

        /// <inheritdoc />
        public void ImportDriverEditing()
        {
            DataAccess.DriverEditorEngine.Engine.DriverModelManager manager = DataAccess.DriverEditorEngine.Engine.DriverModelManager.Instance;
            // Loads each driver the manager lists as being edited from the database by its hash,
            // skipping any the database cannot return.
            foreach (DriverItem driver in manager.DriverListEditingGet())
            {
                DriverItem drvDriverInfo = manager.LoadDriverFromDb(driver.DriverHash);

                if (drvDriverInfo != null)
                {
                    var driverInfo = new DriverInfo(drvDriverInfo, drvDriverInfo.DriverHash);

                    // An already registered driver is skipped, and drivers after it in the list
                    // are still loaded.
                    if (_drivers.ContainsKey(driverInfo.DriverKeyHash))
                    {
                        continue;
                    }

                    _drivers.Add(driverInfo.DriverKeyHash, driverInfo);
                    AddToBrandNameList(drvDriverInfo);
                    // A driver without configurations gets one named Device before its devices are
                    // built.
                    if (driverInfo.DriverItem.ConfigurationList.Count == 0)
                    {
                        CreateNewDriverDevice(driverInfo.DriverItem, "Device");
                    }

                    foreach (DriverConfiguration deviceProperties in driverInfo.DriverItem.ConfigurationList)
                    {
                        string keyDevice = driverInfo.DriverKey + deviceProperties.IdDrvConfig.ToString();

                        if (!_dctDevices.ContainsKey(driverInfo.DriverKeyHash + keyDevice))
                        {
                            var device = new DeviceInfo(keyDevice, driverInfo, deviceProperties);
                            CleanDoubleElements(device.Device, _dctGroupNames, _VarNameLabels);
                            _dctDevices.Add(device.DeviceKeyHash, device);
                        }
                    }
                }
            }
        }

        /// <inheritdoc />
        public void ImportTemporaryDrivers(IList<string> driverFileList, bool replaceIfExists)
        {
            foreach (string driverFile in driverFileList)
            {
                ImportTemporaryDriver(driverFile, replaceIfExists);
            }
        }

        /// <inheritdoc />
        public void ImportTemporaryDriver(string driverFile, bool replaceIfExists)
        {

            // A null or empty path does nothing. A file the manager cannot load is logged with its
            // file name and skipped.
            if (string.IsNullOrEmpty(driverFile)) return;

            DataAccess.DriverEditorEngine.Engine.DriverModelManager manager = DataAccess.DriverEditorEngine.Engine.DriverModelManager.Instance;

            DriverItem driver = manager.LoadDriverFromFile(driverFile);
            if (driver == null)
            {
                string fileName = Path.GetFileName(driverFile);
                Logger.AddError((string)FENTATIA.Localization.Keys.Logger.Errors.lgrErrImportDriver + fileName, new[] { "Upload", "DriverManager" });
                return;
            }
            // The database row for the driver's hash is deleted before the registry check, so it
            // is removed even when the driver is already registered.
            manager.DeleteDriverFromDb(driver.DriverHash);

            driver.DriverStatus = StatusCodeEnum.Loaded;

            var importer = new DriverXmlImporter();

            string driverSignature = importer.GetSignatureFromFile(driverFile);

            // Marked temporary so that DeleteTemporaryDrivers removes it later. An already
            // registered key leaves the registry unchanged.
            var driverInfo = new DriverInfo(driver, driverSignature, driverFile) { IsTemporary = true };
            if (_drivers.ContainsKey(driverInfo.DriverKeyHash))
            {
                return;
            }

            _drivers.Add(driverInfo.DriverKeyHash, driverInfo);
            AddToBrandNameList(driver);
            foreach (DriverConfiguration deviceProperties in driverInfo.DriverItem.ConfigurationList)
            {
                string key = driverInfo.DriverKey + deviceProperties.IdDrvConfig.ToString();
                if (!_dctDevices.ContainsKey(driverInfo.DriverKeyHash + key))
                {
                    var device = new DeviceInfo(key, driverInfo, deviceProperties);
                    CleanDoubleElements(device.Device, _dctGroupNames, _VarNameLabels);
                    _dctDevices.Add(device.DeviceKeyHash, device);
                }
            }
        }

        private void ImportEmbeddedDriver(string pathDriver)
        {
            // The last two dot-separated parts of the resource name give the file name, so
            // Asm.ModbusDrivers.Drivers.X_Driver.xml gives X_Driver.xml.
            string[] tmpStr = pathDriver.Split('.');
            string driverFileName = tmpStr[tmpStr.Length - 2] + "." + tmpStr[tmpStr.Length - 1];

            // Resources that fail schema validation are logged with that file name and skipped.
            if (!IsValid(XmlDefaultDriverContent(pathDriver), out string exception, out string error))
            {
                LogWarning(driverFileName + ": " + exception);
                return;
            }

            var importer = new DriverXmlImporter();
            DriverItem driver = importer.ImportEmbeddedDriver(pathDriver);

            string signature = importer.GetSignatureFromEmbeddedResource(pathDriver);
            if (driver == null)
            {
                return;
            }

            driver.DriverStatus = StatusCodeEnum.Loaded;

            var driverInfo = new DriverInfo(driver, signature, pathDriver);

            // GetDriverInformations sets the display name, tags, description and icon on the info
            // before it is registered.
            if (!GetDriverInformations(driverFileName, driverInfo))
            {
                // switch statement not found,skip the driver import
                return;
            }

            // A driver already registered under the same key is not added again, although its
            // display data was just filled in.
            if (_drivers.ContainsKey(driverInfo.DriverKeyHash))
            {
                return;
            }

            _drivers.Add(driverInfo.DriverKeyHash, driverInfo);
            AddToBrandNameList(driver);
            foreach (DriverConfiguration deviceProperties in driverInfo.DriverItem.ConfigurationList)
            {
                string key = driverInfo.DriverKey + deviceProperties.IdDrvConfig.ToString();
                if (!_dctDevices.ContainsKey(driverInfo.DriverKeyHash + key))
                {
                    var device = new DeviceInfo(key, driverInfo, deviceProperties);
                    CleanDoubleElements(device.Device, _dctGroupNames, _VarNameLabels);
                    _dctDevices.Add(device.DeviceKeyHash, device);
                }
            }
        }



        private static bool GetDriverInformations(string driverFileName, DriverInfo drv)
        {
            // Maps each known embedded driver file name to a display name, a category tag, a
            // sub-category tag, a localized description and an icon path. TCP and serial variants
            // of a device are separate cases and can share a display name.
            switch (driverFileName)
            {
                case "E_TALTEVEL_CALMETO_WM20_TCP_Driver.xml":
                    drv.Name = "WM20";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserPowerPanelMount";
                    drv.Description = (string)FullDescription.Module.Dct.WM20xTCP;
                    drv.IconPath = "Modules/Dct/WM20AVx3xx.svg";
                    break;

                case "E_TALTEVEL_CALMETO_WM30_TCP_Driver.xml":
                    drv.Name = "WM30";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserPowerPanelMount";
                    drv.Description = (string)FullDescription.Module.Dct.WM30xTCP;
                    drv.IconPath = "Modules/Dct/WM30-96AVx3xx.svg";
                    break;

                case "E_TALTEVEL_CALMETO_WM40_TCP_Driver.xml":
                    drv.Name = "WM40";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserPowerPanelMount";
                    drv.Description = (string)FullDescription.Module.Dct.WM40xTCP;
                    drv.IconPath = "Modules/Dct/WM40AVx3xx.svg";
                    break;

                case "E_TALTEVEL_CALMETO_EM24_TCP_Driver.xml":
                    drv.Name = "EM24-DIN..E1";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserEnergyBoxJunction";
                    drv.Description = (string)FullDescription.Module.Dct.WM40xTCP;
                    drv.IconPath = "Modules/Dct/EM24DINxxxxxxxx.svg";
                    break;

                case "E_TALTEVEL_CALMETO_EM210_Driver.xml":
                    drv.Name = "EM210";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserEnergyBoxJunctionPanelMount";
                    drv.Description = (string)FullDescription.Module.Dct.EM210;
                    drv.IconPath = "Modules/Dct/EM21072DAVxxxxxxxxx.svg";
                    break;

                case "E_TALTEVEL_CALMETO_EM270_B0_Driver.xml":
                    drv.Name = "EM270 (Firmware B0)";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserEnergyBoxJunctionPanelMount";
                    drv.Description = (string)FullDescription.Module.Dct.EM270fwB0;
                    drv.IconPath = "Modules/Dct/EM27x72DMVx3Xxx.svg";
                    break;

                case "E_TALTEVEL_CALMETO_EM270_B4_Driver.xml":
                    drv.Name = "EM270 (Firmware B4)";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserEnergyBoxJunctionPanelMount";
                    drv.Description = (string)FullDescription.Module.Dct.EM270fwB4;
                    drv.IconPath = "Modules/Dct/EM27x72DMVx3Xxx.svg";
                    break;

                case "E_TALTEVEL_CALMETO_EM270_W_C0_Driver.xml":
                    drv.Name = "EM270 (Firmware C0)";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserEnergyBoxJunctionPanelMount";
                    drv.Description = (string)FullDescription.Module.Dct.EM270WfwC0;
                    drv.IconPath = "Modules/Dct/EM27x72DMVx3Xxx.svg";
                    break;

                case "E_TALTEVEL_CALMETO_EM271_D0_Driver.xml":
                    drv.Name = "EM271 (Firmware D0)";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserEnergyBoxJunctionPanelMount";
                    drv.Description = (string)FullDescription.Module.Dct.EM271fwD0;
                    drv.IconPath = "Modules/Dct/EM27x72DMVx3Xxx.svg";
                    break;

                case "E_TALTEVEL_CALMETO_EM271_D2_Driver.xml":
                    drv.Name = "EM271 (Firmware D2)";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserEnergyBoxJunctionPanelMount";
                    drv.Description = (string)FullDescription.Module.Dct.EM271fwD2;
                    drv.IconPath = "Modules/Dct/EM27x72DMVx3Xxx.svg";
                    break;

                case "E_TALTEVEL_CALMETO_EM280_E0_Driver.xml":
                    drv.Name = "EM280 (Firmware E0)";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserEnergyBoxJunctionPanelMount";
                    drv.Description = (string)FullDescription.Module.Dct.EM280fwE0;
                    drv.IconPath = "Modules/Dct/EM28072DMVx3XxSx.svg";
                    break;

                case "E_TALTEVEL_CALMETO_EM280_E3_Driver.xml":
                    drv.Name = "EM280 (Firmware E3)";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserEnergyBoxJunctionPanelMount";
                    drv.Description = (string)FullDescription.Module.Dct.EM280fwE3;
                    drv.IconPath = "Modules/Dct/EM28072DMVx3XxSx.svg";
                    break;

                case "E_TALTEVEL_CALMETO_EM511_Driver.xml":
                    drv.Name = "EM511";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserEnergyBoxJunction";
                    drv.Description = (string)FullDescription.Module.Dct.EM511;
                    drv.IconPath = "Modules/Dct/EM511-DINAVxxxxxxxx.svg";
                    break;

                case "E_TALTEVEL_CALMETO_CPA050_Driver.xml":
                    drv.Name = "CPA050";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserACDCBoxJunctionPanelMount";
                    drv.Description = (string)FullDescription.Module.Dct.CPA050;
                    drv.IconPath = "Modules/Dct/CPA0501LS1X.svg";
                    break;

                case "E_TALTEVEL_CALMETO_CPA300_Driver.xml":
                    drv.Name = "CPA300";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserACDCBoxJunctionPanelMount";
                    drv.Description = (string)FullDescription.Module.Dct.CPA300;
                    drv.IconPath = "Modules/Dct/CPA3001LS1X.svg";
                    break;

                case "E_TALTEVEL_CALMETO_CPA300V_Driver.xml":
                    drv.Name = "CPA300..V";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "TrasducerCurrentACDCBoxJunctionPanelMount";
                    drv.Description = (string)FullDescription.Module.Dct.CPA300;
                    drv.IconPath = "Modules/Dct/CPA3001LS1V.svg";
                    break;

                case "E_TALTEVEL_CALMETO_EM100_FAMILY_Driver.xml":
                    drv.Name = "EM111";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserEnergyBoxJunction";
                    drv.Description = (string)FullDescription.Module.Dct.EM111;
                    drv.IconPath = "Modules/Dct/EM111-DINAVxxxxxxxx.svg";
                    break;

                case "E_TALTEVEL_CALMETO_EM112_Driver.xml":
                    drv.Name = "EM112";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserEnergyBoxJunction";
                    drv.Description = (string)FullDescription.Module.Dct.EM112;
                    drv.IconPath = "Modules/Dct/EM112-DINAVxxxxxxxx.svg";
                    break;

                case "E_TALTEVEL_CALMETO_EM12_Driver.xml":
                    drv.Name = "EM12";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserEnergyBoxJunction";
                    drv.Description = (string)FullDescription.Module.Dct.EM12;
                    drv.IconPath = "Modules/Dct/EM112-DINAVxxxxxxxx.svg";
                    break;

                case "E_TALTEVEL_CALMETO_WM14_BASIC_Driver.xml":
                    drv.Name = "WM14 (BASIC)";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserEnergyBoxJunctionPanelMount";
                    drv.Description = (string)FullDescription.Module.Dct.WM14;
                    drv.IconPath = "Modules/Dct/WM14-DINAVxxxxx.svg";
                    break;

                case "E_TALTEVEL_CALMETO_WM14_ADVANCED_Driver.xml":
                    drv.Name = "WM14..AX (ADVANCED)";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserEnergyBoxJunctionPanelMount";
                    drv.Description = (string)FullDescription.Module.Dct.WM14xAX;
                    drv.IconPath = "Modules/Dct/WM14-DINAVxxxxx.svg";
                    break;

                case "E_TALTEVEL_CALMETO_CPT_BASIC_Driver.xml":
                    drv.Name = "CPT-DIN..BX (BASIC)";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "TransducerPowerBoxJunction";
                    drv.Description = (string)FullDescription.Module.Dct.CPTDINxBX;
                    drv.IconPath = "Modules/Dct/CPT-DINAVXXXXXXX.svg";
                    break;

                case "E_TALTEVEL_CALMETO_CPT_ADVANCED_Driver.xml":
                    drv.Name = "CPT-DIN..AX (ADVANCED)";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "TransducerPowerBoxJunction";
                    drv.Description = (string)FullDescription.Module.Dct.CPTDINxAX;
                    drv.IconPath = "Modules/Dct/CPT-DINAVXXXXXXX.svg";
                    break;

                case "E_TALTEVEL_CALMETO_VMU-E-AV00_Driver.xml":
                    drv.Name = "VMU-E-AV00";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "MeterDCBoxJunction";
                    drv.Description = (string)FullDescription.Module.Dct.VMUEAV00;
                    drv.IconPath = "Modules/Dct/VMU-MCAS1I2EM.svg";
                    break;

                case "E_TALTEVEL_CALMETO_VMU-E-AV10_Driver.xml":
                    drv.Name = "VMU-E-AV10";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "MeterDCBoxJunction";
                    drv.Description = (string)FullDescription.Module.Dct.VMUEAV10;
                    drv.IconPath = "Modules/Dct/VMU-MCAS1I2EM.svg";
                    break;

                case "E_TALTEVEL_CALMETO_EM21_R_Driver.xml":
                    drv.Name = "EM21-72R";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserEnergyBoxJunctionPanelMount";
                    drv.Description = (string)FullDescription.Module.Dct.EM2172R;
                    drv.IconPath = "Modules/Dct/EM21072DAVxxxxxxxxx.svg";
                    break;

                case "E_TALTEVEL_CALMETO_EM330_Driver.xml":
                    drv.Name = "EM330";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserEnergyBoxJunction";
                    drv.Description = (string)FullDescription.Module.Dct.EM330;
                    drv.IconPath = "Modules/Dct/EM330DINAVxxxxxxxx.svg";
                    break;

                case "E_TALTEVEL_CALMETO_EM340_Driver.xml":
                    drv.Name = "EM340";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserEnergyBoxJunction";
                    drv.Description = (string)FullDescription.Module.Dct.EM340;
                    drv.IconPath = "Modules/Dct/EM330DINAVxxxxxxxx.svg";
                    break;

                case "E_TALTEVEL_CALMETO_EM330_SFA_Driver.xml":
                    drv.Name = "EM330..SFA";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserEnergyBoxJunction";
                    drv.Description = (string)FullDescription.Module.Dct.EM330xSFA;
                    drv.IconPath = "Modules/Dct/EM330DINAVxxxxxxxx.svg";
                    break;

                case "E_TALTEVEL_CALMETO_EM340_SFA_Driver.xml":
                    drv.Name = "EM340..SFA";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserEnergyBoxJunction";
                    drv.Description = (string)FullDescription.Module.Dct.EM340xSFA;
                    drv.IconPath = "Modules/Dct/EM340DINAVxxxxxxxx.svg";
                    break;

                case "E_TALTEVEL_CALMETO_EM23_Driver.xml":
                    drv.Name = "EM23";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserEnergyBoxJunction";
                    drv.Description = (string)FullDescription.Module.Dct.EM23;
                    drv.IconPath = "Modules/Dct/EM24DINxxxxxxxx.svg";
                    break;

                case "E_TALTEVEL_CALMETO_EM24_Driver.xml":
                    drv.Name = "EM24";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserEnergyBoxJunction";
                    drv.Description = (string)FullDescription.Module.Dct.EM24;
                    drv.IconPath = "Modules/Dct/EM24DINxxxxxxxx.svg";
                    break;

                case "E_TALTEVEL_CALMETO_EM26_Driver.xml":
                    drv.Name = "EM26";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserEnergyPanelMount";
                    drv.Description = (string)FullDescription.Module.Dct.EM26;
                    drv.IconPath = "Modules/Dct/EM2696AVxxxxxxxxxx.svg";
                    break;

                case "E_TALTEVEL_CALMETO_EM50_Driver.xml":
                    drv.Name = "EM50";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserEnergyPanelMount";
                    drv.Description = (string)FullDescription.Module.Dct.EM50;
                    drv.IconPath = "Modules/Dct/EM50.svg";
                    break;

                case "E_TALTEVEL_CALMETO_EM530_Driver.xml":
                    drv.Name = "EM530";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserEnergyPanelMount";
                    drv.Description = (string)FullDescription.Module.Dct.EM530;
                    drv.IconPath = "Modules/Dct/EM530DINAVxxxxxxxx.svg";
                    break;

                case "E_TALTEVEL_CALMETO_EM540_Driver.xml":
                    drv.Name = "EM540";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserEnergyPanelMount";
                    drv.Description = (string)FullDescription.Module.Dct.EM540;
                    drv.IconPath = "Modules/Dct/EM540DINAVxxxxxxx.svg";
                    break;

                case "E_TALTEVEL_CALMETO_EM630_Driver.xml":
                    drv.Name = "EM630";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserEnergyPanelMount";
                    drv.Description = (string)FullDescription.Module.Dct.EM630;
                    drv.IconPath = "Modules/Dct/EM630.svg";
                    break;

                case "E_TALTEVEL_CALMETO_EM630_TCP_Driver.xml":
                    drv.Name = "EM630";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserEnergyPanelMount";
                    drv.Description = (string)FullDescription.Module.Dct.EM630;
                    drv.IconPath = "Modules/Dct/EM630.svg";
                    break;

                case "E_TALTEVEL_CALMETO_EM640_Driver.xml":
                    drv.Name = "EM640";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserEnergyPanelMount";
                    drv.Description = (string)FullDescription.Module.Dct.EM640;
                    drv.IconPath = "Modules/Dct/EM640.svg";
                    break;

                case "E_TALTEVEL_CALMETO_EM640_TCP_Driver.xml":
                    drv.Name = "EM640";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserEnergyPanelMount";
                    drv.Description = (string)FullDescription.Module.Dct.EM640;
                    drv.IconPath = "Modules/Dct/EM640.svg";
                    break;

                case "E_TALTEVEL_CALMETO_ET112_Driver.xml":
                    drv.Name = "ET112";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "TransducerEnergyBoxJunction";
                    drv.Description = (string)FullDescription.Module.Dct.ET112;
                    drv.IconPath = "Modules/Dct/ET112-DINAVxxxxxx.svg";
                    break;

                case "E_TALTEVEL_CALMETO_WM3_Driver.xml":
                    drv.Name = "WM3";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserPowerPanelMount";
                    drv.Description = (string)FullDescription.Module.Dct.WM3;
                    drv.IconPath = "Modules/Dct/WM3-96AVxxxXXXXXXXXX.svg";
                    break;

                case "E_TALTEVEL_CALMETO_WM4_Driver.xml":
                    drv.Name = "WM4";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserPowerPanelMount";
                    drv.Description = (string)FullDescription.Module.Dct.WM4;
                    drv.IconPath = "Modules/Dct/WM3-96AVxxxXXXXXXXXX.svg";
                    break;

                case "E_TALTEVEL_CALMETO_WM5_Driver.xml":
                    drv.Name = "WM5";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserPowerPanelMount";
                    drv.Description = (string)FullDescription.Module.Dct.WM5;
                    drv.IconPath = "Modules/Dct/WM596AVxxxXXXXXXXXXX.svg";
                    break;

                case "E_TALTEVEL_CALMETO_WM15_Driver.xml":
                    drv.Name = "WM15";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserEnergyPanelMount";
                    drv.Description = (string)FullDescription.Module.Dct.WM15;
                    drv.IconPath = "Modules/Dct/WM1596AV53xxxx.svg";
                    break;

                case "E_TALTEVEL_CALMETO_WM20_Driver.xml":
                    drv.Name = "WM20";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserPowerBoxJunctionPanelMount";
                    drv.Description = (string)FullDescription.Module.Dct.WM20xRTU;
                    drv.IconPath = "Modules/Dct/WM20AVx3xx.svg";
                    break;

                case "E_TALTEVEL_CALMETO_WM30_Driver.xml":
                    drv.Name = "WM30";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserPowerBoxJunctionPanelMount";
                    drv.Description = (string)FullDescription.Module.Dct.WM30xRTU;
                    drv.IconPath = "Modules/Dct/WM30-96AVx3xx.svg";
                    break;

                case "E_TALTEVEL_CALMETO_WM40_Driver.xml":
                    drv.Name = "WM40";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserPowerBoxJunctionPanelMount";
                    drv.Description = (string)FullDescription.Module.Dct.WM40xRTU;
                    drv.IconPath = "Modules/Dct/WM40AVx3xx.svg";
                    break;

                // The only case whose category tag is Environmental; every other case uses Meter.
                case "E_TALTEVEL_CALMETO_SHOWEAGPS_Driver.xml":
                    drv.Name = "SHOWEAGPS";
                    drv.Tag2 = "Environmental";
                    drv.Tag3 = "SensorWeatherStation";
                    drv.Description = (string)FullDescription.Module.Dct.SHOWEAGPS;
                    drv.IconPath = "Modules/Dct/SHOWEAGPS.svg";
                    break;

                case "E_TALTEVEL_CALMETO_ET300_FAMILY_Driver.xml":
                    drv.Name = "ET300";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserEnergyBoxJunction";
                    drv.Description = (string)FullDescription.Module.Dct.ET300;
                    drv.IconPath = "Modules/Dct/ET300.svg";
                    break;

                case "E_TALTEVEL_CALMETO_DCT1_Driver.xml":
                    drv.Name = "DCT1";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserEnergyMeterDCTransducerEnergy";
                    drv.Description = (string)FullDescription.Module.Dct.DCT1;
                    drv.IconPath = "Modules/Dct/DCT1.svg";
                    break;

                case "E_TALTEVEL_CALMETO_EM511_SFA_Driver.xml":
                    drv.Name = "EM511..SFA";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserEnergyBoxJunction";
                    drv.Description = (string)FullDescription.Module.Dct.EM511;
                    drv.IconPath = "Modules/Dct/EM511-DINAVxxxxxxxx.svg";
                    break;

                case "E_TALTEVEL_CALMETO_DCM1_Driver.xml":
                    drv.Name = "DCM1";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserEnergyMeterDCTransducerEnergy";
                    drv.Description = (string)FullDescription.Module.Dct.DCM1;
                    drv.IconPath = "Modules/Dct/DCM1.svg";
                    break;

                case "E_TALTEVEL_CALMETO_DCM2_Driver.xml":
                    drv.Name = "DCM2";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserEnergyMeterDCTransducerEnergy";
                    drv.Description = (string)FullDescription.Module.Dct.DCM2;
                    drv.IconPath = "Modules/Dct/DCM2.svg";
                    break;

                case "E_TALTEVEL_CALMETO_EM580_Driver.xml":
                    drv.Name = "EM580";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserEnergyBoxJunction";
                    drv.Description = (string)FullDescription.Module.Dct.EM580;
                    drv.IconPath = "Modules/Dct/EM580DINAVxxxxxxx.svg";
                    break;

                case "E_TALTEVEL_CALMETO_EMS10_TCP_Driver.xml":
                    drv.Name = "EMS10";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserEnergyPanelMount";
                    drv.Description = (string)FullDescription.Module.Dct.EMS10;
                    drv.IconPath = "Modules/Dct/EMS.svg";
                    break;

                case "E_TALTEVEL_CALMETO_EMS10_RTU_Driver.xml":
                    drv.Name = "EMS10";
                    drv.Tag2 = "Meter";
                    drv.Tag3 = "AnalyserEnergyPanelMount";
                    drv.Description = (string)FullDescription.Module.Dct.EMS10;
                    drv.IconPath = "Modules/Dct/EMS.svg";
                    break;

                // Any other file name returns false, and ImportEmbeddedDriver then drops the
                // driver.
                default:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Parses the XML and validates it against the schema from GetSchemaAsString, added with an
        /// empty target namespace. A parse error returns false with the full exception text and an
        /// empty errorString.
        /// </summary>
        private static bool IsValid(string driver, out string exceptionString, out string errorString)
        {
            bool hasError = false;
            string tmpExceptionString = string.Empty;
            errorString = string.Empty;
            // The schema is read and added to a new set on every call.
            string schema = GetSchemaAsString();
            var schemas = new XmlSchemaSet();
            schemas.Add("", XmlReader.Create(new StringReader(schema)));

            XDocument doc;
            try
            {
                doc = XDocument.Parse(driver);
            }
            catch (Exception ee)
            {
                exceptionString = ee.ToString();
                return false;
            }
            // Each validation error sets hasError and overwrites the message, so with several
            // errors only the last is returned, in both out strings.
            doc.Validate(schemas, (_, errs) =>
            {
                hasError = true;
                tmpExceptionString = errs.Message;
            });
            exceptionString = tmpExceptionString;
            if (hasError)
            {
                errorString = exceptionString;
            }

            return !hasError;
        }

        private static List<string> GetXmlListDefaultDrivers()
        {
            Assembly executingAssembly = Assembly.GetExecutingAssembly();

            // Embedded drivers are the resources whose names start with the assembly name plus
            // ModbusDrivers.Drivers and end with .xml.
            string folderName = $"{executingAssembly.GetName().Name}.ModbusDrivers.Drivers";

            return executingAssembly.GetManifestResourceNames().Where(r => r.StartsWith(folderName) && r.EndsWith(".xml")).ToList();

        }

        private static List<string> GetXmlListCustomDrivers()
        {
            string path = GetCustomDriversDirPath();
            if (!Directory.Exists(path))
            {
                return new List<string>();
            }
            // Returns the full paths of all files, not only XML ones.
            return Directory.GetFiles(path).ToList();
        }

        /// <inheritdoc />
        public static string XmlDefaultDriverContent(string pathDriver)
        {
            // An unknown resource name yields an empty string instead of an exception.
            string fileContent = string.Empty;
            using (Stream stream = Assembly.GetExecutingAssembly().
                                       GetManifestResourceStream(pathDriver))
            {
                if (stream != null)
                    using (var textReader = new StreamReader(stream))
                    {
                        fileContent = textReader.ReadToEnd();
                    }
            }
            return fileContent;

        }

        /// <inheritdoc />
        public static string XmlCustomDriverContent(string pathDriver)
        {
            string fileContent;
            // Reads the whole file into memory; a missing file throws FileNotFoundException from
            // StreamReader.
            using (var textReader = new StreamReader(pathDriver))
            {
                fileContent = textReader.ReadToEnd();
            }
            return fileContent;

        }

        private static string GetSchemaAsString()
        {
            // The schema comes from a data-access assembly loaded from the same folder as this
            // one. SingleOrDefault throws if more than one resource name contains
            // driver_schema.xsd.
            Assembly assem = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "UWP.DataAccess.dll"));
            var resName = assem.GetManifestResourceNames().SingleOrDefault(p => p.Contains("driver_schema.xsd"));
            string schemaXsd = string.Empty;
            using (Stream stream = assem.
                                      GetManifestResourceStream(resName))
            {
                if (stream != null)
                    using (var textReader = new StreamReader(stream))
                    {
                        schemaXsd = textReader.ReadToEnd();
                    }
            }

            return schemaXsd;
        }

        /// <inheritdoc />
        public string GetDriverContent(DriverInfo driverInfo)
        {
            string result;
            // Embedded drivers are read from the manifest resource named by DriverPath, others
            // from the file at that path.
            if (driverInfo.IsEmbedded)
            {
                result = XmlDefaultDriverContent(driverInfo.DriverPath);

            }
            else
            {
                result = XmlCustomDriverContent(driverInfo.DriverPath);
            }
            return result;
        }

        #endregion <Import Drivers>

        #endregion <Methods>
    }
}
