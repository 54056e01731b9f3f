/*
 * Keeps the Modbus gateway's register map for a project and turns it into persisted data, a JSON
 * description and a CSV register report. CreateProviders rebuilds the in-memory providers from the
 * project's modules and functions, then calls UpdateObjectOffsetAddress. That method lays out
 * object offsets and automatic base addresses, then calls MapCheck to rebuild the conflict map.
 * Compile, CreateFileJson and CreateReportCsv read the laid-out providers.
 * RebuildDataAccessRepository and SaveDataAccessToDb copy them into the database model, and
 * LoadRepositoryFromDb reads that model back. All state is held by one shared instance, and
 * connection settings are read straight from the workspace on each access.
 */
using Newtonsoft.Json;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FENTATIA.DataAccess.Models.DbModbus;
using FENTATIA.Model.GatewayModbus;
using static FENTATIA.Model.GatewayModbus.RegEnum;
using FENTATIA.ObjectModel.Settings.Data.Objects.Modbus;
using FENTATIA.Model.Core;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.GatewayModbus.Map;
using FENTATIA.Model.GatewayModbus.Serialization;
using FENTATIA.Model.WorkSpace;
using FENTATIA.Model.Project;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Extensions;
using static FENTATIA.Common.Used;
using FENTATIA.ObjectModel.GatewayModbus;

namespace FENTATIA.Model.GatewayModbus
{
    using Errors = FENTATIA.Localization.Keys.Logger.Errors;

    /// <summary>
    /// Single shared instance holding every provider, the address map and the generated outputs,
    /// reached through Instance.
    /// </summary>
    public class GatewayModbus : IGatewayModbus
    {
        /// <summary>
        /// Database-side model with ProviderList keyed by provider Id as a string and ObjectList
        /// keyed by object SysName.
        /// </summary>
        private FENTATIA.ObjectModel.GatewayModbus.ModbusModel _DataAccessRepository;
        /// <summary>
        /// In-memory providers keyed by provider Id; this is the source for layout, map checking
        /// and every export.
        /// </summary>
        private IDictionary<int, ModbusInfoProvider> _ModbusProviderRepository;
        private readonly IDbModbusRepository _DataAccessModbus;
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        private StringBuilder _JsonContent;
        /// <summary>
        /// Register map entries keyed by object SysName, so objects sharing a SysName share one
        /// entry; rebuilt by MapInit.
        /// </summary>
        private IDictionary<string, MapObject> _map;
        /// <summary>
        /// One entry per published virtual-mode provider, keyed by provider Id, used to check the
        /// provider slave addresses.
        /// </summary>
        private IDictionary<int, MapVirtual> _mapVirtualSlave;

        private static Logger Logger = LogManager.GetCurrentClassLogger();

        static GatewayModbus()
        {
            if (Instance == null)
                Instance = new GatewayModbus();
        }

        public static GatewayModbus Instance
        {
            get;
        }

        public string SENTILO_FILE_NAME = @"modbus_map.csv";
        /// <summary>
        /// Report lines keyed by absolute register address, so the SortedDictionary writes them in
        /// ascending address order.
        /// </summary>
        private SortedDictionary<int, string> _csvMap;
        /// <summary>
        /// Private so the static constructor's instance is the only one.
        /// </summary>
        private GatewayModbus()
        {
            _DataAccessModbus = new DbModbusRepository();
            _ModbusProviderRepository = new Dictionary<int, ModbusInfoProvider>();
            _DataAccessRepository = new ModbusModel();
        }

        /// <summary>
        /// Drops providers, database-model entries, pending CSV lines and pending JSON text; the
        /// address maps in _map and _mapVirtualSlave are left as they are.
        /// </summary>
        public void Reset()
        {
            _ModbusProviderRepository.Clear();
            _DataAccessRepository.ProviderList.Clear();
            _DataAccessRepository.ObjectList.Clear();
            _csvMap?.Clear();
            if (_csvMap != null)
                _csvMap.Clear();
            _JsonContent?.Clear();
        }

        /// <summary>
        /// Clears both lists first so only what LoadModbusObjects fills in remains.
        /// </summary>
        public void LoadRepositoryFromDb()
        {
            _DataAccessRepository.ProviderList.Clear();
            _DataAccessRepository.ObjectList.Clear();
            _DataAccessModbus.LoadModbusObjects(_DataAccessRepository);
        }

        /// <summary>
        /// Rebuilds the database model from scratch from the in-memory providers, discarding
        /// whatever was loaded before.
        /// </summary>
        public void RebuildDataAccessRepository()
        {
            _DataAccessRepository.ProviderList.Clear();
            _DataAccessRepository.ObjectList.Clear();
            foreach (var val in _ModbusProviderRepository)
            {
                // Provider entries are keyed by the integer Id turned into a string, matching the
                // key GetModbusProviderData expects.
                var prov = new ModbusDataProvider { Key = val.Value.Id.ToString(), MapMode = val.Value.MapMode, RegAddressAuto = val.Value.AddressAuto, RegAddressManual = val.Value.AddressManual, SlaveAdddress = val.Value.SlaveAdddress };
                _DataAccessRepository.ProviderList[prov.Key] = prov;

                // Objects from every provider go into one flat list keyed by SysName, so a
                // repeated SysName keeps the last object written.
                foreach (var obj in val.Value.Objects)
                {
                    var dataObj = new ModbusDataObject
                    {
                        Key = obj.SysName,
                        DataTypeManual = obj.DataTypeManual,
                        DataTypeUser = obj.DataTypeUser,
                        Invalid = obj.SizeInfo.Invalid,
                        Published = (int)obj.Published,
                        Address = obj.Address,
                        VarName1 = obj.VarName1,
                        VarName2 = obj.VarName2,
                        VarName3 = obj.VarName3
                    };
                    _DataAccessRepository.ObjectList[dataObj.Key] = dataObj;
                }

                // Objects inside groups are copied without the VarName1 to VarName3 values that
                // loose objects carry.
                foreach (var gr in val.Value.Groups)
                {
                    foreach (var obj in gr.Objects)
                    {
                        var dataObj = new ModbusDataObject()
                        {
                            Key = obj.SysName,
                            DataTypeManual = obj.DataTypeManual,
                            DataTypeUser = obj.DataTypeUser,
                            Invalid = obj.SizeInfo.Invalid,
                            Published = (int)obj.Published,
                            Address = obj.Address,
                        };
                        _DataAccessRepository.ObjectList[dataObj.Key] = dataObj;
                    }
                }
            }
        }

