using System;
using FENTATIA.UI.Extensions;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Grid;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Locations;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.CtrlManager;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.WorkSpace;
using FENTATIA.Model.WorkSpace.Events;
using FENTATIA.Model.Project;
using FENTATIA.Model.Parameters.v2.Events;
using FENTATIA.Events;
using FENTATIA.UI.Common;
using FENTATIA.Common;
using DevExpress.Xpf.Core;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.MainPanel.Components.FlyOutBase;
using FENTATIA.UI.MainPanel.Components.LogStatus;
using FENTATIA.UI.MainPanel.DetailFunction;
using FENTATIA.UI.MainPanel.DetailModule;
using FENTATIA.UI.MainPanel.DetailSignal;
using FENTATIA.UI.MainPanel.DetailSystem;
using FENTATIA.UI.MainPanel.FileMonitor;
using FENTATIA.UI.MainPanel.FlyOut.CmdHighlighted;
using FENTATIA.UI.MainPanel.FlyOut.FilterFunction;
using FENTATIA.UI.MainPanel.FlyOut.FilterModule;
using FENTATIA.UI.MainPanel.FlyOut.FilterProject;
using FENTATIA.UI.MainPanel.FlyOut.LogSettings;
using FENTATIA.UI.MainPanel.FlyOut.SignalsDbInfo;
using FENTATIA.UI.MainPanel.PanelCtrl;
using FENTATIA.UI.MainPanel.PanelFunction.Commands;
using FENTATIA.UI.MainPanel.PanelIcon;
using FENTATIA.UI.MainPanel.PanelProject.Commands;
using FENTATIA.UI.MainView;

namespace FENTATIA.UI.MainPanel
{
    /// <summary>
    /// View model of the main panel (PanelTypeEnum.P00_MainPanel): one list of rows for every
    /// location, module, group, function and signal of the project, shown by the project, module,
    /// function and highlighted trees through their own filters, the detail panel of the selected
    /// row, the controller panel, the file monitor and the fly-outs of the trees.
    /// </summary>
    public class MainPanelViewModel : BaseViewModel
    {
        private readonly List<FlyOutBaseViewModel> _flyOutList = new List<FlyOutBaseViewModel>();
        private bool _disablePath;

        public MainPanelViewModel(MainViewViewModel mvvm)
        {
            MainViewViewModel = mvvm;
            PanelCmd = new PanelCommand(this);
            DeleteCmd = new DeleteCommand(this);
            EditCmd = new EditCommand(this);
            HelpCmd = new HelpCommand(this);
            RowVisibilityModeCmd = new SetRowVisibilityModeCommand(this);
            GotFocusCmd = new GotFocusCommand(this);
            CopyPaste = new CopyPasteController(this);

            ItemList = new AsyncObservableCollection<ItemRow>();
            ProjectTreeOrderItemListViewSource = new ListCollectionView(ItemList) { CustomSort = new RowProjectTreeOrderOrdinalSorter() };
            ModuleNetworkOrderItemListViewSource = new ListCollectionView(ItemList) { CustomSort = new RowModuleNetworkOrderOrdinalSorter() };

            FileMonitor = new FileMonitorViewModel(this);
            Ctrl = new CtrlViewModel(this);
            DetailSystem = new DetailSystemViewModel(this);
            DetailModule = new DetailModuleViewModel(this);

            FlyOutFilterPrj = AddFlyOut(new FlyOutFilterProjectViewModel(this));
            FlyOutFilterMod = AddFlyOut(new FlyOutFilterModuleViewModel(this));
            FlyOutFilterFun = AddFlyOut(new FlyOutFilterFunctionViewModel(this));
            FlyOutCmdHigh = AddFlyOut(new FlyOutCmdHighlightedViewModel(this));
            FlyOutLogSettings = AddFlyOut(new FlyOutLogSettingsViewModel(this));
            FlyOutSignalsDbInfo = AddFlyOut(new FlyOutSignalsDbInfoViewModel(this));

            EvtService.Subscribe(OnLiveDataUpdateSignalEvent, LiveDataOptionUpdateSignalEvent.Name);
        }

        private static IEventService EvtService => FactoryEventService.GetEventService();

        #region Owner, commands and panels

        public MainViewViewModel MainViewViewModel { get; }

        public PanelCommand PanelCmd { get; }
        public DeleteCommand DeleteCmd { get; }
        public EditCommand EditCmd { get; }
        public HelpCommand HelpCmd { get; }
        public SetRowVisibilityModeCommand RowVisibilityModeCmd { get; }
        public GotFocusCommand GotFocusCmd { get; }
        public CopyPasteController CopyPaste { get; }

        public FileMonitorViewModel FileMonitor { get; }
        public CtrlViewModel Ctrl { get; }
        public DetailSystemViewModel DetailSystem { get; }
        public DetailModuleViewModel DetailModule { get; }

