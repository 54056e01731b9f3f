/*
 * Backs a WPF grid of BACnet gateway settings. It builds a flat list of row view models, ordered
 * by Index, from the providers, groups and objects of the GatewayBacnet singleton. Flyouts and
 * toolbar commands then edit the checked rows. Edits stay on the rows until SaveRegisters copies
 * register rows into their BacnetInfoObject; the check, instance, report, EDE and close paths call
 * it before the model rebuilds, and then Reload copies the model's instance numbers and map status
 * back into rows. Long work runs on started Tasks that raise IsWorking and pause ItemList
 * notifications until RefreshBoundData. The first BuildList runs only when SetMainPanelViewModel
 * is called.
 */
using DevExpress.Data.Filtering;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using DevExpress.Xpf.Grid;
using NLog;
using FENTATIA.Events;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.GatewayBacnet;
using FENTATIA.Model.WorkSpace.Dialog;
using FENTATIA.ObjectModel.GatewayBacnet;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.GatewayBacnet.Commands;
using FENTATIA.UI.GatewayBacnet.Events;
using FENTATIA.UI.GatewayBacnet.Flayout.Cov;
using FENTATIA.UI.GatewayBacnet.Flayout.Instance;
using FENTATIA.UI.GatewayBacnet.Flayout.Priority;
using FENTATIA.UI.GatewayBacnet.Flayout.Publish;
using FENTATIA.UI.GatewayBacnet.Flayout.Filter;
using FENTATIA.UI.MainPanel;
using FENTATIA.UI.ReportManager.Bacnet;
using BacEnum = FENTATIA.Model.GatewayBacnet.BacEnum;
using FENTATIA.UI.MainPanel.Components.FlyOutBase;
using Keys = FENTATIA.Localization.Keys;
using GatewayBacnet = FENTATIA.Model.GatewayBacnet.GatewayBacnet;
using PanelCommand = FENTATIA.UI.GatewayBacnet.Commands.PanelCommand;

namespace FENTATIA.UI.GatewayBacnet
{
    public class GatewayBacnetViewModel : BaseViewModel
    {
        #region variables
        /// <summary>
        /// Holds the same five flyout instances as the Flayout* properties, in the order they are
        /// built in the constructor.
        /// </summary>
        public IList<FlyOutBaseViewModel> FlyOutViewModelList;

        private GatewayBacnetUc _gatewayBacnetUcReference;
        private MainPanelViewModel _MainPanelViewModel;
        private bool _isWorking;
        private PanelCommand _panelCmd;
        private bool _warningIsVisible;
        private bool _mapConflictIsVisible;
        private bool _warningMaxPublished;
        /// <summary>
        /// Set to zero by SetMainPanelViewModel and CheckRegisters before they rebuild; BuildList,
        /// AddGroup and Reload add one for every row whose MapStatus is IN_CONFLICT.
        /// </summary>
        private int _cntMapConflic;
        /// <summary>
        /// Staging buffer that BuildList and AddGroup fill in depth-first tree order; BuildList
        /// sorts it into ItemList and then empties it.
        /// </summary>
        private IList<GatewayBacnetRowViewModel> _rows;
        private AsyncObservableCollection<GatewayBacnetRowViewModel> _itemList;
        private ICollectionView _gatewayBacnetListViewSource;
        private GatewayBacnetRowViewModel _SelectedRow;
        private bool _selectObjects;
        private bool _selectObjectsCov;
        private bool _selectObjectsPriority;
        private FlyoutCovViewModel _flayoutCovViewModel;
        private FlyoutInstanceViewModel _flayoutInstanceViewModel;
        private FlyoutPriorityViewModel _flayoutPriorityViewModel;
        private FlyoutPublishViewModel _flayoutPublishViewModel;
        private bool _enableCheckFiltered;
        /// <summary>
        /// When true, UpdateFilter returns at once; BuildList sets it to false just before it calls
        /// UpdateFilter.
        /// </summary>
        private bool _disableUpdateFilter;
        private FlayoutFilterViewModel _flayoutFilterViewModel;
        private CriteriaOperator _filterCriteria;
        /// <summary>
        /// Set by the close request handler and read later by the BeforeExit task to decide whether
        /// to call SaveRegisters.
        /// </summary>
        private bool _save;
        private string _progressBarContent;
        private int _progressBarValue;
        private Visibility _progressBarVisibility;
        /// <summary>
        /// Counter that UpdateProgressBar advances by one per step; the percent shown is
        /// _actualProgressBar * 100 / _maxProgressBar.
        /// </summary>
        private int _actualProgressBar;
        private int _maxProgressBar;
        /// <summary>
        /// Subscription ids returned by EvtService.Subscribe, kept so UnscribeEvents can remove
        /// both handlers.
        /// </summary>
        private int _eventServiceId4;
        private int _eventServiceId5;
        #endregion