        /// <summary>
        /// Returns null for an unknown key instead of throwing.
        /// </summary>
        public ModbusDataProvider GetModbusProviderData(string key)
        {
            if (_DataAccessRepository.ProviderList.ContainsKey(key))
                return _DataAccessRepository.ProviderList[key];
            return null;
        }

        public ModbusDataObject GetModbusObjectData(string key)
        {
            if (_DataAccessRepository.ObjectList.ContainsKey(key))
                return _DataAccessRepository.ObjectList[key];
            return null;
        }

        public void SaveDataAccessToDb()
        {
            _DataAccessModbus.SaveModbusObjects(_DataAccessRepository);
        }

        /// <summary>
        /// Returns the live dictionary, not a copy, so callers that change it change this
        /// instance's providers.
        /// </summary>
        public IDictionary<int, ModbusInfoProvider> GetModbusProviders()
        {
            return _ModbusProviderRepository;
        }

        /// <summary>
        /// Returns null when no provider has this Id.
        /// </summary>
        public ModbusInfoProvider GetModbusProvider(int id)
        {
            if (_ModbusProviderRepository.ContainsKey(id))
                return _ModbusProviderRepository[id];
            return null;
        }

        /// <summary>
        /// A provider whose Id is already present is ignored, so the first one added for an Id
        /// stays.
        /// </summary>
        public void AddModbusProvider(ModbusInfoProvider modbusInfoGrp)
        {
            if (!_ModbusProviderRepository.ContainsKey(modbusInfoGrp.Id))
                _ModbusProviderRepository.Add(modbusInfoGrp.Id, modbusInfoGrp);
        }


        /// <summary>
        /// Devuele la lista de objsres.
        /// Primero añade los indopendientes, después los que pertenecen a  grupos
        /// </summary>
        /// <param name="prov"></param>
        /// <returns></returns>
        public IList<ModbusInfoObject> GetProviderObjectsOrdered(ModbusInfoProvider prov)
        {
            // Gathers loose objects first and group objects after, then sorts by Index; OrderBy is
            // stable, so objects with equal Index keep that loose-then-group order.
            IList<ModbusInfoObject> res = new List<ModbusInfoObject>();

            if (prov == null)
                return res;

            foreach (var obj in prov.Objects)
            {
                res.Add(obj);
            }
            foreach (var gr in prov.Groups)
            {
                foreach (var obj in gr.Objects)
                {
                    res.Add(obj);
                }
            }
            // A null provider yields an empty list, so callers can loop over the result without a
            // null check.
            return res.OrderBy(o => o.Index).ToList();
        }

        #region Map

        /// <summary>
        /// Must run before the export methods, since they read the providers and addresses it
        /// rebuilds.
        /// </summary>
        public void CreateProviders()
        {
            // Every provider is rebuilt from scratch, so any earlier in-memory edits are lost.
            _ModbusProviderRepository.Clear();

            // Módulos E/S:
            foreach (IModule module in Project.GetAllModules())
            {
                // Modules and functions are mapped first; the loop below then works on whatever
                // providers _ModbusProviderRepository holds afterward.
                Map.Map.BuidMapModule(module);
            }

            // Funciones:
            foreach (IFunction fun in Project.GetAllFunctions())
            {
                BuildMapFunction(fun);
            }

            // Actualizamos path y publish
            foreach (var val in _ModbusProviderRepository)
            {
                // Full names join path, provider name, optional group name and label with spaces,
                // for example path "Floor1" and name "Boiler" give "Floor1 Boiler Temp" for label
                // "Temp".
                var path = val.Value.Path + " " + val.Value.Name;
                val.Value.Published = 0;
                foreach (var obj in val.Value.Objects)
                {
                    obj.FullName = path + " " + obj.Label;
                    // The provider's Published is the bitwise OR of its objects' flags, so it
                    // carries a publish mode as soon as any object has it.
                    val.Value.Published |= (int)obj.Published;
                }
                foreach (var gr in val.Value.Groups)
                {
                    foreach (var obj in gr.Objects)
                    {
                        obj.FullName = path + " " + gr.Name + " " + obj.Label;
                        val.Value.Published |= (int)obj.Published;
                    }
                }
            }
            // Offsets and automatic addresses depend on the object list just built, so the layout
            // runs last.
            UpdateObjectOffsetAddress();
        }