        private object _panelDetails;

        /// <summary>
        /// The detail panel of the selected row: a function's detail view, the signal detail, the
        /// system function's detail or the module's panel editor.
        /// </summary>
        public object PanelDetails
        {
            get => _panelDetails;
            set { if (Equals(_panelDetails, value)) return; _panelDetails = value; OnPropertyChanged(nameof(PanelDetails)); }
        }

        private double _panelLogWidth = 400;

        public double PanelLogWidth
        {
            get => _panelLogWidth;
            set { if (_panelLogWidth == value) return; _panelLogWidth = value; OnPropertyChanged(nameof(PanelLogWidth)); }
        }

        private bool _panelLogMonitorIsActive = true;

        public bool PanelLogMonitorIsActive
        {
            get => _panelLogMonitorIsActive;
            set { if (_panelLogMonitorIsActive == value) return; _panelLogMonitorIsActive = value; OnPropertyChanged(nameof(PanelLogMonitorIsActive)); }
        }

        private bool _panelModuleIsActive;

        public bool PanelModuleIsActive
        {
            get => _panelModuleIsActive;
            set { if (_panelModuleIsActive == value) return; _panelModuleIsActive = value; OnPropertyChanged(nameof(PanelModuleIsActive)); }
        }

        private Visibility _panelProjectVisibility = Visibility.Visible;

        public Visibility PanelProjectVisibility
        {
            get => _panelProjectVisibility;
            set { if (_panelProjectVisibility == value) return; _panelProjectVisibility = value; OnPropertyChanged(nameof(PanelProjectVisibility)); }
        }

        /// <summary>
        /// Live values are shown while the controller's live task runs.
        /// </summary>
        public bool LiveDataEnabled => CtrlManager.GetInstallationStateTaskLive();

        private static ICtrlManager CtrlManager => FENTATIA.Model.CtrlManager.CtrlManager.Instance;

        #endregion

        #region Rows

        public AsyncObservableCollection<ItemRow> ItemList { get; }

        /// <summary>
        /// The rows in project-tree order (project, function and highlighted trees).
        /// </summary>
        public ListCollectionView ProjectTreeOrderItemListViewSource { get; }

        /// <summary>
        /// The rows in network order (module tree).
        /// </summary>
        public ListCollectionView ModuleNetworkOrderItemListViewSource { get; }

        private ItemRow _selectedItemPrj;

        public ItemRow SelectedItemPrj
        {
            get => _selectedItemPrj;
            set { if (Equals(_selectedItemPrj, value)) return; _selectedItemPrj = value; OnPropertyChanged(nameof(SelectedItemPrj)); ShowPanelDetails(value); }
        }

        private ItemRow _selectedItemMod;

        public ItemRow SelectedItemMod
        {
            get => _selectedItemMod;
            set { if (Equals(_selectedItemMod, value)) return; _selectedItemMod = value; OnPropertyChanged(nameof(SelectedItemMod)); ShowPanelDetails(value); }
        }

        private ItemRow _selectedItemFun;

        public ItemRow SelectedItemFun
        {
            get => _selectedItemFun;
            set { if (Equals(_selectedItemFun, value)) return; _selectedItemFun = value; OnPropertyChanged(nameof(SelectedItemFun)); ShowPanelDetails(value); }
        }

        /// <summary>
        /// Rebuilds the rows from the project: locations, modules and networks, groups, functions
        /// and signals. With loadItemExceptNetWorkView false the module tree keeps its expanded
        /// nodes, since the rows of the same elements get the same ids. The file jobs call it on
        /// their task: the rows are rebuilt on the UI thread, and a full reload reports the
        /// LoadViews step these jobs wait for.
        /// </summary>
        public void LoadAllItems(bool loadItemExceptNetWorkView = true)
        {
            var timeStart = DateTime.Now;
            Application.Current.InvokeIfNotNullAndRequired(() =>
            {
                LoadRows(loadItemExceptNetWorkView);
                if (loadItemExceptNetWorkView)
                    FileMonitor.AddOrUpdateStep(new FileMonitorEvent(FileMonitorEvent.StepEnum.S90_LoadViews, -1, string.Empty,
                        StatusEnum.Done, (DateTime.Now - timeStart).TotalMilliseconds / 1000));
            });
        }