        #region constructor and resource dir
        public GatewayBacnetViewModel()
        {
            PanelCmd = new PanelCommand(this);
            FlayoutCovViewModel = new FlyoutCovViewModel(this);
            FlayoutInstanceViewModel = new FlyoutInstanceViewModel(this);
            FlayoutPriorityViewModel = new FlyoutPriorityViewModel(this);
            FlayoutPublishViewModel = new FlyoutPublishViewModel(this);
            FlayoutFilterViewModel = new FlayoutFilterViewModel(this);
            // Each flyout is built with this view model as its owner, so its commands call back
            // into the Flayout*Command methods here.
            FlyOutViewModelList = new List<FlyOutBaseViewModel>
            {
                FlayoutCovViewModel,
                FlayoutInstanceViewModel,
                FlayoutPriorityViewModel,
                FlayoutPublishViewModel,
                FlayoutFilterViewModel
            };

            _rows = new List<GatewayBacnetRowViewModel>();
            ItemList = new AsyncObservableCollection<GatewayBacnetRowViewModel>();
            // The default view is taken once over ItemList. BuildList clears and refills the same
            // collection rather than replacing it, so this view stays attached to the live rows.
            GatewayBacnetListViewSource = CollectionViewSource.GetDefaultView(ItemList);

            // Each handler casts the event it receives and ignores any event of a different type.
            _eventServiceId4 = EvtService.Subscribe(OnGatewayBacnetCloseRequestEvent, "UWP.UI.GatewayBacnet.Events.ModbusGatewayCloseRequestEvent");
            _eventServiceId5 = EvtService.Subscribe(OnGatewayBacnetRibbonCommandEvent, "UWP.UI.GatewayBacnet.Events.ModuleManagerRibbonCommandEvent");

            MapConflictIsVisible = false;
            CntMapConflic = 0;
        }
        #endregion

        #region public props
        public GatewayBacnetUc GatewayBacnetUcReference
        {
            get { return _gatewayBacnetUcReference; }
            set
            {
                if (Equals(_gatewayBacnetUcReference, value)) { return; }
                _gatewayBacnetUcReference = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Stores the main panel reference and starts the first load. In design mode it returns
        /// before any model access.
        /// </summary>
        public void SetMainPanelViewModel(MainPanelViewModel mpvm)
        {
            _MainPanelViewModel = mpvm;
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject())) { return; }

            // The task runs off the calling thread. Its property setters raise PropertyChanged
            // from that thread.
            var task = new Task(() =>
            {
                CntMapConflic = 0;
                BuildList(false);
                // The conflict banner shows when the model reports a map conflict, or when
                // BuildList counted at least one conflicting row.
                MapConflictIsVisible = GatewayBacnet.IsMapInConflict();
                if (CntMapConflic > 0)
                    MapConflictIsVisible = true;

                // BuildList ends with UpdateWarning, so WarningIsVisible is current here. The
                // max-published warning is only evaluated while the settings warning is hidden, so
                // at most one of the two shows.
                if (!WarningIsVisible)
                    WarningMaxPublished = GatewayBacnet.IsOverMaxPublished();
                else
                    WarningMaxPublished = false;
            });
            task.Start();
        }

        /// <summary>
        /// Also raises IsNotWorking, because that property is computed from this one and has no
        /// setter of its own.
        /// </summary>
        public bool IsWorking
        {
            get { return _isWorking; }
            set
            {
                if (_isWorking == value) { return; }
                _isWorking = value;
                OnPropertyChanged("IsNotWorking");
                OnPropertyChanged();
            }
        }
        public bool IsNotWorking
        {
            get { return !IsWorking; }
        }
        public PanelCommand PanelCmd
        {
            get { return _panelCmd; }
            set
            {
                if (Equals(_panelCmd, value)) { return; }
                _panelCmd = value;
                OnPropertyChanged();
            }
        }
        public bool WarningIsVisible
        {
            get { return _warningIsVisible; }
            set
            {
                if (_warningIsVisible == value) { return; }
                _warningIsVisible = value;
                OnPropertyChanged();
            }
        }
        public bool MapConflictIsVisible
        {
            get { return _mapConflictIsVisible; }
            set
            {
                if (_mapConflictIsVisible == value) { return; }
                _mapConflictIsVisible = value;
                OnPropertyChanged();
            }
        }
        public bool WarningMaxPublished
        {
            get { return _warningMaxPublished; }
            set
            {
                if (_warningMaxPublished == value) { return; }
                _warningMaxPublished = value;
                OnPropertyChanged();
            }
        }
        public int CntMapConflic
        {
            get { return _cntMapConflic; }
            set
            {
                if (_cntMapConflic == value) { return; }
                _cntMapConflic = value;
                OnPropertyChanged();
            }
        }

        public AsyncObservableCollection<GatewayBacnetRowViewModel> ItemList
        {
            get { return _itemList; }
            set
            {
                if (Equals(_itemList, value)) { return; }
                _itemList = value;
                OnPropertyChanged();
            }
        }