        /// <summary>
        /// Marks each element as used or unused by Modbus according to whether its object is
        /// published at all, then writes the Sentilo CSV when that integration is enabled.
        /// </summary>
        public void Compile()
        {
            foreach (var val in _ModbusProviderRepository)
            {
                foreach (var obj in val.Value.Objects)
                {
                    // Loose objects are flagged only when IsSignal is set; group objects below are
                    // flagged without that test.
                    if (obj.IsSignal)
                        obj.Element.UpdateUsedFlag(UsedEnum.Modbus, (uint)obj.Published != 0);
                }
                foreach (var grp in val.Value.Groups)
                {
                    foreach (var obj in grp.Objects)
                    {
                        obj.Element.UpdateUsedFlag(UsedEnum.Modbus, (uint)obj.Published != 0);
                    }
                }
            }
            // The Sentilo report is written beside the application under SENTILO_FILE_NAME and
            // uses the Sentilo data type names.
            if (WorkSpace.GetSentiloSettings().Enable)
            {
                var workingDir = AppDomain.CurrentDomain.BaseDirectory;
                CreateReportCsv(workingDir + SENTILO_FILE_NAME, true);
            }
        }

        /// <summary>
        /// Returns the name of the first group holding an object with this Id, or an empty string
        /// when the provider is null or no group holds it.
        /// </summary>
        public string FindGroupNameByObjId(ModbusInfoProvider prov, int objId)
        {
            string groupName = "";
            if (prov == null)
                return groupName;
            foreach (var grp in prov.Groups)
            {
                foreach (var obj in grp.Objects)
                {
                    if (obj.Id == objId)
                    {
                        groupName = grp.Name;
                        return groupName;
                    }
                }
            }
            return groupName;
        }
        #endregion
        /// <summary>
        /// This property and those below read WorkSpace.GetModbusSettings() on every access, so
        /// settings changes show at once with nothing cached here.
        /// </summary>
        public int SlaveAddress
        {
            get
            {
                return WorkSpace.GetModbusSettings().SlaveAddress;
            }
        }
        public bool IsEnabledRtu
        {
            get
            {
                // RTU counts as enabled whenever a port number other than zero is set.
                return WorkSpace.GetModbusSettings().RtuPort != 0;
            }
        }
        public bool IsEnabledTcp
        {
            get
            {
                return WorkSpace.GetModbusSettings().EnableTcp;
            }
        }
        public int RtuBaudrate
        {
            get
            {
                return WorkSpace.GetModbusSettings().RtuBaudRate;
            }
        }
        public int RtuParity
        {
            get
            {
                return WorkSpace.GetModbusSettings().RtuParity;
            }
        }
        public int RtuStopBit
        {
            get
            {
                return WorkSpace.GetModbusSettings().RtuStopBit;
            }
        }
        public bool RtuSwap16
        {
            get
            {
                return WorkSpace.GetModbusSettings().RtuSwap16;
            }
        }
        public bool RtuSwap32
        {
            get
            {
                return WorkSpace.GetModbusSettings().RtuSwap32;
            }
        }
        public bool RtuSwap64
        {
            get
            {
                return WorkSpace.GetModbusSettings().RtuSwap64;
            }
        }
        public int TcpPort
        {
            get
            {
                return WorkSpace.GetModbusSettings().TcpPort;
            }
        }
        public bool TcpSwap16
        {
            get
            {
                return WorkSpace.GetModbusSettings().TcpSwap16;
            }
        }
        public bool TcpSwap32
        {
            get
            {
                return WorkSpace.GetModbusSettings().TcpSwap32;
            }
        }
        public bool TcpSwap64
        {
            get
            {
                return WorkSpace.GetModbusSettings().TcpSwap64;
            }
        }
        public CustomDriverObject CustomDrivers
        {
            get
            {
                return WorkSpace.GetModbusSettings().CustomDrivers;
            }
        }

        /// <summary>
        /// Resolves the workspace and project singletons on each access instead of holding
        /// references.
        /// </summary>
        private static WorkSpace.WorkSpace WorkSpace
        {
            get { return FENTATIA.Model.WorkSpace.WorkSpace.Instance; }
        }

        private static Project.Project Project
        {
            get { return FENTATIA.Model.Project.Project.GetInstance(); }
        }
        /// <summary>
        /// Hands over the JSON built by CreateFileJson and empties the buffer, so a second call
        /// returns an empty string, as does a call before any JSON was built.
        /// </summary>
        public String GetFileJson()
        {
            String result = String.Empty;
            if (_JsonContent != null)
            {
                result = _JsonContent.ToString();
                _JsonContent.Clear();
            }
            return result;
        }

        /// <summary>
        /// Serializes the Modbus settings plus one item per object published to the gateway into
        /// indented JSON held in _JsonContent until GetFileJson takes it.
        /// </summary>
        public void CreateFileJson()
        {
            _JsonContent = new StringBuilder();
            _JsonContent.Clear();
            var mbModel = new FENTATIA.Model.GatewayModbus.Serialization.ModbusJson();

            mbModel.Settings = WorkSpace.GetModbusSettings();

            foreach (var val in _ModbusProviderRepository)
            {
                // The provider's OR'd Published flags act as a first filter; providers with no
                // object published to the gateway are skipped whole.
                PublishMode publishMode = (PublishMode)val.Value.Published;
                if (publishMode.HasFlag(PublishMode.GwModbus))
                {
                    bool vir = val.Value.MapMode == (int)MapMode.Virtual;
                    // Virtual-mode providers report their own slave address; every other mode uses
                    // the global slave address from the settings.
                    int ownAdd = vir ? val.Value.SlaveAdddress : WorkSpace.GetModbusSettings().SlaveAddress;
                    foreach (var obj in GetProviderObjectsOrdered(val.Value))
                    {
                        // Each object must also carry the gateway flag itself and be visible;
                        // items are added in Index order from GetProviderObjectsOrdered.
                        if (obj.Published.HasFlag(PublishMode.GwModbus) && !obj.IsNotVisible)
                        {
                            mbModel.Items.Add(GetObj(obj, ownAdd, vir));
                        }
                    }
                }
            }
            _JsonContent = new StringBuilder();
            var serializerSettings = new JsonSerializerSettings
            {
                Formatting = Formatting.Indented
            };
            _JsonContent.Append(JsonConvert.SerializeObject(mbModel, serializerSettings));
        }