        private void LoadRows(bool loadItemExceptNetWorkView)
        {
            var project = Project.GetInstance();
            var expandedMod = loadItemExceptNetWorkView ? new HashSet<int>() : ItemList.Where(o => o.TreeExpandedMod).Select(o => o.Id).ToHashSet();

            _disablePath = true;
            ItemList.IsNotificationEnabled = false;
            ItemList.Clear();
            if (project != null)
            {
                var elements = new List<IElement>();
                elements.AddRange(project.GetAllLocations());
                elements.AddRange(project.GetAllNetworks());
                elements.AddRange(project.GetAllModules().Where(o => !project.AllSubmasters.Contains(o)));
                elements.AddRange(project.AllGroups);
                if (project.SystemFunction != null)
                    elements.Add(project.SystemFunction);
                elements.AddRange(project.GetAllFunctions());
                elements.AddRange(project.GetAllSignals());
                foreach (var ele in elements.Distinct())
                    ItemList.Add(CreateRow(ele, expandedMod));
            }
            ItemList.IsNotificationEnabled = true;
            _disablePath = false;

            UpdateFilterList();
            RefreshAll();
        }

        private ItemRow CreateRow(IElement ele, HashSet<int> expandedMod)
        {
            var row = new ItemRow(ele, this)
            {
                Id = ele.UId,
                ProviderId = ele.Provider?.UId ?? 0,
                ParentLocId = ele.ParentLoc?.UId ?? 0,
                ParentModId = ele.ParentMod?.UId ?? ele.Provider?.UId ?? 0,
                ProjectTreeOrder = ele.ToolElement?.ProjectTreeOrder ?? ele.UId,
                ModuleNetworkOrder = ele.ToolElement?.ModuleNetworkOrder ?? ele.UId,
                Family = ele.Family,
                IsSignalFunction = ele is ISignal && ele.Provider is IFunction,
                IsSignalModule = ele is ISignal && ele.Provider is FENTATIA.Model.Core.Modules.IModule,
                PartNumber = ele.GetPartNumber(),
                ObjectName = ele.Name,
                Path = ele.Path,
                Note = ele.Note,
                IconPanel = PanelIconHelper.GetPanelIcon(ele),
                LogStatus = new LogStatusViewModel(ele),
                TreeExpandedMod = expandedMod.Contains(ele.UId),
            };
            return row;
        }

        /// <summary>
        /// Re-sorts the trees and reapplies their filters, on the UI thread (the compile job calls
        /// it on its task).
        /// </summary>
        public void RefreshAll()
        {
            Application.Current.InvokeIfNotNullAndRequired(() =>
            {
                ProjectTreeOrderItemListViewSource.Refresh();
                ModuleNetworkOrderItemListViewSource.Refresh();
                UpdateFilterCriteriaPrj();
                UpdateFilterCriteriaMod();
                UpdateFilterCriteriaFun();
                UpdateFilterCriteriaHig();
            });
        }

        /// <summary>
        /// Called when the module manager closes: its changes are read back into the rows.
        /// </summary>
        public void ModuleManagerNotification()
        {
            Application.Current.InvokeIfNotNullAndRequired(() =>
            {
                RemovePanelDetails();
                LoadAllItems(false);
            });
        }

        /// <summary>
        /// Called when a function manager closes: its changes are read back into the rows.
        /// </summary>
        public void FunctionManagerNotification() => ModuleManagerNotification();

        /// <summary>
        /// A panel editor changed a module's SIN address: its row shows the new one.
        /// </summary>
        public void LoadAddress(int id)
        {
            var row = ItemList.FirstOrDefault(o => o.Id == id);
            if (row?.BoundModule?.GetGlobalProperty() is FENTATIA.ObjectModel.OptionModels.Modules.BaseSin.BaseSin sin)
                row.AddressTxt = FENTATIA.ObjectModel.OptionModels.Modules.BaseSin.SinHelper.GetString(sin.Sin.Value);
        }

        /// <summary>
        /// Project settings changed: the rows are reloaded.
        /// </summary>
        public void OnChangeSettings()
        {
            LoadAllItems(false);
            ReloadPanelDetails();
        }

        /// <summary>
        /// Selects a function's row (the log monitor finds the element of a log line).
        /// </summary>
        public void SelectFuction(int id)
        {
            var row = ItemList.FirstOrDefault(o => o.IsFunction && o.Id == id);
            if (row != null) SelectedItemFun = row;
        }

        /// <summary>
        /// The location of the selected project row, or the location the selected row lies in.
        /// </summary>
        public ILocation GetLocationSelected()
        {
            var row = SelectedItemPrj;
            if (row == null) return null;
            if (row.IsLocation) return row.BoundLocation;
            return Project.GetInstance().GetLocation(row.ParentLocId) as ILocation;
        }

        #endregion

        #region Paths

        public bool IsDisablePath() => _disablePath;

