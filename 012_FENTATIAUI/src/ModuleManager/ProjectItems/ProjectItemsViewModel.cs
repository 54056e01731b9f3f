using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.Xpf.Core;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Locations;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Modules.Net;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Project;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.MainPanel;
using FENTATIA.UI.MainView;
using FENTATIA.UI.ModuleManager.ProjectItems.FlyOut.Address;
using FENTATIA.UI.ModuleManager.ProjectItems.FlyOut.LogSettings;
using FENTATIA.UI.ModuleManager.ProjectItems.FlyOut.Paste;
using FENTATIA.UI.PanelEditors.Global;
using FENTATIA.UI.Windows.ModuleUpdate;
using FENTATIA.ObjectModel.OptionModels.Modules.ModbusDct;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.ModuleManager.ProjectItems
{
    /// <summary>
    /// Rows of the module manager's tree: locations, subnets (submasters), modules, their groups
    /// and signals. Edits are made on the elements with undo disabled; SaveLocations/SaveModules
    /// keep them (new elements are made permanent and inserted, removed ones deleted) and
    /// UndoLocations/UndoModules restore the undo point and drop what was added.
    /// </summary>
    public class ProjectItemsViewModel : BaseViewModel
    {
        private readonly MainViewViewModel _mwvm;
        private readonly MainPanelViewModel _mpvm;

        public ProjectItemsViewModel(ModuleManagerViewModel mmvm, MainViewViewModel mwvm, MainPanelViewModel mpvm)
        {
            MmVm = mmvm;
            _mwvm = mwvm;
            _mpvm = mpvm;
            FlyOutClone = AddFlyOut(new FlyOutPasteViewModel(this, true));
            FlyOutPaste = AddFlyOut(new FlyOutPasteViewModel(this, false));
            FlyOutLogSettings = AddFlyOut(new FlyOutLogSettingsViewModel(this));
            FlyOutAddress = AddFlyOut(new FlyOutAddressViewModel(this));
        }

        public ModuleManagerViewModel MmVm { get; }

        private T AddFlyOut<T>(T fly) where T : MainPanel.Components.FlyOutBase.FlyOutBaseViewModel
        {
            MmVm?.FlyOutAddToList(fly);
            return fly;
        }

        #region Properties

        public FlyOutPasteViewModel FlyOutClone { get; }
        public FlyOutPasteViewModel FlyOutPaste { get; }
        public FlyOutLogSettingsViewModel FlyOutLogSettings { get; }
        public FlyOutAddressViewModel FlyOutAddress { get; }

        /// <summary>
        /// Every row of the tree; the view shows it as a tree through RowId and ParModId.
        /// </summary>
        public AsyncObservableCollection<ProjectItem> ModuleList { get; } = new AsyncObservableCollection<ProjectItem>();

        /// <summary>
        /// Rows created but not yet shown; AddNewItemsToView moves them into ModuleList.
        /// </summary>
        public HashSet<ProjectItem> NewItems { get; set; } = new HashSet<ProjectItem>();

        private ProjectItem _currentItem;
        /// <summary>
        /// The selected row. Its location (or the location it lies in) becomes SelectedLocation,
        /// and its editor is built while the details panel is active.
        /// </summary>
        public ProjectItem CurrentItem
        {
            get => _currentItem;
            set
            {
                if (Equals(_currentItem, value)) return;
                _currentItem?.Editor?.GetViewModel().Save();
                _currentItem = value;
                OnPropertyChanged(nameof(CurrentItem));
                SelectedLocation = _currentItem == null ? null
                    : _currentItem.IsLocation ? _currentItem
                    : ModuleList.FirstOrDefault(o => o.IsLocation && o.RowId == _currentItem.ParLocId) ?? SelectedLocation;
                if (PanelDetailsIsActive) CreateEditorForCurrentItem();
                UpdateCommandVisibility();
            }
        }

        private ProjectItem _selectedLocation;
        public ProjectItem SelectedLocation
        {
            get => _selectedLocation;
            set { if (Equals(_selectedLocation, value)) return; _selectedLocation = value; OnPropertyChanged(nameof(SelectedLocation)); }
        }

        private ProjectItem _rowCopied;
        /// <summary>
        /// The row whose properties the paste fly-out copies; it is marked with IsRowCopied 1.
        /// </summary>
        public ProjectItem RowCopied
        {
            get => _rowCopied;
            set
            {
                if (Equals(_rowCopied, value)) return;
                if (_rowCopied != null) _rowCopied.IsRowCopied = 0;
                _rowCopied = value;
                if (_rowCopied != null) _rowCopied.IsRowCopied = 1;
                OnPropertyChanged(nameof(RowCopied));
            }
        }

        private bool _isWorking;
        public bool IsWorking
        {
            get => _isWorking;
            set { if (_isWorking == value) return; _isWorking = value; OnPropertyChanged(nameof(IsWorking)); }
        }

        private bool _panelDetailsIsActive;
        public bool PanelDetailsIsActive
        {
            get => _panelDetailsIsActive;
            set { if (_panelDetailsIsActive == value) return; _panelDetailsIsActive = value; OnPropertyChanged(nameof(PanelDetailsIsActive)); }
        }

        private IGlobalEditorPanel _panelDetails;
        /// <summary>
        /// The editor of the current row, shown in the details panel.
        /// </summary>
        public IGlobalEditorPanel PanelDetails
        {
            get => _panelDetails;
            set { if (Equals(_panelDetails, value)) return; _panelDetails = value; OnPropertyChanged(nameof(PanelDetails)); }
        }

        private bool _cmdEnableDelete;
        /// <summary>
        /// Delete is offered while at least one module or location row is checked.
        /// </summary>
        public bool CmdEnableDelete
        {
            get => _cmdEnableDelete;
            set { if (_cmdEnableDelete == value) return; _cmdEnableDelete = value; OnPropertyChanged(nameof(CmdEnableDelete)); }
        }

        private string _progressText = string.Empty;
        public string ProgressText
        {
            get => _progressText;
            set { if (_progressText == value) return; _progressText = value; OnPropertyChanged(nameof(ProgressText)); }
        }

        private int _progressTotal;
        public int ProgressTotal
        {
            get => _progressTotal;
            set { if (_progressTotal == value) return; _progressTotal = value; OnPropertyChanged(nameof(ProgressTotal)); }
        }

        private int _progressValue;
        public int ProgressValue
        {
            get => _progressValue;
            set { if (_progressValue == value) return; _progressValue = value; OnPropertyChanged(nameof(ProgressValue)); }
        }

        #endregion

        #region Progress

        public void SetProgressBarTotal(string text, int total, int value)
        {
            ProgressText = text;
            ProgressTotal = total;
            ProgressValue = value;
        }

        public void IncProgressBar()
        {
            if (ProgressValue < ProgressTotal) ProgressValue++;
        }

        #endregion

        #region Load

        /// <summary>
        /// Builds the rows from the project: locations first, then each subnet with its modules,
        /// groups and signals. Undo is disabled on every element a row is made for.
        /// </summary>
        public void AddModuleFromInstallation()
        {
            ModuleList.IsNotificationEnabled = false;
            ModuleList.Clear();
            NewItems.Clear();
            var rows = new List<ProjectItem>();
            foreach (var loc in Project.GetAllLocations().OrderBy(o => o.ToolElement?.ProjectTreeOrder ?? o.UId))
                rows.Add(new ProjectItem(loc, this));
            var subnets = Project.GetAllNetworks().OfType<INet>().ToList();
            foreach (var sub in subnets)
                rows.Add(new ProjectItem(sub, this));
            foreach (var mod in Project.GetAllModules().Where(o => !(o is INet)))
            {
                var sub = subnets.FirstOrDefault(o => o.UId == mod.ParentMod?.UId) ?? subnets.FirstOrDefault(o => o.UId == mod.Provider?.UId);
                if (sub == null) continue;
                rows.Add(new ProjectItem(mod, sub, this));
                rows.AddRange(CreateContentRows(mod));
            }
            ModuleList.AddRange(rows);
            ModuleList.IsNotificationEnabled = true;
            UpdateAllPaths();
            UpdateFilterCriteria();
        }

        /// <summary>
        /// Rows for the groups and signals of a module (nested groups included).
        /// </summary>
        private List<ProjectItem> CreateContentRows(IModule mod)
        {
            var rows = new List<ProjectItem>();
            void AddProvider(ISignalProvider prov)
            {
                foreach (var grp in prov.GroupList.Values)
                {
                    rows.Add(new ProjectItem(grp, prov, mod, this));
                    AddProvider(grp);
                }
                foreach (var sig in prov.SignalList.Values)
                    rows.Add(new ProjectItem(sig, prov, this));
            }
            AddProvider(mod);
            return rows;
        }

        /// <summary>
        /// Queues the group and signal rows of a new module in NewItems.
        /// </summary>
        public void AddModuleContent(IModule mod)
        {
            if (mod == null) return;
            foreach (var row in CreateContentRows(mod))
                NewItems.Add(row);
        }

        /// <summary>
        /// Shows the queued rows. With selectLast the last module queued becomes the current row.
        /// </summary>
        public void AddNewItemsToView(bool selectLast = true)
        {
            var rows = NewItems.Where(o => !ModuleList.Contains(o)).ToList();
            NewItems.Clear();
            if (rows.Count == 0) return;
            Application.Current.InvokeIfNotNullAndRequired(() =>
            {
                ModuleList.AddRange(rows);
                UpdateAllPaths();
                UpdateFilterCriteria();
                if (selectLast)
                {
                    var last = rows.LastOrDefault(o => o.IsModule);
                    if (last != null) CurrentItem = last;
                }
            });
        }

        #endregion

        #region Locations

        /// <summary>
        /// A new module needs a location: the selected one, or else the first root location;
        /// false when the project has none.
        /// </summary>
        public bool CheckLocationIsSelected()
        {
            if (SelectedLocation != null && SelectedLocation.IsLocation) return true;
            SelectedLocation = ModuleList.FirstOrDefault(o => o.IsLocation && o.ParModId == o.RowId);
            return SelectedLocation != null;
        }

        /// <summary>
        /// Selects the location of a "/"-separated path, creating the locations that are missing
        /// below the existing ones.
        /// </summary>
        public void CreateLocationPath(string path)
        {
            if (string.IsNullOrWhiteSpace(path)) return;
            ProjectItem parent = null;
            foreach (var name in path.Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries).Select(o => o.Trim()))
            {
                var parentId = parent?.RowId;
                var row = ModuleList.FirstOrDefault(o => o.IsLocation && o.Name == name
                    && (parentId == null ? o.ParModId == o.RowId : o.ParModId == parentId && o.RowId != parentId));
                if (row == null)
                {
                    var loc = FactoryMain.GetLocation(null, parent?.Location);
                    Project.Insert(loc);
                    row = new ProjectItem(loc, this) { Name = name };
                    ModuleList.Add(row);
                }
                parent = row;
            }
            SelectedLocation = parent;
            UpdateAllPaths();
        }

        /// <summary>
        /// Rebuilds each row's path from the names of the locations above it.
        /// </summary>
        public void UpdateAllPaths()
        {
            var locations = ModuleList.Where(o => o.IsLocation).GroupBy(o => o.RowId).ToDictionary(o => o.Key, o => o.First());
            foreach (var row in ModuleList)
            {
                var names = new List<string>();
                var seen = new HashSet<int>();
                var id = row.IsLocation ? row.ParModId : row.ParLocId;
                while (locations.TryGetValue(id, out var loc) && seen.Add(id) && loc != row)
                {
                    names.Insert(0, loc.Name);
                    if (loc.ParModId == loc.RowId) break;
                    id = loc.ParModId;
                }
                row.Path = string.Join("/", names);
            }
        }

        /// <summary>
        /// Keeps the location edits: new locations stay, removed ones are deleted and the undo
        /// point follows the current names and parents.
        /// </summary>
        public void SaveLocations()
        {
            foreach (var row in ModuleList.Where(o => o.IsLocation).ToList())
            {
                if (row.ToBeRemoved)
                {
                    FactoryMain.RemoveLocation(row.Location);
                    continue;
                }
                row.Element.DisableUndo = false;
                row.Element.ParentLoc = row.Element.ParentLoc;
                row.Element.Name = row.Element.Name;
                row.Element.Note = row.Element.Note;
            }
        }

        /// <summary>
        /// Restores the locations' names and parents from their undo point.
        /// </summary>
        public void UndoLocations()
        {
            foreach (var row in ModuleList.Where(o => o.IsLocation))
                ElementHelper.ApplyUndo(row.Element);
        }

        #endregion

        #region Modules

        /// <summary>
        /// Adds a subnet master of the given part number under the selected (or first) location.
        /// Its row and content are queued in NewItems and returned.
        /// </summary>
        public ProjectItem AddSubnet(string partNumber, bool unique = false, string sin = null)
        {
            if (unique && sin != null && ModuleList.Any(o => o.IsSubmaster && o.SinAsString == sin))
                return ModuleList.First(o => o.IsSubmaster && o.SinAsString == sin);
            if (!CheckLocationIsSelected()) return null;
            if (!((FactoryModule.GetNewModule(partNumber) ?? FactoryModule.GetNewModuleDct(partNumber, temp: true)) is INet net)) return null;
            net.ParentLoc = SelectedLocation.Element;
            var row = new ProjectItem(net, this);
            if (sin != null) row.SinAsString = sin;
            NewItems.Add(row);
            AddModuleContent(net);
            return row;
        }

        /// <summary>
        /// Adds count modules of a part number under the submaster of the current row, at the
        /// selected location. With clone they are placed at the current module's location.
        /// </summary>
        public void AddModuleFromTemplate(string partNumber, int count, bool clone)
        {
            var sub = GetRowParentSubmaster(CurrentItem) ?? ModuleList.FirstOrDefault(o => o.IsSubmaster);
            if (sub == null)
            {
                WorkSpace.Dialog.ShowDialogWarning(Keys.Showdlg.WarnSelectSubmaster.Localize());
                return;
            }
            if (!CheckLocationIsSelected()) return;
            var source = clone ? CurrentItem : null;
            for (var i = 0; i < count; i++)
            {
                var mod = FactoryModule.GetNewModule(partNumber) ?? FactoryModule.GetNewModuleDct(partNumber, temp: true);
                if (mod == null) return;
                mod.ParentMod = sub.Module;
                mod.Provider = sub.Module;
                mod.ParentLoc = (source?.Module?.ParentLoc) ?? SelectedLocation.Element;
                NewItems.Add(new ProjectItem(mod, sub.Module, this));
                AddModuleContent(mod);
            }
            AddNewItemsToView();
        }

        /// <summary>
        /// The submaster row above a row (the row itself when it is one).
        /// </summary>
        public ProjectItem GetRowParentSubmaster(ProjectItem row)
        {
            var seen = new HashSet<ProjectItem>();
            while (row != null && seen.Add(row))
            {
                if (row.IsSubmaster) return row;
                if (row.IsLocation) return null;
                var parentId = row.IsSignal || row.IsGroup ? row.ParProvId : row.ParModId;
                row = ModuleList.FirstOrDefault(o => o.RowId == parentId && (o.IsModule || o.IsGroup));
            }
            return null;
        }

        public ProjectItem GetModule(int id) => ModuleList.FirstOrDefault(o => o.IsModule && o.RowId == id);

        public string GetModuleCustomName(int id) => GetModule(id)?.Name ?? string.Empty;

        public int GetModuleNumberWithSin(string sin) => ModuleList.Count(o => o.IsModule && o.SinAsString == sin);

        /// <summary>
        /// Subnets in use, the RS485 and TCP/IP DCT masters left out (they take no slot).
        /// </summary>
        public int GetSlotused() => ModuleList.Count(o => o.IsSubmaster && o.Module.GetPartNumber() != "RS485COM1MASTER"
            && o.Module.GetPartNumber() != "RS485COM2MASTER" && o.Module.GetPartNumber() != "TCPIPMASTERDCT");

        /// <summary>
        /// A module row dropped on another module moves under that module's submaster and
        /// location, before or after it in the network order.
        /// </summary>
        public void MoveItemByDragAndDrop(ProjectItem item, ProjectItem target, DropPosition position)
        {
            if (item == null || target == null || !item.IsModule || !target.IsModule || item == target || item.IsSubmaster) return;
            var sub = GetRowParentSubmaster(target);
            if (sub == null) return;
            item.Module.ParentMod = sub.Module;
            item.Module.Provider = sub.Module;
            item.Module.ParentLoc = target.Module.ParentLoc;
            item.ParModId = sub.RowId;
            item.ParProvId = sub.RowId;
            item.ParLocId = target.ParLocId;
            var order = target.ModuleNetworkOrder + (position == DropPosition.Before ? -1 : 1);
            item.ModuleNetworkOrder = order;
            if (item.Module.ToolElement != null) item.Module.ToolElement.ModuleNetworkOrder = order;
            UpdateAllPaths();
            ModuleList.RefreshBoundData();
        }

        /// <summary>
        /// Keeps the module edits: removed modules are deleted, new ones made permanent and
        /// inserted, and the undo point of the others follows their current values.
        /// </summary>
        public void SaveModules()
        {
            var rows = ModuleList.Where(o => o.IsModule).ToList();
            SetProgressBarTotal(string.Empty, rows.Count, 0);
            foreach (var row in rows)
            {
                IncProgressBar();
                if (row.ToBeRemoved)
                {
                    ModuleHelper.RemoveModule(row.Module);
                    continue;
                }
                if (row.Module.UId < 0)
                {
                    ModuleHelper.ConvertTemporary(row.Module);
                    Project.Insert(row.Module);
                }
            }
            foreach (var row in ModuleList.Where(o => !o.IsLocation && !o.ToBeRemoved && o.Element != null))
            {
                row.Element.DisableUndo = false;
                row.Element.ParentLoc = row.Element.ParentLoc;
                row.Element.ParentMod = row.Element.ParentMod;
                row.Element.Provider = row.Element.Provider;
                row.Element.Name = row.Element.Name;
                row.Element.Note = row.Element.Note;
            }
        }

        /// <summary>
        /// Drops the modules added in this session and restores the others from their undo point
        /// and their panel's snapshot.
        /// </summary>
        public void UndoModules()
        {
            foreach (var row in ModuleList.Where(o => !o.IsLocation && o.Element != null))
            {
                if (row.IsModule && row.Module.UId < 0)
                {
                    row.Module.Dispose();
                    continue;
                }
                // A module whose panel was opened in this session gets its option values back
                // from the snapshot the panel took.
                if (row.IsModule) row.Editor?.GetViewModel().Save(true);
                ElementHelper.ApplyUndo(row.Element);
            }
        }

        public void RemoveModuleById(int id)
        {
            var row = GetModule(id);
            if (row == null) return;
            foreach (var child in ModuleList.Where(o => !o.IsModule && o.ParProvId == id).ToList())
                ModuleList.Remove(child);
            ModuleList.Remove(row);
        }

        public void RemoveSignalId(int id)
        {
            var row = ModuleList.FirstOrDefault(o => o.IsSignal && o.RowId == id);
            if (row != null) ModuleList.Remove(row);
        }

        /// <summary>
        /// Removes the row of the module that provides the signal (a DALI-2 gear).
        /// </summary>
        public void RemoveModuleFromSignalId(int id)
        {
            var row = ModuleList.FirstOrDefault(o => o.IsSignal && o.RowId == id);
            if (row == null) return;
            RemoveModuleById(row.ParProvId);
            ModuleList.Remove(row);
        }

        /// <summary>
        /// Closing: the rows are dropped and the editor released.
        /// </summary>
        public void Close()
        {
            Application.Current.InvokeIfNotNullAndRequired(() =>
            {
                PanelDetails = null;
                _currentItem = null;
                RowCopied = null;
                SelectedLocation = null;
                ModuleList.Clear();
                ModuleList.IsNotificationEnabled = true;
                NewItems.Clear();
            });
        }

        #endregion

        #region Editor

        /// <summary>
        /// Builds the editor of the current row: a module's global property or a signal's
        /// property. Other rows have no editor.
        /// </summary>
        public void CreateEditorForCurrentItem()
        {
            var row = CurrentItem;
            if (row == null || row.IsLocation || row.IsGroup) { PanelDetails = null; return; }
            if (row.Editor == null)
            {
                row.Editor = row.IsSignal
                    ? GlobalPanelEditorHelper.GetEditor(row.Signal, mvm: MmVm)
                    : GlobalPanelEditorHelper.GetEditor(row.Module, row.Module.GetGlobalProperty(), mvm: MmVm);
            }
            row.Editor?.GetViewModel().Reload();
            PanelDetails = row.Editor;
        }

        /// <summary>
        /// An editor changed an element: its row reads the element again; a name, when given,
        /// is the element's new name.
        /// </summary>
        public void PanelEditorDataChanged(int id, string name)
        {
            var row = ModuleList.FirstOrDefault(o => o.RowId == id && !o.IsLocation);
            if (row == null) return;
            if (name != null) row.Name = name;
            RowHelper.Refresh(row, this);
        }

        /// <summary>
        /// The checked modules and locations are hidden and marked to be removed; saving the
        /// manager deletes them, returning without saving keeps them.
        /// </summary>
        public void RemoveCheckedRows()
        {
            foreach (var row in ModuleList.Where(o => (o.IsModule || o.IsLocation) && o.GetCheckedTrue()))
            {
                row.ToBeRemoved = true;
                row.IsVisible = false;
            }
            UpdateFilterCriteria();
        }

        /// <summary>
        /// Commands of the rows follow the checked rows.
        /// </summary>
        public void UpdateCommandVisibility()
        {
            CmdEnableDelete = ModuleList.Any(o => (o.IsModule || o.IsLocation) && o.GetCheckedTrue());
            if (FlyOutPaste.IsOpen) FlyOutPaste.UpdateVisibility();
            if (FlyOutClone.IsOpen) FlyOutClone.UpdateVisibility();
        }

        /// <summary>
        /// Signals of a disabled group, and signals whose phase the group does not use, are
        /// hidden; the others follow their element's visibility.
        /// </summary>
        public void UpdateSignalVisibilityAccordingGroupEnableStatus(ProjectItem row)
        {
            if (row == null || !row.IsGroup) return;
            foreach (var sig in ModuleList.Where(o => o.IsSignal && o.ParModId == row.RowId))
            {
                var phaseOk = row.SelectedPhase <= 0 || sig.SelectedPhase <= 0 || sig.SelectedPhase == row.SelectedPhase;
                sig.IsVisible = row.GroupEnable && phaseOk && sig.Element.Visibility == Visibilities.Visible;
            }
            UpdateFilterCriteria();
        }

        /// <summary>
        /// The tree hides rows whose IsVisible is false; the view is told to filter again.
        /// </summary>
        public void UpdateFilterCriteria()
        {
            ModuleList.RefreshBoundData();
        }

        #endregion

        #region DALI and drivers

        /// <summary>
        /// A DALI-2 gateway's devices and gears changed: its content rows are rebuilt.
        /// </summary>
        public void UpdateGwDali2(IModule gw)
        {
            if (gw == null) return;
            var ids = new HashSet<int>(ModuleList.Where(o => o.IsModule && o.ParModId == gw.UId && o.RowId != gw.UId).Select(o => o.RowId));
            foreach (var row in ModuleList.Where(o => (o.IsModule && ids.Contains(o.RowId)) || (!o.IsModule && !o.IsLocation && (o.ParProvId == gw.UId || ids.Contains(o.ParProvId)))).ToList())
                ModuleList.Remove(row);
            var rows = new List<ProjectItem>(CreateContentRows(gw));
            foreach (var mod in Project.GetAllModules().Where(o => o.ParentMod?.UId == gw.UId && o.UId != gw.UId))
            {
                rows.Add(new ProjectItem(mod, gw, this));
                rows.AddRange(CreateContentRows(mod));
            }
            ModuleList.AddRange(rows);
        }

        /// <summary>
        /// The DALI-2 groups of each gateway are rebuilt from its gears (the project does it).
        /// </summary>
        public void RegenerateDali2Groups()
        {
            Project.BuildGwDali();
        }

        /// <summary>
        /// Smart light functions read their DALI-2 gears again.
        /// </summary>
        public void UpdateDali2GearsInFxSmartLight()
        {
            foreach (var fun in Project.GetAllFunctions())
                Project.AddToBeRefreshed(fun.UId);
        }

        /// <summary>
        /// A DALI T8 control gear was renamed in its editor: its signal row takes the name.
        /// </summary>
        public void UpdateDaliT8ControlGearRow(ISignal signal, string name)
        {
            var row = ModuleList.FirstOrDefault(o => o.IsSignal && o.RowId == signal?.UId);
            if (row != null && name != null) row.Name = name;
        }

        /// <summary>
        /// The module takes another device of its driver (the module update window): its driver
        /// reference and the driver fields of its panel follow the device, and the differences the
        /// user ticked are applied: the serial frame and timing options of the new driver, a group's
        /// name, a signal's label (its name) or unit. An unknown device changes nothing.
        /// </summary>
        public bool UpdateModuleDriver(IModule module, string deviceKeyHash, IList<RowModuleCompare> changes)
        {
            var device = FENTATIA.Model.ModbusDrivers.ModbusDrivers.Instance.GetDevices().Values.FirstOrDefault(o => o.DeviceKeyHash == deviceKeyHash);
            var driver = device?.DriverInfo?.DriverItem;
            if (module == null || driver == null) return false;

            module.UpdateMeter(device);
            var com = module.GetGlobalProperty() as ModbusComSettings;
            if (com != null)
            {
                com.DriverName.Value = driver.Name;
                com.DriverId.Value = driver.IdDriver.ToString();
                com.DriverVersion.Value = driver.Version;
                com.DeviceName.Value = device.Device.Name;
                com.DeviceId.Value = device.Device.IdDrvConfig.ToString();
            }

            foreach (var change in changes ?? new List<RowModuleCompare>())
            {
                if (change.Type == RowType.Driver && com != null)
                {
                    // A driver option row names the option (the timing asset of the same name).
                    if (change.Identifier == "DriverOpt")
                    {
                        if (com.GetManagedAsset(change.Property) is FENTATIA.Assets.AssetInt opt && int.TryParse(change.Description2, out var val))
                            opt.Value = val;
                        continue;
                    }
                    switch (change.Property)
                    {
                        case "BaudRate": com.Baud.Value = change.Description2; break;
                        case "DataBits": com.DataLenght.Value = change.Description2; break;
                        case "Parity": com.Parity.Value = change.Description2; break;
                        case "StopBit": com.StopBit.Value = change.Description2; break;
                    }
                    continue;
                }

                var group = module.GroupListFull.FirstOrDefault(o => o.GetGroupProperty()?.GroupId.Value == change.GroupId);
                if (change.Type != RowType.Variable || group == null) continue;
                IElement element = group;
                if (change.Property == "Name")
                    group.Name = change.Description2;
                else
                {
                    var sig = group.SignalList.Values.FirstOrDefault(o => o.GetSignalProperty()?.DctVarName.Value == change.Identifier);
                    if (sig == null) continue;
                    element = sig;
                    if (change.Property == "Label") sig.Name = change.Description2;
                    else if (change.Property == "Unit") sig.GetSignalProperty().LabelUnit.Value = change.Description2;
                }
                var row = ModuleList.FirstOrDefault(o => !o.IsModule && o.RowId == element.UId);
                if (row != null) row.Name = element.Name;
            }

            UpdateDriverStatusInUseInModuleTemplate();
            return true;
        }

        /// <summary>
        /// The templates show which drivers the project's modules use.
        /// </summary>
        public void UpdateDriverStatusInUseInModuleTemplate()
        {
            FENTATIA.Model.ModbusDrivers.ModbusDrivers.Instance.RefreshUsedDriver();
            Application.Current.InvokeIfNotNullAndRequired(() => MmVm.ModuleTemplate.RefreshDriverUsed());
        }

        #endregion

        #region Resources
        private static Project Project => Project.GetInstance();
        private static Model.WorkSpace.WorkSpace WorkSpace => Model.WorkSpace.WorkSpace.Instance;
        #endregion
    }
}