        /// <summary>
        /// Builds one JSON item: Function 0 becomes code 4 and any other value becomes code 3,
        /// matching the Modbus read input registers and read holding registers codes.
        /// </summary>
        private ModbusXmlObjectJson GetObj(ModbusInfoObject obj, int slaveAdd, bool vir)
        {
            // A manual data type wins over the one from SizeInfo, the same rule used for register
            // lengths and the CSV.
            return new ModbusXmlObjectJson()
            {
                SlaveAddress = slaveAdd,
                Function = obj.Function == 0 ? 4 : 3,
                Address = obj.Address,
                AddressManual = obj.Address,
                DataType = obj.DataTypeManual ? obj.DataTypeUser : (int)obj.SizeInfo.DataType,
                Mul = obj.SizeInfo.Multiplier,
                Min = obj.SizeInfo.MinScaled,
                Max = obj.SizeInfo.MaxScaled,
                Invalid = obj.SizeInfo.Invalid,
                OwnerId = obj.Id,
                AssetName = obj.AssetName
            };
        }

        /// <summary>
        /// Dispatches on the function's part number to the matching map builder; a null function or
        /// an unlisted part number adds nothing.
        /// </summary>
        private void BuildMapFunction(IFunction iFun)
        {
            if(iFun == null) 
                return;

            switch (iFun.GetPartNumber())
            {
                case "FxAlarm":
                    MapFxAlarm.BuildMap(iFun.GetAsPredefinedFunction());
                    break;
                case "FxAnalogOutput10V":
                    MapFxAnalogOutput.BuildMap(iFun.GetAsPredefinedFunction());
                    break;
                case "FxDctOutputAnalog":
                    MapFxDctOutputAnalog.BuildMap(iFun.GetAsPredefinedFunction());
                    break;
                case "FxDctOutputDigital":
                    MapFxDctOutputDigital.BuildMap(iFun.GetAsPredefinedFunction());
                    break;
                case "FxDctOutputMultistate":
                    MapFxDctOutputMultistate.BuildMap(iFun.GetAsPredefinedFunction());
                    break;
                case "FxAstronomicalClock":
                    MapFxAstronomicalClock.BuildMap(iFun.GetAsPredefinedFunction());
                    break;
                case "FxCalendar":
                    MapFxCalendar.BuildMap(iFun.GetAsPredefinedFunction());
                    break;
                case "FxCarHeating":
                    MapFxCarHeating.BuildMap(iFun.GetAsPredefinedFunction());
                    break;
                case "FxComparator":
                    MapFxComparator.BuildMap(iFun.GetAsPredefinedFunction());
                    break;
                case "FxCounter":
                    MapFxCounter.BuildMap(iFun.GetAsPredefinedFunction());
                    break;
                case "FxCounterAlarm":
                    MapFxCounterAlarm.BuildMap(iFun.GetAsPredefinedFunction());
                    break;
                case "FxHourCounter":
                    MapFxHourCounter.BuildMap(iFun.GetAsPredefinedFunction());
                    break;
                case "FxIntruderMain":
                    MapFxIntruderMain.BuildMap(iFun.GetAsPredefinedFunction());
                    break;
                case "FxIntruderZone":
                    MapFxIntruderZone.BuildMap(iFun.GetAsPredefinedFunction());
                    break;
                case "FxMath":
                    MapFxMath.BuildMap(iFun.GetAsPredefinedFunction());
                    break;
                case "FxMotor":
                    MapFxMotor.BuildMap(iFun.GetAsPredefinedFunction());
                    break;
                case "FxMultigate":
                    MapFxMultigate.BuildMap(iFun.GetAsPredefinedFunction());
                    break;
                case "FxSequence":
                    MapFxSequence.BuildMap(iFun.GetAsPredefinedFunction());
                    break;
                case "FxSiren":
                    MapFxSiren.BuildMap(iFun.GetAsPredefinedFunction());
                    break;
                case "FxSmartCalendar":
                    MapFxSmartCalendar.BuildMap(iFun.GetAsPredefinedFunction());
                    break;
                case "FxSmartLight":
                    MapFxSmartLight.BuildMap(iFun.GetAsPredefinedFunction());
                    break;
                case "FxSwitch":
                    MapFxSwitch.BuildMap(iFun.GetAsPredefinedFunction());
                    break;
                case "FxTemperatureSystem":
                    MapFxTemperatureSystem.BuildMap(iFun.GetAsPredefinedFunction());
                    break;
                case "FxTemperatureZone":
                    MapFxTemperatureZone.BuildMap(iFun.GetAsPredefinedFunction());
                    break;
                case "FxTimerDelay":
                    MapFxTimerDelay.BuildMap(iFun.GetAsPredefinedFunction());
                    break;
                case "FxTimerInterval":
                    MapFxTimerInterval.BuildMap(iFun.GetAsPredefinedFunction());
                    break;
                case "FxTimerRecycle":
                    MapFxTimerRecycle.BuildMap(iFun.GetAsPredefinedFunction());
                    break;
            }
        }

        /// <summary>
        /// Replaces both maps with new empty dictionaries; MapAddOrUpdate and the status lookups
        /// need this to have run at least once, or they dereference a null field.
        /// </summary>
        public void MapInit()
        {
            _map?.Clear();
            _map = new Dictionary<string, MapObject>();

            _mapVirtualSlave?.Clear();
            _mapVirtualSlave = new Dictionary<int, MapVirtual>();
        }