        /// <summary>
        /// Rebuilds the path of a row and of every row below it in the project tree, from the
        /// names of the locations above it.
        /// </summary>
        public void UpdatePathBranch(ItemRow row)
        {
            if (row == null) return;
            _disablePath = true;
            var byId = ItemList.Where(o => o.IsLocation).GroupBy(o => o.Id).ToDictionary(o => o.Key, o => o.First());
            var pending = new Queue<ItemRow>();
            pending.Enqueue(row);
            while (pending.Count > 0)
            {
                var current = pending.Dequeue();
                current.Path = BuildPath(current, byId);
                if (current.IsLocation)
                {
                    foreach (var child in ItemList.Where(o => o.ParentLocId == current.Id && o.Id != current.Id))
                        pending.Enqueue(child);
                }
            }
            _disablePath = false;
        }

        private static string BuildPath(ItemRow row, IDictionary<int, ItemRow> locations)
        {
            var names = new List<string>();
            var seen = new HashSet<int>();
            var parentId = row.ParentLocId;
            while (locations.TryGetValue(parentId, out var parent) && seen.Add(parentId) && parent != row)
            {
                names.Insert(0, parent.ObjectName);
                if (parent.ParentLocId == parent.Id) break;
                parentId = parent.ParentLocId;
            }
            return string.Join("/", names);
        }

        #endregion

        #region Ordinals

        /// <summary>
        /// The view has swapped the ProjectTreeOrder of the dragged rows and the target; the new
        /// orders are written to the elements.
        /// </summary>
        public void UpdateLocationOrdinal(IList<ItemRow> rows, ItemRow target, DropPosition position)
        {
            foreach (var row in rows.Append(target).Where(o => o?.BoundElement?.ToolElement != null))
                row.BoundElement.ToolElement.ProjectTreeOrder = row.ProjectTreeOrder;
        }

        /// <summary>
        /// Moves the dragged functions before or after the target in the project-tree order.
        /// </summary>
        public void UpdateFunctionOrdinal(IList<ItemRow> rows, ItemRow target, DropPosition position)
        {
            if (target == null || rows.Count == 0) return;
            var order = ItemList.Where(o => o.IsFunction && !rows.Contains(o)).OrderBy(o => o.ProjectTreeOrder).ToList();
            var index = order.IndexOf(target);
            if (index < 0) return;
            order.InsertRange(position == DropPosition.Before ? index : index + 1, rows.Where(o => o.IsFunction));
            var orders = order.Select(o => o.ProjectTreeOrder).OrderBy(o => o).ToList();
            for (var i = 0; i < order.Count; i++)
            {
                order[i].ProjectTreeOrder = orders[i];
                if (order[i].BoundElement?.ToolElement != null)
                    order[i].BoundElement.ToolElement.ProjectTreeOrder = orders[i];
            }
            ProjectTreeOrderItemListViewSource.Refresh();
        }

        /// <summary>
        /// Moves the dragged modules before or after the target in the network order.
        /// </summary>
        public void UpdateModuleOrdinal(IList<ItemRow> rows, ItemRow target, DropPosition position)
        {
            if (target == null || rows.Count == 0) return;
            var order = ItemList.Where(o => o.IsModule && !rows.Contains(o)).OrderBy(o => o.ModuleNetworkOrder).ToList();
            var index = order.IndexOf(target);
            if (index < 0) return;
            order.InsertRange(position == DropPosition.Before ? index : index + 1, rows.Where(o => o.IsModule));
            var orders = order.Select(o => o.ModuleNetworkOrder).OrderBy(o => o).ToList();
            for (var i = 0; i < order.Count; i++)
            {
                order[i].ModuleNetworkOrder = orders[i];
                if (order[i].BoundElement?.ToolElement != null)
                    order[i].BoundElement.ToolElement.ModuleNetworkOrder = orders[i];
            }
            ModuleNetworkOrderItemListViewSource.Refresh();
        }

        #endregion

        #region Filters

        public List<int> FilterListProject { get; } = new List<int>();
        public List<int> FilterListFunction { get; } = new List<int>();
        public List<int> FilterListFunctionSignalUsed { get; } = new List<int>();
        public List<int> FilterListFunctionSignalNotUsed { get; } = new List<int>();
        public List<int> FilterListGroup { get; } = new List<int>();
        public List<int> FilterListModuleUsed { get; } = new List<int>();
        public List<int> FilterListModuleNotUsed { get; } = new List<int>();
        public List<int> FilterListModuleSignalUsed { get; } = new List<int>();
        public List<int> FilterListModuleSignalNotUsed { get; } = new List<int>();
        public List<int> FilterListNotVisible { get; } = new List<int>();
        public List<int> FilterListNotVisibleSystem { get; } = new List<int>();
        public List<int> FilterListHighlighted { get; } = new List<int>();

        /// <summary>
        /// 1 keeps only used modules, 2 only unused ones, anything else all of them.
        /// </summary>
        public int SelectedFilterAvailable { get; set; }

