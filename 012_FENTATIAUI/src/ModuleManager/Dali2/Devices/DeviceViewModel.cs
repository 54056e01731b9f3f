/*
 * Presents the devices and instances of a Dali2 gateway module as one flat list of project rows,
 * plus a second list of temporary rows holding device and instance records received from the bus.
 * Load builds the project rows from the gateway's device modules and their signals. Save
 * optionally persists each row, then empties both lists and closes the two fly-out panels.
 * Temporary rows are merged into the project either automatically after discovery or commands, or
 * on demand through the panel commands. Devices match when their GTIN and Id are equal and their
 * child instances have the same index and type set. Devices and instances are linked only by
 * RowKey and RowKeyPar, so every lookup of a device's children filters the flat list on RowKeyPar.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Modules.Dali;
using FENTATIA.Model.Core.Modules.Net;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.CtrlManager.Dali2Cmds;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.ModuleManager.Dali2.Devices;
using FENTATIA.UI.ModuleManager.Dali2.Devices.Items;
using FENTATIA.UI.ModuleManager.Dali2.Devices.Items.Device;
using FENTATIA.UI.ModuleManager.Dali2.FlyOut;
using FENTATIA.UI.ModuleManager.Dali2.FlyOut.AddDevice;
using FENTATIA.UI.ModuleManager.Dali2.FlyOut.AddInstance;
using GlobalSpecificAsset = FENTATIA.ObjectModel.OptionModels.Modules.Dali2.SpecificAsset;
using GlobalSpecificInst = FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2.SpecificAsset;
using GlobalDali2Device = FENTATIA.ObjectModel.OptionModels.Modules.Dali2.Dali2Device;
using GlobalDali2Instance = FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2.Dali2Instance;
using Images = ResourceLoader.Images;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.ModuleManager.Dali2.Devices
{
    /// <summary>
    /// View model for the device page of a Dali2 gateway. It owns the project rows, the temporary
    /// rows, the current selections and the two fly-out view models. It delegates gateway access,
    /// task execution and fly-out coordination to the parent view model.
    /// </summary>
    public class DeviceViewModel : BaseViewModel
    {
        #region Fields --------------------------------------------------------
        /// <summary>
        /// Parent view model. It supplies the gateway, the gateway command enable flags, the shared
        /// fly-out list, the Pivm used when removing modules and signals, and task activation.
        /// </summary>
        private Dali2ViewModel _vm;

        /// <summary>
        /// Detail panel for the selected project row, chosen by RowHelper whenever RowCurrent
        /// changes.
        /// </summary>
        private IPanelUc _panel;
        private System.Windows.Visibility _panelVisibility = System.Windows.Visibility.Collapsed;

        private string _fieldRowTitle;

        private AsyncObservableCollection<BaseRow> _rows;
        private BaseRow _rowCurrent;

        /// <summary>
        /// Starts true, so UpdateEnableCommands only refreshes the title until Load has finished.
        /// If Load returns early because the gateway is not INetDali2, the flag stays true.
        /// </summary>
        private bool _loading = true;
        private bool _enableNoTask;
        private bool _enableNoTaskSelected;

        /// <summary>
        /// Records received from the bus, kept apart from the project rows until they are merged,
        /// added as new or discarded. Instance rows point to their temporary device through
        /// RowKeyPar.
        /// </summary>
        private AsyncObservableCollection<TemporaryRow> _tempRows;
        private TemporaryRow _tempRowCurrent;

        private System.Windows.Visibility _temporaryVisibility = System.Windows.Visibility.Collapsed;

        /// <summary>
        /// Enable flags for the temporary panel commands. They are recomputed by UpdateCmdTemporary
        /// whenever either selection changes.
        /// </summary>
        private bool _cmdTemporaryDeviceIsEnable;
        private bool _cmdTemporaryUpdateIsEnable;

        private DeviceCommand _devCmd;
        private DeviceRowCommand _devRowCmd;

        private AddDeviceVm _flyOutAddDeviceVm;
        private AddInstanceVm _flyOutAddInstanceVm;

        /// <summary>
        /// Column headers and tooltips start from localization keys. The setters below allow them
        /// to be replaced and notify the view only on an actual change.
        /// </summary>
        private string _gtinHeader = Keys.Dali2.Device.Field.Gtin;
        private string _fwHeader = Keys.Dali2.Device.Field.Fw;
        private string _idHeader = Keys.Dali2.Device.Field.Id;
        private string _hwHeader = Keys.Dali2.Device.Field.Hw;
        private string _stdHeader = Keys.Dali2.Device.Field.Std;
        private string _ctrlHeader = Keys.Dali2.Device.Field.Ctrl;

        private string _gtinTooltip = Keys.Dali2.Device.Field.GtinTooltip;
        private string _fwTooltip = Keys.Dali2.Device.Field.FwTooltip;
        private string _idTooltip = Keys.Dali2.Device.Field.IdTooltip;
        private string _hwTooltip = Keys.Dali2.Device.Field.HwTooltip;
        private string _stdTooltip = Keys.Dali2.Device.Field.StdTooltip;
        private string _ctrlTooltip = Keys.Dali2.Device.Field.CtrlTooltip;
        #endregion Fields -----------------------------------------------------

        #region Ctor
        /// <summary>
        /// The commands and both collections are created before the fly-out view models, which
        /// receive this instance. Both fly-outs are then registered in the parent's list so that
        /// the parent can close the others when one opens.
        /// </summary>
        public DeviceViewModel(Dali2ViewModel vm)
        {
            _vm = vm;
            DevCmd = new DeviceCommand(this);
            DevRowCmd = new DeviceRowCommand(this);
            Rows = new AsyncObservableCollection<BaseRow>();
            TempRows = new AsyncObservableCollection<TemporaryRow>();
            FlyOutAddDeviceVm = new AddDeviceVm(this);
            FlyOutAddInstanceVm = new AddInstanceVm(this);
            _vm.FlyOutViewModelList.Add(FlyOutAddDeviceVm);
            _vm.FlyOutViewModelList.Add(FlyOutAddInstanceVm);
        }
        #endregion Ctor

        #region Properties

        #region Row and Panel
        public IPanelUc Panel
        {
            get { return _panel; }
            internal set
            {
                // The setter returns early when the value is unchanged, so no redundant change
                // notification is raised.
                if (Equals(_panel, value)) { return; }
                _panel = value;
                OnPropertyChanged(nameof(Panel));
            }
        }
        public System.Windows.Visibility PanelVisibility
        {
            get { return _panelVisibility; }
            set
            {
                if (_panelVisibility == value) { return; }
                _panelVisibility = value;
                OnPropertyChanged(nameof(PanelVisibility));
            }
        }

        public string FieldRowTitle
        {
            get { return _fieldRowTitle; }
            set
            {
                if (string.Equals(_fieldRowTitle, value, StringComparison.Ordinal)) { return; }
                _fieldRowTitle = value;
                OnPropertyChanged(nameof(FieldRowTitle));
            }
        }

        public AsyncObservableCollection<BaseRow> Rows
        {
            get { return _rows; }
            set
            {
                if (Equals(_rows, value)) { return; }
                _rows = value;
                OnPropertyChanged(nameof(Rows));
            }
        }

        /// <summary>
        /// Changing the selection first restores the previous row's BusStatus from its record
        /// counters. This undoes the NotCheck mark set by UpdateCmdTemporary and any Equal
        /// highlight. If a row has both records, the device record wins because it is applied last.
        /// </summary>
        public BaseRow RowCurrent
        {
            get { return _rowCurrent; }
            set
            {
                if (_rowCurrent != value)
                {
                    if (_rowCurrent != null)
                    {
                        if (_rowCurrent.RecInst != null)
                        {
                            _rowCurrent.BusStatus = RowHelper.GetBusStatus(_rowCurrent.RecInst.Cnts);
                        }
                        if (_rowCurrent.RecDev != null)
                        {
                            _rowCurrent.BusStatus = RowHelper.GetBusStatus(_rowCurrent.RecDev.Cnts);
                        }
                    }
                    _rowCurrent = value;
                    OnPropertyChanged(nameof(RowCurrent));
                    // Runs after the new row is stored, so the new selection is the one marked
                    // NotCheck and tested for the update command.
                    UpdateCmdTemporary();

                    // A null panel, for example when the selection is cleared, collapses the
                    // detail area.
                    Panel = RowHelper.GetPanel(RowCurrent);
                    PanelVisibility = Panel != null ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                    // Also rebuilds the title for the new selection, even while Loading is still
                    // true.
                    UpdateEnableCommands();
                }
            }
        }

        private bool Loading
        {
            get { return _loading; }
            set
            {
                if (_loading == value) { return; }
                _loading = value;
                OnPropertyChanged(nameof(Loading));
            }
        }
        public bool EnableNoTask
        {
            get { return _enableNoTask; }
            set
            {
                if (_enableNoTask == value) { return; }
                _enableNoTask = value;
                OnPropertyChanged(nameof(EnableNoTask));
            }
        }
        public bool EnableNoTaskSelected
        {
            get { return _enableNoTaskSelected; }
            set
            {
                if (_enableNoTaskSelected == value) { return; }
                _enableNoTaskSelected = value;
                OnPropertyChanged(nameof(EnableNoTaskSelected));
            }
        }

        /// <summary>
        /// Rebuilds the title from the selected row: a device row with ProjectSa 5 gives the device
        /// title key followed by "=5", and an instance row uses its ProjectIndex instead. After
        /// that, and only once loading is over, it copies the parent's gateway command flags to
        /// this view model and to every row.
        /// </summary>
        public void UpdateEnableCommands()
        {
            if (RowCurrent != null)
            {
                if (RowCurrent.IsDevice)
                {
                    FieldRowTitle = $"{Keys.Dali2.Device.FieldRowTitle}={RowCurrent.ProjectSa}";
                }
                else
                {
                    FieldRowTitle = $"{Keys.Dali2.Instance.FieldRowTitle}={RowCurrent.ProjectIndex}";
                }
            }
            else
            {
                FieldRowTitle = string.Empty;
            }
            // While Loading is true, the gateway command state is not read. Only the title is kept
            // current.
            if (Loading) { return; }
            EnableNoTask = _vm.GwCmdVm.EnableNoTask;
            EnableNoTaskSelected = _vm.GwCmdVm.EnableNoTaskSelected;
            foreach (var row in Rows)
            {
                row.EnableNoTask = _vm.GwCmdVm.EnableNoTask;
                row.EnableConnectedNoTask = _vm.GwCmdVm.EnableConnectedNoTask;
            }
        }

        /// <summary>
        /// Appends a device row for each gateway module, each followed by the rows of its signals,
        /// so a device always precedes its instances. Rows are appended, never replaced; here only
        /// ClearAll empties the list. Modules whose global property is not a GlobalDali2Device are
        /// skipped together with their signals.
        /// </summary>
        public void Load()
        {
            if (_vm.GetGw() is not INetDali2 gw) { return; }
            Loading = true;
            foreach (var module in gw.GetDevices())
            {
                if (module.GetGlobalProperty() is not GlobalDali2Device globalDev) { continue; }
                #region Device
                var devRow = new DeviceRow(globalDev.Device.Record, module, this);
                Rows.Add(devRow);
                #endregion Device

                #region Signals
                foreach (var pair in module.SignalList)
                {
                    if (pair.Value.GetSignalAdvanceProperty() is not GlobalDali2Instance instGlobal) { continue; }
                    var instRow = RowHelper.GetInstanceFromRecord(instGlobal.Instance.Record, pair.Value, this);
                    // RowHelper returns null for records it does not turn into a row, and those
                    // signals get no row.
                    if (instRow == null) { continue; }
                    Rows.Add(instRow);
                }
                #endregion Signals
            }
            // Loading is cleared only here, at the end of a full pass. Load itself does not call
            // UpdateEnableCommands.
            Loading = false;
        }

        /// <summary>
        /// With save false, the rows are discarded without calling their Save. In either case the
        /// page is emptied and both fly-out panels are closed.
        /// </summary>
        public void Save(bool save)
        {
            if (save)
            {
                foreach (var row in Rows)
                {
                    row.Save(true);
                }
            }
            ClearAll();
            FlyOutAddDeviceVm.ClosePanel();
            FlyOutAddInstanceVm.ClosePanel();
        }

        /// <summary>
        /// Adds an empty device row for the module at the given index. If a row with the same
        /// module key already exists, nothing changes and that device's record is left as it is.
        /// </summary>
        public void AddOffLineDevice(int index, string name)
        {
            if (_vm.GetGw() is not INetDali2 gw) { return; }
            var mod = gw.GetOrCreateDali2Dev(index);
            if (mod == null) { return; }
            if (mod.GetGlobalProperty() is not GlobalDali2Device globalDev) { return; }
            var equalKey = RowHelper.GetKeyDevice(mod);
            var equalRow = Rows.FirstOrDefault(o => o.RowKey == equalKey);
            if (equalRow != null) { return; }
            // The global property gets a new default record before the row is built. The offline
            // device therefore starts without any of the values the module held before.
            globalDev.Device.Record = new GlobalSpecificAsset.RecordDevice();
            var devRow = new DeviceRow(globalDev.Device.Record, mod, this);
            Rows.Add(devRow);
        }

        /// <summary>
        /// Adds an offline instance of record type typ under the project device whose ProjectSa
        /// equals sa. The call does nothing when no such device row exists. An unknown typ returns
        /// after GetOrCreateInstance has already run, without adding a row.
        /// </summary>
        public void AddOffLineInstance(int sa, int index, int typ, string name)
        {
            if (_vm.GetGw() is not INetDali2 gw) { return; }
            var parRow = Rows.FirstOrDefault(o => o.IsDevice && o.ProjectSa == sa);
            if (parRow == null)
            {
                return;
            }
            if (gw.GetOrCreateDali2Dev(sa) is not IGwDev mod) { return; }
            var sig = mod.GetOrCreateInstance(index);
            if (sig?.GetSignalAdvanceProperty() is not GlobalDali2Instance instGlobal) { return; }
            // Maps typ to a record class, for example 3 to RecordInstPir and 4 to RecordInstLux.
            // The new record replaces whatever the signal's global property held.
            switch (typ)
            {
                default:
                    return;
                case 0: instGlobal.Instance.Record = new GlobalSpecificInst.RecordInstBase(); break;
                case 1: instGlobal.Instance.Record = new GlobalSpecificInst.RecordInstPushButton(); break;
                case 2: instGlobal.Instance.Record = new GlobalSpecificInst.RecordInstAnalogInput(); break;
                case 3: instGlobal.Instance.Record = new GlobalSpecificInst.RecordInstPir(); break;
                case 4: instGlobal.Instance.Record = new GlobalSpecificInst.RecordInstLux(); break;
            }
            BaseRow offline = RowHelper.GetInstanceFromRecord(instGlobal.Instance.Record, sig, this);
            Rows.Add(offline);
        }
        #endregion Row and Panel

        #region Temporary
        public AsyncObservableCollection<TemporaryRow> TempRows
        {
            get { return _tempRows; }
            set
            {
                if (Equals(_tempRows, value)) { return; }
                _tempRows = value;
                OnPropertyChanged(nameof(TempRows));
            }
        }
        /// <summary>
        /// Works like RowCurrent: it restores the previous temporary row's BusStatus from its
        /// counters and refreshes the command flags. Unlike RowCurrent, it does not touch the
        /// detail panel.
        /// </summary>
        public TemporaryRow TempRowCurrent
        {
            get { return _tempRowCurrent; }
            set
            {
                if (_tempRowCurrent != value)
                {
                    if (_tempRowCurrent != null)
                    {
                        if (_tempRowCurrent.RecInst != null)
                        {
                            _tempRowCurrent.BusStatus = RowHelper.GetBusStatus(_tempRowCurrent.RecInst.Cnts);
                        }
                        if (_tempRowCurrent.RecDev != null)
                        {
                            _tempRowCurrent.BusStatus = RowHelper.GetBusStatus(_tempRowCurrent.RecDev.Cnts);
                        }
                    }
                    _tempRowCurrent = value;
                    OnPropertyChanged(nameof(TempRowCurrent));
                    UpdateCmdTemporary();
                }
            }
        }
        public System.Windows.Visibility TemporaryVisibility
        {
            get { return _temporaryVisibility; }
            set
            {
                if (_temporaryVisibility == value) { return; }
                _temporaryVisibility = value;
                OnPropertyChanged(nameof(TemporaryVisibility));
            }
        }
        /// <summary>
        /// Shows the temporary area only while TempRows holds at least one row. Every path here
        /// that adds to or removes from TempRows calls it afterwards.
        /// </summary>
        private void UpdateTemporaryVisibility()
        {
            TemporaryVisibility = TempRows.Any() ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }

        public bool CmdTemporaryDeviceIsEnable
        {
            get { return _cmdTemporaryDeviceIsEnable; }
            set
            {
                if (_cmdTemporaryDeviceIsEnable == value) { return; }
                _cmdTemporaryDeviceIsEnable = value;
                OnPropertyChanged(nameof(CmdTemporaryDeviceIsEnable));
            }
        }
        public bool CmdTemporaryUpdateIsEnable
        {
            get { return _cmdTemporaryUpdateIsEnable; }
            set
            {
                if (_cmdTemporaryUpdateIsEnable == value) { return; }
                _cmdTemporaryUpdateIsEnable = value;
                OnPropertyChanged(nameof(CmdTemporaryUpdateIsEnable));
            }
        }
        /// <summary>
        /// The temporary device command is enabled only when the temporary selection is a device.
        /// The update command also needs a project device selected. For example, a temporary device
        /// with a project instance selected gives true and false.
        /// </summary>
        private void UpdateCmdTemporary()
        {
            if (TempRowCurrent == null)
            {
                CmdTemporaryDeviceIsEnable = false;
                CmdTemporaryUpdateIsEnable = false;
            }
            else
            {
                // Marks the selected rows NotCheck, overriding their bus colour while selected.
                // The RowCurrent and TempRowCurrent setters restore the colour when the selection
                // moves away.
                TempRowCurrent.BusStatus = GenericRow.BusStat.NotCheck;
                CmdTemporaryDeviceIsEnable = TempRowCurrent.IsDevice;
                // With no project selection, CmdTemporaryUpdateIsEnable keeps whatever value it
                // had before.
                if (RowCurrent != null)
                {
                    CmdTemporaryUpdateIsEnable = CmdTemporaryDeviceIsEnable && RowCurrent.IsDevice;
                }
            }
            if (RowCurrent != null)
            {
                RowCurrent.BusStatus = GenericRow.BusStat.NotCheck;
            }
        }

        /// <summary>
        /// A record whose key matches an existing temporary row updates that row in place and
        /// leaves the selection alone. A new record is appended and selected, which through
        /// TempRowCurrent refreshes the commands, and the temporary area is shown.
        /// </summary>
        public void AddDevice(GlobalSpecificAsset.RecordDevice rec)
        {
            var eqKey = RowHelper.GetKeyDeviceTemp(rec);
            var eqRow = TempRows.FirstOrDefault(o => o.RowKey == eqKey);
            if (eqRow != null)
            {
                eqRow.Update(rec);
            }
            else
            {
                var row = new TemporaryRow(rec, this);
                TempRows.Add(row);
                TempRowCurrent = row;
                UpdateTemporaryVisibility();
            }
        }
        /// <summary>
        /// Same flow as AddDevice, for instance records. Selecting a new instance row disables both
        /// temporary commands, because they require a device.
        /// </summary>
        public void AddInstance(GlobalSpecificInst.RecordInstBase rec)
        {
            var eqKey = RowHelper.GetKeyInstanceTemp(rec);
            var eqRow = TempRows.FirstOrDefault(o => o.RowKey == eqKey);
            if (eqRow != null)
            {
                eqRow.Update(rec);
            }
            else
            {
                var row = new TemporaryRow(rec, this);
                TempRows.Add(row);
                TempRowCurrent = row;
                UpdateTemporaryVisibility();
            }
        }

        /// <summary>
        /// On a project with no rows, every temporary device is added as a project device together
        /// with its instances, then removed from TempRows. Otherwise only devices with an equal
        /// GTIN, equal Id and equal structure are merged. Devices that do not match, and instances
        /// whose temporary device never arrived, stay in TempRows for manual handling.
        /// </summary>
        public void ManageTemporaryAfterDiscovery()
        {
            if (!TempRows.Any()) { return; }
            if (!Rows.Any())
            {
                //Primo rilevamento, ci possono essere duplicati nei device in base al gtin, le istanze dello stesso device non possono essere duplicate
                var tmpDevs = TempRows.Where(o => o.IsDevice).ToList();
                // The device list is copied with ToList because RemoveTemporary changes TempRows
                // inside the loop.
                foreach (var tempDev in tmpDevs)
                {
                    // Devices are keyed by gateway module at DaliSa here, not by GTIN. A second
                    // temporary device with the same DaliSa therefore updates the row created for
                    // the first one.
                    AddNewDeviceFromTemporary(tempDev);
                    RemoveTemporary(tempDev);
                }
            }
            else
            {
                var tmpDevs = TempRows.Where(o => o.IsDevice).ToList();
                foreach (var tempDev in tmpDevs)
                {
                    //Cerca un device equal, se c'è aggiorna e rimuove il  temporary
                    var prjDev = GetEqualInProject(tempDev);
                    if (prjDev != null)
                    {
                        UpdateProjectDevice(tempDev, prjDev);
                        RemoveTemporary(tempDev);
                    }
                }
            }
            UpdateTemporaryVisibility();
        }

        /// <summary>
        /// The first pass merges matching temporary devices exactly as in the non-empty branch of
        /// ManageTemporaryAfterDiscovery. The second pass handles instance rows that no longer have
        /// a temporary parent device.
        /// </summary>
        public void ManageTemporaryAfterCmds()
        {
            if (!TempRows.Any()) { return; }
            #region Temporary new device
            var tmpDevs = TempRows.Where(o => o.IsDevice).ToList();
            //Parte da tutti i temporary device
            foreach (var tempDev in tmpDevs)
            {
                //Cerca un device equal, se c'è aggiorna e rimuove il  temporary
                var prjDev = GetEqualInProject(tempDev);
                if (prjDev != null)
                {
                    UpdateProjectDevice(tempDev, prjDev);
                    RemoveTemporary(tempDev);
                }
            }
            #endregion Temporary new device

            #region Temporary standalone or modified instance
            //Parte da tutti i temporary istanze che non trova un corcispondente device temp
            //Non sono stati modificati device correlati
            var tmpInsts = TempRows.Where(o => !o.IsDevice).ToList();
            foreach (var tempInst in tmpInsts)
            {
                // Instances whose temporary device is still pending are left for the device-level
                // merge or for manual handling.
                var tmpDevExist = TempRows.Any(o => (o.IsDevice) && (o.RowKey == tempInst.RowKeyPar));
                if (tmpDevExist) { continue; }
                // Matches by DaliSa, Index and record type rather than by RowKeyPar. An instance
                // whose type changed finds no match and stays temporary.
                var prjInst = Rows.FirstOrDefault(o => (!o.IsDevice) && (o.DaliSa == tempInst.DaliSa) && (o.Index == tempInst.Index) && (o.RecType == tempInst.RecType));
                if (prjInst != null)
                {
                    prjInst.UpdateInstance(tempInst.RecInst);
                    TempRows.Remove(tempInst);
                    UpdateTemporaryVisibility();
                }
            }
            #endregion Temporary standalone instance
        }

        /// <summary>
        /// Turns the selected temporary device into a project device, even when it has no
        /// instances. Each child gets a signal at its Index, and a row is added when RowHelper
        /// builds one. The temporary device and its children are then removed. A new DeviceRow is
        /// always appended here, with no lookup for an existing row.
        /// </summary>
        private void AddSelectedAsNew()
        {
            if (TempRowCurrent == null) { return; }
            if (!TempRowCurrent.IsDevice) { return; }
            if (_vm.GetGw() is not INetDali2 gw) { return; }
            //Aggiunge anche se non ci sono istanze
            if (gw.CreateDali2DevIfNotExist(TempRowCurrent.DaliSa) is not IGwDev mod) { return; }
            var devRow = new DeviceRow(TempRowCurrent.RecDev, mod, this);
            Rows.Add(devRow);

            // Children are collected by RowKeyPar before RemoveTemporary runs, because
            // RemoveTemporary deletes them.
            var tmpInsts = TempRows.Where(o => (!o.IsDevice) && (o.RowKeyPar == TempRowCurrent.RowKey)).ToList();
            foreach (var tmpInst in tmpInsts)
            {
                var sig = mod.GetOrCreateInstance(tmpInst.Index);
                if (sig == null) { continue; }
                var row = RowHelper.GetInstanceFromRecord(tmpInst.RecInst, sig, this);
                if (row != null)
                {
                    Rows.Add(row);
                }
            }
            RemoveTemporary(TempRowCurrent);
        }

        /// <summary>
        /// Overwrites the selected project device with the selected temporary device. Both
        /// selections must be devices, and the project row must have a gateway module and a device
        /// record. Project instances without a temporary counterpart are left unchanged.
        /// </summary>
        private void UpdateSelected()
        {
            if (TempRowCurrent == null) { return; }
            if (RowCurrent == null) { return; }
            if (!TempRowCurrent.IsDevice) { return; }
            if (!RowCurrent.IsDevice) { return; }
            if (RowCurrent.Mod is not IGwDev mod) { return; }
            if (RowCurrent.RecDev == null) { return; }
            #region Warning Gtin and Id not null
            var gtinNotNUll = !GlobalSpecificAsset.RecordDevice.ListIsAllZeros(RowCurrent.RecDev.Gtin);
            var idNotNull = !GlobalSpecificAsset.RecordDevice.ListIsAllZeros(RowCurrent.RecDev.Id);
            // If the project device's GTIN or Id list has any nonzero entry, the user must confirm
            // with OK. Cancel aborts before anything is changed.
            if (gtinNotNUll || idNotNull)
            {
                if (WorkSpace.Dialog.ShowDialogWarning(Keys.Dali2.Msg.UpdateInstanceNotNull, Model.WorkSpace.Dialog.DialogChoices.OkCancel) != true) { return; }
            }
            #endregion Warning Gtin and Id not null
            RowCurrent.UpdateDevice(TempRowCurrent.RecDev);
            var tmpInsts = TempRows.Where(o => (!o.IsDevice) && (o.RowKeyPar == TempRowCurrent.RowKey)).ToList();
            foreach (var tmpInst in tmpInsts)
            {
                // Temporary children are paired with the project children of the selected device
                // through ProjectIndex.
                var prjInst = Rows.FirstOrDefault(o => (!o.IsDevice) && (o.RowKeyPar == RowCurrent.RowKey) && (o.ProjectIndex == tmpInst.Index));
                if (prjInst != null)
                {
                    // With the same record type only the record is updated. With a different type,
                    // a new row is built on the same signal and replaces the old one, but only if
                    // RowHelper returns a row.
                    if (prjInst.RecType == tmpInst.RecType)
                    {
                        prjInst.UpdateInstance(tmpInst.RecInst);
                    }
                    else
                    {
                        var row = RowHelper.GetInstanceFromRecord(tmpInst.RecInst, prjInst.Sig, this);
                        if (row != null)
                        {
                            Rows.Remove(prjInst);
                            Rows.Add(row);
                        }
                    }
                }
                else
                {
                    // Indexes missing from the project get a new signal and row under the selected
                    // module.
                    var sig = mod.GetOrCreateInstance(tmpInst.Index);
                    if (sig != null)
                    {
                        var row = RowHelper.GetInstanceFromRecord(tmpInst.RecInst, sig, this);
                        if (row != null)
                        {
                            Rows.Add(row);
                        }
                    }
                }
            }
            RemoveTemporary(TempRowCurrent);
        }

        /// <summary>
        /// Returns the first project device, in Rows order, that passes both the identity test and
        /// the structure test, or null when none does.
        /// </summary>
        private BaseRow? GetEqualInProject(TemporaryRow tmpDev)
        {
            if (tmpDev == null) { return null; }
            var prjDevs = Rows.Where(o => o.IsDevice).ToList();
            foreach (var prjDev in prjDevs)
            {
                if (!AreEqual(tmpDev, prjDev)) { continue; }
                if (!AreEqualStructure(tmpDev, prjDev)) { continue; }
                return prjDev;
            }
            return null;
        }

        /// <summary>
        /// Resets every row's BusStatus from its counters, clearing earlier highlights and the
        /// selection NotCheck mark. It then marks Equal every project device whose child structure
        /// matches the temporary selection, together with its children. Only the structure is
        /// compared, not the GTIN or Id. With no temporary selection, or with an instance selected,
        /// only the reset happens.
        /// </summary>
        private void HighLightEqualStructureInProject()
        {
            foreach (var projRow in Rows)
            {
                if (projRow.RecDev != null)
                {
                    projRow.BusStatus = RowHelper.GetBusStatus(projRow.RecDev.Cnts);
                }
                if (projRow.RecInst != null)
                {
                    projRow.BusStatus = RowHelper.GetBusStatus(projRow.RecInst.Cnts);
                }
            }
            if (TempRowCurrent == null) { return; }
            var prjDevs = Rows.Where(o => o.IsDevice).ToList();
            foreach (var prjDev in prjDevs)
            {
                if (!AreEqualStructure(TempRowCurrent, prjDev)) { continue; }
                var prjChilds = Rows.Where(o => (!o.IsDevice) && (o.RowKeyPar == prjDev.RowKey)).ToList();
                foreach (var prjChild in prjChilds)
                {
                    prjChild.BusStatus = GenericRow.BusStat.Equal;
                }
                prjDev.BusStatus = GenericRow.BusStat.Equal;
            }
        }

        /// <summary>
        /// Two devices are equal when ListIsEqual holds for both their GTIN lists and their Id
        /// lists. Any null argument, non-device row or missing project record gives false.
        /// </summary>
        private bool AreEqual(TemporaryRow? tmpDev, BaseRow prjDev)
        {
            if (tmpDev == null) { return false; }
            if (prjDev == null) { return false; }
            if (!tmpDev.IsDevice) { return false; }
            if (!prjDev.IsDevice) { return false; }
            if (tmpDev.RecDev.Gtin == null) { return false; }
            if (prjDev.RecDev == null) { return false; }
            //Gtin
            if (!GlobalSpecificAsset.RecordDevice.ListIsEqual(tmpDev.RecDev.Gtin, prjDev.RecDev.Gtin))
            {
                return false;
            }
            if (!GlobalSpecificAsset.RecordDevice.ListIsEqual(tmpDev.RecDev.Id, prjDev.RecDev.Id))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The structures are equal when both devices have the same number of child instances and
        /// each temporary child has a project child with the same index and record type, in any
        /// order. For example, temporary (0 PushButton, 1 Pir) matches project (1 Pir, 0
        /// PushButton) but not (0 PushButton, 1 Lux).
        /// </summary>
        private bool AreEqualStructure(TemporaryRow? tmpDev, BaseRow? prjDev)
        {
            if (tmpDev == null) { return false; }
            if (prjDev == null) { return false; }
            if (!tmpDev.IsDevice) { return false; }
            if (!prjDev.IsDevice) { return false; }
            var tmpChilds = TempRows.Where(o => (!o.IsDevice) && (o.RowKeyPar == tmpDev.RowKey)).ToList();
            var prjChilds = Rows.Where(o => (!o.IsDevice) && (o.RowKeyPar == prjDev.RowKey)).ToList();
            if (tmpChilds.Count != prjChilds.Count)
            {
                return false;
            }
            foreach (var tmpInts in tmpChilds)
            {
                // Project children are compared by ProjectIndex and temporary children by Index.
                var find = prjChilds.FirstOrDefault(o => (o.ProjectIndex == tmpInts.Index) && (o.RecType == tmpInts.RecType));
                if (find == null)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Copies the temporary device record onto the project device. It then updates each project
        /// instance that has a temporary child with the same Index and type. When called from the
        /// manage methods, AreEqualStructure has already ensured these pairs exist.
        /// </summary>
        private void UpdateProjectDevice(TemporaryRow? tmpDev, BaseRow? prjDev)
        {
            if (tmpDev == null) { return; }
            if (prjDev == null) { return; }
            if (!tmpDev.IsDevice) { return; }
            if (!prjDev.IsDevice) { return; }
            var tmpChilds = TempRows.Where(o => (!o.IsDevice) && (o.RowKeyPar == tmpDev.RowKey)).ToList();
            var prjChilds = Rows.Where(o => (!o.IsDevice) && (o.RowKeyPar == prjDev.RowKey)).ToList();
            //Aggiorna i dev
            prjDev.UpdateDevice(tmpDev.RecDev);
            //Per le sole istanze presenti nella struttura aggiorna il record
            foreach (var prjInst in prjChilds)
            {
                var tmpInst = tmpChilds.FirstOrDefault(o => (o.Index == prjInst.Index) && (o.RecType == prjInst.RecType));
                if (tmpInst != null)
                {
                    prjInst.UpdateInstance(tmpInst.RecInst);
                }
            }
        }

        /// <summary>
        /// Removes a temporary device and every temporary instance whose RowKeyPar points to it,
        /// then refreshes visibility. An instance row passed here is ignored.
        /// </summary>
        public void RemoveTemporary(TemporaryRow tmpDev)
        {
            if (tmpDev == null) { return; }
            if (!tmpDev.IsDevice) { return; }
            var childs = TempRows.Where(o => (!o.IsDevice) && (o.RowKeyPar == tmpDev.RowKey)).ToList();
            foreach (var child in childs)
            {
                TempRows.Remove(child);
            }
            TempRows.Remove(tmpDev);
            UpdateTemporaryVisibility();
        }

        /// <summary>
        /// Merges a temporary device into the project by gateway module rather than by GTIN. The
        /// row for the module at DaliSa is updated, or created if missing. Each child instance is
        /// likewise updated through its signal key, or added. The temporary rows themselves are
        /// left in place, and the caller removes them.
        /// </summary>
        public void AddNewDeviceFromTemporary(TemporaryRow tmpDev)
        {
            if (tmpDev == null) { return; }
            if (!tmpDev.IsDevice) { return; }
            var childs = TempRows.Where(o => (!o.IsDevice) && (o.RowKeyPar == tmpDev.RowKey)).ToList();
            if (_vm.GetGw() is not INetDali2 gw) { return; }
            if (gw.CreateDali2DevIfNotExist(tmpDev.DaliSa) is not IGwDev mod) { return; }
            var equalKey = RowHelper.GetKeyDevice(mod);
            var equalRow = Rows.FirstOrDefault(o => o.RowKey == equalKey);
            if (equalRow != null)
            {
                //Aggiorna la riga esistente
                equalRow.UpdateDevice(tmpDev.RecDev);
            }
            else
            {
                equalRow = new DeviceRow(tmpDev.RecDev, mod, this);
                Rows.Add(equalRow);
            }
            foreach (var child in childs)
            {
                // GetOrCreateInstance creates the signal when it is missing, so every child index
                // ends up with a signal even if RowHelper then builds no row for it.
                if (mod.GetOrCreateInstance(child.Index) is not ISignal sig) { continue; }
                var childKey = RowHelper.GetKeyInstance(sig);
                var instRow = Rows.FirstOrDefault(o => o.RowKey == childKey);
                if (instRow != null)
                {
                    instRow.UpdateInstance(child.RecInst);
                }
                else
                {
                    instRow = RowHelper.GetInstanceFromRecord(child.RecInst, sig, this);
                    if (instRow != null)
                    {
                        Rows.Add(instRow);
                    }
                }
            }
        }

        /// <summary>
        /// Prepares a new discovery: project rows are kept but unchecked, and all temporary rows
        /// are discarded, so the next results start from an empty list.
        /// </summary>
        public void InitDiscovery()
        {
            foreach (var row in Rows)
            {
                row.IsChecked = false;
            }
            //Resetta temporany
            TempRows.Clear();
            UpdateTemporaryVisibility();
        }

        /// <summary>
        /// Empties both row lists. Save calls it, and it is the only place here that clears the
        /// project rows.
        /// </summary>
        public void ClearAll()
        {
            Rows.Clear();
            TempRows.Clear();
            UpdateTemporaryVisibility();
        }
        #endregion Temporary

        #region Command

        public DeviceCommand DevCmd
        {
            get { return _devCmd; }
            set
            {
                if (Equals(_devCmd, value)) { return; }
                _devCmd = value;
                OnPropertyChanged(nameof(DevCmd));
            }
        }
        public DeviceRowCommand DevRowCmd
        {
            get { return _devRowCmd; }
            set
            {
                if (Equals(_devRowCmd, value)) { return; }
                _devRowCmd = value;
                OnPropertyChanged(nameof(DevRowCmd));
            }
        }

        public AddDeviceVm FlyOutAddDeviceVm
        {
            get { return _flyOutAddDeviceVm; }
            set
            {
                if (Equals(_flyOutAddDeviceVm, value)) { return; }
                _flyOutAddDeviceVm = value;
                OnPropertyChanged(nameof(FlyOutAddDeviceVm));
            }
        }
        public AddInstanceVm FlyOutAddInstanceVm
        {
            get { return _flyOutAddInstanceVm; }
            set
            {
                if (Equals(_flyOutAddInstanceVm, value)) { return; }
                _flyOutAddInstanceVm = value;
                OnPropertyChanged(nameof(FlyOutAddInstanceVm));
            }
        }

        /// <summary>
        /// The cmd argument is the RowKey of the row to delete. After the user confirms, a device
        /// row with a module has its child instances removed first. Then the module is removed from
        /// the Pivm, the gateway and ModuleHelper, and finally the row. Any other row is removed as
        /// a single instance.
        /// </summary>
        public void DeviceRowCmdExecute(string cmd)
        {
            if (_vm.GetGw() is not INetDali2 gw) { return; }
            var row = Rows.FirstOrDefault(o => o.RowKey == cmd);
            if (row == null) { return; }
            var messageKey = row.IsDevice ? Keys.Dali2.Msg.DeleteDevice : Keys.Dali2.Msg.DeleteInstance;
            if (WorkSpace.Dialog.ShowDialogWarning(messageKey, Model.WorkSpace.Dialog.DialogChoices.OkCancel) != true) { return; }
            if (row.IsDevice && (row.Mod != null))
            {
                var childs = Rows.Where(o => (!o.IsDevice) && (o.RowKeyPar == row.RowKey)).ToList();
                foreach (var child in childs)
                {
                    RemoveInstance(child);
                }
                _vm.Pivm.RemoveModuleById(row.Mod.UId);
                gw.RemoveDevice(row.Mod);
                ModuleHelper.RemoveModule(row.Mod);
                Rows.Remove(row);
                return;
            }
            RemoveInstance(row);
        }

        /// <summary>
        /// Unregisters the signal from the Pivm and from its provider, then drops the row. Rows
        /// without a signal are left untouched.
        /// </summary>
        private void RemoveInstance(BaseRow? row)
        {
            if (row == null) { return; }
            if (row.Sig == null) { return; }
            _vm.Pivm.RemoveSignalId(row.Sig.UId);
            ModuleHelper.RemoveSignalFromProvider(row.Sig);
            Rows.Remove(row);
        }

        /// <summary>
        /// Dispatches the temporary panel commands by name. Empty or unknown names do nothing.
        /// DeleteAll discards only the temporary rows.
        /// </summary>
        public void PanelCmdExecute(string cmd)
        {
            if (string.IsNullOrEmpty(cmd)) { return; }
            switch (cmd)
            {
                case "HighlightSame":
                    HighLightEqualStructureInProject();
                    break;
                case "UpdateSelected":
                    UpdateSelected();
                    break;
                case "AddSelectedAsNew":
                    AddSelectedAsNew();
                    break;
                case "DeleteAll":
                    TempRows.Clear();
                    UpdateTemporaryVisibility();
                    break;
            }
        }

        /// <summary>
        /// Passes commands through to the parent view model, for callers that hold this view model,
        /// such as the fly-out view models constructed with it.
        /// </summary>
        public void ActivateTaskCmds(IList<CmdsTaskItem> taskToDo)
        {
            _vm.ActivateTaskCmds(taskToDo);
        }

        public IModule GetGw()
        {
            return _vm.GetGw();
        }

        /// <summary>
        /// Returns the GTIN of the first DeviceRow matching both GwSin and DaliSa, or 0 when there
        /// is no such row or it has no device record.
        /// </summary>
        public ulong GetGtin(int gwSin, int sa)
        {
            var row = Rows.FirstOrDefault(o => o.IsDevice && (o.GwSin == gwSin) && (o.DaliSa == sa));
            if ((row is DeviceRow) && (row.RecDev != null))
            {
                return row.RecDev.GetGtin();
            }
            return 0;
        }

        /// <summary>
        /// IsChecked is nullable, and only an explicit true counts as selected.
        /// </summary>
        public bool GetDeviceIsSelected()
        {
            return Rows.Any(o => o.IsChecked.HasValue && o.IsChecked.Value);
        }

        /// <summary>
        /// Applies cmd to every checked device row through its child rows, found by RowKeyPar.
        /// DeviceBestSettings and DeviceUndo act only on the rows. Read, write and reset build
        /// tasks, which are handed to the parent in one call, and only when at least one was
        /// produced.
        /// </summary>
        public void CommanSelectedExecute(string cmd)
        {
            if (string.IsNullOrEmpty(cmd)) { return; }
            var rows = Rows.Where(o => o.IsDevice && (o.IsChecked.HasValue && o.IsChecked.Value)).ToList();
            if (!rows.Any()) { return; }
            IList<CmdsTaskItem> taskToDo = new List<CmdsTaskItem>();
            switch (cmd)
            {
                case "DeviceBestSettings":
                    foreach (var row in rows)
                    {
                        var childs = Rows.Where(o => o.RowKeyPar == row.RowKey).ToList();
                        foreach (var child in childs)
                        {
                            child.InstanceBestSettings();
                        }
                    }
                    break;

                case "DeviceRead":
                    foreach (var row in rows)
                    {
                        // Adds one ReadDevs task per selected device, addressed with the gateway's
                        // GetSinInt and the device's DaliSa. The fields are set after Add, on the
                        // same object that is in the list.
                        var task = new CmdsTaskItem(_vm.GetGw().GetSinInt(), "");
                        taskToDo.Add(task);
                        task.DevSa = row.DaliSa;
                        task.Typ = "ReadDevs";
                    }
                    break;
                case "DeviceWrite":
                    foreach (var row in rows)
                    {
                        var childs = Rows.Where(o => o.RowKeyPar == row.RowKey).ToList();
                        foreach (var child in childs)
                        {
                            // Only write tasks that carry at least one command are queued, so
                            // unchanged instances send nothing.
                            CmdsTaskItem? taskChild = child.GetWriteTask();
                            if (taskChild != null)
                            {
                                if (taskChild.Cmds.Any())
                                {
                                    taskToDo.Add(taskChild);
                                }
                            }
                        }
                    }
                    break;
                case "DeviceReset":
                    foreach (var row in rows)
                    {
                        var childs = Rows.Where(o => o.RowKeyPar == row.RowKey).ToList();
                        foreach (var child in childs)
                        {
                            CmdsTaskItem taskChild = child.GetResetTask();
                            if (taskChild != null) { taskToDo.Add(taskChild); }
                        }
                    }
                    break;
                case "DeviceUndo":
                    foreach (var row in rows)
                    {
                        var childs = Rows.Where(o => o.RowKeyPar == row.RowKey).ToList();
                        foreach (var child in childs)
                        {
                            child.UndoChanges();
                        }
                    }
                    break;
            }
            if (taskToDo.Any())
            {
                _vm.ActivateTaskCmds(taskToDo);
            }
        }
        #endregion Command

        #region FlyOut Panel
        public void CloseOtherFlyOutPanel(FlyOutBaseViewModel openFlyOut)
        {
            _vm.CloseOtherFlyOutPanel(openFlyOut);
        }
        #endregion FlyOut Panel

        #region Images
        /// <summary>
        /// Images are loaded again through ObjManager on every read. No instance is cached here.
        /// </summary>
        public ImageSource CmdImage
        {
            get { return ObjManager.LoadImage("Command/SendToController.svg"); }
        }

        public ImageSource ChangedImage
        {
            get { return ObjManager.LoadImage("ModuleManager/Dali/Modified.svg"); }
        }

        public ImageSource UndoImage
        {
            get { return ObjManager.LoadImage("ModuleManager/Dali/DaliT8Undo.svg"); }
        }

        public string ChangedTxt
        {
            get { return Keys.Dali2.Msg.ChangedDevice; }
        }

        /// <summary>
        /// Brush pairs for the row states: normal, conflict, disconnected, selected and equal. Each
        /// brush is looked up in the custom colour table on every read.
        /// </summary>
        public SolidColorBrush ColorNormalBackground => Images.CustomColor.GetColor(nameof(Images.CustomColor.Colors.CalmetoWhite));

        public SolidColorBrush ColorNormalForeground => Images.CustomColor.GetColor(nameof(Images.CustomColor.Colors.CalmetoBlack));

        public SolidColorBrush ColorConflictBackground => Images.CustomColor.GetColor(nameof(Images.CustomColor.Colors.CalmetoOrange));

        public SolidColorBrush ColorConflictForeground => Images.CustomColor.GetColor(nameof(Images.CustomColor.Colors.CalmetoWhite));

        public SolidColorBrush ColorDisconectedBackground => Images.CustomColor.GetColor(nameof(Images.CustomColor.Colors.CalmetoRed));

        public SolidColorBrush ColorDisconectedForeground => Images.CustomColor.GetColor(nameof(Images.CustomColor.Colors.CalmetoWhite));

        public SolidColorBrush ColorSelectedBackground => Images.CustomColor.GetColor(nameof(Images.CustomColor.Colors.CalmetoGrey2));

        public SolidColorBrush ColorSelectedForeground => Images.CustomColor.GetColor(nameof(Images.CustomColor.Colors.CalmetoBlack));

        public SolidColorBrush ColorEqualBackground => Images.CustomColor.GetColor(nameof(Images.CustomColor.Colors.CalmetoGreen));

        public SolidColorBrush ColorEqualForeground => Images.CustomColor.GetColor(nameof(Images.CustomColor.Colors.CalmetoBlack));
        #endregion Images

        #region FieldHeaders
        public string GtinHeader
        {
            get { return _gtinHeader; }
            set
            {
                if (string.Equals(_gtinHeader, value, StringComparison.Ordinal)) { return; }
                _gtinHeader = value;
                OnPropertyChanged(nameof(GtinHeader));
            }
        }
        public string FwHeader
        {
            get { return _fwHeader; }
            set
            {
                if (string.Equals(_fwHeader, value, StringComparison.Ordinal)) { return; }
                _fwHeader = value;
                OnPropertyChanged(nameof(FwHeader));
            }
        }
        public string IdHeader
        {
            get { return _idHeader; }
            set
            {
                if (string.Equals(_idHeader, value, StringComparison.Ordinal)) { return; }
                _idHeader = value;
                OnPropertyChanged(nameof(IdHeader));
            }
        }
        public string HwHeader
        {
            get { return _hwHeader; }
            set
            {
                if (string.Equals(_hwHeader, value, StringComparison.Ordinal)) { return; }
                _hwHeader = value;
                OnPropertyChanged(nameof(HwHeader));
            }
        }
        public string StdHeader
        {
            get { return _stdHeader; }
            set
            {
                if (string.Equals(_stdHeader, value, StringComparison.Ordinal)) { return; }
                _stdHeader = value;
                OnPropertyChanged(nameof(StdHeader));
            }
        }
        public string CtrlHeader
        {
            get { return _ctrlHeader; }
            set
            {
                if (string.Equals(_ctrlHeader, value, StringComparison.Ordinal)) { return; }
                _ctrlHeader = value;
                OnPropertyChanged(nameof(CtrlHeader));
            }
        }
        public string GtinTooltip
        {
            get { return _gtinTooltip; }
            set
            {
                if (string.Equals(_gtinTooltip, value, StringComparison.Ordinal)) { return; }
                _gtinTooltip = value;
                OnPropertyChanged(nameof(GtinTooltip));
            }
        }
        public string FwTooltip
        {
            get { return _fwTooltip; }
            set
            {
                if (string.Equals(_fwTooltip, value, StringComparison.Ordinal)) { return; }
                _fwTooltip = value;
                OnPropertyChanged(nameof(FwTooltip));
            }
        }
        public string IdTooltip
        {
            get { return _idTooltip; }
            set
            {
                if (string.Equals(_idTooltip, value, StringComparison.Ordinal)) { return; }
                _idTooltip = value;
                OnPropertyChanged(nameof(IdTooltip));
            }
        }
        public string HwTooltip
        {
            get { return _hwTooltip; }
            set
            {
                if (string.Equals(_hwTooltip, value, StringComparison.Ordinal)) { return; }
                _hwTooltip = value;
                OnPropertyChanged(nameof(HwTooltip));
            }
        }
        public string StdTooltip
        {
            get { return _stdTooltip; }
            set
            {
                if (string.Equals(_stdTooltip, value, StringComparison.Ordinal)) { return; }
                _stdTooltip = value;
                OnPropertyChanged(nameof(StdTooltip));
            }
        }
        public string CtrlTooltip
        {
            get { return _ctrlTooltip; }
            set
            {
                if (string.Equals(_ctrlTooltip, value, StringComparison.Ordinal)) { return; }
                _ctrlTooltip = value;
                OnPropertyChanged(nameof(CtrlTooltip));
            }
        }
        #endregion FieldHeaders

        #region Internal Instance
        /// <summary>
        /// Shortcuts to the shared WorkSpace and ObjectTypeManager instances. The workspace shows
        /// the confirmation dialogs before an update or a delete.
        /// </summary>
        private FENTATIA.Model.WorkSpace.WorkSpace WorkSpace => FENTATIA.Model.WorkSpace.WorkSpace.Instance;
        private IObjectTypeManager ObjManager => ObjectTypeManager.Instance;
        #endregion Internal Instance

        #endregion Properties
    }
}
