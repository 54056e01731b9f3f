/*
 * Backs a window for moving a module onto another version of its Modbus driver. Init receives the
 * module, fills RowModuleUpdateSource with a two-level tree of compatible drivers and their
 * devices, and selects the first device row. Selecting a device row runs CompareDevices, which
 * fills CompareSource with one row per difference between the module's current driver and device
 * and the chosen ones. Each row is linked to its parent by key, and group comparison recurses
 * through subgroups. UpdateModuleDriverCommand then sends the checked rows and the chosen device
 * key to the project, reports the result, and raises RequestClose on success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FENTATIA.Model.Core.Groups;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.ModbusDrivers;
using FENTATIA.Model.WorkSpace;
using FENTATIA.Model.WorkSpace.Dialog;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.ModuleManager;
using FENTATIA.UI.PanelEditors.Global.Module.Generic;
using FENTATIA.UI.Windows.ModuleUpdate.Commands;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using ModuleUpdateKeys = FENTATIA.Localization.Keys.ModuleUpdate;
using DRIVER_STATUS = FENTATIA.ObjectModel.ModbusDriverEditor.Common.StatusCodeEnum;

namespace FENTATIA.UI.Windows.ModuleUpdate
{
    public class ModuleUpdateViewModel : BaseViewModel
    {
        /// <summary>
        /// Row-key prefixes for the driver tree. Init joins the compatible prefix with a driver
        /// hash and a configuration id to build the keys of driver rows and device rows.
        /// </summary>
        public const string COMPATIBLE_DRIVERS_KEY = "0_compatible";
        public const string SIMILAR_DRIVERS_KEY = "1_similar";
        public const string OTHER_DRIVERS_KEY = "2_other";
        public const string COMPATIBLE_DRIVERS_LABEL = "compatible drivers";
        public const string SIMILAR_DRIVERS_LABEL = "similar drivers";
        public const string OTHER_DRIVERS_LABEL = "other drivers";

        #region Properties

        private string _Title;
        private string _CommandDescription;
        private ExitCommand _ExitCmd;
        private PanelCommand _PanelCmd;
        private bool _UpdateEnable;
        private ModuleManagerViewModel _ModuleManagerViewModel;
        private UcDctViewModel _DetailPanel;
        private IModule _CurrentModule;
        private string _CurrentModuleLabel;
        private string _SelectedCompareDriverLabel;
        public string Title
        {
            get { return _Title; }
            set
            {
                if (String.Equals(_Title, value, StringComparison.Ordinal)) { return; }
                _Title = value;
                OnPropertyChanged("Title");
            }
        }

        public string CommandDescription
        {
            get { return _CommandDescription; }
            set
            {
                if (String.Equals(_CommandDescription, value, StringComparison.Ordinal)) { return; }
                _CommandDescription = value;
                OnPropertyChanged("CommandDescription");
            }
        }

        public ExitCommand ExitCmd
        {
            get { return _ExitCmd; }
            set
            {
                if (Equals(_ExitCmd, value)) { return; }
                _ExitCmd = value;
                OnPropertyChanged("ExitCmd");
            }
        }
        public PanelCommand PanelCmd
        {
            get { return _PanelCmd; }
            set
            {
                if (Equals(_PanelCmd, value)) { return; }
                _PanelCmd = value;
                OnPropertyChanged("PanelCmd");
            }
        }
        public bool UpdateEnable
        {
            get { return _UpdateEnable; }
            set
            {
                if (_UpdateEnable == value) { return; }
                _UpdateEnable = value;
                OnPropertyChanged("UpdateEnable");
            }
        }
        public ModuleManagerViewModel ModuleManagerViewModel
        {
            get { return _ModuleManagerViewModel; }
            set
            {
                if (Equals(_ModuleManagerViewModel, value)) { return; }
                _ModuleManagerViewModel = value;
                OnPropertyChanged("ModuleManagerViewModel");
            }
        }

        public UcDctViewModel DetailPanel
        {
            get { return _DetailPanel; }
            set
            {
                if (Equals(_DetailPanel, value)) { return; }
                _DetailPanel = value;
                OnPropertyChanged("DetailPanel");
            }
        }
        /// <summary>
        /// Reads the device dictionary from the ModbusDrivers singleton on every access. Each
        /// Get*Drivers method reads it once per call, so each call sees the current set of devices.
        /// </summary>
        private static IDictionary<string, DeviceInfo> GetModbusDriverDevices => ModbusDrivers.Instance.GetDevices();

        private static WorkSpace WorkSpace => WorkSpace.Instance;
        #endregion

        #region Properties

        /// <summary>
        /// Current module.
        /// </summary>
        public IModule CurrentModule
        {
            get => _CurrentModule;
            set
            {
                // The two derived properties are read from CurrentModule, so they are notified
                // here as well. Otherwise bindings to them would keep showing the previous
                // module's values.
                if (Equals(_CurrentModule, value)) { return; }
                _CurrentModule = value;
                OnPropertyChanged("CurrentModuleDeviceInfo");
                OnPropertyChanged("CurrentModuleDeviceDriverLabel");
                OnPropertyChanged("CurrentModule");
            }
        }

        /// <summary>
        /// Current module label.
        /// </summary>
        public string CurrentModuleLabel
        {
            get => _CurrentModuleLabel;
            set
            {
                if (String.Equals(_CurrentModuleLabel, value, StringComparison.Ordinal)) { return; }
                _CurrentModuleLabel = value;
                OnPropertyChanged("CurrentModuleLabel");
            }
        }

        /// <summary>
        /// Current module device driver label.
        /// </summary>
        public string CurrentModuleDeviceDriverLabel
        {
            // Joins the driver name and its version with one space, for example "PM 2.1". Returns
            // an empty string when the module, its Meter, its DriverInfo or its DriverItem is
            // missing.
            get
            {
                if (CurrentModuleDeviceInfo?.DriverInfo?.DriverItem != null)
                {
                    return CurrentModuleDeviceInfo.DriverInfo.Name + " " + CurrentModuleDeviceInfo.DriverInfo.DriverItem.Version;
                }
                return string.Empty;
            }
        }
        /// <summary>
        /// Current module device info.
        /// </summary>
        public DeviceInfo CurrentModuleDeviceInfo
        {
            get
            {
                // The module's Meter is its device info. Null when there is no module or the
                // module has no Meter.
                if (CurrentModule?.Meter != null)
                {
                    return CurrentModule.Meter;
                }
                return null;
            }
        }

        /// <summary>
        /// Compare driver label.
        /// </summary>
        public string SelectedCompareDriverLabel
        {
            get => _SelectedCompareDriverLabel;
            set
            {
                if (String.Equals(_SelectedCompareDriverLabel, value, StringComparison.Ordinal)) { return; }
                _SelectedCompareDriverLabel = value;
                OnPropertyChanged("SelectedCompareDriverLabel");
            }
        }

        #endregion

        #region Events

        public event EventHandler RequestClose;

        #endregion

        #region Constructors

        public ModuleUpdateViewModel()
        {
            // The commands and the title are set before the design-mode check, so the designer can
            // still bind to them.
            ExitCmd = new ExitCommand(this);
            PanelCmd = new PanelCommand(this);
            Title = ModuleUpdateKeys.Title.Localize(null);

            // In design mode the constructor stops here, so both collections stay null. Init and
            // row selection need them and are not meant to run in the designer.
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject())) { return; }

            RowModuleUpdateSource = new AsyncObservableCollection<RowModuleUpdate>();
            CompareSource = new AsyncObservableCollection<RowModuleCompare>();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Call once, after construction, on a fresh instance. The duplicate-key checks only look
        /// at rows already in the list. CurrentModule must be set before the loop, because
        /// GetCompatibleDrivers reads the module's Meter, DriverInfo and DriverItem without null
        /// checks.
        /// </summary>
        internal void Init(string currentModuleName, IModule module, ModuleManagerViewModel moduleManagerViewModel, UcDctViewModel detailPanel)
        {
            ModuleManagerViewModel = moduleManagerViewModel;
            CurrentModuleLabel = currentModuleName;
            CurrentModule = module;
            DetailPanel = detailPanel;

            foreach (var device in GetCompatibleDrivers(CurrentModuleDeviceInfo))
            {
                // Devices with no DriverInfo are skipped, because their keys cannot be built.
                if (device.DriverInfo != null)
                {
                    // Example: hash "H" and configuration id 7 give a driver key "0_compatibleH"
                    // and a device key "0_compatibleH7". A driver row's parent is the section key,
                    // and a device row's parent is its driver key. So several devices of one
                    // driver version share one driver row.
                    var driverLevelKey = COMPATIBLE_DRIVERS_KEY + device.DriverInfo.DriverKeyHash;
                    var deviceLevelKey = driverLevelKey + device.Device.IdDrvConfig.ToString();
                    // The driver row is added only for the first device of each hash. The list is
                    // sorted newest first, so driver rows keep that order.
                    if (!RowModuleUpdateSource.Any(o => o.RowKey == driverLevelKey))
                    {
                        RowModuleUpdateSource.Add(new RowModuleUpdate(driverLevelKey, COMPATIBLE_DRIVERS_KEY, device.DriverInfo));
                    }
                    if (!RowModuleUpdateSource.Any(o => o.RowKey == deviceLevelKey))
                    {
                        RowModuleUpdateSource.Add(new RowModuleUpdate(deviceLevelKey, driverLevelKey, device.DriverInfo, device));
                    }
                }
            }

            // Selects the first row that carries a device, not a driver header. The setter below
            // then runs the comparison for it and enables the update.
            if (RowModuleUpdateSource.Any())
            {
                // set first drive as selected;
                var first = RowModuleUpdateSource.Where(o => o.DriverDevice != null).FirstOrDefault();
                if (first != null)
                {
                    RowModuleUpdateSelectedItem = first;
                }
            }
        }

        private AsyncObservableCollection<RowModuleUpdate> _RowModuleUpdateSource;

        public AsyncObservableCollection<RowModuleUpdate> RowModuleUpdateSource
        {
            get { return _RowModuleUpdateSource; }
            set
            {
                if (Equals(_RowModuleUpdateSource, value)) { return; }
                _RowModuleUpdateSource = value;
                OnPropertyChanged("RowModuleUpdateSource");
            }
        }

        private RowModuleUpdate _RowModuleUpdateSelectedItem;
        public RowModuleUpdate RowModuleUpdateSelectedItem
        {
            get { return _RowModuleUpdateSelectedItem; }
            set
            {
                // Side effects run only when the selection actually changes. Reselecting the same
                // row does not rebuild the comparison.
                if (value != _RowModuleUpdateSelectedItem)
                {
                    _RowModuleUpdateSelectedItem = value;
                    // SelectedDriverNotes depends on this selection, so it is notified along with
                    // the selection itself.
                    OnPropertyChanged("SelectedDriverNotes");
                    // The old differences are cleared first. A row without a device leaves the
                    // comparison empty instead of showing the previous one.
                    CompareSource.Clear();
                    OnPropertyChanged("RowModuleUpdateSelectedItem");

                    // For rows that are not driver rows, SelectedCompareDriverLabel keeps its
                    // previous value.
                    if (RowModuleUpdateSelectedItem != null && RowModuleUpdateSelectedItem.IsDriver)
                    {
                        var selectedDrv = RowModuleUpdateSelectedItem.DriverInfo.DriverItem;
                        SelectedCompareDriverLabel = selectedDrv.Name + " " + selectedDrv.Version;
                    }

                    if (RowModuleUpdateSelectedItem != null && RowModuleUpdateSelectedItem.DriverDevice != null)
                    {
                        // The comparison always runs from the module's current device and driver
                        // to the selected device and driver. The From columns therefore show what
                        // the update replaces.
                        CompareDevices(
                            CurrentModuleDeviceInfo.Device, RowModuleUpdateSelectedItem.DriverDevice.Device,
                            CurrentModuleDeviceInfo.DriverInfo.DriverItem, RowModuleUpdateSelectedItem.DriverInfo.DriverItem
                        );
                    }

                    // The update is enabled only while a row with a device is selected.
                    // UpdateModuleDriverCommand relies on that device.
                    UpdateEnable = RowModuleUpdateSelectedItem != null && RowModuleUpdateSelectedItem.DriverDevice != null;
                }
            }
        }
        public string SelectedDriverNotes
        {
            get
            {
                // Falls back to an empty string when nothing is selected or the row has no driver
                // item.
                if (RowModuleUpdateSelectedItem?.DriverInfo?.DriverItem != null)
                {
                    return RowModuleUpdateSelectedItem.DriverInfo.DriverItem.Notes;
                }
                return "";
            }
        }
        /// <summary>
        /// Get compatible modbus drivers.
        /// </summary>
        public IList<DeviceInfo> GetCompatibleDrivers(DeviceInfo device)
        {
            // Requires a device whose DriverInfo and DriverItem are set. Both are read with no
            // null check.
            var driver = device.DriverInfo.DriverItem;
            var driverId = driver.IdDriver.ToString();
            var driverKey = device.DriverInfo.DriverKeyHash;

            var devices = GetModbusDriverDevices
                .Where(o =>
                {
                    if (o.Value != null)
                    {
                        // A device qualifies if its driver has the same driver id but a different
                        // key hash, so versions of the current driver count, but the exact current
                        // one does not. Its status must be ready to use or commissioning-enabled,
                        // with or without warnings, and it must not be temporary.
                        if (o.Value.DriverInfo.DriverItem.IdDriver.ToString() == driverId
                            && o.Value.DriverInfo.DriverKeyHash != driverKey)
                        {
                            if (
                                o.Value.DriverInfo.DriverItem.DriverStatus == StatusCodeEnum.ReadyToUse ||
                                o.Value.DriverInfo.DriverItem.DriverStatus == StatusCodeEnum.ComissioningEnable ||
                                o.Value.DriverInfo.DriverItem.DriverStatus == StatusCodeEnum.ComissioningEnableWithWarnings
                            )
                            {
                                return !o.Value.DriverInfo.IsTemporary;
                            }
                        }
                    }
                    return false;
                }
            )
            .Select(o => o.Value)
            .OrderByDescending(o => o.DriverInfo.DriverItem.DriverDate);

            return devices.ToList();
        }

        /// <summary>
        /// Get similar name modbus drivers.
        /// </summary>
        public IList<DeviceInfo> GetSimilarDrivers(DriverItem driver)
        {
            var driverId = driver.IdDriver.ToString();
            var driverName = driver.Name;
            var driverProtocol = driver.Protocol;

            var devices = GetModbusDriverDevices
                .Where(o =>
                {
                    if (o.Value != null)
                    {
                        // Matches other drivers on the same protocol whose name contains the
                        // current name or is contained in it. The check is case-sensitive.
                        // Example: "PM51" and "PM5100" match both ways, while "pm51" and "PM5100"
                        // do not.
                        if (o.Value.DriverInfo.DriverItem.IdDriver.ToString() != driverId
                            && o.Value.DriverInfo.DriverItem.Protocol == driverProtocol)
                        {
                            return o.Value.DriverInfo.DriverItem.Name.Contains(driverName) ||
                                    driverName.Contains(o.Value.DriverInfo.DriverItem.Name);
                        }
                    }
                    return false;
                }
            )
            .Select(o => o.Value)
            .OrderBy(o => o.PartNumber);

            return devices.ToList();
        }

        /// <summary>
        /// Get other modbus drivers.
        /// </summary>
        public IList<DeviceInfo> GetOtherDrivers(DriverItem driver, IList<DeviceInfo> exclude)
        {
            var driverId = driver.IdDriver.ToString();
            var driverProtocol = driver.Protocol;

            var devices = GetModbusDriverDevices
                .Where(o =>
                {
                    if (o.Value != null)
                    {
                        if (o.Value.DriverInfo.DriverItem.IdDriver.ToString() != driverId
                            && o.Value.DriverInfo.DriverItem.Protocol == driverProtocol)
                        {
                            // Drivers on the same protocol with a different id, minus those in
                            // exclude. Exclusion uses DeviceInfo equality through List.Contains,
                            // so only equal entries are dropped.
                            return !exclude.Contains(o.Value);
                        }
                    }
                    return false;
                }
            )
            .Select(o => o.Value)
            .OrderBy(o => o.PartNumber);

            return devices.ToList();
        }

        #endregion


        #region Comparison

        private AsyncObservableCollection<RowModuleCompare> _CompareSource;

        public AsyncObservableCollection<RowModuleCompare> CompareSource
        {
            get { return _CompareSource; }
            set
            {
                if (Equals(_CompareSource, value)) { return; }
                _CompareSource = value;
                OnPropertyChanged("CompareSource");
            }
        }

        private RowModuleCompare _CompareSelectedItem;
        public RowModuleCompare CompareSelectedItem
        {
            get { return _CompareSelectedItem; }
            set
            {
                if (Equals(_CompareSelectedItem, value)) { return; }
                _CompareSelectedItem = value;
                OnPropertyChanged("CompareSelectedItem");
            }
        }

        /// <summary>
        /// Builds a flat list of rows that form a tree by key and parent key. Child rows are
        /// appended before their parent header, because a header is added only once some child
        /// difference exists. Driver-level checks run only when both driver items are present,
        /// while group checks always run, so both device configurations must be non-null.
        /// </summary>
        public void CompareDevices(
            DriverConfiguration deviceFrom, DriverConfiguration deviceTo,
            DriverItem driverFrom, DriverItem driverTo
        )
        {
            var differences = new List<RowModuleCompare>();

            if (driverFrom != null && driverTo != null)
            {
                if (driverFrom.Brand != driverTo.Brand)
                {
                    // Each row carries key, parent key, label, from value and to value. An empty
                    // parent key marks a top-level row.
                    differences.Add(new RowModuleCompare("Brand", "", "Brand", driverFrom.Brand, driverTo.Brand));
                }
                if (driverFrom.SlaveAddressType != driverTo.SlaveAddressType)
                {
                    differences.Add(
                        new RowModuleCompare(
                            "SlaveAddressType", "", "SlaveAddressType",
                            driverFrom.SlaveAddressType.ToString(), driverTo.SlaveAddressType.ToString()
                        )
                    );
                }
                if (driverFrom.UseFrameOptimization != driverTo.UseFrameOptimization)
                {
                    differences.Add(
                        new RowModuleCompare(
                            "FrameOptimization", "", "FrameOptimization",
                            driverFrom.UseFrameOptimization.ToString(), driverTo.UseFrameOptimization.ToString()
                        )
                    );
                }

                if (driverFrom.DefaultBaudRate != driverTo.DefaultBaudRate)
                {
                    var detailObj = new RowModuleCompare(
                        "BaudRate", "", "DefaultBaudRate", driverFrom.DefaultBaudRate, driverTo.DefaultBaudRate
                    );
                    // The serial settings rows get details tagged as driver rows with the setting
                    // name, unlike Brand, slave address type and frame optimisation.
                    detailObj.SetDetails(RowType.Driver, "BaudRate");
                    differences.Add(detailObj);
                }
                if (driverFrom.DefaultDataBits != driverTo.DefaultDataBits)
                {
                    var detailObj = new RowModuleCompare(
                        "DataBits", "", "DefaultDataBits", driverFrom.DefaultDataBits, driverTo.DefaultDataBits
                    );
                    detailObj.SetDetails(RowType.Driver, "DataBits");
                    differences.Add(detailObj);
                }
                if (driverFrom.DefaultParity != driverTo.DefaultParity)
                {
                    var detailObj = new RowModuleCompare(
                        "Parity", "", "DefaultParity", driverFrom.DefaultParity, driverTo.DefaultParity
                    );
                    detailObj.SetDetails(RowType.Driver, "Parity");
                    differences.Add(detailObj);
                }
                if (driverFrom.DefaultStopBit != driverTo.DefaultStopBit)
                {
                    var detailObj = new RowModuleCompare(
                        "StopBit", "", "DefaultStopBit", driverFrom.DefaultStopBit, driverTo.DefaultStopBit
                    );
                    detailObj.SetDetails(RowType.Driver, "StopBit");
                    differences.Add(detailObj);
                }

                // Used when a driver has no address entries: the slave range defaults to 1 to 255.
                // Only the first address entry is read. Example: from has no entries and to starts
                // at 1 to 247, which yields one SlaveMaxAddress row, "255" against "247".
                var slaveMinFrom = 1;
                var slaveMinTo = 1;
                var slaveMaxFrom = 255;
                var slaveMaxTo = 255;
                if (driverFrom.DriverAddessList.Count > 0)
                {
                    slaveMinFrom = driverFrom.DriverAddessList[0].Addr1Min;
                    slaveMaxFrom = driverFrom.DriverAddessList[0].Addr1Max;
                }
                if (driverTo.DriverAddessList.Count > 0)
                {
                    slaveMinTo = driverTo.DriverAddessList[0].Addr1Min;
                    slaveMaxTo = driverTo.DriverAddessList[0].Addr1Max;
                }

                if (slaveMinFrom != slaveMinTo)
                {
                    differences.Add(new RowModuleCompare("SlaveMinAddress", "", "SlaveMinAddress", slaveMinFrom.ToString(), slaveMinTo.ToString()));
                }
                if (slaveMaxFrom != slaveMaxTo)
                {
                    differences.Add(new RowModuleCompare("SlaveMaxAddress", "", "SlaveMaxAddress", slaveMaxFrom.ToString(), slaveMaxTo.ToString()));
                }

                var customFields = DriverOptions.GetCustomFieldNames();

                // Reflects over every public property of the runtime type of the source options,
                // and reads each through the same PropertyInfo on the target options. The target
                // must therefore have that type, and every source value must be non-null for
                // Equals to be called. Only fields named in the custom-field list get details.
                foreach (PropertyInfo propOpts in driverFrom.DriverOpt.GetType().GetProperties())
                {
                    var fromVal = propOpts.GetValue(driverFrom.DriverOpt);
                    var toVal = propOpts.GetValue(driverTo.DriverOpt);
                    if (!fromVal.Equals(toVal))
                    {
                        var detailObj = new RowModuleCompare(propOpts.Name, "", propOpts.Name, fromVal.ToString(), toVal.ToString());
                        if (customFields.Contains(propOpts.Name))
                        {
                            detailObj.SetDetails(RowType.Driver, "DriverOpt", propOpts.Name);
                        }
                        differences.Add(detailObj);
                    }
                }
            }

            // The count taken before the group walk tells whether any group rows were added. Only
            // then is the top-level "Groups" header appended, with an empty parent.
            var countGroupDifferences = differences.Count;
            CompareGroups(deviceFrom.GroupList, deviceTo.GroupList, differences, "Groups");
            if (differences.Count > countGroupDifferences)
            {
                differences.Add(new RowModuleCompare("Groups", "", "Groups", "", ""));
            }
            // CompareSource is replaced as a whole, and the first row becomes the selected
            // comparison row when there is any.
            CompareSource.Clear();
            foreach (var item in differences)
            {
                CompareSource.Add(item);
            }
            if (CompareSource.Any())
            {
                CompareSelectedItem = CompareSource[0];
            }
        }

        private void CompareGroups(List<DriverGroup> groupsFrom, List<DriverGroup> groupsTo, List<RowModuleCompare> differences, string baseKey)
        {
            // A working copy of the target groups. Matched groups are removed from it, so whatever
            // is left after the loop are groups that exist only in the target and are reported as
            // added.
            var auxTo = new List<DriverGroup>();
            foreach (var item in groupsTo)
            {
                auxTo.Add(item);
            }

            foreach (var groupFrom in groupsFrom)
            {
                // Group keys chain through recursion. Example: id 12 under "Groups" gives
                // "Groups12", and its subgroup 3 gets "Groups12Subgroups3".
                var groupKey = baseKey + groupFrom.IdDriverGroup.ToString();
                DriverGroup groupTo = null;

                foreach (var gTo in groupsTo)
                {
                    // Groups are paired by IdDriverGroup, not by name or position.
                    if (groupFrom.IdDriverGroup == gTo.IdDriverGroup)
                    {
                        // Both counts are taken at the same point. Rows added after it decide
                        // whether a group header is needed, and the check at the end also covers
                        // subgroup-only differences.
                        var countGroupsDifferences = differences.Count;
                        groupTo = gTo;
                        auxTo.Remove(gTo);
                        var countDifferences = differences.Count;

                        // compare group properties
                        foreach (PropertyInfo property in groupFrom.GetType().GetProperties())
                        {

                            var fromObj = property.GetValue(groupFrom);
                            var toObj = property.GetValue(gTo);

                            // Properties are compared only when both values are non-null and the
                            // name passes DriverGroup.IsComparableProperty. A property that is
                            // null on one side and set on the other produces no row.
                            if (fromObj != null && toObj != null && !fromObj.Equals(toObj) && DriverGroup.IsComparableProperty(property.Name))
                            {
                                var detailObj = new RowModuleCompare(groupKey + property.Name, groupKey, property.Name, fromObj.ToString(), toObj.ToString());
                                // A renamed group gets variable-type details carrying the group
                                // id, its source name and the property name.
                                if (property.Name == "Name")
                                {
                                    detailObj.SetDetails(RowType.Variable, groupFrom.IdDriverGroup, groupFrom.Name, property.Name);
                                }
                                differences.Add(detailObj);
                            }
                        }

                        // --- variables ---
                        var countvarsDifferences = differences.Count();
                        // A working copy of the target variables. Variables matched by name are
                        // removed, and the rest are reported as added.
                        var varsTo = new List<DriverVar>();
                        foreach (var item in gTo.VarList)
                        {
                            varsTo.Add(item);
                        }
                        foreach (DriverVar varFrom in groupFrom.VarList)
                        {
                            // Example: variable "V1" in group "Groups12" gets the key
                            // "Groups12VariableV1". The removed-row key below is built the same
                            // way.
                            var varKey = groupKey + "Variable" + varFrom.Name;
                            DriverVar varTo = null;

                            foreach (var vTo in gTo.VarList)
                            {
                                // Variables are paired by Name within the paired group.
                                if (varFrom.Name == vTo.Name)
                                {
                                    // backup to compare
                                    varTo = vTo;

                                    varsTo.Remove(vTo);

                                    // The count taken before this variable's checks decides
                                    // whether the variable gets its own header row.
                                    var countDiff = differences.Count();

                                    // properties
                                    foreach (PropertyInfo property in varFrom.GetType().GetProperties())
                                    {
                                        var fromObj = property.GetValue(varFrom);
                                        var toObj = property.GetValue(vTo);
                                        // The Parent property is skipped, so the comparison does
                                        // not follow a variable back into its group.
                                        if (property.Name == "Parent")
                                        {
                                            continue;
                                        }

                                        // Complex objects
                                        if (property.PropertyType == varFrom.Rules.GetType())
                                        {
                                            // Rules, DigitalWarnings and BitModeList are matched
                                            // by the runtime type of the source variable's value,
                                            // so those values must be non-null. They are compared
                                            // as item lists through AreEquals and reported only as
                                            // "Changed", without values.
                                            if (!AreEquals(varFrom.Rules, vTo.Rules))
                                            {
                                                differences.Add(new RowModuleCompare(varKey + property.Name, varKey, property.Name, "", "Changed"));
                                            }
                                        }
                                        else if (property.PropertyType == varFrom.DigitalWarnings.GetType())
                                        {
                                            if (!AreEquals(varFrom.DigitalWarnings, vTo.DigitalWarnings))
                                            {
                                                differences.Add(new RowModuleCompare(varKey + property.Name, varKey, property.Name, "", "Changed"));
                                            }
                                        }
                                        else if (property.PropertyType == varFrom.BitModeList.GetType())
                                        {
                                            if (!AreEquals(varFrom.BitModeList, vTo.BitModeList))
                                            {
                                                differences.Add(new RowModuleCompare(varKey + property.Name, varKey, property.Name, "", "Changed"));
                                            }
                                        }
                                        else if (fromObj != null && toObj != null && !fromObj.Equals(toObj))
                                        {
                                            // Any other property differs only when both values are
                                            // non-null and unequal. Only Label and Unit rows get
                                            // details with the group id and variable name.
                                            var detailObj = new RowModuleCompare(varKey + property.Name, varKey, property.Name, fromObj.ToString(), toObj.ToString());
                                            if (property.Name == "Label" || property.Name == "Unit")
                                            {
                                                detailObj.SetDetails(RowType.Variable, groupFrom.IdDriverGroup, varFrom.Name, property.Name);
                                            }
                                            differences.Add(detailObj);
                                        }
                                    }

                                    // formula
                                    if (varFrom.Formula.Multiplier1 != vTo.Formula.Multiplier1)
                                    {
                                        // Formula fields are compared one by one and have no
                                        // property reflection. The Offset field is reported under
                                        // the label "Offset1".
                                        differences.Add(new RowModuleCompare(varKey + "Multiplier1", varKey, "Multiplier1",
                                        varFrom.Formula.Multiplier1.ToString(), vTo.Formula.Multiplier1.ToString()));
                                    }
                                    if (varFrom.Formula.Multiplier2 != vTo.Formula.Multiplier2)
                                    {
                                        differences.Add(new RowModuleCompare(varKey + "Multiplier2", varKey, "Multiplier2",
                                        varFrom.Formula.Multiplier2.ToString(), vTo.Formula.Multiplier2.ToString()));
                                    }
                                    if (varFrom.Formula.Divisor1 != vTo.Formula.Divisor1)
                                    {
                                        differences.Add(new RowModuleCompare(varKey + "Divisor1", varKey, "Divisor1",
                                        varFrom.Formula.Divisor1.ToString(), vTo.Formula.Divisor1.ToString()));
                                    }
                                    if (varFrom.Formula.Divisor2 != vTo.Formula.Divisor2)
                                    {
                                        differences.Add(new RowModuleCompare(varKey + "Divisor2", varKey, "Divisor2",
                                        varFrom.Formula.Divisor2.ToString(), vTo.Formula.Divisor2.ToString()));
                                    }
                                    if (varFrom.Formula.Offset != vTo.Formula.Offset)
                                    {
                                        differences.Add(new RowModuleCompare(varKey + "Offset1", varKey, "Offset1",
                                        varFrom.Formula.Offset.ToString(), vTo.Formula.Offset.ToString()));
                                    }
                                    if (varFrom.Formula.Offset2 != vTo.Formula.Offset2)
                                    {
                                        differences.Add(new RowModuleCompare(varKey + "Offset2", varKey, "Offset2",
                                        varFrom.Formula.Offset2.ToString(), vTo.Formula.Offset2.ToString()));
                                    }
                                    if (varFrom.Formula.Exponent != vTo.Formula.Exponent)
                                    {
                                        differences.Add(new RowModuleCompare(varKey + "Exponent", varKey, "Exponent",
                                        varFrom.Formula.Exponent.ToString(), vTo.Formula.Exponent.ToString()));
                                    }

                                    // Limits
                                    if (varFrom.Limits.MinValue != vTo.Limits.MinValue)
                                    {
                                        // Limit fields are compared one by one, in the same way as
                                        // the formula fields.
                                        differences.Add(new RowModuleCompare(varKey + "MinValue", varKey, "MinValue",
                                        varFrom.Limits.MinValue.ToString(), vTo.Limits.MinValue.ToString()));
                                    }
                                    if (varFrom.Limits.MaxValue != vTo.Limits.MaxValue)
                                    {
                                        differences.Add(new RowModuleCompare(varKey + "MaxValue", varKey, "MaxValue",
                                        varFrom.Limits.MaxValue.ToString(), vTo.Limits.MaxValue.ToString()));
                                    }
                                    if (varFrom.Limits.ErrValue != vTo.Limits.ErrValue)
                                    {
                                        differences.Add(new RowModuleCompare(varKey + "ErrValue", varKey, "ErrValue",
                                        varFrom.Limits.ErrValue.ToString(), vTo.Limits.ErrValue.ToString()));
                                    }
                                    if (varFrom.Limits.Underflow != vTo.Limits.Underflow)
                                    {
                                        differences.Add(new RowModuleCompare(varKey + "Underflow", varKey, "Underflow",
                                        varFrom.Limits.Underflow.ToString(), vTo.Limits.Underflow.ToString()));
                                    }
                                    if (varFrom.Limits.Overflow != vTo.Limits.Overflow)
                                    {
                                        differences.Add(new RowModuleCompare(varKey + "Overflow", varKey, "Overflow",
                                        varFrom.Limits.Overflow.ToString(), vTo.Limits.Overflow.ToString()));
                                    }
                                    if (varFrom.Limits.Rollover != vTo.Limits.Rollover)
                                    {
                                        differences.Add(new RowModuleCompare(varKey + "Rollover", varKey, "Rollover",
                                        varFrom.Limits.Rollover.ToString(), vTo.Limits.Rollover.ToString()));
                                    }

                                    // The variable header row is labelled with the name of the
                                    // module's signal whose identifier equals the variable name,
                                    // in the module group with the same driver group id. Without
                                    // such a signal it falls back to the driver variable label.
                                    if (differences.Count > countDiff)
                                    {
                                        var text = varFrom.Label;
                                        // Only the first module group with a matching id is
                                        // searched. The outer break stops after it whether or not
                                        // a signal matched.
                                        foreach (var prov1 in CurrentModule.GroupList)
                                        {
                                            if (prov1.Value.DriverGroup.IdDriverGroup == groupFrom.IdDriverGroup)
                                            {
                                                foreach (var pair in prov1.Value.SignalList)
                                                {
                                                    if (pair.Value.GetIdentifier() == varFrom.Name)
                                                    {
                                                        text = pair.Value.Name;
                                                        break;
                                                    }
                                                }
                                                break;
                                            }
                                        }

                                        // The header's parent is the group's "Variables" node, so
                                        // all changed variables sit under one node per group.
                                        differences.Add(new RowModuleCompare(varKey, groupKey + "Variables", text, "", ""));
                                    }

                                }
                            }

                            // Variable removed
                            if (varTo == null)
                            {
                                // A source variable with no same-named target variable is reported
                                // in red as removed.
                                differences.Add(new RowModuleCompare(groupKey + "Variable" + varFrom.Name, groupKey + "Variables", varFrom.Label, "", "Removed", "Red"));
                            }
                        }

                        // Variables added
                        foreach (DriverVar varTo in varsTo)
                        {
                            // Target variables left in the working copy exist only in the target
                            // and are reported in green as added.
                            differences.Add(new RowModuleCompare(groupKey + "Variable" + varTo.Name, groupKey + "Variables", varTo.Label, "", "Added", "Green"));
                        }

                        // summary variables
                        if (differences.Count > countvarsDifferences)
                        {
                            // The "Variables" node is added only when the variable rows above
                            // added something since countvarsDifferences.
                            differences.Add(new RowModuleCompare(groupKey + "Variables", groupKey, "Variables", "", ""));
                        }

                        // summary
                        if (differences.Count > countDifferences)
                        {
                            // The group header uses the display name of the module group with the
                            // same driver group id, falling back to the driver group name.
                            var text = groupFrom.Name;
                            foreach (var prov1 in CurrentModule.GroupList)
                            {
                                if (prov1.Value.DriverGroup.IdDriverGroup == groupFrom.IdDriverGroup)
                                {
                                    text = prov1.Value.Name;
                                    break;
                                }
                            }

                            differences.Add(new RowModuleCompare(groupKey, baseKey, text, "", ""));
                        }

                        // subgroups
                        var subgroupsBaseKey = groupKey + "Subgroups";
                        var countSubgroupsDifferences = differences.Count;
                        // Subgroups reuse this method with a deeper base key. Their header row is
                        // added only when the recursion appended rows.
                        CompareGroups(groupFrom.SubGroupsList, gTo.SubGroupsList, differences, subgroupsBaseKey);
                        if (differences.Count > countSubgroupsDifferences)
                        {
                            differences.Add(new RowModuleCompare(subgroupsBaseKey, groupKey, "Subgroups", "", ""));
                        }

                        if (differences.Count > countGroupsDifferences)
                        {
                            // Subgroup-only differences come after the summary check above. So
                            // when no row keyed by this group exists yet, a header with the driver
                            // group name is added here, ensuring each changed group has exactly
                            // one header.
                            if (differences.FirstOrDefault(o => o.Key == groupKey) == null)
                            {
                                differences.Add(new RowModuleCompare(groupKey, baseKey, groupFrom.Name, "", ""));
                            }
                        }
                    }
                }

                // group removed
                if (groupTo == null)
                {
                    // A source group with no target group of the same id is reported in red as
                    // removed.
                    differences.Add(new RowModuleCompare(groupKey, baseKey, groupFrom.Name, "", "Removed", "Red"));
                }
            }

            foreach (var item in auxTo)
            {
                // Added groups use the same key shape as matched ones, so they sit under the same
                // base node.
                differences.Add(new RowModuleCompare(baseKey + item.IdDriverGroup.ToString(), baseKey, item.Name, "", "Added", "Green"));
            }
        }
        #endregion

        #region Commands

        public void UpdateModuleDriverCommand()
        {
            // A row must be selected when this runs, because the selection is dereferenced here.
            // UpdateEnable keeps the command tied to rows that carry a device.
            if (RowModuleUpdateSelectedItem.DriverDevice != null)
            {
                // changes on drv identified
                var changes = CompareSource.Where(o => o.Checked && o.Checkable == Visibility.Visible).ToList();

                // Only rows that are checked and show a visible checkbox are passed on, together
                // with the chosen device's key hash, to the project update of the current module.
                if (ModuleManagerViewModel.ProjectItems.UpdateModuleDriver(CurrentModule, RowModuleUpdateSelectedItem.DriverDevice.DeviceKeyHash, changes))
                {
                    WorkSpace.Dialog.ShowDialogInfo(ModuleUpdateKeys.Update.Success.Localize(), DialogChoices.Ok);
                    // On success, the detail panel is rebound to the updated module and its global
                    // property. RequestClose then lets the view close the window. On failure the
                    // window stays open after the error dialog.
                    DetailPanel?.Bind(CurrentModule, CurrentModule.GetGlobalProperty());
                    RequestClose?.Invoke(this, EventArgs.Empty);
                }
                else
                {
                    WorkSpace.Dialog.ShowDialogError(ModuleUpdateKeys.Update.Failure.Localize(), DialogChoices.Ok);
                }
            }
        }

        #endregion

        #region Private methods

        public void BeforeExit()
        {
        }

        /// <summary>
        /// This compares two lists as multisets, ignoring order. For example, [x, y] equals [y, x],
        /// but [x, x] against [x, y] is unequal because y is left in unmatched. Each item of a must be
        /// found in b, and any item of b left unmatched makes the lists unequal.
        /// </summary>
        private bool AreEquals<T>(IList<T> a, IList<T> b)
        {
            // A copy of b is used for counting, so the caller's list is not modified.
            var unmatched = new List<T>();
            foreach (var item in b)
            {
                unmatched.Add(item);
            }
            foreach (var rule in a)
            {
                // The lookup searches b, and the removal is from unmatched, so duplicates are counted
                // through what unmatched has left.
                var item = b.FirstOrDefault(o => o.Equals(rule));
                if (item == null)
                {
                    return false;
                }
                unmatched.Remove(item);
            }
            if (unmatched.Any())
            {
                return false;
            }

            return true;
        }

        #endregion
    }
}