        /// <summary>
        /// Sorts the row ids into the lists the fly-outs build their filters from.
        /// </summary>
        public void UpdateFilterList()
        {
            foreach (var list in new[] { FilterListProject, FilterListFunction, FilterListFunctionSignalUsed, FilterListFunctionSignalNotUsed,
                         FilterListGroup, FilterListModuleUsed, FilterListModuleNotUsed, FilterListModuleSignalUsed, FilterListModuleSignalNotUsed,
                         FilterListNotVisible, FilterListNotVisibleSystem, FilterListHighlighted })
                list.Clear();

            var systemId = Project.GetInstance()?.SystemFunction is IElement system ? system.UId : -1;
            var hiddenGroups = ItemList.Where(o => o.IsGroup && !o.GetGroupIsVisible()).Select(o => o.Id).ToHashSet();
            foreach (var row in ItemList)
            {
                var used = row.BoundElement.GetUsedStatus() != 0;
                if (row.IsLocation) FilterListProject.Add(row.Id);
                else if (row.IsFunction) FilterListFunction.Add(row.Id);
                else if (row.IsGroup) FilterListGroup.Add(row.Id);
                else if (row.IsModule) (used ? FilterListModuleUsed : FilterListModuleNotUsed).Add(row.Id);
                else if (row.IsSignalFunction) (used ? FilterListFunctionSignalUsed : FilterListFunctionSignalNotUsed).Add(row.Id);
                else if (row.IsSignal) (used ? FilterListModuleSignalUsed : FilterListModuleSignalNotUsed).Add(row.Id);

                if (hiddenGroups.Contains(row.Id) || hiddenGroups.Contains(row.ProviderId)) FilterListNotVisible.Add(row.Id);
                if (row.Id == systemId || row.ProviderId == systemId) FilterListNotVisibleSystem.Add(row.Id);
                if (row.Highlight) FilterListHighlighted.Add(row.Id);
            }
        }

        public void UpdateFilterListHighlighted(int id, bool highlight)
        {
            FilterListHighlighted.Remove(id);
            if (highlight) FilterListHighlighted.Add(id);
            UpdateFilterCriteriaHig();
        }

        /// <summary>
        /// Highlights or clears the given rows.
        /// </summary>
        public void SetHiglightedFromList(IList<ItemRow> rows, bool highlight)
        {
            foreach (var row in rows)
                row.Highlight = highlight;
        }

        private CriteriaOperator _filterCriteriaPrj;
        private CriteriaOperator _filterCriteriaMod;
        private CriteriaOperator _filterCriteriaFun;
        private CriteriaOperator _filterCriteriaHig;

        public CriteriaOperator FilterCriteriaPrj { get => _filterCriteriaPrj; set { _filterCriteriaPrj = value; OnPropertyChanged(nameof(FilterCriteriaPrj)); } }
        public CriteriaOperator FilterCriteriaMod { get => _filterCriteriaMod; set { _filterCriteriaMod = value; OnPropertyChanged(nameof(FilterCriteriaMod)); } }
        public CriteriaOperator FilterCriteriaFun { get => _filterCriteriaFun; set { _filterCriteriaFun = value; OnPropertyChanged(nameof(FilterCriteriaFun)); } }
        public CriteriaOperator FilterCriteriaHig { get => _filterCriteriaHig; set { _filterCriteriaHig = value; OnPropertyChanged(nameof(FilterCriteriaHig)); } }

        public void UpdateFilterCriteriaPrj() => FilterCriteriaPrj = FlyOutFilterPrj.GetFilerCriteria();
        public void UpdateFilterCriteriaMod() => FilterCriteriaMod = FlyOutFilterMod.GetFilerCriteria();
        public void UpdateFilterCriteriaFun() => FilterCriteriaFun = FlyOutFilterFun.GetFilerCriteria();
        public void UpdateFilterCriteriaHig() => FilterCriteriaHig = new InOperator("Id", FilterListHighlighted.ToList());

        private TreeListFilteringMode _filterModePrj = TreeListFilteringMode.None;
        private TreeListFilteringMode _filterModeMod = TreeListFilteringMode.None;
        private TreeListFilteringMode _filterModeFun = TreeListFilteringMode.None;

        public TreeListFilteringMode FilterModePrj { get => _filterModePrj; set { if (_filterModePrj == value) return; _filterModePrj = value; OnPropertyChanged(nameof(FilterModePrj)); } }
        public TreeListFilteringMode FilterModeMod { get => _filterModeMod; set { if (_filterModeMod == value) return; _filterModeMod = value; OnPropertyChanged(nameof(FilterModeMod)); } }
        public TreeListFilteringMode FilterModeFun { get => _filterModeFun; set { if (_filterModeFun == value) return; _filterModeFun = value; OnPropertyChanged(nameof(FilterModeFun)); } }

