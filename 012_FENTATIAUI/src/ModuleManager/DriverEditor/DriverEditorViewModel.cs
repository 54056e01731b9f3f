/*
 * Edits one Modbus driver as a flat list of rows (driver, devices, groups, group-control rows and
 * variables) linked by NodeId and ParentId, and turns toolbar commands into save, build, activate,
 * edit and delete actions. Reload must run first: it picks a working DriverInfo (a cached saved
 * instance or a copy of the given one) and builds DriverTree from it, while status checks keep
 * reading the original DriverInfo. Adding, copying and deleting rows changes only DriverTree;
 * deleted rows are queued in _DriverTreeDeletedElement. Save applies that queue to the model,
 * inserts new devices, groups and variables into their parent model objects, and then writes the
 * driver item through ModbusDrivers. Selecting a row drives the detail panel and the enable flags
 * of the add and copy commands.
 */
using DevExpress.Xpf.Grid;
using ResourceLoader.Images;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Threading;
using FENTATIA.DataAccess.DriverEditorEngine.Data;
using FENTATIA.Localization;
using FENTATIA.Model.ModbusDrivers;
using FENTATIA.Model.WorkSpace;
using FENTATIA.Model.WorkSpace.Dialog;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.MainPanel.Components.FlyOutBase;
using FENTATIA.UI.ModuleManager.DriverEditor.Components.AddDevice;
using FENTATIA.UI.ModuleManager.DriverEditor.Components.AddGroup;
using FENTATIA.UI.ModuleManager.DriverEditor.Components.AddVar;
using FENTATIA.UI.ModuleManager.DriverEditor.Components.CopyDrvElement;
using FENTATIA.UI.ModuleManager.DriverEditor.Panels;
using FENTATIA.UI.ModuleManager.ModuleTemplates;
using Keys = FENTATIA.Localization.Keys;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.ModuleManager.DriverEditor
{
    public class DriverEditorViewModel : BaseViewModel
    {
        //FlayOutList
        public IList<FlyOutBaseViewModel> FlyOutViewModelList;
        /// <summary>
        /// Backing fields of the four flyout view models; each is created in the constructor with
        /// this editor passed in, and the Add and Copy methods below close the matching flyout
        /// before doing anything else.
        /// </summary>
        private AddDeviceViewModel flayoutNewDeviceViewModel;
        private AddGroupViewModel flayoutNewGroupViewModel;
        private AddVarViewModel flayoutNewVarViewModel;
        private CopyDrvElementViewModel flayoutCopyDrvElementViewModel;

        /// <summary>
        /// Template list view model; Build, Activate and Edit mirror status changes into it so the
        /// driver tree shown there stays in step with this editor.
        /// </summary>
        private ModuleTemplatesViewModel _mtvm;
        private DriverEditorUc _DriverEditorUc;
        /// <summary>
        /// Rows removed from DriverTree by the Delete command and not yet removed from the driver
        /// model; DeleteDriverChildren empties it when Save runs, and Reload and ClearData discard
        /// it.
        /// </summary>
        private List<DriverEditorRowBase> _DriverTreeDeletedElement;

        /// <summary>
        /// The tree starts empty and the detail panel collapsed; nothing is shown until Reload is
        /// called with a driver.
        /// </summary>
        public DriverEditorViewModel(ModuleManagerViewModel vm, ModuleTemplatesViewModel mtvm)
        {
            _vm = vm;
            _mtvm = mtvm;
            PanelCmd = new PanelCommand(this);
            DriverTree = new AsyncObservableCollection<DriverEditorRowBase>();
            _DriverTreeDeletedElement = new List<DriverEditorRowBase>();

            PanelRowVisibility = Visibility.Collapsed;
            // The open image matches the initial _toggleExpander value of true; the ToggleExpander
            // setter swaps it afterwards.
            ButtonExpanderImage = ImageCache.SvgToImage("Command/AdvancedSettingsOpen.svg",20,20);
            DriverSaveIcon = _saveIconNormal;

            FlayoutNewDeviceViewModel = new AddDeviceViewModel(this);
            FlayoutNewGroupViewModel = new AddGroupViewModel(this);
            FlayoutNewVarViewModel = new AddVarViewModel(this);
            FlayoutCopyDrvElementViewModel = new CopyDrvElementViewModel(this);

            // Collected only so BeforeExit can close every flyout in one loop.
            FlyOutViewModelList = new List<FlyOutBaseViewModel>
            { 
                FlayoutNewDeviceViewModel, 
                FlayoutNewGroupViewModel, 
                FlayoutNewVarViewModel,
                FlayoutCopyDrvElementViewModel
            };
        }

        #region Compunents Properties

        /// <summary>
        /// The setter raises a change only for a different instance, so binding the same flyout
        /// again causes no notification.
        /// </summary>
        public AddDeviceViewModel FlayoutNewDeviceViewModel
        {
            get => flayoutNewDeviceViewModel;
            set
            {
                if (Equals(flayoutNewDeviceViewModel, value))
                    return;

                flayoutNewDeviceViewModel = value;
                OnPropertyChanged();
            }
        }
        public AddGroupViewModel FlayoutNewGroupViewModel
        {
            get => flayoutNewGroupViewModel;
            set
            {
                if (Equals(flayoutNewGroupViewModel, value))
                    return;

                flayoutNewGroupViewModel = value;
                OnPropertyChanged();
            }
        }
        public AddVarViewModel FlayoutNewVarViewModel
        {
            get => flayoutNewVarViewModel;
            set
            {
                if (Equals(flayoutNewVarViewModel, value))
                    return;

                flayoutNewVarViewModel = value;
                OnPropertyChanged();
            }
        }
        public CopyDrvElementViewModel FlayoutCopyDrvElementViewModel
        {
            get => flayoutCopyDrvElementViewModel;
            set
            {
                if (Equals(flayoutCopyDrvElementViewModel, value))
                    return;

                flayoutCopyDrvElementViewModel = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Children view models

        private ModuleManagerViewModel _moduleManagerVm;
        /// <summary>
        /// Module manager view model; SetDataNotSaved and a successful Build use it to turn the
        /// driver test off and on.
        /// </summary>
        public ModuleManagerViewModel _vm
        {
            get => _moduleManagerVm;
            set
            {
                if (Equals(_moduleManagerVm, value))
                    return;

                _moduleManagerVm = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Replaces the view models given to the constructor and stores the hosting control, for
        /// when the same editor instance is reattached.
        /// </summary>
        public void SetModuleManagerViewModel(ModuleManagerViewModel mvm, ModuleTemplatesViewModel mtvm, DriverEditorUc uc)
        {
            _vm = mvm;
            _mtvm = mtvm;
            _DriverEditorUc = uc;
        }

        #endregion
       
        private IPanelRowUc _PanelRow;
        /// <summary>
        /// Detail panel for the current row, obtained from the row itself in UpdatePanelVisibility.
        /// </summary>
        public IPanelRowUc PanelRow
        {
            get => _PanelRow;
            set
            {
                if (Equals(_PanelRow, value))
                    return;

                _PanelRow = value;
                // PanelRowViewModel is computed from PanelRow and has no setter, so its change has
                // to be announced here for bindings to read it again.
                OnPropertyChanged(nameof(PanelRowViewModel));
                OnPropertyChanged();
            }
        }

        private Visibility _PanelRowVisibility;
        public Visibility PanelRowVisibility
        {
            get => _PanelRowVisibility;
            set
            {
                if (_PanelRowVisibility == value) return;
                _PanelRowVisibility = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Lookup table of system variables; AddVar searches it by driver variable name to choose
        /// the operand type of a new variable.
        /// </summary>
        public SystemVarList SystemVars = new SystemVarList();


        private bool _toggleExpander = true;
        /// <summary>
        /// Changing the flag also swaps the expander button image, open for true and closed for
        /// false.
        /// </summary>
        public bool ToggleExpander
        {
            get  { return _toggleExpander; }
            set
            {
                if (_toggleExpander != value)
                {
                    _toggleExpander = value;
                    OnPropertyChanged();
                    ButtonExpanderImage = _toggleExpander ? ImageCache.SvgToImage("Command/AdvancedSettingsOpen.svg", 20, 20) :
                                                            ImageCache.SvgToImage("Command/AdvancedSettingsClose.svg", 20, 20);
                }
            }
        }

        private ImageSource _ButtonExpanderImage;
        public ImageSource ButtonExpanderImage
        {
            get => _ButtonExpanderImage;
            set
            {
                if (Equals(_ButtonExpanderImage, value))
                    return;

                _ButtonExpanderImage = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Starting width of the detail panel column; 450 until the view changes it.
        /// </summary>
        private double _PanelRowWidth = 450;
        public double PanelRowWidth
        {
            get => _PanelRowWidth;
            set
            {
                if (_PanelRowWidth == value) return;
                _PanelRowWidth = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Null when no panel is set; the command handlers call it through ?. for that reason.
        /// </summary>
        public PanelRowViewModel PanelRowViewModel => PanelRow?.GetViewModel();

        private AsyncObservableCollection<DriverEditorRowBase> _DriverTree;
        /// <summary>
        /// Rows are kept in one flat collection and the hierarchy comes from each row's ParentId
        /// pointing at another row's NodeId; every add path in this class appends, so a parent row
        /// always precedes the rows added under it.
        /// </summary>
        public AsyncObservableCollection<DriverEditorRowBase> DriverTree
        {
            get => _DriverTree;
            set
            {
                if (Equals(_DriverTree, value))
                    return;

                _DriverTree = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// A new id is one above the highest id now in the tree, or 1 when the tree is empty; with
        /// rows 1, 2 and 5 present the next id is 6. Ids are unique only among rows currently
        /// present.
        /// </summary>
        internal int GetNextDriverTreeRowId()
        {
            if (DriverTree == null || DriverTree.Count == 0)
                return 1;
            return DriverTree.Max(o => o.NodeId) + 1;
        }

        private DriverEditorRowBase _rowBaseCurrent;
        /// <summary>
        /// Setting a different row updates the detail panel and the add and copy enable flags
        /// through UpdatePanelVisibility.
        /// </summary>
        public DriverEditorRowBase RowBaseCurrent
        {
            get { return _rowBaseCurrent; }
            set
            {
                if (_rowBaseCurrent != value)
                {
                    _rowBaseCurrent = value;
                    OnPropertyChanged();
                    // Runs after the notification, so bindings see the new row before the panel
                    // switches.
                    UpdatePanelVisibility();
                }
            }
        }

        private DriverInfo _driverInfo;
        /// <summary>
        /// Driver as passed to Reload; its status and IsEmbedded flag decide which commands are
        /// allowed, while the tree is built from DriverInfoEditing.
        /// </summary>
        public DriverInfo DriverInfo
        {
            get => _driverInfo;
            set
            {
                if (Equals(_driverInfo, value))
                    return;

                _driverInfo = value;
                OnPropertyChanged();
            }
        }
        private DriverInfo _driverInfoEditing;
        /// <summary>
        /// Working object the tree rows edit and Save writes; either a saved instance taken from
        /// DriverInfoSavedList or a copy of DriverInfo.
        /// </summary>
        public DriverInfo DriverInfoEditing
        {
            get => _driverInfoEditing;
            set
            {
                if (Equals(_driverInfoEditing, value))
                    return;

                _driverInfoEditing = value;
                OnPropertyChanged();
            }
        }
        private List<DriverInfo> _driverInfoSavedList = new List<DriverInfo>();
        /// <summary>
        /// Working objects kept after a successful Save, so reopening the same driver id and
        /// version resumes them instead of copying DriverInfo again.
        /// </summary>
        public List<DriverInfo> DriverInfoSavedList
        {
            get => _driverInfoSavedList;
            set
            {
                if (Equals(_driverInfoSavedList, value))
                    return;

                _driverInfoSavedList = value;
                OnPropertyChanged();
            }
        }

        private bool _Initialized;
        /// <summary>
        /// False while Reload is running or after ClearData, and after a Reload called with no
        /// driver or driver item; true only once the tree has been rebuilt.
        /// </summary>
        public bool Initialized
        {
            get { return _Initialized; }
            set
            {
                if (_Initialized == value) return;
                _Initialized = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Rebuilds the whole editor for drvInfo: picks the working object, recomputes the toolbar
        /// flags, fills DriverTree in parent-before-child order and selects the driver row.
        /// </summary>
        public void Reload(DriverInfo drvInfo)
        {

            // Cleared first so a Reload that returns early leaves the view marked as not
            // initialized.
            Initialized = false;

            DriverInfo = drvInfo;
            // DriverInfo is already updated here, but on a null driver or driver item the old
            // tree, flags and working object are left as they were.
            if (drvInfo == null) return;
            if (drvInfo.DriverItem == null) return;

            // A saved entry matches only when both IdDriver and Version are equal; the matched
            // instance itself becomes the working object, not a copy of it.
            var savedInfo = DriverInfoSavedList.FirstOrDefault(o => o?.DriverItem?.IdDriver == drvInfo?.DriverItem?.IdDriver && 
                                                                        o?.DriverItem?.Version == drvInfo?.DriverItem?.Version);
            if (savedInfo != null)
                DriverInfoEditing = savedInfo;
            else
            {
                // A fresh working copy is marked Imported; the status of the original DriverInfo
                // is left alone.
                DriverInfoEditing = DriverInfo.GetCopy();
                DriverInfoEditing.DriverItem.DriverStatus = StatusCodeEnum.Imported;
            }

            IsWorking = true;

            // Editing is allowed only for a driver that isn't embedded and is not Building,
            // BuildFailed or Active; for example a Built driver that isn't embedded is editable,
            // an Active one is not.
            ChangeEnable = !drvInfo.IsEmbedded && 
                                drvInfo.DriverItem.DriverStatus != StatusCodeEnum.Building && 
                                drvInfo.DriverItem.DriverStatus != StatusCodeEnum.BuildFailed &&
                                drvInfo.DriverItem.DriverStatus != StatusCodeEnum.Active;

            // Called directly because the ChangeEnable setter calls it only when the value
            // changes, and DriverInfo may have changed even when ChangeEnable did not.
            ToolBarItemsVisibilityCheck();

            // Notifications are off for the bulk fill and a single RefreshBoundData follows,
            // instead of one grid update per added row.
            DriverTree.IsNotificationEnabled = false;
            DriverTree.Clear();
            _DriverTreeDeletedElement.Clear();
            //row driver
            var rowDrv = new DriverEditorRowDriver(DriverInfoEditing, DriverInfoEditing.DriverItem, GetNextDriverTreeRowId(), this);
            DriverTree.Add(rowDrv);
            if (DriverInfoEditing.DriverItem.ConfigurationList != null)
            {
                foreach (var cf in DriverInfoEditing.DriverItem.ConfigurationList)
                {
                    //row device
                    var rowDevice = new DriverEditorRowDevice(cf, rowDrv, GetNextDriverTreeRowId(), this);
                    DriverTree.Add(rowDevice);
                    // Groups, their control rows, variables and subgroups of this device are added
                    // before the next device, so the flat list is in depth-first order.
                    if (cf.GroupList != null)
                        ReloadGroupRecursive(DriverInfoEditing, rowDevice, cf.GroupList);
                }
            }
            DriverTree.IsNotificationEnabled = true;
            // Notifications are turned back on before the refresh so the grid picks up every row
            // added while they were off.
            DriverTree.RefreshBoundData();
            // The current row is set to the driver row after every reload, since the previous
            // rows are no longer in the tree.
            if (DriverTree.Any())
                RowBaseCurrent = DriverTree.First();

            // IsWorking stays true for the whole rebuild, so a busy indicator bound to it covers
            // the tree fill and the panel switch.
            IsWorking = false;
            Initialized = true;
        }

        /// <summary>
        /// usato per azzerare i dati della vista 
        /// prima di aprire una modalità differente 
        /// </summary>
        public void ClearData()
        {
            // Resets the tree, the pending deletions, the edit flag and the panel;
            // DriverInfoEditing, RowBaseCurrent and DriverInfoSavedList keep their values.
            Initialized = false;
            DriverInfo = null;
            ChangeEnable = false;
            DriverTree.Clear();
            _DriverTreeDeletedElement.Clear();
            PanelRowVisibility = Visibility.Collapsed;
        }

        /// <summary>
        /// For each group adds a group row, then its control row, then its variables, then recurses
        /// into its subgroups with the group row as their parent.
        /// </summary>
        private void ReloadGroupRecursive(DriverInfo drvInfo, DriverEditorRowBase rowParent, List<DriverGroup> groupList)
        {
            foreach (var gr in groupList)
            {
                var rowGroup = new DriverEditorRowGroup(drvInfo, gr, rowParent, GetNextDriverTreeRowId(), this);
                DriverTree.Add(rowGroup);

                // Each group gets exactly one control row, placed right after the group row, and
                // its NodeId is what control variables use as ParentId.
                var rowVarContainer = new DriverEditorRowGroupControl(drvInfo, rowGroup, GetNextDriverTreeRowId(), this);
                DriverTree.Add(rowVarContainer);
                if (gr.VarList != null)
                {
                    foreach (var vr in gr.VarList)
                    {
                        //row var
                        DriverEditorRowVar rowVar = null;
                        // Variables of family Internal_CTRLVAR hang under the control row and all
                        // others under the group row; both kinds still receive the control row
                        // through SetRowGroupControl.
                        if (vr.VarFamily == VariableFamilyEnum.Internal_CTRLVAR)
                            rowVar = new DriverEditorRowVar(drvInfo, vr, rowVarContainer, GetNextDriverTreeRowId(), this);
                        else
                            rowVar = new DriverEditorRowVar(drvInfo, vr, rowGroup, GetNextDriverTreeRowId(), this);

                        DriverTree.Add(rowVar);
                        rowVar.SetRowGroupControl(rowVarContainer);
                    }
                }
                // Subgroups are handled after the group's variables, so their rows come after
                // those variables in DriverTree.
                if (gr.SubGroupsList != null)
                    ReloadGroupRecursive(drvInfo, rowGroup, gr.SubGroupsList);
            }
        }

        private bool _isWorking;
        /// <summary>
        /// Set to true only for the duration of Reload.
        /// </summary>
        public bool IsWorking
        {
            get { return _isWorking; }
            set
            {
                if (_isWorking == value) return;
                _isWorking = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Without a current row PanelRow keeps its previous value, so the panel stays visible if
        /// it was visible before.
        /// </summary>
        public void UpdatePanelVisibility()
        {
            if (RowBaseCurrent != null)
            {
                // Each row type supplies its own panel; a null panel collapses the panel area at
                // the end of this method.
                PanelRow = RowBaseCurrent.GetPanelRow();

                // The add commands follow the tree levels: devices under the driver row, groups
                // under a device, variables under a group, control variables under a control row.
                EnableNewDevice = RowBaseCurrent.NodeType == RowEnum.Driver;
                EnableNewGroup = RowBaseCurrent.NodeType == RowEnum.Device;
                EnableNewVar = RowBaseCurrent.NodeType == RowEnum.Group;
                EnableCopyDrvElement = true;
                EnableNewVarCntrl = RowBaseCurrent.NodeType == RowEnum.GroupControl;
                // Within this class these two flags are only ever set to true, here, once a row
                // has been selected.
                DriverSaveEnable = true;
                DriverBuildEnable = true;

                // This assignment replaces the true set a few lines above, so copying ends up
                // allowed only on device and group rows.
                EnableCopyDrvElement = RowBaseCurrent.NodeType == RowEnum.Device ||
                                        RowBaseCurrent.NodeType == RowEnum.Group;

            }
            PanelRowVisibility = (PanelRow != null) ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Delete is enabled as soon as any row in the tree reports IsChecked true.
        /// </summary>
        public void UpdateDeleteVisibility()
        {
            EnableDelete = DriverTree.Any(o => o.IsChecked == true);
        }

        /// <summary>
        /// Maps VarName to display Name for the variable rows directly under the given control row;
        /// returns null for a null row and an empty map when it has no variables.
        /// </summary>
        public Dictionary<string, string> GetVarCntrlMap(DriverEditorRowGroupControl rowCntrl)
        {
            if (rowCntrl == null) return null;
            Dictionary<string, string> map = new Dictionary<string, string>();

            foreach (var o in DriverTree.Where(o => o.ParentId == rowCntrl.NodeId &&
                                                    o.NodeType == RowEnum.Variable).ToList())
            {
                // When two variables share a VarName the first one in tree order is kept.
                if (!map.ContainsKey(o.VarName))
                    map.Add(o.VarName, o.Name);
            }
            return map;
        }

        private bool _ChangeEnable = false;
        /// <summary>
        /// Changing it recomputes ChangeDisable and the start-editing and activate flags before
        /// raising its own change.
        /// </summary>
        public bool ChangeEnable
        {
            get
            {
                return _ChangeEnable;
            }
            set
            {
                if (value != _ChangeEnable)
                {
                    _ChangeEnable = value;
                    ToolBarItemsVisibilityCheck();
                    OnPropertyChanged();
                }
            }
        }

        private bool _editing = false;
        /// <summary>
        /// Set true by the Edit command and false after a successful Build.
        /// </summary>
        public bool Editing
        {
            get => _editing;
            set
            {
                if (_editing == value) return;
                _editing = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Derives the toolbar flags from ChangeEnable and the original DriverInfo; without a
        /// driver item only ChangeDisable is updated and the other two flags keep their old values.
        /// </summary>
        private void ToolBarItemsVisibilityCheck()
        {
            ChangeDisable = !ChangeEnable;
            if (DriverInfo != null && DriverInfo.DriverItem != null)
            {
                // Editing can be started only while changes are off, the driver isn't embedded and
                // it is not Building.
                StartEditingEnabled = ChangeDisable &&
                                        !DriverInfo.IsEmbedded &&
                                        DriverInfo.DriverItem.DriverStatus != StatusCodeEnum.Building;

                // Activation needs changes enabled and a driver status of Built, which a
                // successful Build sets on the template entry.
                DriverActivateEnable = ChangeEnable &&
                                        DriverInfo.DriverItem.DriverStatus == StatusCodeEnum.Built;
            }
        }

        private bool _changeDisable = false;
        /// <summary>
        /// Always the inverse of ChangeEnable, set only in ToolBarItemsVisibilityCheck.
        /// </summary>
        public bool ChangeDisable
        {
            get { return _changeDisable; }
            private set
            {
                if (_changeDisable == value) return;
                _changeDisable = value;
                OnPropertyChanged();
            }
        }

        private bool _enableDelete = false;
        /// <summary>
        /// Recomputed by UpdateDeleteVisibility from the checked state of the rows.
        /// </summary>
        public bool EnableDelete
        {
            get { return _enableDelete; }
            set
            {
                if (_enableDelete == value) return;
                _enableDelete = value;
                OnPropertyChanged();
            }
        }

        private bool _startEditingEnabled = false;
        public bool StartEditingEnabled
        {
            get { return _startEditingEnabled; }
            set
            {
                if (_startEditingEnabled == value) return;
                _startEditingEnabled = value;
                OnPropertyChanged();
            }
        }

        private bool _enableNewDevice = false;
        public bool EnableNewDevice
        {
            get { return _enableNewDevice; }
            set
            {
                if (_enableNewDevice == value) return;
                _enableNewDevice = value;
                OnPropertyChanged();
            }
        }
        private bool _enableNewGroup = false;
        public bool EnableNewGroup
        {
            get { return _enableNewGroup; }
            set
            {
                if (_enableNewGroup == value) return;
                _enableNewGroup = value;
                OnPropertyChanged();
            }
        }
        private bool _enableNewVar = false;
        public bool EnableNewVar
        {
            get { return _enableNewVar; }
            set
            {
                if (_enableNewVar == value) return;
                _enableNewVar = value;
                OnPropertyChanged();
            }
        }
        private bool _enableNewVarCntrl = false;
        public bool EnableNewVarCntrl
        {
            get { return _enableNewVarCntrl; }
            set
            {
                if (_enableNewVarCntrl == value) return;
                _enableNewVarCntrl = value;
                OnPropertyChanged();
            }
        }
        private bool _enableCopyDrvElement = false;
        public bool EnableCopyDrvElement
        {
            get { return _enableCopyDrvElement; }
            set
            {
                if (_enableCopyDrvElement == value) return;
                _enableCopyDrvElement = value;
                OnPropertyChanged();
            }
        }

        private bool _driverSaveEnable = false;
        public bool DriverSaveEnable
        {
            get { return _driverSaveEnable; }
            set
            {
                if (_driverSaveEnable == value) return;
                _driverSaveEnable = value;
                OnPropertyChanged();
            }
        }

        private bool _driverBuildEnable = false;
        public bool DriverBuildEnable
        {
            get { return _driverBuildEnable; }
            set
            {
                if (_driverBuildEnable == value) return;
                _driverBuildEnable = value;
                OnPropertyChanged();
            }
        }

        private bool _driverActivateEnable = false;
        public bool DriverActivateEnable
        {
            get { return _driverActivateEnable; }
            set
            {
                if (_driverActivateEnable == value) return;
                _driverActivateEnable = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Starts at HotKey; the ToggleSearchPanelLocation command switches it between HotKey and
        /// Never.
        /// </summary>
        private ShowSearchPanelMode _SearchPanelMode = ShowSearchPanelMode.HotKey;
        public ShowSearchPanelMode SearchPanelMode
        {
            get => _SearchPanelMode;
            set
            {
                if (_SearchPanelMode == value)
                    return;
                _SearchPanelMode = value;
                OnPropertyChanged();
            }
        }

        private PanelCommand _PanelCmd;
        /// <summary>
        /// Created in the constructor with this editor; its member names are the command strings
        /// PanelCmdExecute switches on.
        /// </summary>
        public PanelCommand PanelCmd
        {
            get
            {
                return _PanelCmd;
            }
            set
            {
                if (Equals(_PanelCmd, value))
                    return;
                _PanelCmd = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Dispatches a toolbar command by name; nothing runs without a driver, for an embedded
        /// driver or for an empty command string.
        /// </summary>
        public void PanelCmdExecute(string cmd)
        {
            if (DriverInfo is null)
                return;

            if (DriverInfo.IsEmbedded)
                return;

            if (string.IsNullOrEmpty(cmd)) return;


        // The case labels are nameof of PanelCommand members, so cmd must be the exact member
        // name; any other string falls to the default and does nothing.
        switch (cmd)
            {
                // Any mode other than Never, including a mode set elsewhere, switches to Never.
                case nameof(PanelCommand.ToggleSearchPanelLocation):
                    // Toggle between hot-key activation and Never
                    SearchPanelMode = SearchPanelMode != ShowSearchPanelMode.Never? 
                                                        ShowSearchPanelMode.Never : 
                                                        ShowSearchPanelMode.HotKey;
                    break;
                // Applies pending deletions, inserts new rows into their parent model objects,
                // saves every row, then writes the whole driver item to the database.
                case nameof(PanelCommand.Save):
                    #region save driver config to db
                    //save DriverItem and children
                    //NB the row driver always exist after the opening
                    if (DriverInfo?.DriverItem == null) break;

                    // A failed deletion only shows a warning; the save continues and the rows left
                    // in the queue are tried again on the next Save.
                    if (!DeleteDriverChildren())
                    {
                        WorkSpace.Dialog.ShowDialogWarning(Keys.Showdlg.WarnErrorDeletingData.Localize());
                    }

                    // Tree order puts parents before their children, so a new device or group is
                    // inserted into the model before any new group or variable that belongs to it.
                    // Group-control rows match none of the branches and are not saved themselves.
                    foreach (DriverEditorRowBase row in DriverTree)
                    {
                        if (row.NodeType == RowEnum.Driver)
                        {
                            row.SaveRow();
                        }
                        else if (row.NodeType == RowEnum.Device)
                        {
                            if (row is DriverEditorRowDevice rowDevice)
                            {
                                if (rowDevice.IsNewRow())
                                {
                                    // The returned device replaces the row's item, so later
                                    // SaveRow calls and child inserts work on the instance the
                                    // driver model holds.
                                    var drvItem = rowDevice.ParentDriverItem;
                                    rowDevice.DeviceItem = Drivers.InsertDriverDevice(drvItem, rowDevice.DeviceItem);
                                }
                                row.SaveRow();
                            }
                        }
                        else if (row.NodeType == RowEnum.Group)
                        {
                            if (row is DriverEditorRowGroup rowGroup)
                            {
                                if(rowGroup.IsNewRow())
                                {
                                    // A group's parent node is either a device configuration or
                                    // another group; a parent of any other type leaves the group
                                    // uninserted, though SaveRow still runs.
                                    var rowNode = rowGroup.ParentDriverNode;
                                    if (rowNode is DriverConfiguration jdC)
                                    {
                                        rowGroup.GroupItem = Drivers.InsertDriverGroup(jdC, rowGroup.GroupItem);
                                    }
                                    else if (rowNode is DriverGroup jdG)
                                    {
                                        rowGroup.GroupItem = Drivers.InsertDriverSubGroup(jdG, rowGroup.GroupItem);
                                    }
                                }
                                row.SaveRow();
                            }
                        }
                        else if (row.NodeType == RowEnum.Variable)
                        {
                            if (row is DriverEditorRowVar rowVar)
                            {
                                var rowGroup = rowVar.ParentDriverGroup;
                                if (rowVar.IsNewRow())
                                {
                                    // Unlike devices and groups, the value returned by the
                                    // variable insert is not stored back on the row.
                                    Drivers.InsertDriverVariable(rowGroup, rowVar.VarItemOriginal);
                                }
                                row.SaveRow();
                            }
                        }
                    }

                    // On failure the data stays marked as not saved and DriverInfoSavedList is
                    // left untouched.
                    if (!Drivers.SaveDriverToDb(DriverInfoEditing.DriverItem))
                    {
                        WorkSpace.Dialog.ShowDialogWarning(Keys.Showdlg.WarnErrorSavingData.Localize());
                        break;
                    }
                    else
                    {
                        SetDataSaved();
                        // Every saved entry with the same driver id is replaced, whatever its
                        // version, so one entry per id remains after each successful save.
                        var oldDI = DriverInfoSavedList.Where(o=> o?.DriverItem?.IdDriver == DriverInfoEditing?.DriverItem?.IdDriver).ToList();
                        foreach (var old in oldDI)
                        {
                            DriverInfoSavedList.Remove(old);
                        }

                        DriverInfoSavedList.Add(DriverInfoEditing);                            
                    }
                    break; 
                #endregion
                // Builds the working copy, and on success updates the template list, deletes the
                // original driver from the database and enables the driver test.
                case nameof(PanelCommand.Build):
                    #region save driver config to db and redy to build
                    if (DriverInfo?.DriverItem == null ||
                        DriverInfoEditing?.DriverItem == null) break;

                    // Captured in locals so the dispatched lambda below uses these instances even
                    // if DriverInfo or DriverInfoEditing change before it runs.
                    var driverInfo = DriverInfo;
                    var driverInfoEditing = DriverInfoEditing;
                    // Cached entries for this driver id are dropped before the build is attempted,
                    // so they are gone whether or not it succeeds.
                    var oldDrivers = DriverInfoSavedList.Where(o => o?.DriverItem?.IdDriver == driverInfoEditing?.DriverItem?.IdDriver).ToList();
                    foreach (var old in oldDrivers)
                    {
                        DriverInfoSavedList.Remove(old);
                    }

                    // The original driver is passed only when Used is false; Edit sets Used to
                    // true when the driver was BuildFailed at that moment, in which case null is
                    // passed.
                    var addDevices = Drivers.BuildAndUpdateDriver(
                                                           driverInfoEditing,
                                                           driverInfo.Used ? null : driverInfo);
                    // An empty device list counts as a failed build; the error dialog then adds
                    // the builder's last notification message.
                    if (addDevices.Count() > 0)
                    {
                        //update UI
                        Editing = false;
                        // The original is marked Building while the working copy is reported as
                        // Built in the template list.
                        driverInfo.DriverItem.DriverStatus = StatusCodeEnum.Building;

                        // Template list changes run through InvokeIfNotNullAndRequired at Normal
                        // dispatcher priority; when Used is false the original driver and its
                        // devices are removed from that list, otherwise it stays with status
                        // Building.
                        Application.Current.InvokeIfNotNullAndRequired(() =>
                        {
                            if (!driverInfo.Used)
                                _mtvm.RemoveDriverAndDevices(driverInfo);
                            else
                            {
                                _mtvm.UpdateDriverStatus(driverInfo.DriverKeyHash, StatusCodeEnum.Building);
                                _mtvm.UpdateIsEnabledAddCommand(driverInfo.DriverKeyHash, StatusCodeEnum.Building);
                            }

                            _mtvm.UpdateDriverStatus(driverInfoEditing.DriverKeyHash, StatusCodeEnum.Built);

                            _mtvm.AddDriverDeviceToList(addDevices);

                            // Moves the template list selection to the first device returned by
                            // the build.
                            _mtvm.SetDriverRowPosition(addDevices.First());

                        }, DispatcherPriority.Normal);

                        //delete from db the driver overlapped
                        Drivers.DeleteDriverFromDb(driverInfo.DriverItem.IdDriver);

                        // The driver status changed without ChangeEnable changing, so the toolbar
                        // flags must be recomputed explicitly.
                        ToolBarItemsVisibilityCheck();

                        //abilita il Test
                        _vm.SetDriverTestEnabled(true);

                        PanelRowViewModel?.SetEnableEditing();
                    }
                    else
                    {
                        // The error text is the localized build-failed message, a space, and the
                        // notification message.
                        var builder_message = DriverNotificator.Instance.GetNotification();
                        WorkSpace.Dialog.ShowDialogError(Keys.Showdlg.ErrBuildFailed.Localize() + " " + builder_message.GetMessage());
                    }
                    break;
                #endregion
                case nameof(PanelCommand.Activate):
                    #region activate driver in db
                    // On failure nothing changes; on success editing is turned off and the
                    // template entry and its add command are set to Active.
                    if (Drivers.ActivateDriver(DriverInfo))
                    {
                        ChangeEnable = false;

                        Application.Current.InvokeIfNotNullAndRequired(() =>
                        {
                            _mtvm.UpdateDriverStatus(DriverInfo.DriverKeyHash, StatusCodeEnum.Active);
                            _mtvm.UpdateIsEnabledAddCommand(DriverInfo.DriverKeyHash, StatusCodeEnum.Active);

                        }, DispatcherPriority.Normal);

                        PanelRowViewModel?.SetEnableEditing();
                    }
                    else
                    {
                        break;
                    }
                    break;
                #endregion
                // Reopens a driver for changes: clears the notes on the driver row and the working
                // item, reloads the panel, resets the status to Imported and enables changes.
                case nameof(PanelCommand.Edit):
                    #region open driver to edit
                    //must open a new session with the copy of the current panel
                    Editing = true;
                    // Only the first driver row is touched; Reload adds exactly one.
                    var rowDriver = DriverTree.FirstOrDefault(o => o is DriverEditorRowDriver);
                    if (rowDriver != null)
                    {
                        if (rowDriver is DriverEditorRowDriver driverRow)
                            driverRow.Notes = string.Empty;
                    }
                    DriverInfoEditing.DriverItem.Notes = string.Empty;
                    PanelRowViewModel?.Reload();

                    // Used must be computed before the status is overwritten with Imported, since
                    // it depends on the BuildFailed status.
                    DriverInfo.Used = DriverInfo.DriverItem.DriverStatus == StatusCodeEnum.BuildFailed;
                    DriverInfo.DriverItem.DriverStatus = StatusCodeEnum.Imported;
                    // Setting ChangeEnable also reruns ToolBarItemsVisibilityCheck, turning Start
                    // Editing off now that changes are enabled.
                    ChangeEnable = true;

                    //update driver status on treeview
                    Application.Current.InvokeIfNotNullAndRequired(() =>
                    {
                        _mtvm.UpdateDriverStatus(DriverInfo.DriverKeyHash, StatusCodeEnum.Imported);
                        _mtvm.UpdateIsEnabledAddCommand(DriverInfo.DriverKeyHash, StatusCodeEnum.Imported);
                    }, DispatcherPriority.Normal);

                    PanelRowViewModel?.SetEnableEditing();
                    break;
                #endregion
                // Removes the checked rows from the tree only; the model is changed on the next
                // Save, and the data is marked as not saved.
                case nameof(PanelCommand.Delete):
                    #region delete selected elements
                    if (DeleteRowChildren())
                        SetDataNotSaved();
                    else
                    {
                        WorkSpace.Dialog.ShowDialogWarning(Keys.Showdlg.WarnErrorDeletingData.Localize());
                    }
                    break;
                    #endregion
                default:
                    break;
            }
        }

        /// <summary>
        /// Takes the checked rows that the exception rules allow, removes them from DriverTree and
        /// queues them for DeleteDriverChildren.
        /// </summary>
        private bool DeleteRowChildren()
        {
            var deleteRow = DriverTree.Where(row => row.IsCheckedForDelete() && !IsInExceptionDeleteRules(row));

            // The query is materialized first because rows are removed from DriverTree inside the
            // loop.
            foreach (var row in deleteRow.ToList())
            {
                // Checked each time against the current tree: with two devices both checked, the
                // first is removed and the second is then the last one and stays.
                if (!IsLastDeviceRemained(row))
                {
                    if (!DriverTree.Remove(row))
                        return false;

                    // Queued only after a successful removal; a failed removal returns false with
                    // earlier rows already removed and queued.
                    _DriverTreeDeletedElement.Add(row);
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true for rows the Delete command must skip: the driver row, and a control row
        /// whose parent group is not itself checked for delete.
        /// </summary>
        private bool IsInExceptionDeleteRules(DriverEditorRowBase row)
        {
            //driver row is never deleted
            if (row is DriverEditorRowDriver)
                return true;

            //group/variable container
            if (row is DriverEditorRowGroupControl)
            {
                // The parent is looked up by NodeId; if it is missing the control row is not
                // protected and can be deleted.
                DriverEditorRowBase rowParent = DriverTree.FirstOrDefault(o => o.NodeId == row.ParentId);
                if (rowParent != null && !rowParent.IsCheckedForDelete())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True only for a device row when it is the only device row left in the tree, so a driver
        /// always keeps at least one device.
        /// </summary>
        private bool IsLastDeviceRemained(DriverEditorRowBase row)
        {
            if (row is DriverEditorRowDevice)
            {
                if (DriverTree.Where(o => o is DriverEditorRowDevice).Count() == 1)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Applies queued deletions to the driver model: new items, with IdDriver 0, need nothing,
        /// existing ones are removed from their parent list. Each handled row leaves the queue, and
        /// processing stops at the first row whose removal fails.
        /// </summary>
        public bool DeleteDriverChildren()
        {
            if (_DriverTreeDeletedElement == null || (!_DriverTreeDeletedElement.Any()))
                return true;

            bool ret = false;
            // A copy is iterated because handled rows are removed from _DriverTreeDeletedElement
            // inside the loop.
            var deletingList = _DriverTreeDeletedElement.ToList();
            foreach (var row in deletingList)
            {
                if (row is DriverEditorRowDriver)
                {
                    //do nothing Driver raw is never been deleted
                    ret = false;
                }
                else if (row is DriverEditorRowDevice rowDevice)
                {
                    //if IdDriver = 0, this is a new device: do nothing, no delete is needed in the db
                    //but must be deleted from treeview 
                    if (rowDevice.DeviceItem.IdDriver == 0)
                    {
                        ret = true;
                    }
                    else
                    {
                        //retrives the driver item of this device
                        var driverItem = rowDevice.DeviceItem.GetAncestorRootNode();
                        // Existing devices are removed from the configuration list of the root
                        // driver item the device belongs to.
                        if (driverItem != null)
                        {
                            //remove the selected device from the configuration list
                            ret = driverItem.ConfigurationList.Remove(rowDevice.DeviceItem);
                        }
                    }
                }
                else if (row is DriverEditorRowGroupControl)
                {
                    ret = true;
                }
                else if (row is DriverEditorRowGroup rowGroup)
                {
                    //if IdDriver = 0, this is a new group: do nothing, no delete is needed in the db
                    //but must be deleted from treeview 
                    if (rowGroup.GroupItem.IdDriver == 0)
                    {
                        ret = true;
                    }
                    else
                    {
                        //retrives the group item of this group
                        var groupTreeNode = rowGroup.GroupItem.Parent;
                        // A group is removed from its parent's list, GroupList for a device
                        // configuration or SubGroupsList for a parent group.
                        if (groupTreeNode != null)
                        {
                            if (groupTreeNode is DriverConfiguration groupDe)
                            {
                                //remove the selected group from the parent (DriverConfiguration) group list
                                ret = groupDe.GroupList.Remove(rowGroup.GroupItem);
                            }
                            else if (groupTreeNode is DriverGroup groupGr)
                            {
                                //remove the selected group from the parent (sub DriverGroup) group list
                                ret = groupGr.SubGroupsList.Remove(rowGroup.GroupItem);
                            }
                        }
                    }
                }
                else if (row is DriverEditorRowVar rowVar)
                {
                    //if IdDriver = 0, this is a new variable: do nothing, no delete is needed in the db
                    //but must be deleted from treeview 
                    if (rowVar.VarItemOriginal.IdDriver == 0)
                    {
                        ret = true;
                    }
                    else
                    {
                        //retrives the group item of this var
                        var varGroupNode = rowVar.VarItemOriginal.GetAncestorGroupNode();
                        if (varGroupNode != null)
                        {
                            //remove the selected var from the group
                            ret = varGroupNode.VarList.Remove(rowVar.VarItemOriginal);
                        }
                    }
                }
                //if the removal failed return false
                if (ret == false) return ret;
                // Only rows that were handled successfully leave the queue, so a later Save
                // retries the first failed row and every row after it.
                _DriverTreeDeletedElement.Remove(row);
            }
            // An empty queue returns true at the top; otherwise the result is that of the last row
            // processed.
            return ret;
        }
        /// <summary>
        /// Adds a device row under the driver row; only DriverTree changes, and the device enters
        /// the driver model when Save inserts it.
        /// </summary>
        public void AddNewDevice(AddDeviceViewModel advm)
        {
            // The flyout is closed before any guard, so it closes even when nothing is added.
            FlayoutNewDeviceViewModel.IsOpen = false;

            if (RowBaseCurrent == null) return;
            if (RowBaseCurrent.NodeType != RowEnum.Driver) return;
            if (advm == null) return;

            //create name
            string deviceName = (string.IsNullOrEmpty(advm.DeviceName)) ? "Device" : advm.DeviceName;
            // The name is checked against every device row in the tree; an empty name becomes
            // Device.
            if (DriverTree.Where(o => o.NodeType == RowEnum.Device).Select(o => o.Name).ToList().Contains(deviceName))
            {
                var dlgRes = Dialog.ShowDialogWarning(Keys.ModuleManager.DriverEditor.Add.NameAlreadyExistsConfirm, DialogChoices.YesNo);
                // Only an explicit No cancels; Yes or a dialog that returns no value still adds
                // the device with the duplicate name.
                if (dlgRes.HasValue && (!dlgRes.Value)) return;
            }

            //create and add new rows
            var rowDevice = new DriverEditorRowDevice(
                            new DriverConfiguration()
                            {
                                Name = deviceName
                            },
                            RowBaseCurrent, GetNextDriverTreeRowId(), this);
            // The row is appended at the end of the tree, after the driver row it belongs to.
            DriverTree.Add(rowDevice);

        }
        /// <summary>
        /// Adds a group row under the current device, plus its control row, just as Reload does for
        /// each group it loads.
        /// </summary>
        public void AddNewGroup(AddGroupViewModel agvm)
        {
            FlayoutNewGroupViewModel.IsOpen = false;

            if (RowBaseCurrent == null) return;
            if (RowBaseCurrent.NodeType != RowEnum.Device) return;
            if (agvm == null) return;

            //create name
            string groupName = (string.IsNullOrEmpty(agvm.GroupNamePredefined)) ? "Group" : agvm.GroupNamePredefined;
            // Duplicate names are checked across all group rows, including those of other devices;
            // an empty predefined name becomes Group.
            if (DriverTree.Where(o => o.NodeType == RowEnum.Group).Select(o => o.Name).ToList().Contains(groupName))
            {
                var dlgRes = Dialog.ShowDialogWarning(Keys.ModuleManager.DriverEditor.Add.NameAlreadyExistsConfirm, DialogChoices.YesNo);
                if (dlgRes.HasValue && (!dlgRes.Value)) return;
            }

            //group definition
            var group = new DriverGroup();
            group.Name = groupName;
            // New groups are created enabled and with GroupType Add.
            group.GroupType = GroupType.Add;
            group.Enable = true;
            //create and add on the tree level
            var rowGroup = new DriverEditorRowGroup(
                            DriverInfo,
                            group,
                            RowBaseCurrent, GetNextDriverTreeRowId(), this);
            DriverTree.Add(rowGroup);

            // Created right after the group so control variables always have a container row.
            var rowVarContainer = new DriverEditorRowGroupControl(DriverInfo, rowGroup, GetNextDriverTreeRowId(), this);
            DriverTree.Add(rowVarContainer);
        }
        /// <summary>
        /// Adds one variable per selected name to a group row or to a control row; for any other
        /// row type nothing is added.
        /// </summary>
        public void AddNewVar(AddVarViewModel avvm, DriverEditorRowBase row)
        {
            FlayoutNewVarViewModel.IsOpen = false;

            if (avvm == null) return;

            // Notifications are suspended for the whole batch and restored with a single refresh
            // afterwards.
            DriverTree.IsNotificationEnabled = false;

            foreach (var name in avvm.SelectedVarName)
            {
                // Each entry's key is the variable name and its value is passed on as the phase
                // id; control variables ignore the phase id.
                var n = name.Key;
                var id = name.Value;
                if (row is DriverEditorRowGroup rowGrp)
                    AddVar(rowGrp, n, id);
                else if (row is DriverEditorRowGroupControl rowGrpCtrl)
                    AddVarCntrl(rowGrpCtrl, n);
            }

            DriverTree.IsNotificationEnabled = true;
            DriverTree.RefreshBoundData();
        }
        /// <summary>
        /// Builds a new variable from the defaults ObjectTypeManager gives for its name and base
        /// read function, and adds it under the group row.
        /// </summary>
        private void AddVar(DriverEditorRowGroup rowGrp, string varName, int phaseId)
        {
            // The base function is resolved first because the default label and the default name
            // tags both depend on it.
            var funcR = ObjectTypeManager.Instance.GetVarNameBaseFunction(varName);
            var defaultName = ObjectTypeManager.Instance.GetDefaultVarName(varName, funcR);
            var defaultVarTags = ObjectTypeManager.Instance.GetDefaultVarTags(varName, funcR);
            var defaultVarName = defaultVarTags.Item1;
            var defaultVarType = defaultVarTags.Item2;
            var defaultVarIndex = defaultVarTags.Item3;
            VAROPTYPE opType;
            // Prefix matching ignores case, so DigitVar3 gives Digitvar; other names take the
            // operand type of the system variable whose driver name equals the default label, or
            // Int16 when none matches.
            if (varName.StartsWith("digitvar", StringComparison.OrdinalIgnoreCase))
                opType = VAROPTYPE.Digitvar;
            else if (varName.StartsWith("multivar", StringComparison.OrdinalIgnoreCase))
                opType = VAROPTYPE.Multivar;
            else 
                opType = SystemVars.Vars.Values.FirstOrDefault(v => v.drvvarname == defaultName)?.varoptype ?? VAROPTYPE.Int16;

            // Name keeps the selected variable name while Label gets the default display name.
            var varDef = new DriverVar()
            {
                Name = varName,
                Label = defaultName,
                PhaseId = phaseId,
                FuncRForView = funcR,
                VarOpType = opType
            };

            varDef.DefaultNameTags.VarName = defaultVarName;
            varDef.DefaultNameTags.VarType = defaultVarType;
            varDef.DefaultNameTags.VarIndex = defaultVarIndex;
            //create new var in the tree
            var newRowVar = new DriverEditorRowVar(
                            DriverInfo,
                            varDef,
                            rowGrp, GetNextDriverTreeRowId(), this);
            DriverTree.Add(newRowVar);

        }

        /// <summary>
        /// Builds a control variable labelled Control Var plus a two-digit index, reading holding
        /// registers as Int16.
        /// </summary>
        private void AddVarCntrl(DriverEditorRowGroupControl rowGrpCtrl, string varName)
        {
            string defaultVarName = "Control Var";
            string defaultVarType = "";
            string defaultVarIndex = "";
            // The check is case-sensitive; all digits in the name are joined and padded to two
            // places, so ctrlvar5 gives 05 and ctrlvar12 gives 12. Without ctrlvar in the name the
            // index stays empty and the label ends in a space.
            if (varName.Contains("ctrlvar"))
                defaultVarIndex = new string(varName.Where(c => char.IsDigit(c)).ToArray()).PadLeft(2, '0');

            string defaultName = defaultVarName + " " + defaultVarIndex;

            var varDef = new DriverVar();
            varDef.Name = varName;
            varDef.Label = defaultName;
            varDef.FuncRForView = MODBUS_READ_FN.HoldingRegisters;
            varDef.VarOpType = VAROPTYPE.Int16;

            varDef.DefaultNameTags.VarName = defaultVarName;
            varDef.DefaultNameTags.VarType = defaultVarType;
            varDef.DefaultNameTags.VarIndex = defaultVarIndex;

            var newRowVar = new DriverEditorRowVar(
                            DriverInfo,
                            varDef,
                            rowGrpCtrl, GetNextDriverTreeRowId(), this);
            DriverTree.Add(newRowVar);
        }

        /// <summary>
        /// Copies the device or group row held by the flyout; any other row type does nothing.
        /// </summary>
        internal void CopyDrvElement(CopyDrvElementViewModel cdevm)
        {
            FlayoutCopyDrvElementViewModel.IsOpen = false;
            if (cdevm == null) return;
            var elementName = cdevm.ElementName;
            var copyNum = cdevm.CopyNum;
            //sill be only device or group

            if (cdevm.Row is DriverEditorRowDevice rowDevice)
            {
                CopyDevice(rowDevice, elementName, copyNum);
            }
            else if (cdevm.Row is DriverEditorRowGroup rowGroup)
            {
                var addrOffset = cdevm.AddressOffset;
                // The copies go under the same parent as the source group; without a parent row
                // nothing is copied.
                var rowParent = DriverTree.SingleOrDefault(o => o.NodeId == rowGroup.ParentId);
                if (rowParent == null) return;

                CopyGroup(rowGroup, rowParent, elementName, copyNum, addrOffset);
            }
        }

        /// <summary>
        /// Adds copyNum device rows next to the source device, each followed by copies of the
        /// groups directly under the source device.
        /// </summary>
        private void CopyDevice(DriverEditorRowDevice rowDevice, string elementName, int copyNum)
        {
            int countStart = 0;
            // When the requested name equals the source's name numbering starts at 1, so Pump with
            // two copies gives Pump (1) and Pump (2); with Valve and three copies the result is
            // Valve, Valve (1) and Valve (2).
            if (rowDevice.DeviceItem.Name == elementName) countStart = 1;
            var rowParent = DriverTree.SingleOrDefault(o => o.NodeId == rowDevice.ParentId);
            if (rowParent == null) return;

            for (int i = 0; i < copyNum; i++)
            {
                //trick: clone the device calling in it the new updater and make change to the new instance
                // this is needed to asynschronously update the original device first
                var newDeviceItem = rowDevice.GetNewUpdatedDeviceItem();
                // index is the suffix number, and 0 means the plain name.
                int index = i + countStart;
                newDeviceItem.Name = elementName;
                if (index > 0)
                    newDeviceItem.Name = $"{elementName} ({index})";

                //create and add new rows
                var newRowDevice = new DriverEditorRowDevice(
                                newDeviceItem,
                                rowParent, GetNextDriverTreeRowId(), this);
                DriverTree.Add(newRowDevice);

                //copy groups
                foreach (var row in DriverTree.Where(o => o.ParentId == rowDevice.NodeId).ToList())
                {
                    // Each group is copied once with the row's own name and address offset 0, so
                    // variable addresses are unchanged; when that name equals the group item's
                    // name the copy is named with the suffix (1).
                    if (row is DriverEditorRowGroup rowGroup1)
                    {
                        CopyGroup(rowGroup1, newRowDevice, row.Name, 1, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Adds copyNum copies of a group under rowParent, with its control row, control variables,
        /// direct variables and subgroups, shifting variable addresses by addrOffset for each copy.
        /// </summary>
        private void CopyGroup(DriverEditorRowGroup rowGroup, DriverEditorRowBase rowParent, string elementName, int copyNum, int addrOffset)
        {
            int countStart = 0;
            // Same naming rule as CopyDevice: a name equal to the source's starts the suffixes at
            // 1.
            if (rowGroup.GroupItem.Name == elementName) countStart = 1;

            for (int i = 0; i < copyNum; i++)
            {
                //trick: clone the group calling in it the new updater and make change to the new instance
                // this is needed to asynschronously update the original group first
                var newGroupItem = rowGroup.GetNewUpdatedGroupItem();
                newGroupItem.Name = elementName;
                int index = i + countStart;
                if (index > 0)
                    newGroupItem.Name = $"{newGroupItem.Name} ({index})";

                //add the new row group
                var newRowGroup = new DriverEditorRowGroup(
                                                    DriverInfo,
                                                    newGroupItem,
                                                    rowParent, GetNextDriverTreeRowId(), this);
                DriverTree.Add(newRowGroup);

                // The children are listed with ToList before any rows are added, so rows appended
                // to DriverTree are not part of the sequence being walked.
                foreach (var row in DriverTree.Where(o => o.ParentId == rowGroup.NodeId).ToList())
                {
                    if (row is DriverEditorRowGroupControl rowCtrlGroup)
                    {
                        var newRowCtrlGroup = new DriverEditorRowGroupControl(
                                                        DriverInfo,
                                                        newRowGroup, GetNextDriverTreeRowId(), this);
                        DriverTree.Add(newRowCtrlGroup);

                        foreach (var rowVar in DriverTree.Where(o => o.ParentId == rowCtrlGroup.NodeId).ToList())
                        {
                            if (rowVar is DriverEditorRowVar rowVARDV)
                            {
                                var newGroupDef = rowVARDV.GetNewUpdateVariable();
                                // The n-th copy shifts by addrOffset times n; with RegAdd 100 and
                                // offset 10 the first copy gets 110 and the second 120.
                                newGroupDef.Address = rowVARDV.RegAdd + addrOffset * (i + 1);
                                var newRowVar = new DriverEditorRowVar(
                                                    DriverInfo,
                                                    newGroupDef,
                                                    newRowCtrlGroup, GetNextDriverTreeRowId(), this);
                                DriverTree.Add(newRowVar);
                            }
                        }
                    }
                    else if (row is DriverEditorRowGroup rowGr)
                    {
                        // Subgroups are copied once per group copy with the same offset, so inside
                        // them i is 0 and their variables shift by addrOffset exactly once.
                        CopyGroup(rowGr, newRowGroup, rowGr.Name, 1, addrOffset);
                    }
                    else if (row is DriverEditorRowVar rowVARDV)
                    {
                        var newGroupDef = rowVARDV.GetNewUpdateVariable();
                        newGroupDef.Address = rowVARDV.RegAdd + addrOffset * (i + 1);
                        var newRowVar = new DriverEditorRowVar(
                                            DriverInfo,
                                            newGroupDef,
                                            newRowGroup, GetNextDriverTreeRowId(), this);
                        DriverTree.Add(newRowVar);
                    }
                }
            }
        }

        /// <summary>
        /// Lists the groups directly under each device as IdDriverGroup mapped to device name, a
        /// space and group name; nested subgroups are not included.
        /// </summary>
        public IDictionary<int, string> GetTwingGroupList()
        {
            IDictionary<int, string> rows = new Dictionary<int, string>();
            foreach (var d in DriverTree.Where(o => o.NodeType == RowEnum.Device))
            {
                foreach (var u in DriverTree.Where(o => o.ParentId == d.NodeId &&
                                                        o.NodeType == RowEnum.Group))
                {
                    if (u is DriverEditorRowGroup rowG)
                    {
                        // Only the first group seen for an IdDriverGroup is listed; later groups
                        // with the same id are skipped.
                        if (rowG.GroupItem != null && !rows.ContainsKey(rowG.GroupItem.IdDriverGroup))
                        {
                            rows.Add(rowG.GroupItem.IdDriverGroup, d.Name + " " + rowG.Name);
                        }
                    }
                }
            }
            return rows;
        }
        /// <summary>
        /// Lists VarName mapped to Name for the variables directly under the first group whose
        /// IdDriverGroup equals grpId; variables under that group's control row are not included.
        /// </summary>
        public IDictionary<string, string> GetTwingVarList(int grpId)
        {
            IDictionary<string, string> rows = new Dictionary<string, string>();

            foreach (var g in DriverTree.Where(o => o.NodeType == RowEnum.Group))
            {
                var rowG = (DriverEditorRowGroup)g;

                if (rowG.GroupItem != null &&
                    rowG.GroupItem.IdDriverGroup == grpId)
                {
                    foreach (var r in DriverTree.Where(o => o.ParentId == rowG.NodeId &&
                                                            o.NodeType == RowEnum.Variable))
                    {
                        var rowV = (DriverEditorRowVar)r;
                        if (!rows.ContainsKey(rowV.VarName))
                            rows.Add(rowV.VarName, rowV.Name);
                    }
                    // The search stops at the first matching group, so further groups with the
                    // same id are ignored.
                    break;
                }
            }
            return rows;
        }
        /// <summary>
        /// Returns the VarNames of the other variable rows under the same parent; an empty list for
        /// a null row.
        /// </summary>
        public IList<string> GetUsedVarName(DriverEditorRowVar row)
        {
            IList<string> rows = new List<string>();
            if (row == null) return rows;

            foreach (var varD in DriverTree.Where(o => o.ParentId == row.ParentId && 
                                                o.NodeType == RowEnum.Variable))
            {
                // Rows sharing the given row's VarName are left out, the row itself included.
                if (varD.VarName != row.VarName)
                    rows.Add(varD.VarName);
            }

            return rows;
        }

        /// <summary>
        /// Each read calls ImageCache.SvgToImage for the mark icon at 20 by 20.
        /// </summary>
        public ImageSource ImageMarkCurrentRowForCopy
        {
            get
            {
                return ImageCache.SvgToImage("Generic/MarkCurrentRowForCopy.svg", 20, 20);
            }
        }

        public ImageSource ImageRemoveMark
        {
            get
            {
                return ImageCache.SvgToImage("Generic/RemoveMark.svg", 20, 20);
            }
        }


        /// <summary>
        /// Shortcuts to the ModbusDrivers and WorkSpace singletons and the workspace dialog helper,
        /// read again on each use.
        /// </summary>
        private ModbusDrivers Drivers => ModbusDrivers.Instance;
        private IDialog Dialog => WorkSpace.DialogHelper;
        private WorkSpace WorkSpace => WorkSpace.Instance;
        /// <summary>
        /// Static, so the two save icons are created once and shared by all editor instances;
        /// SetDataNotSaved and SetDataSaved swap between them.
        /// </summary>
        private static readonly ImageSource _saveIconNormal = ImageCache.SvgToImage("ModuleManager/Driver/Save.svg", 20, 20);
        private static readonly ImageSource _saveIconActive = ImageCache.SvgToImage("ModuleManager/Driver/SaveActive.svg", 20, 20);

        private bool _DataNotSaved;
        /// <summary>
        /// True between a change to the tree and the next successful Save.
        /// </summary>
        internal bool DataNotSaved
        {
            get => _DataNotSaved;
            set
            {
                if (_DataNotSaved == value)
                    return;

                _DataNotSaved = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Ignored without a driver or for an embedded one; otherwise shows the active save icon
        /// and turns the driver test off until a successful Build turns it back on.
        /// </summary>
        internal void SetDataNotSaved()
        {
            if (DriverInfo is null || DriverInfo.IsEmbedded)
                return;
            DataNotSaved = true;
            DriverSaveIcon = _saveIconActive;
            _vm.SetDriverTestEnabled(false);
        }

        /// <summary>
        /// Restores the normal save icon; the driver test stays as it is.
        /// </summary>
        internal void SetDataSaved()
        {
            DataNotSaved = false;
            DriverSaveIcon = _saveIconNormal;
        }

       
        ImageSource _DriverSaveIcon;
        public ImageSource DriverSaveIcon
        {
            get => _DriverSaveIcon;
            set
            {
                if (Equals(_DriverSaveIcon, value))
                    return;

                _DriverSaveIcon = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Closes every flyout listed in FlyOutViewModelList by setting IsOpen to false.
        /// </summary>
        private void BeforeExit()
        {
            //force a disactivate for all the windows !!!
            foreach (var fvm in FlyOutViewModelList)
            {
                fvm.IsOpen = false;
            }
        }
    }
}
