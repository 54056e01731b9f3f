/*
 * Drives the module templates panel. Open fills two lists, catalogue templates and Modbus driver
 * devices, keeping only the entries whose Tag3 passes IsShown, which reads the Filter... bool
 * properties by reflection. PanelCmdExecute turns panel commands into a new module, a new or
 * copied driver, or a filter refresh. Selecting a device passes it on to the module manager and
 * recomputes AddIsEnabled from its driver's status. The driver methods keep the device list, its
 * selection and the status flags in step with changes made elsewhere.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.ModbusDrivers;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.ModuleManager.ModuleTemplates.Flyout.CopyDriver;
using FENTATIA.UI.ModuleManager.ModuleTemplates.Flyout.Filter;
using FENTATIA.UI.ModuleManager.ModuleTemplates.Flyout.NewDriver;

namespace FENTATIA.UI.ModuleManager.ModuleTemplates
{
    /// <summary>
    /// The templates the module manager adds modules from: the module catalogue, filtered by the
    /// tags the filter fly-out picks (bus, family, function, sensor, I/O, housing), and the Modbus
    /// drivers' devices, whose driver can be created, copied, edited and tested.
    /// </summary>
    public class ModuleTemplatesViewModel : BaseViewModel
    {
        /// <summary>
        /// May be null; the constructor and the SelectedDevice setter use null-conditional calls on
        /// it.
        /// </summary>
        private readonly ModuleManagerViewModel _mmvm;

        public ModuleTemplatesViewModel(ModuleManagerViewModel mmvm)
        {
            _mmvm = mmvm;
            PanelCmd = new PanelCommand(this);
            FlyOutFilter = new FlayoutFilterViewModel(this);
            FlyOutNewDriver = new FlayoutNewDriverViewModel(this);
            FlyOutCopyDriver = new FlayoutCopyDriverViewModel(this);
            // Each fly-out is built with this view model and registered with the module manager;
            // registration is skipped when there is no manager.
            foreach (var fly in new MainPanel.Components.FlyOutBase.FlyOutBaseViewModel[] { FlyOutFilter, FlyOutNewDriver, FlyOutCopyDriver })
                _mmvm?.FlyOutAddToList(fly);
            // Lists every DriverPatternType except None, keyed by its integer value and shown by
            // its name; the first entry starts selected.
            DriverTypeSource = new AsyncObservableCollection<KeyValuePair<int, string>>(
                Enum.GetValues(typeof(DriverPatternType)).Cast<DriverPatternType>().Where(o => o != DriverPatternType.None).Select(o => new KeyValuePair<int, string>((int)o, o.ToString())));
            DriverTypeSelectedItem = DriverTypeSource.FirstOrDefault();
            // Only Modbus RTU and Modbus TCP are offered, with RTU selected first.
            DriverProtocolTypeSource = new AsyncObservableCollection<KeyValuePair<int, string>>(
                new[] { PROTOCOL_TYPE.MODBUS_RTU, PROTOCOL_TYPE.MODBUS_TCP }.Select(o => new KeyValuePair<int, string>((int)o, o.ToString())));
            DriverProtocolTypeSelectedItem = DriverProtocolTypeSource.FirstOrDefault();
        }

        public PanelCommand PanelCmd { get; }
        public FlayoutFilterViewModel FlyOutFilter { get; }
        public FlayoutNewDriverViewModel FlyOutNewDriver { get; }
        public FlayoutCopyDriverViewModel FlyOutCopyDriver { get; }

        /// <summary>
        /// Module templates that pass the filters.
        /// </summary>
        public AsyncObservableCollection<ObjectTypeInfo> Templates { get; } = new AsyncObservableCollection<ObjectTypeInfo>();

        /// <summary>
        /// Devices of the Modbus drivers.
        /// </summary>
        public AsyncObservableCollection<DeviceInfo> Devices { get; } = new AsyncObservableCollection<DeviceInfo>();

        private ObjectTypeInfo _selectedTemplate;
        /// <summary>
        /// A plain selection; only the Add command reads it.
        /// </summary>
        public ObjectTypeInfo SelectedTemplate
        {
            get => _selectedTemplate;
            set { if (Equals(_selectedTemplate, value)) return; _selectedTemplate = value; OnPropertyChanged(nameof(SelectedTemplate)); }
        }

        private DeviceInfo _selectedDevice;
        /// <summary>
        /// The chosen device: the driver editor and test follow its driver.
        /// </summary>
        public DeviceInfo SelectedDevice
        {
            get => _selectedDevice;
            set
            {
                if (Equals(_selectedDevice, value)) return;
                _selectedDevice = value;
                OnPropertyChanged(nameof(SelectedDevice));
                // Runs for null too, so Close also clears the manager's driver reference.
                _mmvm?.SetDriverReference(_selectedDevice);
                // With no device, Add is off; otherwise IsUsable decides from the driver's status.
                AddIsEnabled = _selectedDevice != null && IsUsable(_selectedDevice.DriverInfo.DriverItem.DriverStatus);
            }
        }

        private bool _addIsEnabled;
        /// <summary>
        /// A device can be added to the project while its driver is usable.
        /// </summary>
        public bool AddIsEnabled
        {
            get => _addIsEnabled;
            set { if (_addIsEnabled == value) return; _addIsEnabled = value; OnPropertyChanged(nameof(AddIsEnabled)); }
        }

        public string NewDriverName { get; set; }
        public string CopyDriverName { get; set; }
        public AsyncObservableCollection<KeyValuePair<int, string>> DriverTypeSource { get; }
        public KeyValuePair<int, string> DriverTypeSelectedItem { get; set; }
        public AsyncObservableCollection<KeyValuePair<int, string>> DriverProtocolTypeSource { get; }
        public KeyValuePair<int, string> DriverProtocolTypeSelectedItem { get; set; }

        #region Filters (set by the filter fly-out when it closes)

        /// <summary>
        /// Each name is Filter, then a group from FilterGroups, then the tag suffix. IsShown and
        /// GetTag rely on that pattern, so a new filter needs only a property of this shape.
        /// </summary>
        public bool FilterBusModbusRtu { get; set; }
        public bool FilterBusModbusTcp { get; set; }
        public bool FilterBusDupline { get; set; }
        public bool FilterBusSmart { get; set; }
        public bool FilterBusWidup { get; set; }
        public bool FilterFamilyMeter { get; set; }
        public bool FilterFamilyLightSwitch { get; set; }
        public bool FilterFamilyMotionDetector { get; set; }
        public bool FilterFamilyAlarm { get; set; }
        public bool FilterFamilyTemperature { get; set; }
        public bool FilterFamilyDecentralDigital { get; set; }
        public bool FilterFamilyDecentralAnalog { get; set; }
        public bool FilterFamilyCabinet { get; set; }
        public bool FilterFamilyEnvironmental { get; set; }
        public bool FilterFamilyGlassKeypad { get; set; }
        public bool FilterFamilyOthers { get; set; }
        public bool FilterFamilyUserspace { get; set; }
        public bool FilterFunctionAnalyserEnergy { get; set; }
        public bool FilterFunctionTransducerEnergy { get; set; }
        public bool FilterFunctionAnalyserPower { get; set; }
        public bool FilterFunctionTransducerPower { get; set; }
        public bool FilterFunctionAnalyserACDC { get; set; }
        public bool FilterFunctionTrasducerCurrentACDC { get; set; }
        public bool FilterFunctionMeterDC { get; set; }
        public bool FilterFunctionBranch { get; set; }
        public bool FilterFunctionCounterPulse { get; set; }
        public bool FilterFunctionWeatherStation { get; set; }
        public bool FilterFunctionDaliMaster { get; set; }
        public bool FilterFunctionDisplayTemperature { get; set; }
        public bool FilterFunctionKeypad { get; set; }
        public bool FilterFunctionRepeater { get; set; }
        public bool FilterFunctionFireDamper { get; set; }
        public bool FilterSensorPir90 { get; set; }
        public bool FilterSensorPir150 { get; set; }
        public bool FilterSensorPir360 { get; set; }
        public bool FilterSensorTemperature { get; set; }
        public bool FilterSensorHumidity { get; set; }
        public bool FilterSensorTemperatureHumidity { get; set; }
        public bool FilterSensorLux { get; set; }
        public bool FilterSensorCo2 { get; set; }
        public bool FilterSensorSmoke { get; set; }
        public bool FilterSensorWater { get; set; }
        public bool FilterSensorWind { get; set; }
        public bool FilterSensorInductive { get; set; }
        public bool FilterSensorMagnetic { get; set; }
        public bool FilterIOInput1 { get; set; }
        public bool FilterIOInput2 { get; set; }
        public bool FilterIOInput4 { get; set; }
        public bool FilterIOInput8 { get; set; }
        public bool FilterIOInputAnalog { get; set; }
        public bool FilterIOPushbutton1 { get; set; }
        public bool FilterIOPushbutton2 { get; set; }
        public bool FilterIOPushbutton3 { get; set; }
        public bool FilterIOPushbutton4 { get; set; }
        public bool FilterIORelay1 { get; set; }
        public bool FilterIORelay2 { get; set; }
        public bool FilterIORelay4 { get; set; }
        public bool FilterIORelay8 { get; set; }
        public bool FilterIODimmer { get; set; }
        public bool FilterIOTriac { get; set; }
        public bool FilterIOMotorAc { get; set; }
        public bool FilterIOMotorDc { get; set; }
        public bool FilterIOOutputAnalog { get; set; }
        public bool FilterHousingDin1 { get; set; }
        public bool FilterHousingDin2 { get; set; }
        public bool FilterHousingDin3 { get; set; }
        public bool FilterHousingDin4 { get; set; }
        public bool FilterHousingDin6 { get; set; }
        public bool FilterHousingDin8 { get; set; }
        public bool FilterHousingPanelMount72 { get; set; }
        public bool FilterHousingPanelMount96 { get; set; }
        public bool FilterHousingFlush { get; set; }
        public bool FilterHousingWallBox { get; set; }
        public bool FilterHousingWallBox44 { get; set; }
        public bool FilterHousingWallBox55 { get; set; }
        public bool FilterHousingWallMount { get; set; }
        public bool FilterHousingPanelMount { get; set; }
        public bool FilterHousingBox503 { get; set; }
        public bool FilterHousingBox60 { get; set; }
        public bool FilterHousingCeiling { get; set; }
        public bool FilterHousingBoxJunction { get; set; }
        public bool FilterHousingSmartMount { get; set; }

        /// <summary>
        /// Order does not change the result, since every group must pass; a group missing from this
        /// list is never checked.
        /// </summary>
        private static readonly string[] FilterGroups = { "Bus", "Family", "Function", "Sensor", "IO", "Housing" };

        /// <summary>
        /// Within a group the ticked filters add up; across groups all must hold. A group with no
        /// filter ticked lets every template through.
        /// </summary>
        public bool IsShown(string tags)
        {
            // A null tag string becomes empty, so a template without tags fails any group that has
            // a tick.
            tags ??= string.Empty;
            // Collected by reflection on every call, and Open makes one call per template and per
            // device.
            var flags = GetType().GetProperties().Where(o => o.PropertyType == typeof(bool) && o.Name.StartsWith("Filter")).ToList();
            foreach (var group in FilterGroups)
            {
                // Example: with FilterBusModbusRtu and FilterSensorLux ticked, the Bus group needs
                // the Rs485 tree tag and the Sensor group needs SensorLux; missing either one
                // hides the item.
                var set = flags.Where(o => o.Name.StartsWith("Filter" + group) && (bool)o.GetValue(this))
                    .Select(o => GetTag(group, o.Name.Substring(("Filter" + group).Length))).ToList();
                // Contains looks for the tag text anywhere in the tag string, and any one ticked
                // tag of the group is enough. A ticked group with no match returns false at once,
                // and the remaining groups are not checked.
                if (set.Count > 0 && !set.Any(tags.Contains))
                    return false;
            }
            return true;
        }

        private static string GetTag(string group, string name)
        {
            // Three bus filters map to the ModuleTag tree constants instead of their own names.
            if (group == "Bus" && name == "ModbusRtu") return Model.ToolBehaviour.Tags.ModuleTag.TreeBus.Rs485;
            if (group == "Bus" && name == "ModbusTcp") return Model.ToolBehaviour.Tags.ModuleTag.TreeBus.Tcp;
            if (group == "Bus" && name == "Smart") return Model.ToolBehaviour.Tags.ModuleTag.TreeBus.Smart;
            // Sensor tags keep their group prefix: FilterSensorCo2 gives SensorCo2, whereas
            // FilterIORelay4 gives Relay4 and FilterBusDupline gives Dupline.
            return group == "Sensor" ? "Sensor" + name : name;
        }

        #endregion

        #region Open, close and commands

        /// <summary>
        /// Reads the catalogue and the drivers' devices.
        /// </summary>
        public void Open()
        {
            // Both lists are rebuilt from scratch with the current filters, and the selection is
            // left as it was.
            Templates.Clear();
            Templates.AddRange(ObjectTypeManager.Instance.GetModuleTemplateList().Where(o => IsShown(o.Tag3)));
            Devices.Clear();
            // Devices are filtered by their driver's Tag3, so all devices of one driver pass or
            // fail together.
            Devices.AddRange(Drivers.GetDevices().Values.Where(o => IsShown(o.DriverInfo.Tag3)));
        }

        public void Close()
        {
            // Clearing the device through its setter also resets the manager's driver reference
            // and turns Add off before the lists empty.
            SelectedDevice = null;
            SelectedTemplate = null;
            Templates.Clear();
            Devices.Clear();
        }

        /// <summary>
        /// Add: the chosen template (or device) becomes a module; DriverNew and DriverCopy create a
        /// driver from the fly-outs' choices; Filter reapplies the filters.
        /// </summary>
        public void PanelCmdExecute(string cmd)
        {
            // Read before the switch for both driver commands; an unknown command does nothing.
            var protocol = (PROTOCOL_TYPE)DriverProtocolTypeSelectedItem.Key;
            switch (cmd)
            {
                case "Add":
                    // Without a selected template, nothing is added.
                    var pn = SelectedTemplate?.PartNumber;
                    if (pn != null) _mmvm.ProjectItems.AddModuleFromTemplate(pn, 1, false);
                    break;
                case "DriverNew":
                    // A blank or whitespace name stops the command silently.
                    if (string.IsNullOrWhiteSpace(NewDriverName)) break;
                    AddDriverDeviceToList(Drivers.CreateNewDevicesDriver(NewDriverName, (DriverPatternType)DriverTypeSelectedItem.Key, protocol));
                    break;
                case "DriverCopy":
                    // Copying needs both a name and a selected device, whose driver item is the
                    // source of the copy.
                    if (string.IsNullOrWhiteSpace(CopyDriverName) || SelectedDevice == null) break;
                    AddDriverDeviceToList(Drivers.CreateNewDriverFromCopy(CopyDriverName, protocol, SelectedDevice.DriverInfo.DriverItem));
                    break;
                case "Filter":
                    // Reloads both lists so that new filter ticks take effect.
                    Open();
                    break;
            }
        }

        #endregion

        #region Drivers

        public void AddDriverDeviceToList(IList<DeviceInfo> devices)
        {
            // A null list is ignored. An empty one adds nothing and leaves the selection alone,
            // since FirstOrDefault yields null.
            if (devices == null) return;
            // Devices whose DeviceKeyHash is already listed are skipped, so adding the same driver
            // twice does not duplicate rows.
            foreach (var dev in devices.Where(o => !Devices.Any(d => d.DeviceKeyHash == o.DeviceKeyHash)))
                Devices.Add(dev);
            // Selects the first returned device, preferring the listed entry with the same hash.
            SetDriverRowPosition(devices.FirstOrDefault());
        }

        public void RemoveDriverAndDevices(DriverInfo driver)
        {
            // ToList takes a snapshot first, since removing from Devices while enumerating it
            // would throw.
            foreach (var dev in Devices.Where(o => o.DriverInfo.DriverKeyHash == driver?.DriverKeyHash).ToList())
                Devices.Remove(dev);
        }

        public void SetDriverRowPosition(DeviceInfo device)
        {
            // Falls back to the given device when no listed entry has its hash, so the selection
            // can be an item outside Devices.
            if (device != null) SelectedDevice = Devices.FirstOrDefault(o => o.DeviceKeyHash == device.DeviceKeyHash) ?? device;
        }

        /// <summary>
        /// The known drivers of the given id, one per version (a module's panel offers the update
        /// when there is more than one).
        /// </summary>
        public IEnumerable<DriverInfo> GetDriverVersions(string driverId)
        {
            // Matches by the text of IdDriver, skips drivers without a driver item, and returns a
            // finished list.
            return Drivers.Drivers.Values.Where(o => o.DriverItem != null && o.DriverItem.IdDriver.ToString() == driverId).ToList();
        }

        public void UpdateDriverStatus(string driverKeyHash, StatusCodeEnum status)
        {
            // Only devices of the given driver get the new status; UpdateIsEnabledAddCommand
            // updates Add separately.
            foreach (var dev in Devices.Where(o => o.DriverInfo.DriverKeyHash == driverKeyHash))
                dev.DriverInfo.DriverItem.DriverStatus = status;
            // The collection is told to refresh its bound views after the status is written.
            Devices.RefreshBoundData();
        }

        public void UpdateIsEnabledAddCommand(string driverKeyHash, StatusCodeEnum status)
        {
            // Acts only when the selected device belongs to that driver; a null selection never
            // matches a non-null hash.
            if (SelectedDevice?.DriverInfo.DriverKeyHash == driverKeyHash)
                AddIsEnabled = IsUsable(status);
        }

        /// <summary>
        /// The project's modules use some drivers: their devices are shown as used.
        /// </summary>
        public void RefreshDriverUsed()
        {
            // The used drivers are looked up by driver key hash. Every device is set, so a device
            // whose driver is no longer used goes back to false.
            var used = Drivers.UsedDrivers();
            foreach (var dev in Devices)
                dev.DriverInfo.Used = used.ContainsKey(dev.DriverInfo.DriverKeyHash);
            // Refreshed once after the loop rather than once per device.
            Devices.RefreshBoundData();
        }

        /// <summary>
        /// Modules can be made from a driver that is ready, active or imported; not from one that
        /// is being edited or built, or failed.
        /// </summary>
        private static bool IsUsable(StatusCodeEnum status) =>
            status is StatusCodeEnum.ReadyToUse or StatusCodeEnum.ComissioningEnable or StatusCodeEnum.ComissioningEnableWithWarnings
                or StatusCodeEnum.Active or StatusCodeEnum.DriverActive or StatusCodeEnum.Imported or StatusCodeEnum.Built;

        #endregion

        /// <summary>
        /// Every access goes to the ModbusDrivers singleton.
        /// </summary>
        private static IModbusDrivers Drivers => ModbusDrivers.Instance;
    }
}