        /// <summary>
        /// Adds, moves or removes the map entry for one object; AddressMax is base plus GetLength,
        /// one past the last register, so an Int32 at 10 covers 10 to 12.
        /// </summary>
        public void MapAddOrUpdate(ModbusInfoObject obj, int ownKey, int add, int dType, int published, int slaveAdd)
        {
            if (obj == null)
                return;
            // An unpublished object leaves the map entirely, so it takes no part in conflict
            // checks.
            if (published == 0)
            {
                if (_map.ContainsKey(obj.SysName))
                    _map.Remove(obj.SysName);
                return;
            }
            // An existing entry keeps its object reference and status and only gets the new
            // address range and slave address.
            if (_map.ContainsKey(obj.SysName))
            {
                _map[obj.SysName].AddressBase = add;
                _map[obj.SysName].AddressMax = add + GetLength(dType);
                _map[obj.SysName].SlaveAddress = slaveAdd;
                return;
            }
            _map[obj.SysName] = new MapObject(obj, ownKey, add, add + GetLength(dType), slaveAdd);
        }

        /// <summary>
        /// Reset at the start of each MapCheck and set only by register overlaps; virtual slave
        /// address problems do not set it.
        /// </summary>
        private bool mapInConflict { get; set; }
        public bool IsMapInConflict()
        {
            return mapInConflict;
        }

