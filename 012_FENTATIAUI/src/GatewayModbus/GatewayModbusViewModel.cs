/*
 * Drives a Modbus gateway mapping screen. It builds a flat list of row view models (providers,
 * groups and objects) from the GatewayModbus singleton and exposes it through a collection view.
 * Users check rows and bulk-edit map mode, data type and publish/driver flags through four flyout
 * view models. Edits stay on the rows until SaveRegisters copies them into the model's provider
 * and object info; the model then recomputes offsets and map conflicts, and Reload refreshes row
 * status. Long operations run on started Tasks with IsWorking set and collection notifications
 * suspended. Ribbon commands and close requests arrive through event-service subscriptions made in
 * the constructor and dropped in BeforeExit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Grid;
using FENTATIA.Events;
using FENTATIA.Extensions;
using FENTATIA.Localization;
using FENTATIA.Model.CtrlManager;
using FENTATIA.Model.GatewayModbus;
using FENTATIA.ObjectModel.GatewayModbus;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.Settings;
using FENTATIA.ObjectModel.Settings.Data.Objects.Modbus;
using FENTATIA.Remote.TcpClients.Dispatcher.Helpers;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.GatewayModbus.Commands;
using FENTATIA.UI.GatewayModbus.Components.Details;
using FENTATIA.UI.GatewayModbus.Events;
using FENTATIA.UI.GatewayModbus.Flayout.Filter;
using FENTATIA.UI.GatewayModbus.Flayout.Publish;
using FENTATIA.UI.GatewayModbus.Flayout.SetDataType;
using FENTATIA.UI.GatewayModbus.Flayout.SetMapMode;
using FENTATIA.UI.MainPanel;
using FENTATIA.UI.MainPanel.Components.FlyOutBase;
using FENTATIA.UI.MainView;
using FENTATIA.UI.ReportManager.Modbus;
using Keys = FENTATIA.Localization.Keys;
using PanelCommand = FENTATIA.UI.GatewayModbus.Commands.PanelCommand;

namespace FENTATIA.UI.GatewayModbus
{
    /// <summary>
    /// View model for the gateway Modbus panel. It keeps the row list, selection and details panel,
    /// progress state and flyouts, and sends every save, check, report and driver export through
    /// the GatewayModbus and WorkSpace singletons.
    /// </summary>
    public class GatewayModbusViewModel : BaseViewModel
    {
        #region PROPERTIES

        /// <summary>
        /// Controller manager singleton. In this class it is read only to get the controller IP
        /// address for TCP driver export.
        /// </summary>
        protected ICtrlManager CurrentCtrlManager => CtrlManager.Instance;

        /// <summary>
        /// Base names for the three exported drivers. CreateDriver appends an underscore and the
        /// port enum name, so driver A over TCP becomes "Driver_1_TCP".
        /// </summary>
        private const string DRIVER_A_NAME = "Driver_1";
        private const string DRIVER_B_NAME = "Driver_2";
        private const string DRIVER_C_NAME = "Driver_3";

        #endregion PROPERTIES

        #region VIEW MODELS.

        /// <summary>
        /// The four flyouts in a fixed order: filter, set data type, set map mode, publish. The
        /// constructor fills this list after each flyout property is assigned, so the entries are
        /// the same instances as the properties.
        /// </summary>
        public IList<FlyOutBaseViewModel> FlyOutViewModelList;

        #endregion VIEW MODELS.

        /// <summary>
        /// The constructor only wires up state and loads no data; rows are built when
        /// SetMainPanelViewModel starts BuildList. ItemList is created before
        /// GatewayModbusListViewSource so that the default view wraps that same collection. A later
        /// assignment to ItemList through its setter does not replace the view.
        /// </summary>
        public GatewayModbusViewModel()
        {
            // The command object gets this instance, and the flyouts below do too, so they can
            // call back into the public *Command methods.
            PanelCmd = new PanelCommand(this);

            FlayoutFilterViewModel = new FlayoutFilterViewModel(this);
            FlayoutSetDataTypeViewModel = new FlayoutSetDataTypeViewModel(this);
            FlayoutSetMapModeViewModel = new FlayoutSetMapModeViewModel(this);
            FlayoutPublishViewModel = new FlyoutPublishViewModel(this);

            FlyOutViewModelList = new List<FlyOutBaseViewModel>
                 {
                     FlayoutFilterViewModel,
                     FlayoutSetDataTypeViewModel,
                     FlayoutSetMapModeViewModel,
                     FlayoutPublishViewModel
                 };

            // Scratch buffer that BuildList and AddGroup use to collect one provider's rows before
            // they are sorted and appended to ItemList.
            _rows = new List<GatewayModbusRowViewModel>();
            ItemList = new AsyncObservableCollection<GatewayModbusRowViewModel>();
            GatewayModbusListViewSource = CollectionViewSource.GetDefaultView(ItemList);

            // The details panel stays hidden until a row with a details view model is selected.
            PanelDetailsVisibility = Visibility.Collapsed;

            // The returned ids are kept so that UnscribeEvents can remove exactly these two
            // handlers when the panel closes.
            _eventServiceId4 = EvtService.Subscribe(OnGatewayModbusCloseRequestEvent, "UWP.UI.GatewayModbus.Events.ModbusGatewayCloseRequestEvent");
            _eventServiceId5 = EvtService.Subscribe(OnGatewayModbusRibbonCommandEvent, "UWP.UI.GatewayModbus.Events.ModuleManagerRibbonCommandEvent");
        }

        #region MODULE MANAGER

        /// <summary>
        /// Reference to the hosting user control. PanelCmdExecute uses it to open the search panel
        /// and to read the tree's currently visible items.
        /// </summary>
        public GatewayModbusUc GatewayModbusUcReference
        {
            get => _gatewayModbusUcReference;
            set
            {
                if (Equals(_gatewayModbusUcReference, value)) return;

                _gatewayModbusUcReference = value;
                OnPropertyChanged("GatewayModbusUcReference");
            }
        }

        private GatewayModbusUc _gatewayModbusUcReference;

        #endregion

        #region PANELS

        /// <summary>
        /// Entry point that triggers the first load. Outside design mode it starts a Task that
        /// builds the rows, runs the model's map check and stores the conflict flag. The caller
        /// does not wait for that Task, so bound properties are updated from the worker thread
        /// while the UI is already shown.
        /// </summary>
        public void SetMainPanelViewModel(MainPanelViewModel mpvm)
        {
            _MainPanelViewModel = mpvm;

            // DesignerProperties is queried with a throwaway DependencyObject so that the designer
            // never reaches the model singletons.
            if (!System.ComponentModel.DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                var task = new System.Threading.Tasks.Task(() =>
                {
                    BuildList();
                    GatewayModbus.MapCheck(true, false);
                    MapConflictIsVisible = GatewayModbus.IsMapInConflict();
                });
                task.Start();
            }
        }

        private MainPanelViewModel _MainPanelViewModel;

        #endregion PANELS

        /// <summary>
        /// Set from outside. CheckDriverDowload writes the driver enable flags and tooltips into
        /// it, so it must be assigned before BuildList reaches the driver checks.
        /// </summary>
        public MainViewViewModel MainViewViewModel
        {
            get => _mainViewViewModel;
            set
            {
                if (Equals(_mainViewViewModel, value)) return;

                _mainViewViewModel = value;
                OnPropertyChanged("MainViewViewModel");
            }
        }

        private MainViewViewModel _mainViewViewModel;

        public PanelCommand PanelCmd
        {
            get => _panelCmd;
            set
            {
                if (Equals(_panelCmd, value)) return;

                _panelCmd = value;
                OnPropertyChanged("PanelCmd");
            }
        }

        private PanelCommand _panelCmd;

        #region MODULE TUOPLOAD TABLE

        /// <summary>
        /// Busy flag that bound controls read. PanelCmdExecute ignores every command while it is
        /// true.
        /// </summary>
        public bool IsWorking
        {
            get => _isWorking;
            set
            {
                if (_isWorking == value) return;

                _isWorking = value;
                // IsNotWorking is computed from IsWorking, so both names are raised on every
                // change to keep bindings of either polarity in step.
                OnPropertyChanged("IsNotWorking");
                OnPropertyChanged("IsWorking");

            }
        }

        private bool _isWorking;

        public bool IsNotWorking => !IsWorking;

        #endregion MODULE TUOPLOAD TABLE

        #region MODULE TUOPLOAD VIEW

        /// <summary>
        /// Flat list of every row in display order. Bulk edits turn IsNotificationEnabled off,
        /// change rows, then turn it back on and call RefreshBoundData so the grid updates once
        /// instead of per row.
        /// </summary>
        public AsyncObservableCollection<GatewayModbusRowViewModel> ItemList
        {
            get => _itemList;
            set
            {
                if (Equals(_itemList, value)) return;

                _itemList = value;
                OnPropertyChanged("ItemList");
            }
        }

        private AsyncObservableCollection<GatewayModbusRowViewModel> _itemList;

        /// <summary>
        /// Default collection view of ItemList, created once in the constructor; this is what the
        /// tree binds to.
        /// </summary>
        public ICollectionView GatewayModbusListViewSource
        {
            get => _gatewayModbusListViewSource;
            set
            {
                if (Equals(_gatewayModbusListViewSource, value)) return;

                _gatewayModbusListViewSource = value;
                OnPropertyChanged("GatewayModbusListViewSource");
            }
        }

        private ICollectionView _gatewayModbusListViewSource;

        #endregion

        #region MODULE TUOPLOAD PANEL DETAILS

        /// <summary>
        /// Selecting a row copies its details view model into the panel. The panel shows only if
        /// that view model exists. Setting null changes SelectedRow but leaves the panel's previous
        /// content and visibility in place.
        /// </summary>
        public GatewayModbusRowViewModel SelectedRow
        {
            get => _SelectedRow;
            set
            {
                if (_SelectedRow != value)
                {
                    _SelectedRow = value;
                    OnPropertyChanged("SelectedRow");

                    // Update panel details content.
                    if (SelectedRow != null)
                    {
                        PanelDetailsViewModel = SelectedRow.PanelDetailsViewModel;
                        PanelDetailsVisibility = PanelDetailsViewModel != null ? Visibility.Visible : Visibility.Collapsed;
                    }
                }
            }
        }

        private GatewayModbusRowViewModel _SelectedRow;

        public DetailsViewModel PanelDetailsViewModel
        {
            get => _panelDetailsViewModel;
            set
            {
                if (Equals(_panelDetailsViewModel, value)) return;

                _panelDetailsViewModel = value;
                OnPropertyChanged("PanelDetailsViewModel");
            }
        }

        private DetailsViewModel _panelDetailsViewModel;

        public Visibility PanelDetailsVisibility
        {
            get => _panelDetailsVisibility;
            set
            {
                if (_panelDetailsVisibility == value) return;

                _panelDetailsVisibility = value;
                OnPropertyChanged("PanelDetailsVisibility");
            }
        }

        private Visibility _panelDetailsVisibility;

        #endregion MODULE TUOPLOAD PANEL DETAILS

        #region MODULE TUOPLOAD VIEW GENERAL FIELDS

        /// <summary>
        /// Set by UpdateWarning from the Modbus settings.
        /// </summary>
        public bool WarningIsVisible
        {
            get => _warningIsVisible;
            set
            {
                if (_warningIsVisible == value) return;

                _warningIsVisible = value;
                OnPropertyChanged("WarningIsVisible");
            }
        }

        private bool _warningIsVisible;

        /// <summary>
        /// Refreshed from GatewayModbus.IsMapInConflict after each MapCheck: on load, check,
        /// regenerate, report, CSV and slave-address reset.
        /// </summary>
        public bool MapConflictIsVisible
        {
            get => _mapConflictIsVisible;
            set
            {
                if (_mapConflictIsVisible == value) return;

                _mapConflictIsVisible = value;
                OnPropertyChanged("MapConflictIsVisible");
            }
        }

        private bool _mapConflictIsVisible;

        /// <summary>
        /// Always true; bindings that read it always see the variable-name columns as visible.
        /// </summary>
        public bool VarNameVis => true;

        #endregion

        #region BUILD LIST
        /// <summary>
        /// Rebuilds the rows from the model. Mapping and offset updates are suspended and the
        /// filter disabled first. Per provider it creates the provider row, its direct objects and
        /// its groups recursively, then appends them sorted by Index. ItemList therefore groups
        /// rows by provider in the order the model returns them, and by Index within each provider.
        /// After that, mapping runs once per row with an AddressProvider, force-publish and
        /// warnings are refreshed, the three driver checks update the main view, and the filter is
        /// reapplied.
        /// </summary>
        private void BuildList(bool isReset = false)
        {
            // Both flags make UpdateObjectMapping and UpdateRowDataType return at once, so calls
            // made while rows are half built do nothing. Mapping is re-enabled after the list is
            // complete; offsets stay suspended until after the mapping pass.
            _disableUpdateMapping = true;
            _disableUpdateOffset = true;
            // Filtering is turned off during the rebuild and turned back on near the end with
            // EnableFilter, followed by UpdateFilter as the last step.
            FlayoutFilterViewModel.DisabledFilter();

            ProgressBarVisibility = Visibility.Visible;
            IsWorking = true;

            // Build Providers and Objects List
            GatewayModbus.CreateProviders();

            _actualProgressBar = 0;
            // The progress denominator is the provider count, because UpdateProgressBar is called
            // once per provider. With 4 providers the bar reads 25, 50, 75 and 100.
            _maxProgressBar = GatewayModbus.GetModbusProviders().Count;


            // Build row list
            var list = GatewayModbus.GetModbusProviders().ToList();            

            var slaveAdd = WorkSpace.GetModbusSettings().SlaveAddress.ToStringInvariantCulture();

            // Both lists are emptied so that a repeated build does not duplicate rows.
            ItemList.Clear();
            _rows.Clear();
            foreach (var pItem in list)
            {
                // Provider row; its virtual status comes from the model by provider Id.
                var pr = new GatewayModbusRowViewModel(pItem.Value, this)
                {
                    StatusVirtual = GatewayModbus.MapGetVirtualStatus(pItem.Value.Id)
                };
                _rows.Add(pr);

                foreach (var oItem in pItem.Value.Objects)
                {
                    var obj = oItem;
                    // Object rows sit directly under the provider. Their map status is looked up
                    // by SysName, which is also the key Reload uses to find them again.
                    var o = new GatewayModbusRowViewModel(obj, pItem.Value, this)
                    {
                        MapStatus = GatewayModbus.MapGetStatusMap(obj.SysName)
                    };
                    // Black by default; only an Invalid map status turns the row red. Reload
                    // applies the same rule when statuses change.
                    o.StatusColor = Brushes.Black;
                    if (o.MapStatus == MapStatus.Invalid)
                    {
                        o.StatusColor = Brushes.Red;
                    }

                    _rows.Add(o);
                }

                foreach (var gItem in pItem.Value.Groups)
                {

                    // The function flag is true when the provider's NodeType is Fik. AddGroup
                    // passes it down unchanged, so every object at any depth under such a provider
                    // is created as a function object.
                    AddGroup(gItem, pItem.Value, pItem.Value.NodeType == FENTATIA.Model.GatewayModbus.RegEnum.NodeType.Fik);
                }

                // Rows are sorted by Index only within one provider, then the buffer is cleared so
                // that the next provider starts empty.
                ItemList.AddRange(_rows.OrderBy(o => o.Index));
                _rows.Clear();
                UpdateProgressBar();
            }

            // Mapping has to be re-enabled before this loop; otherwise every UpdateObjectMapping
            // call would return at its first guard.
            _disableUpdateMapping = false;
            // Update row status
            foreach (var item in ItemList.Where(o => o.AddressProvider != null))
            {
                UpdateObjectMapping(item);
            }

            UpdateForcePublish();

            FlayoutFilterViewModel.EnableFilter();
            IsWorking = false;
            ProgressBarVisibility = Visibility.Collapsed;

            // Offsets are released only after the mapping pass, so UpdateRowDataType calls made
            // during that pass have no effect.
            _disableUpdateOffset = false;

            UpdateWarning();

            // Each check updates the matching enable flag and tooltip on MainViewViewModel from
            // the freshly built rows.
            CheckDownloadDriverA();
            CheckDownloadDriverB();
            CheckDownloadDriverC();
            FlayoutFilterViewModel.UpdateFilter();
        }

        /// <summary>
        /// Appends a group row, then its objects, then recurses into each subgroup, depth first.
        /// Everything goes into _rows, and BuildList later fixes the final order by Index.
        /// </summary>
        private void AddGroup(ModbusInfoGroup grp, ModbusInfoProvider prov, bool isFunction)
        {
            var o = new GatewayModbusRowViewModel(grp, prov, this);
            _rows.Add(o);

            foreach (var oItem in grp.Objects)
            {
                var obj = oItem;
                var io = new GatewayModbusRowViewModel(obj, grp, prov, isFunction, this)
                {
                    MapStatus = GatewayModbus.MapGetStatusMap(obj.SysName)
                };
                io.StatusColor = Brushes.Black;
                if (io.MapStatus == MapStatus.Invalid)
                {
                    io.StatusColor = Brushes.Red;
                }

                _rows.Add(io);
            }

            foreach (var gItem in grp.Groups)
            {

                AddGroup(gItem, prov, isFunction);
            }
        }

        #endregion
        /// <summary>
        /// Shared scratch buffer. It is only meaningful during BuildList and is emptied after each
        /// provider.
        /// </summary>
        private List<GatewayModbusRowViewModel> _rows;

        #region MODULE TUOPLOAD COMMANDS EXECUTE PANEL

        /// <summary>
        /// Dispatches panel command strings. Commands are ignored while IsWorking is set or when
        /// the string is null or empty. Strings with no matching case do nothing.
        /// </summary>
        public void PanelCmdExecute(string cmd)
        {
            if (IsWorking) return;
            if (string.IsNullOrEmpty(cmd)) return;

            switch (cmd)
            {
                case "ToggleSearchPanelModuleAdded":
                    // The search toggle is skipped quietly when no user control has been attached.
                    if (GatewayModbusUcReference == null) break;
                    GatewayModbusUcReference.ShowSearchPanel();
                    break;
                case "SelectModules":
                    // Module select/unselect touches only Provider rows and function
                    // select/unselect only Fik rows; group and object rows keep their check state.
                    CheckUncheckedItems(FENTATIA.Model.GatewayModbus.RegEnum.NodeType.Provider, true);
                    break;
                case "UnSelectModules":
                    CheckUncheckedItems(FENTATIA.Model.GatewayModbus.RegEnum.NodeType.Provider, false);
                    break;
                case "SelectFunctions":
                    CheckUncheckedItems(FENTATIA.Model.GatewayModbus.RegEnum.NodeType.Fik, true);
                    break;
                case "UnSelectFunctions":
                    CheckUncheckedItems(FENTATIA.Model.GatewayModbus.RegEnum.NodeType.Fik, false);
                    break;
                case "RiAssign":
                    RiAssignAddress();
                    break;
                case "CheckFiltered":
                    // Only rows the tree currently shows are affected, so the active filter and
                    // search decide which rows get checked. Each visible item is cast to the row
                    // type.
                    var visibleItems3 = GatewayModbusUcReference.TreeViewModbus.VisibleItems;
                    for (var i = 0; i < GatewayModbusUcReference.TreeViewModbus.VisibleItems.Count; i++)
                    {
                        var pm = (GatewayModbusRowViewModel)visibleItems3[i];
                        pm.IsChecked = true;
                    }

                    break;
                case "UncheckFiltered":
                    var visibleItems4 = GatewayModbusUcReference.TreeViewModbus.VisibleItems;
                    for (var i = 0; i < GatewayModbusUcReference.TreeViewModbus.VisibleItems.Count; i++)
                    {
                        var pm = (GatewayModbusRowViewModel)visibleItems4[i];
                        pm.IsChecked = false;
                    }
                    break;
            }
        }

        /// <summary>
        /// Sets IsChecked on every row of the given node type, in ItemList order.
        /// </summary>
        private void CheckUncheckedItems(FENTATIA.Model.GatewayModbus.RegEnum.NodeType nd, bool check)
        {

            foreach (var o in ItemList.Where(o => o.NodeType == nd))
            {
                o.IsChecked = check;
            }
        }

        /// <summary>
        /// Reassigns automatic addresses for checked rows in Auto mode. The user confirms because
        /// the operation saves. The chosen rows' addresses are cleared, everything is saved, the
        /// model recomputes offset addresses, and rows are reloaded and remapped. Unlike
        /// Regenerate, it runs on the caller's thread.
        /// </summary>
        private void RiAssignAddress()
        {
            // The query is deferred, so Count() and the later foreach each re-evaluate it against
            // the current IsChecked and MapMode values.
            var itemsAuto = ItemList.Where(o => o.AddressProvider != null && o.IsChecked.GetValueOrDefault() == true && o.MapMode ==
                                                (int)RegEnum.AddressMode.Auto);
            if (itemsAuto.Count() == 0)
            {
                return;
            }

            var res = WorkSpace.Dialog.ShowDialogInfo(Keys.Application.Message.Questions.ChangesWillBeSaved, FENTATIA.Model.WorkSpace.Dialog.DialogChoices.YesNo);
            // Only an explicit "No" cancels. A dialog result without a value continues with the
            // reassignment.
            if (res.HasValue && res.Value == false)
            {
                return;
            }

            // Notifications stay off for the whole reassignment and are restored with a single
            // RefreshBoundData at the end.
            ItemList.IsNotificationEnabled = false;
            IsWorking = true;
            // Update SCA changes
            foreach (var item in itemsAuto)
            {
                // -1 is written to each chosen provider's address. SaveRegisters then copies it
                // into AddressAuto for Auto providers before the model's UpdateObjectOffsetAddress
                // runs.
                item.AddressProvider.RegAddress = -1;
            }
            SaveRegisters();
            GatewayModbus.UpdateObjectOffsetAddress();
            // Reload reads the recomputed state back into the existing rows. Its own mapping guard
            // is lifted again here before the remapping pass.
            Reload();
            _disableUpdateMapping = false;

            // Update row status
            foreach (var item in ItemList.Where(o => o.AddressProvider != null))
            {
                UpdateObjectMapping(item);
            }

            ItemList.IsNotificationEnabled = true;
            ItemList.RefreshBoundData();
            IsWorking = false;
        }

        #endregion

        /// <summary>
        /// Refreshes existing rows from the model without rebuilding them. Provider rows are
        /// matched by provider Id string and object rows by SysName. With reloadProviders false,
        /// provider address and virtual status are left alone and only object statuses are
        /// refreshed. Objects directly under the provider and objects of its top-level groups are
        /// visited; deeper subgroups are not walked by these loops.
        /// </summary>
        public void Reload(bool reloadProviders = true)
        {
            // While Reload runs, UpdateObjectMapping returns at its first guard. The guard is
            // cleared again on exit.
            _disableUpdateMapping = true;
            foreach (var item in GatewayModbus.GetModbusProviders())
            {
                var row = ItemList.FirstOrDefault(o => o.RowId == item.Value.Id.ToString());

                // Only provider rows carry an AddressProvider. They reload it from the model and
                // pick up the virtual status that MapCheck may have changed.
                if (row != null && row.AddressProvider != null && reloadProviders)
                {
                    row.LoadAddressProvider();
                    row.StatusVirtual = GatewayModbus.MapGetVirtualStatus(item.Value.Id);
                }

                foreach (var obj in item.Value.Objects)
                {
                    var io = ItemList.FirstOrDefault(o => o.RowId == obj.SysName);
                    if (io != null)
                    {
                        // Status and color are recomputed together: red for Invalid, black
                        // otherwise. The details view then recalculates its own invalid state.
                        io.MapStatus = GatewayModbus.MapGetStatusMap(io.RowId);
                        if (io.MapStatus == MapStatus.Invalid)
                        {
                            io.StatusColor = Brushes.Red;
                        }
                        else
                        {
                            io.StatusColor = Brushes.Black;
                        }
                        io.PanelDetailsViewModel.RecalculateInvalid();
                    }
                }

                foreach (var grp in item.Value.Groups)
                {
                    foreach (var obj in grp.Objects)
                    {
                        var io = ItemList.FirstOrDefault(o => o.RowId == obj.SysName);
                        if (io != null)
                        {
                            io.MapStatus = GatewayModbus.MapGetStatusMap(io.RowId);
                            if (io.MapStatus == MapStatus.Invalid)
                            {
                                io.StatusColor = Brushes.Red;
                            }
                            else
                            {
                                io.StatusColor = Brushes.Black;
                            }
                            io.PanelDetailsViewModel.RecalculateInvalid();
                        }
                    }
                }
                
            }
            _disableUpdateMapping = false;
        }

        /// <summary>
        /// Shows the warning only when RtuPort is 0 and TCP is disabled. With RtuPort 0 and
        /// EnableTcp true, or RtuPort 1 and EnableTcp false, it is hidden.
        /// </summary>
        public void UpdateWarning()
        {
            WarningIsVisible = WorkSpace.GetModbusSettings().RtuPort == 0 && WorkSpace.GetModbusSettings().EnableTcp == false;
        }

        #region MODULE TUOPLOAD FLYOUT PUBLISH COMMAND

        /// <summary>
        /// Publish flyout; it calls FlayoutPublishCommand with the user's choices.
        /// </summary>
        public FlyoutPublishViewModel FlayoutPublishViewModel
        {
            get => _flayoutPublishViewModel;
            set
            {
                if (Equals(_flayoutPublishViewModel, value)) return;
                _flayoutPublishViewModel = value;
                OnPropertyChanged("FlayoutPublishViewModel");
            }
        }

        private FlyoutPublishViewModel _flayoutPublishViewModel;

        /// <summary>
        /// Applies publish and driver flags to checked, visible rows that have a register. A null
        /// flag leaves that property unchanged. The auto, manual and slaveAdd switches choose which
        /// address-mode groups are affected. Example: ap true, ada null, auto true, manual false:
        /// checked visible Auto rows get IsPublished true and keep their DriverA value, and Man
        /// rows are untouched.
        /// </summary>
        public void FlayoutPublishCommand(bool? ap, bool? ada, bool? adb, bool? adc, bool auto, bool manual, bool slaveAdd, bool notUsed)
        {
            ItemList.IsNotificationEnabled = false;

            if (auto)
            {
                // IsChecked is nullable, so "== true" leaves out both unchecked and indeterminate
                // rows. IsNotVisible excludes rows the flyout should not change.
                var autoProviders = ItemList.Where(o => !o.IsNotVisible && o.AddressRegister != null && o.IsChecked == true && o.MapMode == (int) RegEnum.AddressMode.Auto);
                foreach (var objModel in autoProviders)
                {
                    ChangeRegPublish(ap, ada, adb, adc, objModel);
                }
            }

            if (manual)
            {
                var manualProviders = ItemList.Where(o => !o.IsNotVisible && o.AddressRegister != null && o.IsChecked == true && o.MapMode == (int) RegEnum.AddressMode.Man);
                foreach (var objModel in manualProviders)
                {
                    ChangeRegPublish(ap, ada, adb, adc, objModel);
                }
            }

            if (slaveAdd)
            {
                var slaveAddProviders = ItemList.Where(o => !o.IsNotVisible && o.AddressRegister != null && o.IsChecked == true && o.MapMode == (int) RegEnum.AddressMode.SlaveAddress);
                foreach (var objModel in slaveAddProviders)
                {
                    ChangeRegPublish(ap, ada, adb, adc, objModel);
                }
            }
            ItemList.IsNotificationEnabled = true;
            ItemList.RefreshBoundData();
        }

        /// <summary>
        /// Each non-null flag overwrites the matching row property; GetValueOrDefault only unwraps
        /// the value here.
        /// </summary>
        private void ChangeRegPublish(bool? ap, bool? ada, bool? adb, bool? adc, GatewayModbusRowViewModel row)
        {
            if (ap != null)
                row.IsPublished = ap.GetValueOrDefault(false);
            if (ada != null)
                row.DriverA = ada.GetValueOrDefault(false);
            if (adb != null)
                row.DriverB = adb.GetValueOrDefault(false);
            if (adc != null)
                row.DriverC = adc.GetValueOrDefault(false);
        }

        #endregion

        #region MODULE TUOPLOAD FLYOUT SET DATA TYPE COMMAND

        /// <summary>
        /// Set-data-type flyout; it calls FlayoutSetDataTypeCommand.
        /// </summary>
        public FlayoutSetDataTypeViewModel FlayoutSetDataTypeViewModel
        {
            get => _flayoutSetDataTypeViewModel;
            set
            {
                if (Equals(_flayoutSetDataTypeViewModel, value)) return;
                _flayoutSetDataTypeViewModel = value;
                OnPropertyChanged("FlayoutSetDataTypeViewModel");
            }
        }

        private FlayoutSetDataTypeViewModel _flayoutSetDataTypeViewModel;

        /// <summary>
        /// Changes the data type of checked rows that have a register and a provider. In manual
        /// mode the user type is stored and marked manual. Otherwise only the manual flag is
        /// cleared and DataTypeUser is kept. Each affected provider is listed once, and its object
        /// offsets are then recomputed from 0 in a single pass.
        /// </summary>
        public void FlayoutSetDataTypeCommand(bool manual, int dataType)
        {
            var listOfProviders = new List<string>();
            ItemList.IsNotificationEnabled = false;
            // Offset updates are suspended so that data-type changes on single rows trigger no
            // offset work (UpdateRowDataType returns early). One pass per provider runs
            // afterwards.
            _disableUpdateOffset = true;
            foreach (var objModel in ItemList.Where(o => o.AddressRegister != null && o.ModbusInfoProvider is not null && o.IsChecked.GetValueOrDefault()))
            {
                // The list acts as a set of provider Id strings, so a provider with many checked
                // objects is laid out only once.
                if (!listOfProviders.Contains(objModel.ModbusInfoProvider.Id.ToString()))
                    listOfProviders.Add(objModel.ModbusInfoProvider.Id.ToString());

                if (manual)
                {
                    objModel.RegDataType.DataTypeManual = true;
                    objModel.RegDataType.DataTypeUser = dataType;
                }
                else
                {
                    objModel.RegDataType.DataTypeManual = false;
                }
            }

            foreach (var key in listOfProviders)
            {
                // Provider rows use the provider Id string as RowId, so this lookup finds the
                // provider row whose objects are laid out again.
                var group = ItemList.FirstOrDefault(o => o.RowId == key);
                UpdateOffset(group, 0);
            }

            _disableUpdateOffset = false;
            ItemList.IsNotificationEnabled = true;
            ItemList.RefreshBoundData();
        }

        /// <summary>
        /// Called when a single row's data type changes. It walks up to the owning provider or
        /// function row, lays out its object offsets again, and then runs Reload(false) to refresh
        /// statuses without reloading provider addresses. The flag stops nested calls during the
        /// layout and also suppresses the method during bulk edits and BuildList.
        /// </summary>
        public void UpdateRowDataType(GatewayModbusRowViewModel row)
        {
            if (_disableUpdateOffset) return;

            _disableUpdateOffset = true;
            var provider = GetRowProvider(row);
            if (provider != null)
            {
                UpdateOffset(provider, 0);
            }

            _disableUpdateOffset = false;
            Reload(false);
        }

        /// <summary>
        /// Gives consecutive register offsets to the provider's object rows in Index order,
        /// starting at offsetIn. Each offset advances by the register length of that object's
        /// selected data type. Example: if GetLength returns 1, 2 and 4 for three objects, their
        /// offsets become 0, 1 and 3, and 7 is returned as the next free offset.
        /// </summary>
        private int UpdateOffset(GatewayModbusRowViewModel rowPar, int offsetIn)
        {
            var offset = offsetIn;
            // Only Obj rows receive offsets; group rows of the same provider are skipped and take
            // up no registers.
            var objects = ItemList.Where(o => o.ModbusInfoProvider is not null && o.ModbusInfoProvider.Id == rowPar.ModbusInfoProvider.Id && o.NodeType == RegEnum.NodeType.Obj)
                                  .OrderBy(o => o.Index);

            foreach (var item in objects)
            {
                item.AddressRegister.RegAddressOffset = offset;
                offset += GatewayModbus.GetLength(item.RegDataType.DataTypeSelected);
            }

            return offset;
        }

        /// <summary>
        /// Walks up the RowParId chain until it reaches a Fik or Provider row and returns it. The
        /// result is null for a null row, for a non-provider row that is its own parent, and when a
        /// parent id has no row in ItemList (FirstOrDefault gives null, which ends the recursion).
        /// </summary>
        private GatewayModbusRowViewModel GetRowProvider(GatewayModbusRowViewModel row)
        {
            if (row == null) return null;

            if (row.NodeType == RegEnum.NodeType.Fik || row.NodeType == RegEnum.NodeType.Provider)
            {
                return row;
            }

            if (row.RowId != row.RowParId)
            {
                return GetRowProvider(ItemList.FirstOrDefault(o => o.RowId == row.RowParId));
            }

            return null;
        }

        /// <summary>
        /// Pushes a provider row's mapping onto every row of that provider that has a register.
        /// Rows are matched when their provider Id string equals the row's RowId. The map mode is
        /// always set. The base address is set only for modes other than Fixed and SlaveAddress.
        /// When resetAuto is set in Auto mode, the address becomes base plus offset, for example
        /// base 100 and offset 3 give 103.
        /// </summary>
        private void UpdateRowReg(GatewayModbusRowViewModel row, int regbase, Visibility publishVisibility, int mapMode, bool resetAuto = false)
        {
            var providerInstance = ItemList.Where(o => o.ModbusInfoProvider is not null && (o.ModbusInfoProvider.Id.ToString() == row.RowId) && o.AddressRegister is not null);

            foreach (var item in providerInstance)
            {
                // Current provider selected.
                item.AddressRegister.MapMode = mapMode;
                if (mapMode != (int)RegEnum.AddressMode.Fixed && mapMode != (int)RegEnum.AddressMode.SlaveAddress)
                {
                    item.AddressRegister.RegAddressBase = regbase;
                    if (resetAuto && mapMode == (int) RegEnum.AddressMode.Auto)
                    {
                        item.AddressRegister.RegAddress = item.AddressRegister.RegAddressBase + item.AddressRegister.RegAddressOffset;
                    }
                }


                item.PublishVisibility = publishVisibility;
                // A collapsed publish column means the mode is NotUsed. Publish and all three
                // driver flags are then cleared, so hidden rows cannot stay published or exported.
                if (publishVisibility == Visibility.Collapsed)
                {
                    item.IsPublished = false;
                    item.DriverA = false;
                    item.DriverB = false;
                    item.DriverC = false;
                }
            }
        }

        /// <summary>
        /// These suspension flags are shared by the bulk operations. While _disableUpdateMapping is
        /// set, UpdateObjectMapping does nothing. While _disableUpdateOffset is set,
        /// UpdateRowDataType does nothing.
        /// </summary>
        private bool _disableUpdateMapping;
        private bool _disableUpdateOffset;

        /// <summary>
        /// Asks for confirmation, where only an explicit "No" cancels, then runs
        /// ResetSlaveAddressRegisters on a started Task without waiting for it.
        /// </summary>
        public void ResetVirualSlaveAddress()
        {
            var res = WorkSpace.Dialog.ShowDialogInfo(Keys.Showdlg.InfoVirtualChangesWill.Localize(), FENTATIA.Model.WorkSpace.Dialog.DialogChoices.YesNo);
            if (res.HasValue && res.Value == false)
            {
                return;
            }

            var task = new System.Threading.Tasks.Task(ResetSlaveAddressRegisters);
            task.Start();
        }

        #endregion

        #region MODULE TUOPLOAD FLYOUT SET MAP MODE COMMAND

        /// <summary>
        /// Set-map-mode flyout; it calls FlayoutSetMapModeCommand.
        /// </summary>
        public FlayoutSetMapModeViewModel FlayoutSetMapModeViewModel
        {
            get => _flayoutSetMapModeViewModel;
            set
            {
                if (Equals(_flayoutSetMapModeViewModel, value)) return;
                _flayoutSetMapModeViewModel = value;
                OnPropertyChanged("FlayoutSetMapModeViewModel");
            }
        }

        private FlayoutSetMapModeViewModel _flayoutSetMapModeViewModel;

        /// <summary>
        /// Sets the given map mode on every checked row that has an AddressProvider, which means
        /// provider rows. Offset updates are suspended during the loop. It ends by turning
        /// notifications on and refreshing bound data.
        /// </summary>
        public void FlayoutSetMapModeCommand(int mapMode)
        {
            _disableUpdateOffset = true;

            foreach (var objModel in ItemList.Where(o =>
                                                        o.AddressProvider != null && o.IsChecked.GetValueOrDefault()))
            {
                objModel.MapMode = mapMode;
            }

            _disableUpdateOffset = false;
            ItemList.IsNotificationEnabled = true;
            ItemList.RefreshBoundData();
        }

        /// <summary>
        /// Applies a provider row's mapping to its objects. It returns early while mapping is
        /// suspended, for a null row, or for a row without an AddressProvider. In SlaveAddress mode
        /// an out-of-range slave address is first replaced with a free one. Publish visibility
        /// depends on whether row.MapMode is NotUsed, while the base address and the mode passed on
        /// come from AddressProvider.MapMode.
        /// </summary>
        public void UpdateObjectMapping(GatewayModbusRowViewModel row, bool resetAuto = false)
        {
            if (_disableUpdateMapping) return;
            if (row == null) return;
            if (row.AddressProvider == null) return;
            // Update Slave address
            if (row.MapMode == (int) RegEnum.AddressMode.SlaveAddress)
            {
                // Valid slave addresses here are 1 to 0xff (255). Anything outside that range is
                // replaced with the lowest address from 1 to 254 that no SlaveAddress-mode
                // provider uses. Example: used {0, 1, 2, 4}, where 0 is this row's own value,
                // gives 3. If 1 to 254 are all taken, the address stays unchanged.
                if (row.AddressProvider.SlaveAddress < 1 || row.AddressProvider.SlaveAddress > 0xff)
                {
                    var usedSa = ItemList.Where(o => o.AddressProvider != null && o.MapMode == (int) RegEnum.AddressMode.SlaveAddress).Select(o => o.AddressProvider.SlaveAddress).ToList();
                    for (var i = 1; i < 0xff; i++)
                    {
                        if (!usedSa.Contains(i))
                        {
                            row.AddressProvider.SlaveAddress = i;
                            break;
                        }
                    }
                }
            }

            // Update mapping
            var publishVisibility = row.MapMode != (int) RegEnum.AddressMode.NotUsed ? Visibility.Visible : Visibility.Collapsed;

            // In SlaveAddress mode register addresses start at 0 for each slave; in other modes
            // the provider's own address is the base.
            var regBase = row.AddressProvider.MapMode == (int) RegEnum.AddressMode.SlaveAddress ? 0 : row.AddressProvider.RegAddress;

            UpdateRowReg(row, regBase, publishVisibility, row.AddressProvider.MapMode, resetAuto);
        }

        #endregion

        #region PROGRESS BAR

        /// <summary>
        /// Progress text bound by the view; the ordinal compare skips redundant change
        /// notifications.
        /// </summary>
        public string ProgressBarContent
        {
            get => _progressBarContent;
            set
            {
                if (string.Equals(_progressBarContent, value, StringComparison.Ordinal)) return;

                _progressBarContent = value;
                OnPropertyChanged("ProgressBarContent");
            }
        }

        private string _progressBarContent;

        public int ProgressBarValue
        {
            get => _progressBarValue;
            set
            {
                if (_progressBarValue == value) return;

                _progressBarValue = value;
                OnPropertyChanged("ProgressBarValue");

            }
        }

        private int _progressBarValue;

        public Visibility ProgressBarVisibility
        {
            get => _progressBarVisibility;
            set
            {
                if (_progressBarVisibility == value) return;

                _progressBarVisibility = value;
                OnPropertyChanged("ProgressBarVisibility");
            }
        }

        private Visibility _progressBarVisibility;
        private int _actualProgressBar;
        private int _maxProgressBar;

        /// <summary>
        /// Counts one finished unit and shows whole-number percent with integer division. Example:
        /// 3 done of 8 gives 300 / 8 = 37. Callers reset _actualProgressBar to 0 and set
        /// _maxProgressBar before the first call.
        /// </summary>
        private void UpdateProgressBar()
        {
            _actualProgressBar++;
            ProgressBarValue = (_actualProgressBar * 100) / _maxProgressBar;
        }

        #endregion

        #region FILTER

        /// <summary>
        /// Filter flyout. BuildList disables and re-enables it around a rebuild and then reapplies
        /// its filter.
        /// </summary>
        public FlayoutFilterViewModel FlayoutFilterViewModel
        {
            get => _flayoutFilterViewModel;
            set
            {
                if (Equals(_flayoutFilterViewModel, value)) return;
                _flayoutFilterViewModel = value;
                OnPropertyChanged("FlayoutFilterViewModel");
            }
        }

        private FlayoutFilterViewModel _flayoutFilterViewModel;

        /// <summary>
        /// DevExpress tree-list filtering mode bound by the view.
        /// </summary>
        public TreeListFilteringMode FilteringMode
        {
            get => _filteringMode;
            set
            {
                if (_filteringMode == value) return;
                _filteringMode = value;
                OnPropertyChanged("FilteringMode");
            }
        }

        private TreeListFilteringMode _filteringMode;

        public bool SearchPanelAllowFilterTree
        {
            get => _searchPanelAllowFilterTree;
            set
            {
                if (_searchPanelAllowFilterTree == value) return;
                _searchPanelAllowFilterTree = value;
                OnPropertyChanged("SearchPanelAllowFilterTree");
            }
        }

        private bool _searchPanelAllowFilterTree;

        /// <summary>
        /// DevExpress filter criteria bound to the tree. Setting an equal criteria raises no change
        /// notification.
        /// </summary>
        public CriteriaOperator FilterCriteria
        {
            get => _filterCriteria;
            set
            {
                if (Equals(_filterCriteria, value)) return;
                _filterCriteria = value;
                OnPropertyChanged("FilterCriteria");
            }
        }

        private CriteriaOperator _filterCriteria;
        /// <summary>
        /// Bound flag for the check-filtered commands.
        /// </summary>
        public bool EnableCheckFiltered
        {
            get => _enableCheckFiltered;
            set
            {
                if (_enableCheckFiltered == value) return;
                _enableCheckFiltered = value;
                OnPropertyChanged("EnableCheckFiltered");
            }
        }

        private bool _enableCheckFiltered;

        #endregion

        /// <summary>
        /// Recomputes the two selection flags. SelectProviders is true when any checked row is a
        /// Provider or Fik row. SelectObjects is true when any checked row is an Obj row.
        /// </summary>
        public void UpdateCommandVisibility()
        {
            SelectProviders = ItemList.Any(o => o.IsChecked == true && (o.NodeType == RegEnum.NodeType.Provider || o.NodeType == RegEnum.NodeType.Fik));
            SelectObjects = ItemList.Any(o => o.IsChecked == true && o.NodeType == RegEnum.NodeType.Obj);
        }

        public bool SelectProviders
        {
            get => _selectProviders;
            set
            {
                if (_selectProviders == value) return;
                _selectProviders = value;
                OnPropertyChanged("SelectProviders");
            }
        }

        private bool _selectProviders;

        public bool SelectObjects
        {
            get => _selectObjects;
            set
            {
                if (_selectObjects == value) return;
                _selectObjects = value;
                OnPropertyChanged("SelectObjects");
            }
        }

        private bool _selectObjects;

        /// <summary>
        /// Copies row edits back into the model's provider and object info, then has the model
        /// rebuild its data access repository. Providers are written first: published state is
        /// reset and the address goes into the slot for its mode (Auto, Man, Fixed or SlaveAddress;
        /// NotUsed stores none). Objects are written next and OR their published value into the
        /// provider, so a provider ends with the union of its objects' flags. With bRegBase set,
        /// objects store their offset instead of their absolute address.
        /// </summary>
        private void SaveRegisters(bool bRegBase = false)
        {
            var providers = ItemList.Where(o => o.NodeType == FENTATIA.Model.GatewayModbus.RegEnum.NodeType.Provider || o.NodeType == FENTATIA.Model.GatewayModbus.RegEnum.NodeType.Fik);
            var objs = ItemList.Where(o => o.NodeType == FENTATIA.Model.GatewayModbus.RegEnum.NodeType.Obj);
            _actualProgressBar = 0;
            // Progress covers providers plus objects. Both queries are deferred and are evaluated
            // again by the loops below.
            _maxProgressBar = providers.Count() + objs.Count();

            ProgressBarVisibility = Visibility.Visible;
            foreach (var provider in providers)
            {
                // The reset must happen before the object loop, because each object ORs its
                // published value into this field.
                provider.ModbusInfoProvider.Published = (int)FENTATIA.Model.GatewayModbus.RegEnum.PublishMode.NotPublished;

                provider.ModbusInfoProvider.MapMode = provider.AddressProvider.MapMode;
                if (provider.AddressProvider.MapMode == (int)FENTATIA.Model.GatewayModbus.RegEnum.AddressMode.Auto)
                {
                    provider.ModbusInfoProvider.AddressAuto = provider.AddressProvider.RegAddress;
                }
                else if (provider.AddressProvider.MapMode == (int)FENTATIA.Model.GatewayModbus.RegEnum.AddressMode.Man)
                {
                    provider.ModbusInfoProvider.AddressManual = provider.AddressProvider.RegAddress;

                }
                else if (provider.AddressProvider.MapMode == (int)FENTATIA.Model.GatewayModbus.RegEnum.AddressMode.Fixed)
                {
                    provider.ModbusInfoProvider.AddressFullManual = provider.AddressProvider.RegAddress;
                }
                else if (provider.AddressProvider.MapMode == (int)FENTATIA.Model.GatewayModbus.RegEnum.AddressMode.SlaveAddress)
                {
                    provider.ModbusInfoProvider.SlaveAdddress = provider.AddressProvider.SlaveAddress;
                }

                UpdateProgressBar();
            }

            foreach (var obj in objs)
            {
                if (obj.ModbusInfoObject != null && obj.AddressRegister != null)
                {
                    // The provider's MapMode was written in the loop above, so this reads the mode
                    // just saved. Objects of a NotUsed provider are forced to NotPublished before
                    // being stored.
                    if (obj.ModbusInfoProvider.MapMode == (int) FENTATIA.Model.GatewayModbus.RegEnum.AddressMode.NotUsed)
                    {
                        obj.Published = FENTATIA.Model.GatewayModbus.RegEnum.PublishMode.NotPublished;
                    }

                    obj.ModbusInfoObject.Published = obj.Published;
                    obj.ModbusInfoObject.DataTypeUser = obj.RegDataType.DataTypeUser;
                    obj.ModbusInfoObject.DataTypeManual = obj.RegDataType.DataTypeManual;
                    obj.ModbusInfoObject.AddressOffset = obj.AddressRegister.RegAddressOffset;
                    obj.ModbusInfoObject.Address = obj.AddressRegister.RegAddress;
                    if (bRegBase)
                    {
                        // Used by the slave-address reset: each object keeps its offset as its
                        // address, since those addresses start at 0 per slave.
                        obj.ModbusInfoObject.Address = obj.AddressRegister.RegAddressOffset;
                    }
                    obj.ModbusInfoObject.VarName1 = obj.VarName1;
                    obj.ModbusInfoObject.VarName2 = obj.VarName2;
                    obj.ModbusInfoObject.VarName3 = obj.VarName3; 
               
                    // Accumulates with bitwise OR, so one published object is enough to mark its
                    // provider published in that mode.
                    obj.ModbusInfoProvider.Published |= (int)obj.ModbusInfoObject.Published;
                }
                
                UpdateProgressBar();
            }

            GatewayModbus.RebuildDataAccessRepository();

            ProgressBarVisibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Lets every row recompute its own force-publish state; BuildList calls this after the
        /// mapping pass.
        /// </summary>
        private void UpdateForcePublish()
        {
            foreach (var item in ItemList)
            {
                item.UpdateForcePublish();
            }
        }

        #region REGENERATE

        /// <summary>
        /// After confirmation, and on a started Task: clears the address of every Auto-mode
        /// provider, saves, and has the model recompute offset addresses and run the map check. It
        /// then reloads and remaps every provider with resetAuto set, so Auto objects get base plus
        /// offset as their address.
        /// </summary>
        private void Regenerate()
        {
            var res = WorkSpace.Dialog.ShowDialogInfo(Keys.Showdlg.InfoChangesWill.Localize(), FENTATIA.Model.WorkSpace.Dialog.DialogChoices.YesNo);
            if (res.HasValue && res.Value == false)
            {
                return;
            }


            var task = new System.Threading.Tasks.Task(() =>
            {
                IsWorking = true;
                // IsWorking is set around the work so that panel commands are ignored.
                // Notifications stay off until the final RefreshBoundData.
                ItemList.IsNotificationEnabled = false;
                IsWorking = true;
                _disableUpdateMapping = true;
                // Update SCA changes
                var items = ItemList.Where(o => o.AddressProvider != null && o.MapMode == (int)RegEnum.AddressMode.Auto);
                // ToList forces the Auto rows to be selected before any address changes. Each gets
                // -1, which SaveRegisters then writes into AddressAuto.
                items.ToList().ForEach(o => o.AddressProvider.RegAddress = -1);
                SaveRegisters();
                GatewayModbus.UpdateObjectOffsetAddress();
                GatewayModbus.MapCheck(true, false);
                MapConflictIsVisible = GatewayModbus.IsMapInConflict();

                Reload();
                _disableUpdateMapping = false;


                // Update row status                
                foreach (var item in ItemList.Where(o => o.AddressProvider != null))
                {
                    // resetAuto true is what makes UpdateRowReg recompute Auto object addresses
                    // from the new base and offset.
                    UpdateObjectMapping(item, true);
                }

                ItemList.IsNotificationEnabled = true;
                ItemList.RefreshBoundData();
                IsWorking = false;
            });
            task.Start();
        }
        #endregion

        #region Check

        /// <summary>
        /// Saves the current edits, runs the map check, refreshes the conflict flag and reloads
        /// statuses, all on a started Task. No addresses are reset. The ribbon always passes true,
        /// so the user is asked first and only an explicit "No" cancels.
        /// </summary>
        private void CheckRegisters(bool bAskConfirm)
        {
            if (bAskConfirm)
            {
                var res = WorkSpace.Dialog.ShowDialogInfo(Keys.Application.Message.Questions.ChangesWillBeSaved, FENTATIA.Model.WorkSpace.Dialog.DialogChoices.YesNo);
                if (res.HasValue && res.Value == false)
                {
                    return;
                }
            }


            var task = new System.Threading.Tasks.Task(() =>
            {
                IsWorking = true;
                ItemList.IsNotificationEnabled = false;
                IsWorking = true;

                SaveRegisters();
                GatewayModbus.MapCheck(true, false);
                MapConflictIsVisible = GatewayModbus.IsMapInConflict();
                Reload();

                ItemList.IsNotificationEnabled = true;
                ItemList.RefreshBoundData();
                IsWorking = false;
            });
            task.Start();
        }
        #endregion

        #region PDF
        /// <summary>
        /// Confirms the save, asks for a PDF path, then on a Task saves, runs the map check and
        /// writes the report from the model before reloading. The work starts only when the dialog
        /// returned an explicit "Yes"; a result without a value stops here without a message.
        /// </summary>
        private void CreateReport()
        {
            var res = WorkSpace.Dialog.ShowDialogInfo(Keys.Application.Message.Questions.ChangesWillBeSaved, FENTATIA.Model.WorkSpace.Dialog.DialogChoices.YesNo);
            if (res.HasValue && res.Value == false)
            {
                return;
            }

            var fileToSave = WorkSpace.Dialog.GetSaveFileDialog(".pdf", "*.pdf|*.pdf", "Modbus");

            // A null file from the save dialog cancels before anything is saved.
            if (fileToSave == null)
            {
                return;
            }

            if (res.HasValue && res.Value == true)
            {
                var task = new System.Threading.Tasks.Task(() =>
                {
                    IsWorking = true;
                    ItemList.IsNotificationEnabled = false;
                    IsWorking = true;

                    SaveRegisters();
                    GatewayModbus.MapCheck(true, false);
                    MapConflictIsVisible = GatewayModbus.IsMapInConflict();

                    var rep = new GatewayModbusPdf();
                    // The report is built from the model singleton, which is why SaveRegisters and
                    // MapCheck run first, so it reflects the rows' current edits.
                    rep.CreateReportPdf(fileToSave, GatewayModbus);


                    Reload();
                    ItemList.IsNotificationEnabled = true;
                    ItemList.RefreshBoundData();
                    IsWorking = false;
                });
                task.Start();
            }
        }
        #endregion

        #region CSV

        /// <summary>
        /// Same flow as CreateReport but writes CSV through the model. It confirms, asks for a
        /// path, and on an explicit "Yes" saves, checks and exports on a Task before reloading.
        /// </summary>
        private void CreateCsv()
        {
            var res = WorkSpace.Dialog.ShowDialogInfo(Keys.Application.Message.Questions.ChangesWillBeSaved, FENTATIA.Model.WorkSpace.Dialog.DialogChoices.YesNo);
            if (res.HasValue && res.Value == false)
            {
                return;
            }

            var fileToSave = WorkSpace.Dialog.GetSaveFileDialog(".csv", "*.csv|*.csv", "Modbus");

            if (fileToSave == null)
            {
                return;
            }

            if (res.HasValue && res.Value == true)
            {
                var task = new System.Threading.Tasks.Task(() =>
                {
                    IsWorking = true;
                    ItemList.IsNotificationEnabled = false;
                    IsWorking = true;

                    SaveRegisters();
                    GatewayModbus.MapCheck(true, false);
                    MapConflictIsVisible = GatewayModbus.IsMapInConflict();

                    string fileName = null;
                    if (fileToSave != null)
                    {
                        // The full path of the chosen file is handed to the model's CSV writer.
                        fileName = fileToSave.FullName;
                    }
                    GatewayModbus.CreateReportCsv(fileName, false);

                    Reload();
                    ItemList.IsNotificationEnabled = true;
                    ItemList.RefreshBoundData();
                    IsWorking = false;
                });
                task.Start();
            }
        }

        #endregion

        #region GenerateDriver

        /// <summary>
        /// Converts the model's stored baud-rate value through DataEnum and exports it as text in
        /// the RTU driver settings.
        /// </summary>
        public string DriverRtuBaudRate => DataEnum.GetBaudRateNumber(GatewayModbus.RtuBaudrate).ToString();

        /// <summary>
        /// Maps the stored parity code to its description: 0 none, 1 even, 2 odd. Any other code
        /// also falls back to none.
        /// </summary>
        public string DriverRtuParity
        {
            get
            {
                switch (GatewayModbus.RtuParity)
                {
                    case 0:
                        return ParityEnum.NONE.GetDescription();
                    case 1:
                        return ParityEnum.EVEN.GetDescription();
                    case 2:
                        return ParityEnum.ODD.GetDescription();
                }

                return ParityEnum.NONE.GetDescription();
            }
        }

        /// <summary>
        /// Stop bits converted through DataEnum, exported as text for RTU drivers.
        /// </summary>
        public string DriverRtuStopBit => DataEnum.GetStopBitNumber(GatewayModbus.RtuStopBit).ToString();

        /// <summary>
        /// These pass-throughs expose model settings for driver export. The swap flags decide which
        /// word-swap bits each exported variable gets.
        /// </summary>
        public int DriverTcpPort => GatewayModbus.TcpPort;

        public bool GatewayModbusIsEnabledRtu => GatewayModbus.IsEnabledRtu;

        public bool GatewayModbusIsEnabledTcp => GatewayModbus.IsEnabledTcp;

        public bool GatewayModbusRtuSwap16 => GatewayModbus.RtuSwap16;

        public bool GatewayModbusRtuSwap32 => GatewayModbus.RtuSwap32;

        public bool GatewayModbusRtuSwap64 => GatewayModbus.RtuSwap64;

        public bool GatewayModbusTcpSwap16 => GatewayModbus.TcpSwap16;

        public bool GatewayModbusTcpSwap32 => GatewayModbus.TcpSwap32;

        public bool GatewayModbusTcpSwap64 => GatewayModbus.TcpSwap64;

        public CustomDriverObject GatewayModbusCustomDrivers => GatewayModbus.CustomDrivers;

        /// <summary>
        /// Checks whether the given driver can be exported and updates its enable flag and tooltip
        /// on MainViewViewModel. Any row flagged for that driver enables it. The tooltip reports
        /// the first missing condition: project guid, then a slave protocol (RTU or TCP), then a
        /// flagged signal; it is empty when ready. Example: guid set, TCP enabled, no row flagged
        /// DriverB gives "No signal selected" and false.
        /// </summary>
        private bool CheckDriverDowload(char driverType = 'A')
        {
            var assignedSignal = false;
            switch (driverType)
            {
                case 'A':
                    assignedSignal = ItemList.Where(o => o.DriverA).Any();
                    MainViewViewModel.IsEnabledDriverA = assignedSignal;
                    break;
                case 'B':
                    assignedSignal = ItemList.Where(o => o.DriverB).Any();
                    MainViewViewModel.IsEnabledDriverB = assignedSignal;
                    break;
                case 'C':
                    assignedSignal = ItemList.Where(o => o.DriverC).Any();
                    MainViewViewModel.IsEnabledDriverC = assignedSignal;
                    break;
            }

            var modbusSlave = GatewayModbusIsEnabledRtu || GatewayModbusIsEnabledTcp;

            // An empty global settings guid is treated as a project that is not compiled.
            var prj = WorkSpace.GetGlobalSettings().Guid.IsNotNullOrEmpty();

            var tooltip = !prj ? "Project not compiled" : !modbusSlave ? "Modbus slave protocol not selected" :
                !assignedSignal ? "No signal selected" : string.Empty;
            switch (driverType)
            {
                case 'A':
                    MainViewViewModel.TooltipDriverA = tooltip;
                    break;
                case 'B':
                    MainViewViewModel.TooltipDriverB = tooltip;
                    break;
                case 'C':
                    MainViewViewModel.TooltipDriverC = tooltip;
                    break;
            }

            // All three conditions are required. CreateDrivers shows the tooltip text as its
            // warning when this is false.
            return assignedSignal && modbusSlave && prj;
        }

        public bool CheckDownloadDriverA()
        {
            return CheckDriverDowload('A');
        }

        public bool CheckDownloadDriverB()
        {
            return CheckDriverDowload('B');
        }

        public bool CheckDownloadDriverC()
        {
            return CheckDriverDowload('C');
        }
        #endregion

        #region DRIVERS
        /// <summary>
        /// Anything that is neither DriverA nor DriverB maps to the third name.
        /// </summary>
        private string GetDriverName(DriverType type)
        {
            var name = type == DriverType.DriverA ? DRIVER_A_NAME : type == DriverType.DriverB ? DRIVER_B_NAME : DRIVER_C_NAME;
            return name;
        }

        // Converts the gateway data type to the driver editor variable type
        private FENTATIA.ObjectModel.ModbusDriverEditor.Common.VARTYPE GetDriverVarType(RegEnum.DType itemDataType)
        {
            // Maps the gateway data type to the driver editor's variable type. Types not listed
            // fall back to INTEGER_UNSIGNED.
            return itemDataType switch
            {
                RegEnum.DType.UInt16 => FENTATIA.ObjectModel.ModbusDriverEditor.Common.VARTYPE.INTEGER_UNSIGNED,
                RegEnum.DType.Int16 => FENTATIA.ObjectModel.ModbusDriverEditor.Common.VARTYPE.INTEGER,
                RegEnum.DType.UInt32 => FENTATIA.ObjectModel.ModbusDriverEditor.Common.VARTYPE.LONG_UNSIGNED,
                RegEnum.DType.Int32 => FENTATIA.ObjectModel.ModbusDriverEditor.Common.VARTYPE.LONG,
                RegEnum.DType.UInt64 => FENTATIA.ObjectModel.ModbusDriverEditor.Common.VARTYPE.LONG64_UNSIGNED,
                RegEnum.DType.Int64 => FENTATIA.ObjectModel.ModbusDriverEditor.Common.VARTYPE.LONG64,
                RegEnum.DType.Float => FENTATIA.ObjectModel.ModbusDriverEditor.Common.VARTYPE.FLOAT,
                RegEnum.DType.Double => FENTATIA.ObjectModel.ModbusDriverEditor.Common.VARTYPE.DOUBLE,
                _ => FENTATIA.ObjectModel.ModbusDriverEditor.Common.VARTYPE.INTEGER_UNSIGNED
            };
        }

        /// <summary>
        /// Gatekeeper for export. If the chosen driver fails its check, the tooltip text is shown
        /// as a warning. Otherwise the user confirms, and one driver is created per enabled port.
        /// With both RTU and TCP enabled, driver A produces "Driver_1_RTU" and "Driver_1_TCP".
        /// </summary>
        private void CreateDrivers(DriverType type)
        {
            if (type == DriverType.DriverA && !CheckDownloadDriverA())
            {
                WorkSpace.Dialog.ShowDialogWarning(MainViewViewModel.TooltipDriverA, FENTATIA.Model.WorkSpace.Dialog.DialogChoices.Yes);

                return;
            }

            if (type == DriverType.DriverB && !CheckDownloadDriverB())
            {
                WorkSpace.Dialog.ShowDialogWarning(MainViewViewModel.TooltipDriverB, FENTATIA.Model.WorkSpace.Dialog.DialogChoices.Yes);

                return;
            }

            if (type == DriverType.DriverC && !CheckDownloadDriverC())
            {
                WorkSpace.Dialog.ShowDialogWarning(MainViewViewModel.TooltipDriverC, FENTATIA.Model.WorkSpace.Dialog.DialogChoices.Yes);

                return;
            }

            var res = WorkSpace.Dialog.ShowDialogInfo(Keys.Application.Message.Questions.ChangesWillBeSaved, FENTATIA.Model.WorkSpace.Dialog.DialogChoices.YesNo);
            if (res.HasValue && res.Value == false)
            {
                return;
            }

            if (GatewayModbus.IsEnabledRtu)
            {
                CreateDriver(type, DriverPort.RTU);
            }

            if (GatewayModbus.IsEnabledTcp)
            {
                CreateDriver(type, DriverPort.TCP);
            }
        }

        /// <summary>
        /// Selects which of the three driver flag and variable-name sets a method works on.
        /// </summary>
        private enum DriverType
        {
            DriverA = 0,
            DriverB = 1,
            DriverC = 2
        }

        /// <summary>
        /// Port enum; its member names also appear in generated driver names.
        /// </summary>
        private enum DriverPort
        {
            RTU = 0,
            TCP = 1
        }

        /// <summary>
        /// Keeps driver id and version stable per project slot. The 1-based project number becomes
        /// an index 0 to 9, and out-of-range values fall back to 0 (project 3 gives index 2; 0 or
        /// 11 give 0). A slot with a stored id reuses it and raises the stored version by 0.1. A
        /// slot without one records the new driver's id and starts at "0.1". The driver date is set
        /// to now in both cases.
        /// </summary>
        void UpdateCustomDriver(GatewayModbusViewModel.DriverType type, FENTATIA.ObjectModel.ModbusDriverEditor.Models.DriverItem driver, CustomDriverObject CustomDrivers, int prjNumber)
        {
            var prj = --prjNumber;
            if (prj < 0 || prj > 9)
                prj = 0;

            if (CustomDrivers.CustomDriverList[prj] != null)
            {
                switch (type)
                {
                    case GatewayModbusViewModel.DriverType.DriverA:
                        
                        if (CustomDrivers.CustomDriverList[prj].IdA != 0)
                        {
                            driver.IdDriver = CustomDrivers.CustomDriverList[prj].IdA;

                            // The stored version string is parsed with the invariant culture, so
                            // "1.2" always means 1.2. A non-numeric string throws.
                            var v = Convert.ToDouble(CustomDrivers.CustomDriverList[prj].VeA, CultureInfo.InvariantCulture);

                            // Rounding to one decimal keeps repeated additions clean. "0.9"
                            // becomes 1.0, which is stored back as "1", and the next export gives
                            // "1.1".
                            v = Math.Round(v + 0.1, 1);

                            driver.Version = v.ToString(CultureInfo.InvariantCulture);
                            driver.DriverDate = (int)FENTATIA.ObjectModel.ModbusDriverEditor.Extensions.DateTimeEpochExtensions.LocalTimeToEpoch(DateTime.Now);
                            CustomDrivers.CustomDriverList[prj].VeA = v.ToString(CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            CustomDrivers.CustomDriverList[prj].IdA = driver.IdDriver;
                            CustomDrivers.CustomDriverList[prj].VeA = "0.1";
                            driver.DriverDate = (int)FENTATIA.ObjectModel.ModbusDriverEditor.Extensions.DateTimeEpochExtensions.LocalTimeToEpoch(DateTime.Now);
                            driver.Version = "0.1";
                        }
                        break;
                    
                    case GatewayModbusViewModel.DriverType.DriverB:
                        if (CustomDrivers.CustomDriverList[prj].IdB != 0)
                        {
                            driver.IdDriver = CustomDrivers.CustomDriverList[prj].IdB;

                            var v = Convert.ToDouble(CustomDrivers.CustomDriverList[prj].VeB, CultureInfo.InvariantCulture);

                            v = Math.Round(v + 0.1, 1);
                            driver.DriverDate = (int)FENTATIA.ObjectModel.ModbusDriverEditor.Extensions.DateTimeEpochExtensions.LocalTimeToEpoch(DateTime.Now);
                            driver.Version = v.ToString(CultureInfo.InvariantCulture);
                            CustomDrivers.CustomDriverList[prj].VeB = v.ToString(CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            CustomDrivers.CustomDriverList[prj].IdB = driver.IdDriver;
                            CustomDrivers.CustomDriverList[prj].VeB = "0.1";
                            driver.DriverDate = (int)FENTATIA.ObjectModel.ModbusDriverEditor.Extensions.DateTimeEpochExtensions.LocalTimeToEpoch(DateTime.Now);
                            driver.Version = "0.1";
                        }
                        break;
                    
                    case GatewayModbusViewModel.DriverType.DriverC:
                        if (CustomDrivers.CustomDriverList[prj].IdC != 0)
                        {
                            driver.IdDriver = CustomDrivers.CustomDriverList[prj].IdC;

                            var v = Convert.ToDouble(CustomDrivers.CustomDriverList[prj].VeC, CultureInfo.InvariantCulture);

                            v = Math.Round(v + 0.1, 1);
                            driver.DriverDate = (int)FENTATIA.ObjectModel.ModbusDriverEditor.Extensions.DateTimeEpochExtensions.LocalTimeToEpoch(DateTime.Now);
                            driver.Version = v.ToString(CultureInfo.InvariantCulture);
                            CustomDrivers.CustomDriverList[prj].VeC = v.ToString(CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            CustomDrivers.CustomDriverList[prj].IdC = driver.IdDriver;
                            CustomDrivers.CustomDriverList[prj].VeC = "0.1";
                            driver.DriverDate = (int)FENTATIA.ObjectModel.ModbusDriverEditor.Extensions.DateTimeEpochExtensions.LocalTimeToEpoch(DateTime.Now);
                            driver.Version = "0.1";
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Builds and exports one driver for one port. Rows flagged for the driver are grouped by
        /// their parent RowId. For each parent a three-level group tree is created (grandparent,
        /// parent, the rows' own group), and each flagged row becomes a driver variable in its
        /// group. The names used are the signal's variable name, the row's stored name, or a
        /// generated "genvarN". Generated names are kept only if the export succeeds.
        /// </summary>
        private void CreateDriver(DriverType type, DriverPort port)
        {
            var name = GetDriverName(type) + "_" + port;

            IEnumerable<IGrouping<string, GatewayModbusRowViewModel>> grpDriver = null;
            IEnumerable<IGrouping<string, GatewayModbusRowViewModel>> grpDriverNamed = null;
            switch (type)
            {
                case GatewayModbusViewModel.DriverType.DriverA:
                    // grpDriver holds the rows to export; grpDriverNamed holds every row that
                    // already has a name for this driver, flagged or not. Both are keyed by parent
                    // RowId so they can be matched for name numbering.
                    grpDriver = ItemList.Where(o => o.DriverA).GroupBy(o => o.RowParId);
                    grpDriverNamed = ItemList.Where(o => !string.IsNullOrEmpty(o.VarName1)).GroupBy(o => o.RowParId);
                    break;
                case GatewayModbusViewModel.DriverType.DriverB:
                    grpDriver = ItemList.Where(o => o.DriverB).GroupBy(o => o.RowParId);
                    grpDriverNamed = ItemList.Where(o => !string.IsNullOrEmpty(o.VarName2)).GroupBy(o => o.RowParId);
                    break;
                case GatewayModbusViewModel.DriverType.DriverC:
                    grpDriver = ItemList.Where(o => o.DriverC).GroupBy(o => o.RowParId);
                    grpDriverNamed = ItemList.Where(o => !string.IsNullOrEmpty(o.VarName3)).GroupBy(o => o.RowParId);
                    break;
            }

            var driverItem = FENTATIA.Model.ModbusDrivers.ModbusDrivers.Instance.CreateNewDriver(name, FENTATIA.ObjectModel.ModbusDriverEditor.Common.DriverPatternType.UNIVERSAL_MODBUS);

            var device = FENTATIA.Model.ModbusDrivers.ModbusDrivers.Instance.CreateNewDriverDevice(driverItem, name);


            // Maps a row's RowId to the driver group created for it, so each ancestor is created
            // once even when several parents share it.
            var dic = new Dictionary<string, FENTATIA.ObjectModel.ModbusDriverEditor.Models.DriverGroup>();

            foreach (var itemGroup in grpDriver)
            {
                // Each exported row's parent is expected to have a parent and a grandparent in
                // ItemList. SingleOrDefault also requires RowIds to be unique.
                var group = ItemList.SingleOrDefault(o => o.RowId == itemGroup.Key);
                var parentGroup = ItemList.SingleOrDefault(o => o.RowId == group.RowParId);
                var greatGroup = ItemList.SingleOrDefault(o => o.RowId == parentGroup.RowParId);
                if (!dic.ContainsKey(greatGroup.RowId))
                {
                    var g = FENTATIA.Model.ModbusDrivers.ModbusDrivers.Instance.CreateNewDriverGroup(device, greatGroup.Name);
                    dic.Add(greatGroup.RowId, g);

                }

                if (!dic.ContainsKey(parentGroup.RowId))
                {
                    // The grandparent was added just above, so this lookup of the parent's parent
                    // always finds a group.
                    var gp = dic[parentGroup.RowParId];
                    var g2 = FENTATIA.Model.ModbusDrivers.ModbusDrivers.Instance.CreateNewDriverSubGroup(gp, parentGroup.Name);
                    dic.Add(parentGroup.RowId, g2);
                }

                if (!dic.ContainsKey(group.RowId))
                {
                    var gp = dic[group.RowParId];
                    var g3 = FENTATIA.Model.ModbusDrivers.ModbusDrivers.Instance.CreateNewDriverSubGroup(gp, group.Name);
                    dic.Add(group.RowId, g3);
                }
            }

            // RTU drivers take the gateway's serial settings, with data bits fixed at 8. TCP
            // drivers point at the controller's IP address and the gateway's TCP port.
            if (port == DriverPort.RTU)
            {
                driverItem.Protocol = FENTATIA.ObjectModel.ModbusDriverEditor.Common.PROTOCOL_TYPE.RTU_SERIAL;
                driverItem.BaudRate = DriverRtuBaudRate;
                driverItem.DataBits = "8";
                driverItem.Parity = DriverRtuParity;
                driverItem.StopBit = DriverRtuStopBit;
            }
            else if (port == DriverPort.TCP)
            {
                driverItem.Protocol = FENTATIA.ObjectModel.ModbusDriverEditor.Common.PROTOCOL_TYPE.TCP_IP_SLAVE;

                driverItem.TCPaddress = TcpIpHelper.GetIpAddressString(CurrentCtrlManager.ControllerIpAddress);
                driverItem.TCPport = DriverTcpPort;
            }

            // Links the exported driver to the current project's guid.
            driverItem.ExtraOption1_Guid = WorkSpace.GetGlobalSettings().Guid;

            // Works out where generated names start for each group. nextIndex is the highest
            // "genvarN" number among named rows in the group, where names without that prefix
            // count as 0. runningIndex adds the group's unnamed flagged rows. Example: names
            // genvar3, genvar7 and Pump plus two unnamed flagged rows give 7 and 9, and the new
            // rows become genvar8 and genvar9.
            int nextIndex;
            foreach (var itemGroup in grpDriver)
            {
                nextIndex = 0;
                // Without any named row in the group, the total is simply the number of flagged
                // rows.
                var runningIndex = itemGroup.Count();
                foreach (var grp in grpDriverNamed)
                {
                    if (grp.Key == itemGroup.Key)
                    {
                        switch (type)
                        {
                            case GatewayModbusViewModel.DriverType.DriverA:
                                nextIndex = grp.Any() ? grp.Max(item => GetNumberFromVarName(item.VarName1)) : 0;
                                runningIndex = nextIndex + ItemList.Where(o => o.DriverA && String.IsNullOrEmpty(o.VarName1) && o.RowParId == grp.Key).Count();
                                break;
                            case GatewayModbusViewModel.DriverType.DriverB:
                                nextIndex = grp.Any() ? grp.Max(item => GetNumberFromVarName(item.VarName2)) : 0;
                                runningIndex = nextIndex + ItemList.Where(o => o.DriverB && String.IsNullOrEmpty(o.VarName2) && o.RowParId == grp.Key).Count();
                                break;
                            case GatewayModbusViewModel.DriverType.DriverC:
                                nextIndex = grp.Any() ? grp.Max(item => GetNumberFromVarName(item.VarName3)) : 0;
                                runningIndex = nextIndex + ItemList.Where(o => o.DriverC && String.IsNullOrEmpty(o.VarName3) && o.RowParId == grp.Key).Count();
                                break;

                        }

                        
                    }
                }
                
                // Each group may hold at most 25 variables. Exceeding that shows a warning with
                // the count and stops the export before ModbusDrivers is asked to export anything.
                if (runningIndex > 25)
                {
                    WorkSpace.Dialog.ShowDialogWarning(Keys.Showdlg.WarnMaxExported.Localize() + ' ' + runningIndex + ' ' + (string)Keys.Showdlg.WarnOutOf25, FENTATIA.Model.WorkSpace.Dialog.DialogChoices.Yes);
                    return;
                }
                foreach (var item in itemGroup)
                {
                    var varName = "";

                    // A signal linked to a variable exports under that variable's name. No
                    // generated name is made or stored for it.
                    if (item.Element is FENTATIA.Model.Core.Signals.ISignal signal && signal.DctVar != null)
                    {
                        varName = signal.DctVar.Name;
                    }
                    else
                    {
                        switch (type)
                        {
                            case GatewayModbusViewModel.DriverType.DriverA:
                                if (string.IsNullOrEmpty(item.VarName1))
                                {
                                    // The generated name is kept in the temporary field. It
                                    // becomes the row's real name only after ExportCustomDriver
                                    // succeeds.
                                    varName = $"genvar{++nextIndex}";
                                    item.TempVarName1 = varName;
                                }
                                else
                                {
                                    varName = item.VarName1;
                                }

                                break;
                            case GatewayModbusViewModel.DriverType.DriverB:

                                if (string.IsNullOrEmpty(item.VarName2))
                                {
                                    varName = $"genvar{++nextIndex}";
                                    item.TempVarName2 = varName;
                                }
                                else
                                {
                                    varName = item.VarName2;
                                }

                                break;
                            case GatewayModbusViewModel.DriverType.DriverC:

                                if (string.IsNullOrEmpty(item.VarName3))
                                {
                                    varName = $"genvar{++nextIndex}";
                                    item.TempVarName3 = varName;
                                }
                                else
                                {
                                    varName = item.VarName3;
                                }

                                break;
                        }

                    }

                    if (!string.IsNullOrEmpty(varName))
                    {
                        var desc = item.Name;
                        // The variable's register is the row's absolute register address and its
                        // description is the row name.
                        var reg = item.AddressRegister.RegAddress;

                        if (!dic.TryGetValue(item.RowParId, out var group)) continue;

                        var driverVar =
                            FENTATIA.Model.ModbusDrivers.ModbusDrivers.Instance.CreateNewDriverVariable(group, varName,
                                desc, reg);
                        // Function code, unit, access, type and divisor come from the row and its
                        // object's SizeInfo. Every variable is exported as read-write.
                        driverVar.FuncRForView = item.GetVariableModbusFunction();

                        var modbusMap = item.ModbusInfoObject.SizeInfo;

                        driverVar.Unit = modbusMap.Label;
                        driverVar.VarOpType = FENTATIA.ObjectModel.ModbusDriverEditor.Common.VAROPTYPE.READ_WRITE;
                        driverVar.VarType = GetDriverVarType((RegEnum.DType)item.RegDataType.DataTypeSelected);
                        driverVar.Formula.Divisor1 = Convert.ToDecimal(modbusMap.Multiplier);

                        // The error value is set only when the object manages an invalid value.
                        // Limits use scaled min/max when ManageMinMax is set and raw min/max
                        // otherwise.
                        if (item.ModbusInfoObject.SizeInfo.ManageInvalid)
                        {
                            driverVar.Limits.ErrValue = Convert.ToDecimal(modbusMap.Invalid);
                        }

                        if (item.ModbusInfoObject.SizeInfo.ManageMinMax)
                        {
                            driverVar.Limits.MinValue = Convert.ToDecimal(modbusMap.MinScaled);
                            driverVar.Limits.MaxValue = Convert.ToDecimal(modbusMap.MaxScaled);
                        }
                        else
                        {
                            driverVar.Limits.MinValue = Convert.ToDecimal(modbusMap.Min);
                            driverVar.Limits.MaxValue = Convert.ToDecimal(modbusMap.Max);
                        }

                        // Despite the variable names, these hold the TCP swap settings when
                        // exporting the TCP driver.
                        var rtuSwap16 = GatewayModbusRtuSwap16;
                        var rtuSwap32 = GatewayModbusRtuSwap32;
                        var rtuSwap64 = GatewayModbusRtuSwap64;
                        if (port == DriverPort.TCP)
                        {
                            rtuSwap16 = GatewayModbusTcpSwap16;
                            rtuSwap32 = GatewayModbusTcpSwap32;
                            rtuSwap64 = GatewayModbusTcpSwap64;
                        }

                        // A swap bit is added only when the variable is long enough to need it:
                        // Swap16 for at least 1 word, Swap32 for 2, Swap64 for 4. A 2-word
                        // variable can get Swap16 and Swap32 but never Swap64.
                        if (rtuSwap16)
                        {
                            if (driverVar.GetLengthInWord() >= 1)
                            {
                                driverVar.SwapComb |= FENTATIA.ObjectModel.ModbusDriverEditor.Common.SwapTypeBit.Swap16;
                            }
                        }

                        if (rtuSwap32)
                        {
                            if (driverVar.GetLengthInWord() >= 2)
                            {
                                driverVar.SwapComb |= FENTATIA.ObjectModel.ModbusDriverEditor.Common.SwapTypeBit.Swap32;
                            }
                        }

                        if (rtuSwap64)
                        {
                            if (driverVar.GetLengthInWord() >= 4)
                            {
                                driverVar.SwapComb |= FENTATIA.ObjectModel.ModbusDriverEditor.Common.SwapTypeBit.Swap64;
                            }
                        }
                    }
                }
            }

            // Single-project workspaces always use project 1, which is slot 0 in
            // UpdateCustomDriver.
            var project = 1;
            if (WorkSpace.IsMutiProjects())
            {
                project = WorkSpace.GetGlobalSettings().ProjectLoaded;
            }
            UpdateCustomDriver(type, driverItem, GatewayModbusCustomDrivers, project);

            var driverInfo = new FENTATIA.Model.ModbusDrivers.DriverInfo(driverItem, string.Empty);
            // The driver model is built before export. On success the user is told and the
            // generated names are promoted to permanent ones.
            FENTATIA.DataAccess.DriverEditorEngine.Engine.DriverModelManager.Instance.Build(driverInfo.DriverItem);
            if (FENTATIA.Model.ModbusDrivers.ModbusDrivers.Instance.ExportCustomDriver(driverItem))
            {
                WorkSpace.Dialog.ShowDialogInfo(Keys.Showdlg.InfoSettingsChanges.Localize(), FENTATIA.Model.WorkSpace.Dialog.DialogChoices.Yes);
                foreach (var itemGroup in grpDriver)
                {
                    foreach (var item in itemGroup)
                    {
                        switch (type)
                        {
                            case GatewayModbusViewModel.DriverType.DriverA:
                                // Rows without a temporary name (already named or signal-backed)
                                // keep their current name.
                                if (string.IsNullOrEmpty(item.TempVarName1))
                                {
                                    continue;
                                }

                                item.VarName1 = item.TempVarName1;
                                break;
                            case GatewayModbusViewModel.DriverType.DriverB:
                                if (string.IsNullOrEmpty(item.TempVarName2))
                                {
                                    continue;
                                }

                                item.VarName2 = item.TempVarName2;
                                break;
                            case GatewayModbusViewModel.DriverType.DriverC:
                                if (string.IsNullOrEmpty(item.TempVarName3))
                                {
                                    continue;
                                }

                                item.VarName3 = item.TempVarName3;
                                break;
                        }
                    }
                }
            }
            // Temporary names are cleared whether or not the export succeeded. After a failed
            // export the next attempt generates names again from the same numbering.
            foreach (var itemGroup in grpDriver)
            {
                foreach (var item in itemGroup)
                {
                    item.TempVarName1 = null;
                    item.TempVarName2 = null;
                    item.TempVarName3 = null;
                }
            }
        }

        /// <summary>
        /// Returns N for a name "genvarN" and 0 otherwise. "genvar12" gives 12; "genvarX" and
        /// "Pump" give 0. The input must not be null; callers pass only non-empty names.
        /// </summary>
        private static int GetNumberFromVarName(string varName)
        {
            var result = 0;
            if (varName.StartsWith("genvar"))
            {
                // Substring(6) skips the "genvar" prefix. A failed TryParse leaves result at 0.
                int.TryParse(varName.Substring(6), out result);
            }
            return result;
        }

        #endregion

        #region General Properties

        /// <summary>
        /// Shortcuts to the workspace, event service and gateway model used throughout the class.
        /// </summary>
        private static FENTATIA.Model.WorkSpace.WorkSpace WorkSpace => FENTATIA.Model.WorkSpace.WorkSpace.Instance;

        protected static IEventService EvtService { get => FactoryEventService.GetEventService(); }

        private static FENTATIA.Model.GatewayModbus.GatewayModbus GatewayModbus => FENTATIA.Model.GatewayModbus.GatewayModbus.Instance;

        #endregion

        /// <summary>
        /// Runs on a Task after confirmation. It clears the address of every SlaveAddress-mode
        /// provider, saves with object addresses set to their offsets, has the model recompute
        /// offsets and check the map, and reloads. Then every row with a register that shares a
        /// SlaveAddress provider's ModuleNetworkOrder gets its address set to its offset; offset 5
        /// gives address 5.
        /// </summary>
        private void ResetSlaveAddressRegisters()
        {
            IsWorking = true;
            ItemList.IsNotificationEnabled = false;
            IsWorking = true;
            _disableUpdateMapping = true;
            // Update SCA changes
            var items = ItemList.Where(o => o.AddressProvider != null && o.MapMode == (int)RegEnum.AddressMode.SlaveAddress);
            // ToList selects the rows before their addresses are changed. The -1 is stored into
            // SlaveAdddress-mode info by SaveRegisters.
            items.ToList().ForEach(o => o.AddressProvider.RegAddress = -1);
            SaveRegisters(true);
            GatewayModbus.UpdateObjectOffsetAddress();
            GatewayModbus.MapCheck(true, false);
            MapConflictIsVisible = GatewayModbus.IsMapInConflict();
            Reload();
            // Unlike Regenerate, no UpdateObjectMapping pass runs here. Addresses are set directly
            // from offsets in the loop below.
            _disableUpdateMapping = false;
            // Update row status                
            var filterItems = ItemList.Where(o => o.AddressProvider != null && o.MapMode == (int)RegEnum.AddressMode.SlaveAddress);
            foreach (var p in filterItems)
            {
                // set the regAdress for each object to regAdressOffset
                var objects = ItemList.Where(o => o.AddressRegister != null && o.ModuleNetworkOrder == p.ModuleNetworkOrder);
                if (objects != null)
                {
                    foreach (var o in objects)
                    {
                        o.AddressRegister.RegAddress = o.AddressRegister.RegAddressOffset;
                    }
                }
            }

            ItemList.IsNotificationEnabled = true;
            ItemList.RefreshBoundData();
            IsWorking = false;
        }
        #region EVENTS

        private readonly int _eventServiceId4;
        private readonly int _eventServiceId5;
        /// <summary>
        /// Ribbon handler. A null argument or an event of another type is ignored. Each command
        /// maps to one operation; several of them show a dialog and then continue on a Task.
        /// </summary>
        private void OnGatewayModbusRibbonCommandEvent(IEventArgs ea)
        {
            if (ea == null) return;

            var uea = ea.Event as FENTATIA.UI.GatewayModbus.Events.GatewayModbusRibbonCommandEvent;
            if (uea == null) return;

            switch (uea.Command)
            {
                case GatewayModbusRibbonCommandEnum.Check:
                    CheckRegisters(true);
                    break;
                case GatewayModbusRibbonCommandEnum.Regenerate:
                    Regenerate();
                    break;
                case GatewayModbusRibbonCommandEnum.CreateCsv:
                    CreateCsv();
                    break;
                case GatewayModbusRibbonCommandEnum.ReportPdf:
                    CreateReport();
                    break;
                case GatewayModbusRibbonCommandEnum.DriverA:
                    CreateDrivers(DriverType.DriverA);
                    break;
                case GatewayModbusRibbonCommandEnum.DriverB:
                    CreateDrivers(DriverType.DriverB);
                    break;
                case GatewayModbusRibbonCommandEnum.DriverC:
                    CreateDrivers(DriverType.DriverC);
                    break;
                case GatewayModbusRibbonCommandEnum.ResetSlaveAddress:
                    ResetVirualSlaveAddress();
                    break;
            }
        }

        /// <summary>
        /// Close handler. If the event does not request a save, the user is asked, and only an
        /// explicit "Yes" enables saving. BeforeExit then runs in either case.
        /// </summary>
        private void OnGatewayModbusCloseRequestEvent(IEventArgs ea)
        {
            if (ea == null) return;

            var uea = ea.Event as FENTATIA.UI.GatewayModbus.Events.GatewayModbusCloseRequestEvent;
            if (uea == null) return;

            // _save is read later by the BeforeExit Task, so it must be final before BeforeExit is
            // called.
            _save = true;
            if (!uea.Save)
            {
                _save = false;
                var res = WorkSpace.Dialog.ShowDialogInfo(Keys.Application.Message.Info.Save, FENTATIA.Model.WorkSpace.Dialog.DialogChoices.YesNo);
                if (res.HasValue && res.Value == true)
                {
                    _save = true;
                }
            }

            BeforeExit();
        }

        #endregion

        #region BEFORE CHANGE EXIT

        private bool _save;
        /// <summary>
        /// Unsubscribes first, so no ribbon command can start work while closing, then closes all
        /// four flyouts. A Task optionally saves and then publishes the close-done event, so
        /// listeners get it only after any save has finished. The event is published even when
        /// nothing is saved.
        /// </summary>
        private void BeforeExit()
        {
            UnscribeEvents();

            FlayoutFilterViewModel.IsOpen = false;
            FlayoutSetMapModeViewModel.IsOpen = false;
            FlayoutSetDataTypeViewModel.IsOpen = false;
            FlayoutPublishViewModel.IsOpen = false;


            var task = new System.Threading.Tasks.Task(() =>
            {
                if (_save)
                {
                    IsWorking = true;
                    SaveRegisters();
                    IsWorking = false;
                }

                EvtService.Publish(new GatewayModbusCloseDoneEvent());
            });
            task.Start();
        }

        /// <summary>
        /// Removes both handlers registered in the constructor, using the ids returned by
        /// Subscribe.
        /// </summary>
        private void UnscribeEvents()
        {
            EvtService.UnSubscribe(_eventServiceId4);
            EvtService.UnSubscribe(_eventServiceId5);
        }

        #endregion
    }
}