        public ICollectionView GatewayBacnetListViewSource
        {
            get { return _gatewayBacnetListViewSource; }
            set
            {
                if (Equals(_gatewayBacnetListViewSource, value)) { return; }
                _gatewayBacnetListViewSource = value;
                OnPropertyChanged();
            }
        }
        public GatewayBacnetRowViewModel SelectedRow
        {
            get { return _SelectedRow; }
            set
            {
                if (_SelectedRow != value)
                {
                    _SelectedRow = value;
                    OnPropertyChanged();
                }
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Rebuilds every row from the model. For each provider it adds the provider row, then the
        /// provider's direct objects, then its groups recursively, and advances the progress bar
        /// once per provider. The batch then goes into ItemList with notifications paused, the
        /// filter is applied, and bound views refresh once.
        /// </summary>
        private void BuildList(bool isReset)
        {
            ProgressBarVisibility = Visibility.Visible;
            IsWorking = true;
            GatewayBacnet.CreateProviders();
            _actualProgressBar = 0;
            // The maximum is the provider count, because UpdateProgressBar runs once per provider.
            // With 4 providers the value goes 25, 50, 75, 100.
            _maxProgressBar = GatewayBacnet.GetBacnetProviders().Count;

            // Iterates over a ToList snapshot of the provider dictionary.
            foreach (var provider in GatewayBacnet.GetBacnetProviders().ToList())
            {
                var row = new GatewayBacnetRowViewModel(provider.Value, this);
                _rows.Add(row);

                foreach (var obj in provider.Value.Objects)
                {
                    var o = new GatewayBacnetRowViewModel(obj, provider.Value, this);
                    // Rows start black; only rows whose MapStatus is IN_CONFLICT turn red and add
                    // to the conflict count.
                    o.StatusColor = Brushes.Black;
                    if (o.MapStatus == MapStatus.IN_CONFLICT)
                    {
                        o.StatusColor = Brushes.Red;
                        CntMapConflic += 1;
                    }

                    _rows.Add(o);
                }

                foreach (var grp in provider.Value.Groups)
                {
                    // isFunction is true when the provider is a FUNCTION node, and AddGroup passes
                    // it down to every object row in every nested group.
                    AddGroup(grp, provider.Value, provider.Value.NodeType == BacEnum.NodeType.FUNCTION);
                }

                UpdateProgressBar();
            }

            ItemList.Clear();
            // Notifications are paused for the bulk AddRange and re-enabled before
            // RefreshBoundData, so bound views pick up the whole batch in one refresh.
            ItemList.IsNotificationEnabled = false;

            // Display order follows each row's Index, not the traversal order. OrderBy is stable,
            // so rows with equal Index keep their traversal order.
            ItemList.AddRange(_rows.OrderBy(o => o.Index));
            // Emptied so the next BuildList does not duplicate rows.
            _rows.Clear();

            _disableUpdateFilter = false;
            // Runs while notifications are still paused, so the filter is computed against the
            // full new row set before the view refreshes.
            UpdateFilter();

            ItemList.IsNotificationEnabled = true;
            ItemList.RefreshBoundData();
            IsWorking = false;
            ProgressBarVisibility = Visibility.Hidden;

            UpdateWarning();
        }

        /// <summary>
        /// Adds the group row, then its object rows, then recurses into each subgroup, depth first.
        /// A group A with objects a1 and a2 and a subgroup B holding b1 yields A, a1, a2, B, b1.
        /// </summary>
        private void AddGroup(BacnetInfoGroup grp, BacnetInfoProvider prov, bool isFunction)
        {
            var row = new GatewayBacnetRowViewModel(grp, prov, this);
            _rows.Add(row);
            foreach (var obj in grp.Objects)
            {
                var o = new GatewayBacnetRowViewModel(obj, grp, prov, isFunction, this);
                o.StatusColor = Brushes.Black;
                if (o.MapStatus == MapStatus.IN_CONFLICT)
                {
                    o.StatusColor = Brushes.Red;
                    CntMapConflic += 1;
                }

                _rows.Add(o);
            }
            foreach (var grp2 in grp.Groups)
            {
                AddGroup(grp2, prov, isFunction);
            }
        }

        /// <summary>
        /// Update instance numbers, map status and conflict row color
        /// </summary>
        public void Reload()
        {
            // Walks each provider's direct objects and the objects of its direct groups. For each
            // object it finds the row whose RowId equals the object's KeyName, copies
            // InstanceAuto, InstanceUser and Status into it, and recolors it. Objects with no
            // matching row are skipped.
            foreach (var provider in GatewayBacnet.GetBacnetProviders())
            {
                foreach (var obj in provider.Value.Objects)
                {
                    // A linear search over ItemList. If several rows share a RowId, only the first
                    // is updated.
                    var row = ItemList.FirstOrDefault(o => o.RowId == obj.KeyName);
                    if (row != null)
                    {
                        row.InstanceAuto = obj.InstanceAuto;
                        row.InstanceUser = obj.InstanceUser;
                        row.MapStatus = obj.Status;
                        if (row.MapStatus == MapStatus.IN_CONFLICT)
                        {
                            row.StatusColor = Brushes.Red;
                            // Adds to the count without resetting it first, so the total reflects
                            // whatever the caller set beforehand.
                            CntMapConflic += 1;
                        }
                        else
                        {
                            row.StatusColor = Brushes.Black;
                        }
                    }
                }
                foreach (var grp in provider.Value.Groups)
                {
                    foreach (var obj in grp.Objects)
                    {
                        var row = ItemList.FirstOrDefault(o => o.RowId == obj.KeyName);
                        if (row != null)
                        {
                            row.InstanceAuto = obj.InstanceAuto;
                            row.InstanceUser = obj.InstanceUser;
                            row.MapStatus = obj.Status;
                            if (row.MapStatus == MapStatus.IN_CONFLICT)
                            {
                                row.StatusColor = Brushes.Red;
                                CntMapConflic += 1;
                            }
                            else
                            {
                                row.StatusColor = Brushes.Black;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Save register rows into the bacnet objects
        /// </summary>
        private void SaveRegisters()
        {
            // A deferred query that runs twice, once for Count and once for the loop. Both runs
            // see the same rows as long as ItemList does not change in between.
            var rowFiltered = ItemList.Where(o => o.NodeType == BacEnum.NodeType.REGISTER);

            _actualProgressBar = 0;
            // Register rows without a BacnetInfoObject still advance the progress bar but copy
            // nothing.
            _maxProgressBar = rowFiltered.Count();
            ProgressBarVisibility = Visibility.Visible;
            foreach (var row in rowFiltered)
            {
                if (row.BacnetInfoObject != null)
                {
                    row.BacnetInfoObject.OverwriteBacnetObject = row.OverwriteBacnetObject;
                    row.BacnetInfoObject.InstanceAuto = row.InstanceAuto;
                    row.BacnetInfoObject.InstanceUser = row.InstanceUser;
                    row.BacnetInfoObject.OverwriteInstance = row.OverwriteInstance;
                    row.BacnetInfoObject.Priority = row.Priority;
                    row.BacnetInfoObject.SizeInfo.CovEnable = row.CovEnable;
                    row.BacnetInfoObject.SizeInfo.Cov = row.Cov;
                    row.BacnetInfoObject.Published = row.Published;
                }
                UpdateProgressBar();
            }
            // Runs after every row has been copied, so the data-access repository and the
            // published providers are rebuilt from the edited objects.
            GatewayBacnet.RebuildDataAccessRepository();
            GatewayBacnet.UpdatePublishedProviders();
            ProgressBarVisibility = Visibility.Hidden;
        }

        /// <summary>
        /// Update Visibility of Buttons
        /// </summary>
        public bool SelectObjects { get => _selectObjects; set { if (_selectObjects == value) { return; } _selectObjects = value; OnPropertyChanged(); } }
        public bool SelectObjectsCov { get => _selectObjectsCov; set { if (_selectObjectsCov == value) { return; } _selectObjectsCov = value; OnPropertyChanged(); } }
        public bool SelectObjectsPriority { get => _selectObjectsPriority; set { if (_selectObjectsPriority == value) { return; } _selectObjectsPriority = value; OnPropertyChanged(); } }

        /// <summary>
        /// Recomputes the three button flags. A row with a null IsChecked counts as unchecked,
        /// because GetValueOrDefault turns null into false.
        /// </summary>
        public void UpdateCommandVisibility()
        {
            SelectObjects = ItemList.Any(o => o.IsChecked.GetValueOrDefault() && o.NodeType == BacEnum.NodeType.REGISTER);
            SelectObjectsCov = ItemList.Any(o => o.IsChecked.GetValueOrDefault() && o.CovVisibility == Visibility.Visible);
            SelectObjectsPriority = ItemList.Any(o => o.IsChecked.GetValueOrDefault() && o.PriorityVisibility == Visibility.Visible);
        }

        /// <summary>
        /// Dispatches toolbar commands by name. Nothing happens while IsWorking is set, for a null
        /// or empty name, or for a name no case matches.
        /// </summary>
        public void PanelCmdExecute(string cmd)
        {
            if (IsWorking) { return; }

            if (string.IsNullOrEmpty(cmd)) { return; }
            switch (cmd)
            {
                case "ToggleSearchPanelModuleAdded":
                    GatewayBacnetUcReference?.ShowSearchPanel();
                    break;
                case "SelectModules":
                    CheckUncheckedItems(BacEnum.NodeType.MODULE, true);
                    break;
                case "UnSelectModules":
                    CheckUncheckedItems(BacEnum.NodeType.MODULE, false);
                    break;
                case "SelectFunctions":
                    CheckUncheckedItems(BacEnum.NodeType.FUNCTION, true);
                    break;
                case "UnSelectFunctions":
                    CheckUncheckedItems(BacEnum.NodeType.FUNCTION, false);
                    break;
                case "CheckFiltered":
                    // VisibleItems holds the rows the tree currently shows, so only rows passing
                    // the current filter are checked. Each item is cast to
                    // GatewayBacnetRowViewModel.
                    var list = GatewayBacnetUcReference.TreeViewModbus.VisibleItems;
                    if (GatewayBacnetUcReference.TreeViewModbus.VisibleItems.Count > 0)
                        for (int k = 0; k < GatewayBacnetUcReference.TreeViewModbus.VisibleItems.Count; k++)
                            ((GatewayBacnetRowViewModel)list[k]).IsChecked = true;
                    break;
                case "UncheckFiltered":
                    var list2 = GatewayBacnetUcReference.TreeViewModbus.VisibleItems;
                    if (GatewayBacnetUcReference.TreeViewModbus.VisibleItems.Count > 0)
                        for (int k = 0; k < GatewayBacnetUcReference.TreeViewModbus.VisibleItems.Count; k++)
                            ((GatewayBacnetRowViewModel)list2[k]).IsChecked = false;
                    break;
            }
        }

        /// <summary>
        /// Sets IsChecked on every row of the given node type, whether or not the current filter
        /// shows it.
        /// </summary>
        private void CheckUncheckedItems(BacEnum.NodeType nd, bool check)
        {
            var rows = ItemList.Where(o => o.NodeType == nd);
            foreach (var row in rows)
            {
                row.IsChecked = check;
            }
        }

        /// <summary>
        /// Toolbar Check
        /// </summary>
        private void CheckRegisters()
        {
            // Only an explicit "no" (false) stops here; a yes or a null answer goes on.
            var resp = WorkSpace.Dialog.ShowDialogInfo(Keys.Application.Message.Questions.ChangesWillBeSaved, DialogChoices.YesNo);
            if ((resp != null) && !(bool)resp) { return; }

            // Saves the row edits, rebuilds instance numbers for all objects (null request),
            // verifies names, copies the results back with Reload, and then updates both warnings
            // as SetMainPanelViewModel does.
            var task = new Task(() =>
            {
                IsWorking = true;
                ItemList.IsNotificationEnabled = false;
                IsWorking = true;
                // Reset before SaveRegisters and Reload, so the count after Reload covers this
                // pass only.
                CntMapConflic = 0;
                SaveRegisters();
                GatewayBacnet.BuildInstanceNumber(null);
                GatewayBacnet.BuildVerifyName();
                Reload();
                MapConflictIsVisible = GatewayBacnet.IsMapInConflict();
                if (CntMapConflic > 0)
                    MapConflictIsVisible = true;

                if (!WarningIsVisible)
                    WarningMaxPublished = GatewayBacnet.IsOverMaxPublished();
                else
                    WarningMaxPublished = false;

                ItemList.IsNotificationEnabled = true;
                ItemList.RefreshBoundData();
                IsWorking = false;
            });
            task.Start();
        }
        #endregion

        #region Flyout Cov
        public FlyoutCovViewModel FlayoutCovViewModel
        {
            get { return _flayoutCovViewModel; }
            set
            {
                if (Equals(_flayoutCovViewModel, value)) { return; }
                _flayoutCovViewModel = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region Flyout Instance
        public FlyoutInstanceViewModel FlayoutInstanceViewModel
        {
            get { return _flayoutInstanceViewModel; }
            set
            {
                if (Equals(_flayoutInstanceViewModel, value)) { return; }
                _flayoutInstanceViewModel = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Applies an instance change to checked object rows that req selects, then saves and
        /// rebuilds with req. A null req returns before the confirmation dialog is shown.
        /// </summary>
        public void FlayoutInstanceCommand(bool change, bool? manual, BuilInstanceNumberRequest req)
        {
            if (req == null) { return; }
            var resp = WorkSpace.Dialog.ShowDialogInfo(Keys.Application.Message.Questions.ChangesWillBeSaved, DialogChoices.YesNo);
            if ((resp != null) && !(bool)resp) { return; }

            var task = new Task(() =>
            {
                IsWorking = true;
                ItemList.IsNotificationEnabled = false;

                var list = ItemList.Where(o => o.BacnetInfoObject != null && o.IsChecked != null && o.IsChecked == true);
                foreach (var o in list)
                {
                    // IsRequest decides, from the row's BacnetObject, which checked rows this
                    // request covers.
                    if (req.IsRequest(o.BacnetObject))
                    {
                        // When manual is null, each row keeps its current OverwriteInstance mode.
                        if (manual != null)
                            o.OverwriteInstance = (bool)manual;

                        if (change)
                        {
                            // Resets the instance of whichever mode the row now uses to -1. With
                            // manual = true and change = true, OverwriteInstance becomes true and
                            // InstanceUser becomes -1; InstanceAuto is left as it was.
                            if (o.OverwriteInstance)
                            {
                                o.InstanceUser = -1;
                            }
                            else
                            {
                                o.InstanceAuto = -1;
                            }
                        }
                    }
                }
                
                // The row edits must reach the objects before BuildInstanceNumber reads them.
                // Reload then copies the rebuilt numbers back into the rows.
                SaveRegisters();
                GatewayBacnet.BuildInstanceNumber(req);
                GatewayBacnet.BuildVerifyName();
                Reload();

                ItemList.IsNotificationEnabled = true;
                ItemList.RefreshBoundData();


                IsWorking = false;
            });
            task.Start();
        }

        #endregion

        #region Flyout Priority
        public FlyoutPriorityViewModel FlayoutPriorityViewModel
        {
            get { return _flayoutPriorityViewModel; }
            set
            {
                if (Equals(_flayoutPriorityViewModel, value)) { return; }
                _flayoutPriorityViewModel = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Sets the priority on checked rows that show a priority and are not marked IsNotVisible.
        /// The value reaches the model objects only on the next SaveRegisters.
        /// </summary>
        public void FlayoutPriorityCommand(int p)
        {
            var list = ItemList.Where(o => o.IsChecked.GetValueOrDefault() && o.PriorityVisibility == Visibility.Visible && !o.IsNotVisible);
            foreach (var o in list)
            {
                o.Priority = p;
            }
        }

        /// <summary>
        /// Each checked, visible row that shows change-of-value settings gets the threshold of its
        /// resolution level (0 to 3) when that level is set; like priority, it reaches the objects
        /// on the next SaveRegisters.
        /// </summary>
        public void FlayoutCovCommand(bool setR0, double covR0, bool setR1, double covR1, bool setR2, double covR2, bool setR3, double covR3)
        {
            var set = new[] { setR0, setR1, setR2, setR3 };
            var cov = new[] { covR0, covR1, covR2, covR3 };
            var list = ItemList.Where(o => o.IsChecked.GetValueOrDefault() && o.CovVisibility == Visibility.Visible && !o.IsNotVisible && o.BacnetInfoObject != null);
            foreach (var o in list)
            {
                int res = o.BacnetInfoObject.SizeInfo.Resolution;
                // A row at Resolution 2 with setR2 true gets covR2. The same row with setR2 false
                // keeps its current Cov. A resolution of -1 or 4 never indexes the arrays.
                if (res >= 0 && res <= 3 && set[res])
                {
                    o.Cov = cov[res];
                }
            }
        }
        #endregion

        #region Flyout Publish
        public FlyoutPublishViewModel FlayoutPublishViewModel
        {
            get { return _flayoutPublishViewModel; }
            set
            {
                if (Equals(_flayoutPublishViewModel, value)) { return; }
                _flayoutPublishViewModel = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// With ap null no row changes, but notifications are still paused and the bound data
        /// refreshed. Like the other flyouts, the change reaches the objects only on the next
        /// SaveRegisters.
        /// </summary>
        public void FlayoutPublishCommand(bool? ap)
        {
            ItemList.IsNotificationEnabled = false;

            var list = ItemList.Where(o => o.BacnetInfoObject != null && o.IsChecked != null && o.IsChecked == true && !o.IsNotVisible);
            foreach (var o in list)
            {
                if (ap != null)
                    o.Published = (bool)ap;
            }

            ItemList.IsNotificationEnabled = true;
            ItemList.RefreshBoundData();
        }
        #endregion

        #region Flyout Filter
        public bool EnableCheckFiltered
        {
            get { return _enableCheckFiltered; }
            set
            {
                if (_enableCheckFiltered == value) { return; }
                _enableCheckFiltered = value;
                OnPropertyChanged();
            }
        }

        public FlayoutFilterViewModel FlayoutFilterViewModel
        {
            get { return _flayoutFilterViewModel; }
            set
            {
                if (Equals(_flayoutFilterViewModel, value)) { return; }
                _flayoutFilterViewModel = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Collects the RowIds that should stay visible and sets FilterCriteria to an In criterion
        /// over them.
        /// </summary>
        public void UpdateFilter()
        {
            if (_disableUpdateFilter) { return; }
            var p = FlayoutFilterViewModel.HidePubblished;
            var u = FlayoutFilterViewModel.HideUnpubblished;

            var filter2 = new List<CriteriaOperator>();

            var pubblished = new List<String>();
            // The test (Published == u || !Published == p) picks rows by publish state. With p and
            // u both false it matches every row; with p true and u false only unpublished rows;
            // with p false and u true only published rows. With both true this block is skipped
            // and the list stays empty.
            if (!(p && u))
            {
                /////Modules
                if (!FlayoutFilterViewModel.HideModules)
                {
                    // Module branch: module rows, non-function registers that are not
                    // IsNotVisible, and GROUP rows that are not IsNotVisible.
                    pubblished.AddRange(ItemList.Where(o => o.NodeType == BacEnum.NodeType.MODULE && (o.Published == u || !o.Published == p))
                        .Select(o => o.RowId).ToList());

                    pubblished.AddRange(ItemList.Where(o => o.NodeType == BacEnum.NodeType.REGISTER && !o.IsRegFunction && !o.IsNotVisible && (o.Published == u || !o.Published == p))
.Select(o => o.RowId).ToList());

                    pubblished.AddRange(ItemList.Where(o => o.NodeType == BacEnum.NodeType.GROUP && !o.IsNotVisible && (o.Published == u || !o.Published == p))
                        .Select(o => o.RowId).ToList());
                }

                ////Functions
                if (!FlayoutFilterViewModel.HideFunctions)
                {
                    // Function branch: function rows, function registers that are not
                    // IsNotVisible, and SUBGROUP rows that are not IsNotVisible.
                    pubblished.AddRange(ItemList.Where(o => o.NodeType == BacEnum.NodeType.FUNCTION && (o.Published == u || !o.Published == p))
                        .Select(o => o.RowId).ToList());

                     pubblished.AddRange(ItemList.Where(o => o.NodeType == BacEnum.NodeType.REGISTER && o.IsRegFunction && !o.IsNotVisible && (o.Published == u || !o.Published == p))
.Select(o => o.RowId).ToList());
                    pubblished.AddRange(ItemList.Where(o => o.NodeType == BacEnum.NodeType.SUBGROUP && !o.IsNotVisible && (o.Published == u || !o.Published == p))
                        .Select(o => o.RowId).ToList());

                    // Property not used
                    if (FlayoutFilterViewModel.ShowPropertyNotUsed)
                    {
                        // Adds back the function registers and subgroups marked IsNotVisible,
                        // which the lines above leave out.
                        pubblished.AddRange(ItemList.Where(o => o.NodeType == BacEnum.NodeType.REGISTER && o.IsRegFunction && o.IsNotVisible && (o.Published == u || !o.Published == p))
                            .Select(o => o.RowId).ToList());
                        pubblished.AddRange(ItemList.Where(o => o.NodeType == BacEnum.NodeType.SUBGROUP &&  o.IsNotVisible && (o.Published == u || !o.Published == p))
                            .Select(o => o.RowId).ToList());
                    }
                }
            }


            filter2.Add(new InOperator("RowId", pubblished));

            CriteriaOperator filter = null;
            // Folds every collected criterion into one And expression, starting from null.
            foreach (CriteriaOperator criteria in filter2)
            {
                filter = CriteriaOperator.And(filter, criteria);
            }

            FilterCriteria = filter;
        }

        public CriteriaOperator FilterCriteria
        {
            get { return _filterCriteria; }
            set
            {
                // Uses Equals, so assigning criteria equal to the current ones raises no
                // PropertyChanged.
                if (Equals(_filterCriteria, value)) { return; }
                _filterCriteria = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region Warnings
        public void UpdateWarning()
        {
            // The settings warning shows whenever the workspace BACnet settings Enable is anything
            // other than true.
            WarningIsVisible = WorkSpace.GetBacnetSettings().Enable != true;
        }
        #endregion

        #region Event Ribbon Command

        /// <summary>
        /// Handles ribbon commands: Check saves and re-verifies, ReportPdf writes the PDF report
        /// and ReportEde writes the EDE files. Other command values are ignored.
        /// </summary>
        private void OnGatewayBacnetRibbonCommandEvent(IEventArgs ea)
        {
            var o = ea?.Event as GatewayBacnetRibbonCommandEvent;
            if (o == null) { return; }

            switch (o.Command)
            {
                case GatewayBacnetRibbonCommandEnum.Check:
                    CheckRegisters();
                    break;
                case GatewayBacnetRibbonCommandEnum.ReportPdf:
                    CreateReport();
                    break;
                case GatewayBacnetRibbonCommandEnum.ReportEde:
                    CreateEdeFile();
                    break;
            }
        }

        private void CreateReport()
        {
            var resp = WorkSpace.Dialog.ShowDialogInfo(Keys.Application.Message.Questions.ChangesWillBeSaved, DialogChoices.YesNo);
            // Only an explicit "no" stops here; a null answer still opens the file dialog.
            if ((resp != null) && !(bool)resp) { return; }

            var fileToSave = WorkSpace.Dialog.GetSaveFileDialog(".pdf", "*.pdf|*.pdf", "BACnet");
            if (fileToSave == null) { return; }
            // The report task starts only for an explicit yes. A null answer gets past the first
            // check, but after a file is chosen no report is written.
            if ((resp != null) && (bool)resp)
            {
                var task = new Task(() =>
                {
                    IsWorking = true;
                    ItemList.IsNotificationEnabled = false;

                    // The report is built from the model objects, so the row edits are saved into
                    // them first.
                    SaveRegisters();

                    var report = new GatewayBanetPdf();
                    report.CreateReportPdf(fileToSave, GatewayBacnet);

                    Reload();
                    ItemList.IsNotificationEnabled = true;
                    ItemList.RefreshBoundData();
                    IsWorking = false;
                });
                task.Start();
            }
        }
        private void CreateEdeFile()
        {
            var resp = WorkSpace.Dialog.ShowDialogInfo(Keys.Application.Message.Questions.ChangesWillBeSaved, DialogChoices.YesNo);
            if ((resp != null) && !(bool)resp) { return; }

            var fileToSave = WorkSpace.Dialog.GetSaveFileDialog(".csv", "*.csv|*.csv", "BACnet");
            if (fileToSave == null) { return; }
            // Drops the last four characters of the chosen name, which the save dialog filters to
            // .csv files. For plant.csv this gives plant, used as the prefix of the four output
            // files.
            var fileOnlyName = fileToSave.Name.Substring(0, fileToSave.Name.Length - 4);
            // As with the PDF report, only an explicit yes starts the export.
            if ((resp != null) && (bool)resp)
            {
                var task = new Task(() =>
                {
                    IsWorking = true;
                    ItemList.IsNotificationEnabled = false;
                    SaveRegisters();

                    // GenerateEdeFiles runs its own task to completion and saves the registers
                    // again before writing the files.
                    GenerateEdeFiles(fileToSave.Directory.ToString(), fileOnlyName);

                    Reload();

                    ItemList.IsNotificationEnabled = true;
                    ItemList.RefreshBoundData();
                    IsWorking = false;

                });
                task.Start();
            }
        }
        #endregion


        #region Event Close

        /// <summary>
        /// A request whose Save is true saves without asking. Otherwise the user is asked, and only
        /// a yes saves. Either way BeforeExit runs next.
        /// </summary>
        private void OnGatewayBacnetCloseRequestEvent(IEventArgs ea)
        {
            var o = ea?.Event as GatewayBacnetCloseRequestEvent;
            if (o == null) { return; }

            _save = true;
            if (o.Save == false)
            {
                _save = false;
                var resp = WorkSpace.Dialog.ShowDialogInfo(Keys.Application.Message.Info.Save, DialogChoices.YesNo);
                if (resp != null && (bool)resp)
                    _save = true;
            }
            BeforeExit();
        }

        private void BeforeExit()
        {
            // Unsubscribed first, so no further ribbon or close events reach this view model while
            // it shuts down.
            UnscribeEvents();

            FlayoutCovViewModel.IsOpen = false;
            FlayoutInstanceViewModel.IsOpen = false;
            FlayoutPriorityViewModel.IsOpen = false;
            FlayoutPublishViewModel.IsOpen = false;
            FlayoutFilterViewModel.IsOpen = false;

            // GatewayBacnetCloseDoneEvent is published after any save has finished. It is
            // published whether or not a save ran.
            var task = new Task(() =>
            {
                if (_save == true)
                {
                    IsWorking = true;
                    SaveRegisters();
                    IsWorking = false;
                }
                EvtService.Publish(new GatewayBacnetCloseDoneEvent());
            });
            task.Start();
        }


        #endregion

        #region Events Progress Bar
        public string ProgressBarContent
        {
            get { return _progressBarContent; }
            set
            {
                if (string.Equals(_progressBarContent, value, StringComparison.Ordinal)) { return; }
                _progressBarContent = value;
                OnPropertyChanged();
            }
        }

        public int ProgressBarValue
        {
            get { return _progressBarValue; }
            set
            {
                if (_progressBarValue == value) { return; }
                _progressBarValue = value;
                OnPropertyChanged();
            }
        }
        public Visibility ProgressBarVisibility
        {
            get { return _progressBarVisibility; }
            set
            {
                if (_progressBarVisibility == value) { return; }
                _progressBarVisibility = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Integer percent of the steps done. Three of eight steps gives 300 / 8 = 37.
        /// </summary>
        private void UpdateProgressBar()
        {
            _actualProgressBar += 1;
            ProgressBarValue = _actualProgressBar * 100 / _maxProgressBar;
        }
        #endregion

        #region Bacnet Unsubscribe
        private void UnscribeEvents()
        {
            EvtService.UnSubscribe(_eventServiceId4);
            EvtService.UnSubscribe(_eventServiceId5);
        }
        #endregion

        #region GenerateEdeFiles
        /// <summary>
        /// Writes the four EDE CSV files into pathToSave, named filetName plus _EDE, _ObjType,
        /// _StateTexts and _Units. For prefix plant the files are plant_EDE.csv, plant_ObjType.csv
        /// and so on.
        /// </summary>
        private void GenerateEdeFiles(string pathToSave, string filetName)
        {
            // Paths are joined with "/" between the directory and the file name.
            FileInfo fileEDE = new FileInfo(pathToSave + "/" + filetName + "_EDE.csv");
            FileInfo fileObjType = new FileInfo(pathToSave + "/" + filetName + "_ObjType.csv");
            FileInfo fileStateTexts = new FileInfo(pathToSave + "/" + filetName + "_StateTexts.csv");
            FileInfo fileUnits = new FileInfo(pathToSave + "/" + filetName + "_Units.csv");

            var task = new Task(() =>
            {
                IsWorking = true;
                ItemList.IsNotificationEnabled = false;

                IsWorking = true;
                SaveRegisters();

                GatewayBacnet.CreateEdeFile(fileEDE);
                GatewayBacnet.CreateEdeFileObjTypes(fileObjType);
                GatewayBacnet.CreateEdeFileStateTexts(fileStateTexts);
                GatewayBacnet.CreateEdeFileUnits(fileUnits);

                Reload();
                ItemList.IsNotificationEnabled = true;
                ItemList.RefreshBoundData();
                IsWorking = false;
            });
            // RunSynchronously runs the task on the calling thread, so the files are written
            // before CreateEdeFile's task reaches its own Reload.
            task.RunSynchronously();
        }
        #endregion

        #region properties

        /// <summary>
        /// The accessors below read their singleton or factory service again on every access,
        /// rather than holding a reference.
        /// </summary>
        private static Model.WorkSpace.WorkSpace WorkSpace => Model.WorkSpace.WorkSpace.Instance;
        protected static IEventService EvtService => FactoryEventService.GetEventService();
        private static Model.GatewayBacnet.GatewayBacnet GatewayBacnet => Model.GatewayBacnet.GatewayBacnet.Instance;
        #endregion
    }
}