        /// <summary>
        /// Comprueba el mapa
        /// init -> En gateway en escritura de xml, se recorren todos y se actualiza el mapa.
        ///         En interface no, se actualiza el mapa en tiempo real hasta al hacer enfoque de modbus list
        /// setLog -> En interface no se añaden errores para no spamear en el log
        /// </summary>
        public void MapCheck(bool init, bool setLog = true)
        {
            // Conflicts are recomputed on each call; with init false the existing _map is checked
            // as it stands.
            mapInConflict = false;
            if (init)
            {
                // Slave address 0 is passed for Auto, Manual and FullManual providers and stands
                // for the global slave address in the checks below.
                MapInit();
                foreach (var grp in _ModbusProviderRepository)
                {
                    switch ((MapMode)grp.Value.MapMode)
                    {
                        case MapMode.Auto:
                            {
                                MapAddOrUpdateProvider(grp.Value, grp.Value.AddressAuto);
                                break;
                            }
                        case MapMode.Manual:
                            {
                                MapAddOrUpdateProvider(grp.Value, grp.Value.AddressManual);
                                break;
                            }
                        case MapMode.FullManual:
                            {
                                MapAddOrUpdateProviderFullManual(grp.Value, 0);
                                break;
                            }
                        case MapMode.Virtual:
                            {
                                // Unpublished virtual providers get neither a virtual entry nor
                                // register entries.
                                if (grp.Value.Published != 0)
                                {
                                    var mapVirt = new MapVirtual(grp.Value);
                                    _mapVirtualSlave.Add(grp.Value.Id, mapVirt);
                                    MapAddOrUpdateProviderFullManual(grp.Value, grp.Value.SlaveAdddress);
                                }
                                break;
                            }
                    }
                }
            }
            int globalSlaveAdd = FENTATIA.Model.WorkSpace.WorkSpace.Instance.GetModbusSettings().SlaveAddress;

            if (_map != null && _map.Count > 0)
            {
                // Sorting by base address and resetting every status to Init means each run starts
                // with no earlier flags.
                var m1 = _map.OrderBy(o => o.Value.AddressBase).ToList();
                m1.ForEach(o => { o.Value.StatusMap = MapStatus.Init; }); // 0x00

                int baseAdd = 0, maxAdd = 0, actBase = 0, actMax = 0;
                int slaveAddBase = 0, slaveAddMax = 0;
                bool duplicated = false;
                // m2 is the same list as m1, so every ordered pair with i not equal to j is
                // visited, each pair twice.
                var m2 = m1;
                for (int i = 0; i < m1.Count; i++)
                {
                    for (int j = 0; j < m2.Count; j++)
                    {
                        duplicated = false;
                        if (i == j)// misma posición
                            continue;
                        baseAdd = m1[i].Value.AddressBase;
                        maxAdd = m1[i].Value.AddressMax;
                        actBase = m2[j].Value.AddressBase;
                        actMax = m2[j].Value.AddressMax;
                        slaveAddBase = m1[i].Value.SlaveAddress;
                        slaveAddMax = m2[j].Value.SlaveAddress;

                        // The five branches cover partial overlap, equal start or end, overlap
                        // from the other side and containment. A range ending where the next
                        // starts, such as {10-12} and {12-13}, falls through to no duplicate.
                        if (baseAdd < actBase && maxAdd > actBase)// m1:{1-2}, m2:{1.5-4}
                        {
                            if (slaveAddBase != 0)
                            {
                                if (slaveAddBase == globalSlaveAdd)
                                    duplicated = true;
                            }
                            else
                            {
                                if (slaveAddMax != 0)
                                {
                                    if (slaveAddMax == globalSlaveAdd)
                                        duplicated = true;
                                }
                                else
                                    duplicated = true;
                            }
                        }
                        else if (baseAdd == actBase || maxAdd == actMax)// m1:{1-2}, m2:{1-3}
                        {
                            // When both entries name an explicit slave, a shared start or end
                            // counts only if the two slave addresses are equal.
                            if (slaveAddBase != 0 && slaveAddMax != 0)
                            {
                                if (slaveAddBase == slaveAddMax)
                                    duplicated = true;
                            }
                            else if (slaveAddBase != 0)
                            {
                                if (slaveAddBase == globalSlaveAdd)
                                    duplicated = true;
                            }
                            else
                            {
                                if (slaveAddMax != 0)
                                {
                                    if (slaveAddMax == globalSlaveAdd)
                                        duplicated = true;
                                }
                                else
                                    duplicated = true;
                            }
                        }
                        else if (actBase < baseAdd && actMax > baseAdd) // m1:{4-6} m2:{1-5}
                        {
                            // As in the other overlap branches, an explicit slave address counts
                            // only when it equals the global one, and two entries on slave 0
                            // always count.
                            if (slaveAddBase != 0)
                            {
                                if (slaveAddBase == globalSlaveAdd)
                                    duplicated = true;
                            }
                            else
                            {
                                if (slaveAddMax != 0)
                                {
                                    if (slaveAddMax == globalSlaveAdd)
                                        duplicated = true;
                                }
                                else
                                    duplicated = true;
                            }
                        }
                        else if (baseAdd <= actBase && maxAdd >= actMax)// m1:{1-5} m2:{2,3}
                        {
                            // Here the first entry wholly contains the second, such as {1-5}
                            // around {2-3}.
                            if (slaveAddBase != 0)
                            {
                                if (slaveAddBase == globalSlaveAdd)
                                    duplicated = true;
                            }
                            else
                            {
                                if (slaveAddMax != 0)
                                {
                                    if (slaveAddMax == globalSlaveAdd)
                                        duplicated = true;
                                }
                                else
                                    duplicated = true;
                            }
                        }
                        else if (actBase <= baseAdd && actMax >= maxAdd)// m1:{1,2} m2:{1-8}
                        {
                            // Here the second entry wholly contains the first, such as {1-8}
                            // around {1-2}.
                            if (slaveAddBase != 0)
                            {
                                if (slaveAddBase == globalSlaveAdd)
                                    duplicated = true;
                            }
                            else
                            {
                                if (slaveAddMax != 0)
                                {
                                    if (slaveAddMax == globalSlaveAdd)
                                        duplicated = true;
                                }
                                else
                                    duplicated = true;
                            }
                        }
                        else
                        {
                            duplicated = false;
                        }
                        // Si no duplicado, Rango
                        if (duplicated)
                        {
                            // Both entries must still be Init, so once either is flagged, later
                            // pairs involving it neither flag nor log again.
                            if (m1[i].Value.StatusMap == MapStatus.Init)
                            {
                                if (m2[j].Value.StatusMap == MapStatus.Init)
                                {
                                    // Entries whose slave addresses differ once 0 is read as the
                                    // global slave never conflict, even when they overlap in
                                    // registers, because they live on different slaves.
                                    if ((m1[i].Value.SlaveAddress == 0 ? globalSlaveAdd : m1[i].Value.SlaveAddress) == (m2[j].Value.SlaveAddress == 0 ? globalSlaveAdd : m2[j].Value.SlaveAddress))
                                    {
                                        mapInConflict = true;
                                        m1[i].Value.StatusMap |= MapStatus.MapConflict; // 0x02
                                        m1[i].Value.StatusMap &= ~MapStatus.Ok;
                                        m2[j].Value.StatusMap |= MapStatus.MapConflict;// 0x02
                                        m1[j].Value.StatusMap &= ~MapStatus.Ok;
                                        if (setLog)
                                            Logger.AddError(string.Format(Errors.lgrErrModbusMap) + m1[i].Value.Reg.FullName + Errors.lgrErrAnd + m2[j].Value.Reg.FullName + "'", new[] { "Modbus" });
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A pair that does not overlap sends only the first entry to the range
                            // check.
                            CheckRange(m1[i].Value);
                        }
                    }
                }
            }
            if (_mapVirtualSlave != null && _mapVirtualSlave.Count > 0)
            {
                // Virtual providers are sorted by slave address, and each is compared with the
                // next using the running maximum address seen.
                var m1 = _mapVirtualSlave.OrderBy(o => o.Value.Provider.SlaveAdddress).ToList();
                m1.ForEach(o => { o.Value.StatusMap = VirtualStatus.Init; });

                int maxAdd = 0;
                for (int i = 0; i < m1.Count; i++)
                {
                    // Ok is cleared before any test, so virtual entries never report Ok after a
                    // check.
                    m1[i].Value.StatusMap &= ~VirtualStatus.Ok;
                    if (m1[i].Value.Provider.SlaveAdddress >= maxAdd)
                        maxAdd = m1[i].Value.Provider.SlaveAdddress;
                    var ind = i + 1;
                    if (ind < m1.Count)
                    {
                        if (maxAdd > m1[ind].Value.Provider.SlaveAdddress)
                        {
                            m1[i].Value.StatusMap |= VirtualStatus.MapConflict;
                            m1[ind].Value.StatusMap |= VirtualStatus.MapConflict;
                            if (setLog)
                                Logger.AddError(string.Format(Errors.lgrErrModbusMap) + m1[i].Key.ToString() + Errors.lgrErrAnd + m1[ind].Key.ToString() + "'", new[] { "Modbus" });
                        }
                    }
                    // Virtual slave addresses must lie from 1 to 255; for example 0 sets ErrorMin
                    // and 300 sets ErrorMax, each with its own log entry when setLog is true.
                    if (m1[i].Value.Provider.SlaveAdddress < 1)
                    {
                        m1[i].Value.StatusMap |= VirtualStatus.ErrorMin;
                        if (setLog)
                            Logger.AddError(string.Format(Errors.lgrErrModbuseUnderMin) + m1[i].Key.ToString() + "'", new[] { "Modbus" });
                    }
                    if (m1[i].Value.Provider.SlaveAdddress > 255)
                    {
                        m1[i].Value.StatusMap |= VirtualStatus.ErrorMax;
                        if (setLog)
                            Logger.AddError(string.Format(Errors.lgrErrModbusOverMax) + m1[i].Key.ToString() + "'", new[] { "Modbus" });
                    }
                }
            }
        }

        /// <summary>
        /// Auto and Manual layout: each object's absolute address is its offset plus the provider
        /// base, for example offset 3 on base 100 gives 103, and the entry uses slave 0.
        /// </summary>
        private void MapAddOrUpdateProvider(ModbusInfoProvider prov, int baseAdd)
        {
            foreach (var obj in GetProviderObjectsOrdered(prov))
            {
                int dataType = obj.DataTypeManual ? obj.DataTypeUser : (int)obj.SizeInfo.DataType;
                obj.Address = obj.AddressOffset + baseAdd;
                MapAddOrUpdate(obj, prov.Id, obj.Address, dataType, (int)obj.Published, 0);
            }
        }

        /// <summary>
        /// FullManual and Virtual layout keeps each object's own Address and tags the entry with
        /// the given slave address.
        /// </summary>
        private void MapAddOrUpdateProviderFullManual(ModbusInfoProvider prov, int slaveAdd)
        {
            foreach (var obj in GetProviderObjectsOrdered(prov))
            {
                int dataType = obj.DataTypeManual ? obj.DataTypeUser : (int)obj.SizeInfo.DataType;
                MapAddOrUpdate(obj, prov.Id, obj.Address, dataType, (int)obj.Published, slaveAdd);
            }
        }

        /// <summary>
        /// Registers must stay within 0 to 65534, with the end itself at most 65534, so one
        /// register at 65534 ends at 65535 and gets MapLimitOver.
        /// </summary>
        private void CheckRange(MapObject obj)
        {
            // CheckRange runs right after MapCheck resets every status to Init, so objects already
            // flagged return here before any range test.
            if (obj.StatusMap != MapStatus.Init)
                return;
            // A negative base or an end below 1 sets MapLimitUnder and stops, so an entry carries
            // at most one range flag.
            if (obj.AddressBase < 0 || obj.AddressMax < 1)
            {
                obj.StatusMap |= MapStatus.MapLimitUnder;
                obj.StatusMap &= ~MapStatus.Ok;
                return;
            }
            if (obj.AddressBase > 65534 || obj.AddressMax > 65534)
            {
                obj.StatusMap |= MapStatus.MapLimitOver;
                obj.StatusMap &= ~MapStatus.Ok;
                return;
            }
            return;
        }

        /// <summary>
        /// Unknown keys report Init, the same status as an entry that has not been flagged.
        /// </summary>
        public MapStatus MapGetStatusMap(string key)
        {
            if (_map.ContainsKey(key))
                return _map[key].StatusMap;
            return MapStatus.Init;
        }

        /// <summary>
        /// Provider Ids with no virtual entry, including unpublished ones, report Init.
        /// </summary>
        public VirtualStatus MapGetVirtualStatus(int id)
        {
            if (_mapVirtualSlave.ContainsKey(id))
                return _mapVirtualSlave[id].StatusMap;
            return VirtualStatus.Init;
        }


        /// <summary>
        /// Acualiza el desplazamiento de cada objeto y permite valores automáticos
        /// </summary>
        public void UpdateObjectOffsetAddress()
        {
            #region Actualizamos el offset de todos los objetos.
            foreach (var val in _ModbusProviderRepository)
            {
                // Offsets are running sums of register lengths in Index order, so Int16, Float and
                // Double give offsets 0, 1 and 3 and an ObjectLength of 7.
                int offsetBase = 0;
                var lObjs = this.GetProviderObjectsOrdered(val.Value);
                foreach (var val1 in lObjs)
                {
                    val1.AddressOffset = offsetBase;
                    int dataType = val1.DataTypeManual ? val1.DataTypeUser : (int)val1.SizeInfo.DataType;
                    offsetBase += GetLength(dataType);
                }
                val.Value.ObjectLength = offsetBase;
                // ObjectLengthMax reserves four registers per object, the largest GetLength
                // returns, regardless of the actual types; three objects reserve 12.
                val.Value.ObjectLengthMax = lObjs.Count() * 4;
            }
            #endregion
            #region Actualizamos los proveedores manuales
            // Manual providers claim their bases first; two at the same base keep the larger
            // reserved length.
            var dicAddress = new SortedDictionary<int, int>();//key = baseAdd valor = maxAdd
            foreach (var prov in _ModbusProviderRepository.Where(o => (o.Value.MapMode == (int)MapMode.Manual)))
            {
                if (dicAddress.ContainsKey(prov.Value.AddressManual)) //Si ya existe comprobamos si este proveedor tiene mayor rango para actualizar
                {
                    if (prov.Value.ObjectLengthMax > dicAddress[prov.Value.AddressManual])
                        dicAddress[prov.Value.AddressManual] = prov.Value.ObjectLengthMax;
                }
                else
                {// Si no existe el proveedor se añade
                    dicAddress.Add(prov.Value.AddressManual, prov.Value.ObjectLengthMax);
                }
            }
            // Recorremos los proveedores Auto
            foreach (var prov in _ModbusProviderRepository.Where(o => (o.Value.MapMode == (int)MapMode.Auto && o.Value.AddressAuto >= 0)))
            {
                // Only an exact base match counts here; an Auto provider whose base clashes with a
                // claimed one is set to -1 so the next loop places it again.
                if (dicAddress.ContainsKey(prov.Value.AddressAuto))//Este solapa a otro
                {
                    prov.Value.AddressAuto = -1;
                }
                else
                {
                    dicAddress.Add(prov.Value.AddressAuto, prov.Value.ObjectLengthMax);
                }
            }
            //Recorremos los proveedores automaticos que se tienen que actualizar (lectura de xml, nuevo grupo o cambio de tamaño de proveedor)
            foreach (var prov in _ModbusProviderRepository.Where(o => (o.Value.MapMode == (int)MapMode.Auto && o.Value.AddressAuto < 0 && o.Value.ObjectLengthMax > 0)))
            {
                // Unplaced providers with a non-zero reservation go right after the entry with the
                // highest base, for example after {0:12, 100:8} a provider reserving 20 lands at
                // 108.
                if (dicAddress.Count > 0)
                {
                    var lastPos = dicAddress.LastOrDefault();
                    // If the new block would reach 65534 the provider keeps -1 and stays unplaced.
                    if ((lastPos.Key + lastPos.Value + prov.Value.ObjectLengthMax) < 65534)
                    {
                        prov.Value.AddressAuto = lastPos.Key + lastPos.Value;
                        dicAddress.Add(prov.Value.AddressAuto, prov.Value.ObjectLengthMax);
                    }
                }
                else
                {
                    // With no claimed bases at all, the first provider placed starts at register
                    // 0.
                    prov.Value.AddressAuto = 0;
                    dicAddress.Add(prov.Value.AddressAuto, prov.Value.ObjectLengthMax);
                }
            }
            #endregion
            // Rebuilds the map from the new addresses without logging, so layout changes update
            // statuses without error entries.
            MapCheck(true, false);
        }

        /// <summary>
        /// Returns how many 16-bit Modbus registers a data type occupies: 1 for 16-bit, 2 for
        /// 32-bit and Float, 4 for 64-bit and Double, and 1 for anything else including Custom.
        /// </summary>
        public int GetLength(int dataType)
        {
            switch ((DType)dataType)
            {
                case DType.Int16:
                    return 1;
                case DType.Uint16:
                    return 1;
                case DType.Uint32:
                    return 2;
                case DType.Int32:
                    return 2;
                case DType.Uint64:
                    return 4;
                case DType.Int64:
                    return 4;
                case DType.Float:
                    return 2;
                case DType.Double:
                    return 4;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Writes one line per object published to the gateway, sorted by absolute register
        /// address; a null path writes nothing.
        /// </summary>
        public void CreateReportCsv(String fileToSave, bool isSentilo = false)
        {
            if (fileToSave == null) return;
            if (_csvMap == null)
                _csvMap = new SortedDictionary<int, string>();
            _csvMap.Clear();
            foreach (var key in _ModbusProviderRepository)
            {
                PublishMode publishMode = (PublishMode)key.Value.Published;
                if (publishMode.HasFlag(PublishMode.GwModbus))
                    AddProviderToCsv(key.Value, isSentilo);
            }
            // Exceptions from opening or writing the file are caught and not rethrown, and _csvMap
            // is cleared afterward either way.
            try
            {
                System.IO.StreamWriter file = new System.IO.StreamWriter(fileToSave);
                foreach (var val in _csvMap)
                {
                    file.WriteLine(val.Value);
                }
                file.Flush(); // always flush its buffer
                file.Close();
            }
            catch
            {

            }
            _csvMap.Clear();
        }

        private void AddProviderToCsv(ModbusInfoProvider prov, bool isSentilo=false)
        {
            // Virtual-mode providers use their own slave address in the report, all others the
            // global one.
            int slaveAdd = (WorkSpace.GetModbusSettings().SlaveAddress);
            if (prov.MapMode == (int)MapMode.Virtual)
                slaveAdd = prov.SlaveAdddress;
            foreach (var obj in GetProviderObjectsOrdered(prov))
            {
                if (obj.Published.HasFlag(PublishMode.GwModbus))
                    AddRegisterString(obj, slaveAdd, isSentilo);
            }
        }

        private void AddRegisterString(ModbusInfoObject obj, int slaveAdd, bool isSentilo=false)
        {
            string objectPath = string.IsNullOrEmpty(obj.FullName) ? string.Empty : obj.FullName;
            // Function 1 marks a holding register; any other value is reported as an input
            // register.
            string func = obj.Function == 1 ? "HREG" : "IREG";

            // Absolute addresses add 400000 for holding and 300000 for input registers, so holding
            // register 25 becomes 400025 and input lines sort before holding lines.
            int address = obj.Function == 1 ? 400000 : 300000;
            address += obj.Address;
            string dataType = string.Empty;


            // Uses the manual type when set, as the JSON and length code do; a type not listed
            // leaves the column empty.
            switch ((DType)(obj.DataTypeManual ? obj.DataTypeUser : (int)obj.SizeInfo.DataType))
            {
                case DType.Uint16:
                    dataType = "unsignedShort";
                    break;
                case DType.Int16:
                    dataType = "short";
                    break;
                case DType.Uint32:
                    dataType = "unsignedInt";
                    break;
                case DType.Int32:
                    dataType = "int";
                    break;
                case DType.Uint64:
                    // Only Uint64 has a Sentilo-specific name; every other type is written the
                    // same for both reports.
                    if (isSentilo)
                        dataType = "unsignedInt64";
                    else
                        dataType = "uint64";
                    break;
                case DType.Int64:
                    dataType = "int64";
                    break;
                case DType.Float:
                    dataType = "float";
                    break;
                case DType.Double:
                    dataType = "double";
                    break;
                case DType.Custom:
                    dataType = "custom";
                    break;
            }
            // Line format is slave, path, function, address, type and a trailing comma; the key
            // ignores the slave address, so two objects at the same absolute address keep only the
            // later line.
            _csvMap[address]= $"{slaveAdd}," + ($"{objectPath}".CsvReplace() + $",{func},{address},{dataType}" + ",");
        }

    }
}