        private bool _searchPanelAllowFilterTreePrj = true;
        private bool _searchPanelAllowFilterTreeMod = true;
        private bool _searchPanelAllowFilterTreeFun = true;

        public bool SearchPanelAllowFilterTreePrj { get => _searchPanelAllowFilterTreePrj; set { if (_searchPanelAllowFilterTreePrj == value) return; _searchPanelAllowFilterTreePrj = value; OnPropertyChanged(nameof(SearchPanelAllowFilterTreePrj)); } }
        public bool SearchPanelAllowFilterTreeMod { get => _searchPanelAllowFilterTreeMod; set { if (_searchPanelAllowFilterTreeMod == value) return; _searchPanelAllowFilterTreeMod = value; OnPropertyChanged(nameof(SearchPanelAllowFilterTreeMod)); } }
        public bool SearchPanelAllowFilterTreeFun { get => _searchPanelAllowFilterTreeFun; set { if (_searchPanelAllowFilterTreeFun == value) return; _searchPanelAllowFilterTreeFun = value; OnPropertyChanged(nameof(SearchPanelAllowFilterTreeFun)); } }

        /// <summary>
        /// Row visibility mode of the project tree (the project filter's mode).
        /// </summary>
        public void ManageRowVisibilityMode(int mode)
        {
            FlyOutFilterPrj.FilterMode = mode;
        }

        #endregion

        #region Fly-outs

        public FlyOutFilterProjectViewModel FlyOutFilterPrj { get; }
        public FlyOutFilterModuleViewModel FlyOutFilterMod { get; }
        public FlyOutFilterFunctionViewModel FlyOutFilterFun { get; }
        public FlyOutCmdHighlightedViewModel FlyOutCmdHigh { get; }
        public FlyOutLogSettingsViewModel FlyOutLogSettings { get; }
        public FlyOutSignalsDbInfoViewModel FlyOutSignalsDbInfo { get; }

        private T AddFlyOut<T>(T fly) where T : FlyOutBaseViewModel
        {
            _flyOutList.Add(fly);
            return fly;
        }

        /// <summary>
        /// Closes every fly-out of another type than the given one.
        /// </summary>
        public void FlyOutChanged(FlyOutBaseViewModel fly)
        {
            _flyOutList.Where(o => o.Type != fly.Type).ToList().ForEach(o => o.IsOpen = false);
        }

        public void FlyOutCloseAll()
        {
            _flyOutList.ToList().ForEach(o => o.IsOpen = false);
        }

        #endregion

        #region Context menus and commands

        private bool _contextMenuIsEnabled;

        public bool ContextMenuIsEnabled
        {
            get => _contextMenuIsEnabled;
            set { if (_contextMenuIsEnabled == value) return; _contextMenuIsEnabled = value; OnPropertyChanged(nameof(ContextMenuIsEnabled)); }
        }

        public ObservableCollection<object> ContextMenuPrj { get; } = new ObservableCollection<object>();

        /// <summary>
        /// The project tree's context menu of a row: copy, paste and paste as child.
        /// </summary>
        public void UpdateProjectContextMenu(ItemRow row)
        {
            SelectedItemPrj = row;
            CopyPaste.RefreshMenu(ContextMenuPrj, row, "LocCopy", "LocPaste", "LocPasteChild");
            AppendContextItems(ContextMenuPrj, row);
        }

        /// <summary>
        /// Appends the context entries after the copy and paste entries: show the elements linked
        /// to the row, and clear that context.
        /// </summary>
        public void AppendContextItems(ObservableCollection<object> menu, ItemRow row)
        {
            if (menu == null || row == null) return;
            menu.Add(new Components.ContextMenuItem { Header = (string)Localization.Keys.MainPanel.Context.Show, Command = PanelCmd, CommandParameter = "ContextShow", Index = "ContextShow" });
            menu.Add(new Components.ContextMenuItem { Header = (string)Localization.Keys.MainPanel.Context.Clear, Command = PanelCmd, CommandParameter = "ContextClear", Index = "ContextClear" });
        }

        /// <summary>
        /// Runs a command of the trees' buttons and menus; copy and paste go to the copy-paste
        /// controller.
        /// </summary>
        public void ExecutePanelCommand(string cmd)
        {
            if (CopyPaste.HandleCommand(cmd))
                return;
            switch (cmd)
            {
                case "ContextShow":
                    var row = SelectedItemPrj ?? SelectedItemMod ?? SelectedItemFun;
                    if (row != null)
                        ContextHelper.Instance.CreateContextBy(row.Id, false);
                    break;
                case "ContextClear":
                    ContextHelper.Instance.Reset();
                    break;
            }
            foreach (var item in ItemList)
                item.InContext = ContextHelper.Instance.IsInContext(item.Id);
        }

