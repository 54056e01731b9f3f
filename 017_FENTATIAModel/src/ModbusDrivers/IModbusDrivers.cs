/*
 * Declares the contract of the Modbus driver catalogue: paths of two databases, name lists, lookup
 * of drivers and devices by key, creation and editing of driver contents, and saving, deleting,
 * exporting and importing of drivers. Drivers travel in two shapes, DriverItem and DriverInfo, and
 * several operations come as overload pairs taking either one. The create and insert methods
 * follow the containment their parameters show: a DriverItem holds DriverConfiguration devices,
 * which hold DriverGroup entries, which hold sub-groups and DriverVar variables.
 */
using System.Collections.Generic;
using System.Text;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.Model.ModbusDrivers
{
    /// <summary>
    /// The Modbus drivers and devices known to the tool (<see cref="ModbusDrivers.Instance"/>).
    /// </summary>
    public interface IModbusDrivers
    {
        string DriverEditorDbPath { get; }

        string EwPlantDbPath { get; }

        IList<string> GetBrandNames();

        IList<string> GetGroupNames();

        IObjectTypeManager ObjectManager { get; }

        IList<string> GetVarNameLabels(string varname);

        DriverInfo GetDriverInfo(string key);

        /// <summary>
        /// Drivers is a dictionary keyed by string, the same key type GetDriverInfo takes;
        /// UsedDrivers returns a dictionary of the same shape.
        /// </summary>
        IDictionary<string, DriverInfo> Drivers { get; }

        IDictionary<string, DriverInfo> UsedDrivers();

        IDictionary<string, DeviceInfo> GetDevices();

        DeviceInfo GetDevice(string deviceKeyHash);

        List<string> SaveInstrumentDct(IDictionary<string, StringBuilder> importedDriversDct);

        void RefreshUsedDriver();

        /// <summary>
        /// Both string parameters default to empty; this overload returns a list of devices, while
        /// the DriverInfo overload below returns a single one.
        /// </summary>
        List<DeviceInfo> Devices_AddNew(DriverItem driverItem, string driveKeyHash = "", string driverPath = "");

        DeviceInfo Devices_AddNew(DriverInfo driverInfo);

        DeviceInfo Devices_Get(DriverItem driverItem, string driverKeyHash = "");

        List<DeviceInfo> Devices_Get(DriverInfo driverInfo);

        bool Devices_Remove(DriverItem driverItem, string driveKeyHash = "");

        bool Devices_Remove(DriverInfo driverInfo);

        void Compile();

        /// <summary>
        /// When protocoType is omitted it is MODBUS_RTU; CreateNewDriverFromCopy has no such
        /// default and needs the protocol given.
        /// </summary>
        IList<DeviceInfo> CreateNewDevicesDriver(string driverName, DriverPatternType driverType, PROTOCOL_TYPE protocoType = PROTOCOL_TYPE.MODBUS_RTU);

        DriverItem CreateNewDriver(string driverName, DriverPatternType driverType, bool dbSave = true);

        /// <summary>
        /// driverToRemove defaults to null, so callers may pass only the driver to build.
        /// </summary>
        List<DeviceInfo> BuildAndUpdateDriver(DriverInfo driverToBuild, DriverInfo driverToRemove = null);

        bool ActivateDriver(DriverInfo driverInfo);

        bool SaveDriverToDb(DriverItem driver, bool doVersionCkeck = true);

        IList<DeviceInfo> CreateNewDriverFromCopy(string NewDriverName, PROTOCOL_TYPE protocolType, DriverItem drvItem);

        /// <summary>
        /// A driver can be deleted either by its string hash or by its numeric id, the same long id
        /// that LastAvailableVersion takes.
        /// </summary>
        bool DeleteDriverFromDb(string driverHash);

        bool DeleteDriverFromDb(long id);

        void DeleteDeviceDriver(string keyHash);

        void DeleteTemporaryDrivers();

        bool AddTemporaryDriverToCustom(DriverInfo driverInfo);

        bool ExportCustomDriver(DriverItem drv);

        DriverItem LastAvailableVersion(long driverId);

        DriverConfiguration CreateNewDriverDevice(DriverItem driver, string deviceName);

        DriverGroup CreateNewDriverGroup(DriverConfiguration driverDevice, string groupName);

        DriverGroup CreateNewDriverSubGroup(DriverGroup driverParentGroup, string groupName);

        DriverVar CreateNewDriverVariable(DriverGroup driverGroup, string variableName, string variableLabel, int variableAddress);

        /// <summary>
        /// The Insert methods mirror the Create methods down the same chain, but they take an
        /// already built object instead of a name and return an object of the same type.
        /// </summary>
        DriverConfiguration InsertDriverDevice(DriverItem driverItem, DriverConfiguration driverConfig);

        DriverGroup InsertDriverGroup(DriverConfiguration driverConfig, DriverGroup drvGroup);

        DriverGroup InsertDriverSubGroup(DriverGroup driverParentGroup, DriverGroup drvSubGroup);

        DriverVar InsertDriverVariable(DriverGroup driverGroup, DriverVar drvVar);

        /// <summary>
        /// Returns a WPF System.Windows.DataObject, the container type used by clipboard and
        /// drag-and-drop, built from a string.
        /// </summary>
        System.Windows.DataObject GetDataObject(string val);

        int GetAddressMin(DriverItem drv);

        int GetAddressMax(DriverItem drv);

        void SortGroupElements();

        string GetDriverFileName(string keyHash);

        string GetXmlString(DriverItem driver);

        void ImportDriverEmbedded();

        void ImportDriverCustom();

        IList<DeviceInfo> ImportCustomDriver();

        void ImportDriverEditing();

        /// <summary>
        /// Takes a list of driver files, while the single-file variant below takes one path; both
        /// use replaceIfExists to decide whether an existing driver is replaced.
        /// </summary>
        void ImportTemporaryDrivers(IList<string> driverFileList, bool replaceIfExists);

        void ImportTemporaryDriver(string driverFile, bool replaceIfExists);

        string GetDriverContent(DriverInfo driverInfo);
    }
}