        /// <summary>
        /// Commands of the checked rows depend on what is checked.
        /// </summary>
        public void UpdateCommandVisibility()
        {
            var anyChecked = ItemList.Any(o => o.GetChecked());
            foreach (var row in ItemList)
                row.VisibilityDelete = anyChecked && row.GetChecked() && !row.IsSignal ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Opens the editor of the element: the function manager for a function, the module
        /// manager for a module or location.
        /// </summary>
        public void EditCmdExecute(int id)
        {
            var row = ItemList.FirstOrDefault(o => o.Id == id);
            if (row == null) return;
            if (row.IsFunction)
                MainViewViewModel.ShowFunctionManager(row.PartNumber, row.BoundFunction);
            else
                MainViewViewModel.ModuleCmdExecute("Show");
        }

        public void DeleteSelectedRows(int id)
        {
            var row = ItemList.FirstOrDefault(o => o.Id == id);
            if (row == null) return;
            DeleteMultiSelectedRows(row.IsLocation ? new List<int> { id } : new List<int>(),
                                    row.IsFunction ? new List<int> { id } : new List<int>(),
                                    row.IsModule ? new List<int> { id } : new List<int>());
        }

        /// <summary>
        /// Removes the given locations, functions and modules from the project, then reloads.
        /// </summary>
        public void DeleteMultiSelectedRows(List<int> locIds, List<int> funIds, List<int> modIds)
        {
            var project = Project.GetInstance();
            RemovePanelDetails();
            foreach (var id in funIds.Concat(modIds).Concat(locIds))
            {
                var ele = project.GetElement(id);
                if (ele != null) project.Delete(ele);
            }
            LoadAllItems(false);
        }

        #endregion

        #region Details

        private IDetailFunction _detailFunction;
        private IDetailSignalUc _detailSignal;

        private void ShowPanelDetails(ItemRow row)
        {
            SavePanelDetails();
            RemovePanelDetails();
            if (row == null) return;
            if (row.IsFunction && row.PartNumber == "FxSystem")
            {
                DetailSystem.Bind(row.BoundFunction);
                PanelDetails = new DetailSystemUc { DataContext = DetailSystem };
            }
            else if (row.IsFunction)
            {
                _detailFunction = DetailFunctionHelper.GetFunctionDetailsPanel(row.PartNumber);
                _detailFunction.Bind(row.BoundFunction, this);
                PanelDetails = _detailFunction;
            }
            else if (row.IsSignal)
            {
                _detailSignal = new DetailSignalUc();
                _detailSignal.Bind(row, this);
                PanelDetails = _detailSignal;
            }
            else if (row.IsModule)
            {
                DetailModule.Bind(row);
                PanelDetails = DetailModule.PanelEditorGlobal;
            }
        }

        // The details are views: the file jobs save, reload and remove them from their task
        // through the UI thread.
        public void SavePanelDetails()
        {
            Application.Current.InvokeIfNotNullAndRequired(() =>
            {
                _detailSignal?.Save();
                DetailModule.PanelEditorGlobal?.GetViewModel().Save(false);
            });
        }

        public void ReloadPanelDetails()
        {
            Application.Current.InvokeIfNotNullAndRequired(() =>
            {
                _detailSignal?.Reload();
                if (PanelDetails is DetailSystemUc) DetailSystem.Reload();
                if (PanelDetails != null && Equals(PanelDetails, DetailModule.PanelEditorGlobal)) DetailModule.Reload();
            });
        }

        public void RemovePanelDetails()
        {
            Application.Current.InvokeIfNotNullAndRequired(() =>
            {
                _detailFunction?.Unbind();
                _detailSignal?.Unbind();
                if (PanelDetails != null && Equals(PanelDetails, DetailModule.PanelEditorGlobal)) DetailModule.Unbind();
                _detailFunction = null;
                _detailSignal = null;
                PanelDetails = null;
            });
        }

        /// <summary>
        /// A project was closed or reset: no selection, no details, closed fly-outs.
        /// </summary>
        public void ResetPanels()
        {
            FlyOutCloseAll();
            RemovePanelDetails();
            _selectedItemPrj = _selectedItemMod = _selectedItemFun = null;
            OnPropertyChanged(nameof(SelectedItemPrj));
            OnPropertyChanged(nameof(SelectedItemMod));
            OnPropertyChanged(nameof(SelectedItemFun));
        }

        /// <summary>
        /// The controller pushed live values of these signals: their rows' status icons and the
        /// open detail that shows one of them are refreshed on the UI thread.
        /// </summary>
        private void OnLiveDataUpdateSignalEvent(IEventArgs ea)
        {
            if (!(ea?.Event is LiveDataOptionUpdateSignalEvent evt)) return;
            Application.Current.InvokeIfNotNullAndRequired(() =>
            {
                foreach (var row in ItemList.Where(o => evt.Signals.Contains(o.Id)))
                    row.IconPanel?.Reload();
                if (_detailSignal != null && evt.Signals.Contains(_detailSignal.GetSignalId()))
                    _detailSignal.UpdateLive();
                var linked = _detailFunction?.GetSignalLinked()?.Where(evt.Signals.Contains).ToList();
                if (linked == null || linked.Count == 0) return;
                linked.ForEach(_detailFunction.UpdateLivelink);
                _detailFunction.UpdateLive();
            });
        }

        /// <summary>
        /// A panel editor changed an element's data: its row and details are read again.
        /// </summary>
        public void PanelEditorDataChanged(int id)
        {
            var row = ItemList.FirstOrDefault(o => o.Id == id);
            if (row != null)
            {
                row.ObjectName = row.BoundElement.Name;
                row.Note = row.BoundElement.Note;
                row.IconPanel?.Reload();
            }
            ReloadPanelDetails();
        }

        /// <summary>
        /// A panel editor changed an element's log settings: the log status of its row is read
        /// again.
        /// </summary>
        public void PanelEditorLogChanged(int id)
        {
            var row = ItemList.FirstOrDefault(o => o.Id == id);
            if (row != null)
                row.LogStatus = new LogStatusViewModel(row.BoundElement);
            ReloadPanelDetails();
        }

        /// <summary>
        /// After a file job the rows take the names, notes and paths the elements now have.
        /// </summary>
        public void UpdateToolProperties()
        {
            foreach (var row in ItemList)
            {
                row.Note = row.BoundElement.Note;
                row.IconPanel?.Reload();
            }
        }

        #endregion

        #region Files

        /// <summary>
        /// File jobs (open, save, send, compile, firmware) run through the file monitor.
        /// </summary>
        public void FileRequest(FileRequestEnum req, string fileName = null, int dOptions = 0, int index = 0)
        {
            FileMonitor.FileRequest(req, fileName, dOptions, index);
        }

        #endregion

        #region Database space

        public string CalcSpacePunctual_DD { get; private set; } = "---";
        public string CalcSpaceDaily_DD { get; private set; } = "---";
        public string CalcSpaceMonthly_MM { get; private set; } = "---";
        public bool IsEventLogPresent { get; private set; }

        /// <summary>
        /// Estimates how long the controller's database holds the history of the logged signals,
        /// as years | months | days for punctual and daily values and months | days for monthly
        /// values, with the database manager's sizes and limits: a column of 78 bytes (68 for an
        /// aggregate), 16 more when the minimum or maximum is logged, 8 more for the sample count, one
        /// value a day.
        /// </summary>
        public void CalcoloSpazioDB(IList<ISignal> signals)
        {
            var punctual = 0.0;
            var aggregated = 0.0;
            foreach (var signal in signals)
            {
                var log = signal.LogSettings;
                var extra = (log.HasFlag(LogSignal.LogSignalSettings.EnableLogMin) || log.HasFlag(LogSignal.LogSignalSettings.EnableLogMax) ? 16 : 0)
                            + (log.HasFlag(LogSignal.LogSignalSettings.EnableLogSample) ? 8 : 0);
                punctual += (78.0 + extra) * 1.22;
                aggregated += (68.0 + extra) * 1.22;
            }
            punctual /= 1048576;
            aggregated /= 1048576;
            IsEventLogPresent = signals.Any(o => o.LogSettings.HasFlag(LogSignal.LogSignalSettings.EnableEvent));

            double dd = 0, mm = 0, gg = 0, ddAgg = 0, mmAgg = 0, ggAgg = 0, mmMonths = 0, ddMonths = 0;
            if (punctual > 0)
            {
                var days = 1331.2 / punctual;
                dd = Math.Truncate(days / 365);
                mm = Math.Truncate((days - dd * 365) / 31);
                gg = Math.Round(days - (dd * 365 + mm * 31));

                var daysAgg = 440 / aggregated;
                ddAgg = Math.Truncate(daysAgg / 365);
                mmAgg = Math.Truncate((daysAgg - ddAgg * 365) / 31);
                ggAgg = Math.Round(daysAgg - (ddAgg * 365 + mmAgg * 31));

                var months = 60 / aggregated;
                mmMonths = Math.Truncate(months / 12);
                ddMonths = Math.Round(months - mmMonths * 12);
            }
            CalcSpacePunctual_DD = dd + " | " + mm + " | " + gg;
            CalcSpaceDaily_DD = ddAgg + " | " + mmAgg + " | " + ggAgg;
            CalcSpaceMonthly_MM = mmMonths + " | " + ddMonths;
        }

        #endregion
    }
}
