/*
 * Loads the virtual car park into bindable collections in the background, lets the user edit
 * areas, streets and filters, and writes everything back through the car park manager. The
 * constructor starts FillViewModel on a thread-pool task, and that task fills the flat row list
 * and then the area and street lists. FillRow numbers every row with Idx and links each child row
 * to its parent through ProviderIdx. Save relies on that link to rebuild the provider hierarchy.
 * Progress values are set through the captured dispatcher, and filter text waits for a short timer
 * before the filter command runs.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using AutoMapper;
using DevExpress.Mvvm;
using DevExpress.Xpf.Grid.TreeList;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Management;
using FENTATIA.Model.Management.VirtualCarPark;
using FENTATIA.Model.Management.VirtualCarPark.Item;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Controls.VirtualCarPark.Commands;
using VirtualCarParkKeys = FENTATIA.Localization.Keys.Windows.VirtualCarPark;
using DialogChoices = FENTATIA.Model.Interfaces.DialogChoices;

namespace FENTATIA.UI.Controls.VirtualCarPark
{
    /// <summary>
    /// View model for the car park window; the command classes it creates get this instance and
    /// call back into its public methods and collections.
    /// </summary>
    public class VirtualCarParkViewModel : BaseViewModel
    {
        #region Champs

        /// <summary>
        /// Flat list of both provider rows and their child rows, kept in UId order;
        /// RowViewModelSource is a view over this same instance.
        /// </summary>
        private AsyncObservableCollection<RowViewModel> _rowViewModelAsyncObservableCollection;
        private AsyncObservableCollection<AreaViewModel> _areaViewModels;
        private AsyncObservableCollection<StreetViewModel> _streetViewModels;
        /// <summary>
        /// Row that SetDefaultStreet reads and updates; it must be non-null whenever a cell edit
        /// reaches CellValueChanged.
        /// </summary>
        private RowViewModel _selectedRowViewModel;
        private bool _isWorking;
        private bool _isDone;
        private bool _isEditorEnabled;
        private AreaViewModel _selEditorArea;
        private string _selEditorAreaDesc;
        private StreetViewModel _selEditorStreet;
        private string _selEditorStreetDesc;
        /// <summary>
        /// Streets that belong to selEditorArea; AddStreet rebuilds it after each new street.
        /// </summary>
        private AsyncObservableCollection<StreetViewModel> _selStreetViewModels;
        /// <summary>
        /// Filled by CreateUnusedLists with the areas that no row references through UIdArea.
        /// </summary>
        private AsyncObservableCollection<AreaViewModel> _listAreaUnused;
        /// <summary>
        /// Filled by CreateUnusedLists with the streets that no row references through UIdStreet.
        /// </summary>
        private AsyncObservableCollection<StreetViewModel> _listStreetUnused;
        private ICollectionView _rowViewModelSource;
        private ICommand _cancelCmd;
        private ICommand _saveCmd;
        private ICommand _cleanUnusedLocationCmd;
        private ICommand _collapseTreeViewCmd;
        private ICommand _expandTreeViewCmd;
        private ICommand _applyFilters;
        private ICommand _areaAddCmd;
        private ICommand _areaSaveCmd;
        private ICommand _areaDelCmd;
        private ICommand _streetAddCmd;
        private ICommand _streetSaveCmd;
        private ICommand _streetDelCmd;
        private string _progressBarContent;
        private int _progressBarValue;
        private Visibility _progressBarVisibility;

        #endregion

        #region M\xE9thodes priv\xE9es

        #region Properties Privées

        /// <summary>
        /// Reads the manager singleton on each access; every load and save in this class goes
        /// through it.
        /// </summary>
        private static VirtualCarParkManager _virtualCarParkManager => VirtualCarParkManager.Instance;
        /// <summary>
        /// Installation whose modules FillRow searches by UId to fill the display columns of each
        /// provider row.
        /// </summary>
        private static Model.Installation.Installation _currInstallation => Model.Installation.Installation.GetInstance();

        /// <summary>
        /// Dispatcher captured once in the constructor, so progress updates made from
        /// Parallel.ForEach worker threads are set through the UI dispatcher.
        /// </summary>
        private System.Windows.Threading.Dispatcher _dispatcher { get; }

        #endregion

        #region Methodes Privees

        /// <summary>
        /// Both fill methods do their work synchronously and return completed tasks, so they run
        /// one after the other on the Task.Run thread.
        /// </summary>
        private async System.Threading.Tasks.Task FillViewModel()
        { 
            // Building this list calls FillRow to completion and then FillLocations; if FillRow
            // throws, FillLocations is never called and the exception faults the task started in
            // the constructor.
            IList<Task> tasks = new List<Task> {FillRow(), FillLocations()};
            
            // Both tasks are already complete here, so the loop removes one per pass and ends
            // after two passes.
            while (tasks.Any())
            {
                var task = await Task.WhenAny(tasks);
                tasks.Remove(task);
            }
        }

        /// <summary>
        /// Turns the manager's location dictionaries into area and street view models and appends
        /// them to the existing collections.
        /// </summary>
        private Task FillLocations()
        {
            var getLocationResponse = _virtualCarParkManager.ProcessGetLocations();
            var areas = getLocationResponse.Areas;
            var streets = getLocationResponse.Streets;

            // Areas come as UId to name pairs, so the pair is turned straight into an
            // AreaViewModel; for example (3, "North") gives UId 3 and Name "North".
            var mapperArea = new Mapper(new MapperConfiguration(c =>
                                                                 {
                                                                     c.CreateMap<KeyValuePair<int, string>, AreaViewModel>()
                                                                      .ConstructUsing(x => new AreaViewModel {UId = x.Key, Name = x.Value});


                                                                 }));

            foreach (var area in areas)
            {
                AreaViewModels.Add(mapperArea.Map<AreaViewModel>(area));
            }

            // Streets come as street UId to (area UId, name); for example (7, (3, "Gate")) gives
            // UId 7, UIdArea 3 and Name "Gate". Save rebuilds this same shape.
            var mapperStreet = new Mapper(new MapperConfiguration(c =>
                                                                 {
                                                                     c.CreateMap<KeyValuePair<int, KeyValuePair<int, string>>, StreetViewModel>()
                                                                      .ConstructUsing(x => new StreetViewModel
                                                                                      {
                                                                                          UId = x.Key,
                                                                                          UIdArea = x.Value.Key,
                                                                                          Name = x.Value.Value
                                                                                      });
                                                                 }));
            
            
            foreach (var street in streets)
            {
                StreetViewModels.Add(mapperStreet.Map<StreetViewModel>(street));
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Compiles, fetches the aggregator items, maps them in parallel into rows with their
        /// children, and publishes the sorted result while the progress bar is shown.
        /// </summary>
        private Task FillRow()
        {
            IsWorking = true;
            ProgressBarVisibility = Visibility.Visible;
            var progress = 0;

            // Compile runs before ProcessGetAggregatorItem, so the item list is fetched only after
            // it.
            _virtualCarParkManager.ProcessCompile();

            var response = _virtualCarParkManager.ProcessGetAggregatorItem();
            var lstAggregatorItem = response.LstAggregatorItem;

            // Starts the bar at 0 of N; with an empty list the 0 of 0 case shows 100%.
            UpdateProgressBarValues(progress , lstAggregatorItem.Count);
            // Shared counter for all mapping threads; read and incremented only through
            // Interlocked.
            var idx = 0;

            var configRowViewModel = new MapperConfiguration(cfg =>
                                                             {
                                                                 cfg.CreateMap<IAggregatorItem, RowViewModel>()
                                                                    .AfterMap((aggregatorItem, rowViewModel) =>
                                                                              {
                                                                                  
                                                                                  // ProviderIdx -1 marks a top-level provider row;
                                                                                  // child rows take their parent's Idx instead.
                                                                                  rowViewModel.ProviderIdx = -1;
                                                                                  // Interlocked.Increment returns the new value, so
                                                                                  // subtracting one gives each row a unique zero-based
                                                                                  // Idx. The numbering across rows depends on thread
                                                                                  // scheduling and is not stable between loads.
                                                                                  rowViewModel.Idx = Interlocked.Increment(ref idx) - 1;
                                                                                  // Runs after AutoMapper has mapped Items, so the
                                                                                  // child rows already exist and get their parent's
                                                                                  // Idx and Parent here.
                                                                                  rowViewModel.Items.ToList().ForEach(rowViewModelItem =>
                                                                                                                      {
                                                                                                                          rowViewModelItem.ProviderIdx = rowViewModel.Idx;
                                                                                                                          rowViewModelItem.Parent = rowViewModel;
                                                                                                                      });

                                                                                  // SingleOrDefault throws if two modules share the
                                                                                  // UId and gives null if none matches; in that case
                                                                                  // the four columns below stay null.
                                                                                  var module = _currInstallation.AllModules.SingleOrDefault(m => m.UId == aggregatorItem.UId);

                                                                                  // The ?. guards only module; when a module is found,
                                                                                  // CurrentLocation and the GetNetwork chain are
                                                                                  // dereferenced without a null check.
                                                                                  rowViewModel.SIN = module?.FormattedSin;
                                                                                  rowViewModel.PartNumber = module?.PartNumberDisplay;
                                                                                  rowViewModel.Location = module?.CurrentLocation.Name;
                                                                                  rowViewModel.Subnet = module?.GetNetwork().SubMaster.OwnedNetwork.LocalizeNetwork();
                                                                                  // Each provider row gets its own publish and
                                                                                  // unpublish commands, bound to this view model.
                                                                                  rowViewModel.UnPublishAllTreeItemCmd = new UnPublishAllTreeItemCommand(this);
                                                                                  rowViewModel.PublishAllTreeItemCmd = new PublishAllTreeItemCommand(this);

                                                                              });

                                                                 // Child items only get an Idx here; ProviderIdx and
                                                                 // Parent are set by the provider's AfterMap above.
                                                                 cfg.CreateMap<IItem, RowViewModel>()
                                                                    .AfterMap((item, rowViewModel) =>
                                                                              {
                                                                                  rowViewModel.Idx = Interlocked.Increment(ref idx) - 1;
                                                                              });
                                                             });

            var mapperAggregatorItem = new Mapper(configRowViewModel);

            // Parallel.ForEach adds from many threads, so a concurrent bag collects the rows; its
            // enumeration order is arbitrary, which is why the rows are sorted below.
            var bag = new ConcurrentBag<RowViewModel>();
            Parallel.ForEach(lstAggregatorItem, aggregatorItem =>
                                                {
                                                    var rowViewModel = mapperAggregatorItem.Map<RowViewModel>(aggregatorItem);

                                                    bag.Add(rowViewModel);

                                                    // Child rows go into the same flat bag as their
                                                    // provider; the tree shape lives only in ProviderIdx
                                                    // and Parent.
                                                    foreach (RowViewModel item in rowViewModel.Items)
                                                    {
                                                        bag.Add(item);
                                                    }

                                                    // The atomic count can be ahead of this item when
                                                    // the bar is updated. For example, with four items
                                                    // the bar reads 75% once three have been counted.
                                                    Interlocked.Increment(ref progress);
                                                    UpdateProgressBarValues(progress , lstAggregatorItem.Count);
                                                });
            // Sorting by UId gives an order that does not depend on thread scheduling, except
            // among rows that share a UId. AddRange fills the existing instance, so
            // RowViewModelSource keeps seeing it.
            RowViewModelAsyncObservableCollection.AddRange(bag.OrderBy(r => r.UId).ToList());
            
            // The area and street editor is enabled only when at least one row was loaded.
            if(RowViewModelAsyncObservableCollection.Count > 0)
                isEditorEnabled = true;
            
            IsWorking = false;
            ProgressBarVisibility = Visibility.Collapsed;

            return Task.CompletedTask;
        }

        /// <summary>
        /// Only edits to the UIdArea column need a follow-up; edits to any other column are
        /// ignored.
        /// </summary>
        private void CellValueChanged(TreeListCellValueChangedEventArgs args)
        {
            if (!args.Column.FieldName.Equals("UIdArea"))
                return;

            SetDefaultStreet();
        }

        /// <summary>
        /// Keeps the selected row's street inside its area. For example, if the row holds street 5
        /// of area 1 and the area becomes 2 with streets 8 and 9, the street becomes 8, the first
        /// in StreetViewModels order. If the new area has no streets, the old street is left as it
        /// is.
        /// </summary>
        private void SetDefaultStreet()
        {
            var streetsOfArea = StreetViewModels.Where(s => s.UIdArea == SelectedRowViewModel.UIdArea);

            if (!streetsOfArea.Select(x => x.UId).ToList().Contains(SelectedRowViewModel.UIdStreet) && StreetViewModels.Any(s => s.UIdArea == SelectedRowViewModel.UIdArea))
            {
                var defaultStreet = StreetViewModels.FirstOrDefault(s => s.UIdArea == SelectedRowViewModel.UIdArea);
                if (defaultStreet == null)
                    return;

                SelectedRowViewModel.UIdStreet = defaultStreet.UId;
            }
        }

        /// <summary>
        /// Turns a count into a whole percentage for both the text and the bar value, and sets them
        /// through _dispatcher at Normal priority.
        /// </summary>
        private void UpdateProgressBarValues(double actualProgress, double maxProgress)
        {
            WPFControlThreadingExtensions.InvokeIfRequired(_dispatcher, () =>
                                                                        {
                                                                            // Equal values mean finished; this also covers 0 of
                                                                            // 0, where the division would give NaN.
                                                                            if (Math.Abs(actualProgress - maxProgress) <= 0d)
                                                                            {
                                                                                ProgressBarContent = 100 + "%";
                                                                                ProgressBarValue = 100;
                                                                                return;
                                                                            }

                                                                            // The cast truncates the result. For example, 1 of 3
                                                                            // gives 33.33, so the bar shows "33%".
                                                                            var percent = 100d / maxProgress * actualProgress;
                                                                            ProgressBarContent = (int)percent + "%";
                                                                            ProgressBarValue = (int)percent;
                                                                        }, DispatcherPriority.Normal);
        }

        #endregion

        #region filtre

        /// <summary>
        /// One-shot timer; OnInputDelayTimerTick stops it before the filter runs.
        /// </summary>
        private readonly DispatcherTimer _inputDelayTimer; //effectuer une recherche après une latence lorsqu'on saississ un filtre

        /// <summary>
        /// When true, the filter command runs as soon as the value changes, with no delay.
        /// </summary>
        private bool _filterRowViewModelPublished;

        private string _filterRowViewModelText;        

        #endregion

        #endregion

        #region Propriétés Publiques

        public AsyncObservableCollection<RowViewModel> RowViewModelAsyncObservableCollection
        {
            get { return _rowViewModelAsyncObservableCollection; }
            set
            {
                if (Equals(_rowViewModelAsyncObservableCollection, value))
                    return;
                _rowViewModelAsyncObservableCollection = value;
                OnPropertyChanged(nameof(RowViewModelAsyncObservableCollection));
            }
        }

        public AsyncObservableCollection<AreaViewModel> AreaViewModels
        {
            get { return _areaViewModels; }
            set
            {
                if (Equals(_areaViewModels, value))
                    return;
                _areaViewModels = value;
                OnPropertyChanged(nameof(AreaViewModels));
            }
        }

        public AsyncObservableCollection<StreetViewModel> StreetViewModels
        {
            get { return _streetViewModels; }
            set
            {
                if (Equals(_streetViewModels, value))
                    return;
                _streetViewModels = value;
                OnPropertyChanged(nameof(StreetViewModels));
            }
        }

        public RowViewModel SelectedRowViewModel
        {
            get { return _selectedRowViewModel; }
            set
            {
                if (Equals(_selectedRowViewModel, value))
                    return;
                _selectedRowViewModel = value;
                OnPropertyChanged(nameof(SelectedRowViewModel));
            }
        }

        /// <summary>
        /// Also raises IsNotWorking, because that property is computed from this one and has no
        /// change event of its own.
        /// </summary>
        public bool IsWorking
        {
            get { return _isWorking; }
            set
            {
                if (_isWorking == value)
                    return;
                _isWorking = value;
                OnPropertyChanged(nameof(IsNotWorking));
                OnPropertyChanged(nameof(IsWorking));
            }
        }

        public bool IsNotWorking => !IsWorking;

        public bool IsDone
        {
            get { return _isDone; }
            set
            {
                if (_isDone == value)
                    return;
                _isDone = value;
                OnPropertyChanged(nameof(IsDone));
            }
        }

        /// <summary>
        /// Turned on by FillRow once rows exist; starts false in the constructor.
        /// </summary>
        public bool isEditorEnabled
        {
            get { return _isEditorEnabled; }
            set
            {
                if (_isEditorEnabled == value)
                    return;
                _isEditorEnabled = value;
                OnPropertyChanged(nameof(isEditorEnabled));
            }
        }

        /// <summary>
        /// Area being edited; AddStreet filters SelStreetViewModels by its UId, so it is kept
        /// non-null from the constructor onwards.
        /// </summary>
        public AreaViewModel selEditorArea
        {
            get { return _selEditorArea; }
            set
            {
                if (Equals(_selEditorArea, value))
                    return;
                _selEditorArea = value;
                OnPropertyChanged(nameof(selEditorArea));
            }
        }

        public string selEditorAreaDesc
        {
            get { return _selEditorAreaDesc; }
            set
            {
                if (string.Equals(_selEditorAreaDesc, value, StringComparison.Ordinal))
                    return;
                _selEditorAreaDesc = value;
                OnPropertyChanged(nameof(selEditorAreaDesc));
            }
        }

        public StreetViewModel selEditorStreet
        {
            get { return _selEditorStreet; }
            set
            {
                if (Equals(_selEditorStreet, value))
                    return;
                _selEditorStreet = value;
                OnPropertyChanged(nameof(selEditorStreet));
            }
        }

        public string selEditorStreetDesc
        {
            get { return _selEditorStreetDesc; }
            set
            {
                if (string.Equals(_selEditorStreetDesc, value, StringComparison.Ordinal))
                    return;
                _selEditorStreetDesc = value;
                OnPropertyChanged(nameof(selEditorStreetDesc));
            }
        }

        public AsyncObservableCollection<StreetViewModel> SelStreetViewModels
        {
            get { return _selStreetViewModels; }
            set
            {
                if (Equals(_selStreetViewModels, value))
                    return;
                _selStreetViewModels = value;
                OnPropertyChanged(nameof(SelStreetViewModels));
            }
        }

        public AsyncObservableCollection<AreaViewModel> listAreaUnused
        {
            get { return _listAreaUnused; }
            set
            {
                if (Equals(_listAreaUnused, value))
                    return;
                _listAreaUnused = value;
                OnPropertyChanged(nameof(listAreaUnused));
            }
        }

        public AsyncObservableCollection<StreetViewModel> listStreetUnused
        {
            get { return _listStreetUnused; }
            set
            {
                if (Equals(_listStreetUnused, value))
                    return;
                _listStreetUnused = value;
                OnPropertyChanged(nameof(listStreetUnused));
            }
        }

        /// <summary>
        /// ListCollectionView over RowViewModelAsyncObservableCollection; if that property gets a
        /// new instance, this view still points at the old one.
        /// </summary>
        public ICollectionView RowViewModelSource
        {
            get { return _rowViewModelSource; }
            set
            {
                if (Equals(_rowViewModelSource, value))
                    return;
                _rowViewModelSource = value;
                OnPropertyChanged(nameof(RowViewModelSource));
            }
        }

        public ICommand CancelCmd
        {
            get { return _cancelCmd; }
            set
            {
                if (Equals(_cancelCmd, value))
                    return;
                _cancelCmd = value;
                OnPropertyChanged(nameof(CancelCmd));
            }
        }

        public ICommand SaveCmd
        {
            get { return _saveCmd; }
            set
            {
                if (Equals(_saveCmd, value))
                    return;
                _saveCmd = value;
                OnPropertyChanged(nameof(SaveCmd));
            }
        }

        public ICommand CleanUnusedLocationCmd
        {
            get { return _cleanUnusedLocationCmd; }
            set
            {
                if (Equals(_cleanUnusedLocationCmd, value))
                    return;
                _cleanUnusedLocationCmd = value;
                OnPropertyChanged(nameof(CleanUnusedLocationCmd));
            }
        }

        public ICommand CollapseTreeViewCmd
        {
            get { return _collapseTreeViewCmd; }
            set
            {
                if (Equals(_collapseTreeViewCmd, value))
                    return;
                _collapseTreeViewCmd = value;
                OnPropertyChanged(nameof(CollapseTreeViewCmd));
            }
        }

        public ICommand ExpandTreeViewCmd
        {
            get { return _expandTreeViewCmd; }
            set
            {
                if (Equals(_expandTreeViewCmd, value))
                    return;
                _expandTreeViewCmd = value;
                OnPropertyChanged(nameof(ExpandTreeViewCmd));
            }
        }

        public ICommand ApplyFilters
        {
            get { return _applyFilters; }
            set
            {
                if (Equals(_applyFilters, value))
                    return;
                _applyFilters = value;
                OnPropertyChanged(nameof(ApplyFilters));
            }
        }

        public ICommand AreaAddCmd
        {
            get { return _areaAddCmd; }
            set
            {
                if (Equals(_areaAddCmd, value))
                    return;
                _areaAddCmd = value;
                OnPropertyChanged(nameof(AreaAddCmd));
            }
        }

        public ICommand AreaSaveCmd
        {
            get { return _areaSaveCmd; }
            set
            {
                if (Equals(_areaSaveCmd, value))
                    return;
                _areaSaveCmd = value;
                OnPropertyChanged(nameof(AreaSaveCmd));
            }
        }

        public ICommand AreaDelCmd
        {
            get { return _areaDelCmd; }
            set
            {
                if (Equals(_areaDelCmd, value))
                    return;
                _areaDelCmd = value;
                OnPropertyChanged(nameof(AreaDelCmd));
            }
        }

        public ICommand StreetAddCmd
        {
            get { return _streetAddCmd; }
            set
            {
                if (Equals(_streetAddCmd, value))
                    return;
                _streetAddCmd = value;
                OnPropertyChanged(nameof(StreetAddCmd));
            }
        }

        public ICommand StreetSaveCmd
        {
            get { return _streetSaveCmd; }
            set
            {
                if (Equals(_streetSaveCmd, value))
                    return;
                _streetSaveCmd = value;
                OnPropertyChanged(nameof(StreetSaveCmd));
            }
        }

        public ICommand StreetDelCmd
        {
            get { return _streetDelCmd; }
            set
            {
                if (Equals(_streetDelCmd, value))
                    return;
                _streetDelCmd = value;
                OnPropertyChanged(nameof(StreetDelCmd));
            }
        }

        /// <summary>
        /// Get-only; set once in the constructor and wired to CellValueChanged.
        /// </summary>
        public DelegateCommand<TreeListCellValueChangedEventArgs> CellValueChangedCmd { get; }

        public string ProgressBarContent
        {
            get { return _progressBarContent; }
            set
            {
                if (string.Equals(_progressBarContent, value, StringComparison.Ordinal))
                    return;
                _progressBarContent = value;
                OnPropertyChanged(nameof(ProgressBarContent));
            }
        }

        public int ProgressBarValue
        {
            get { return _progressBarValue; }
            set
            {
                if (_progressBarValue == value)
                    return;
                _progressBarValue = value;
                OnPropertyChanged(nameof(ProgressBarValue));
            }
        }

        public Visibility ProgressBarVisibility
        {
            get { return _progressBarVisibility; }
            set
            {
                if (_progressBarVisibility == value)
                    return;
                _progressBarVisibility = value;
                OnPropertyChanged(nameof(ProgressBarVisibility));
            }
        }

        #endregion

        #region Constructeur

        /// <summary>
        /// Builds the empty collections and commands, then starts loading on a thread-pool thread
        /// and returns before any data is there.
        /// </summary>
        public VirtualCarParkViewModel()
        {
            // Uses the application's dispatcher when an Application exists, otherwise the
            // dispatcher of the thread running this constructor.
            _dispatcher = System.Windows.Application.Current != null ? System.Windows.Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            IsWorking = false;
            IsDone = false;

            RowViewModelAsyncObservableCollection = new AsyncObservableCollection<RowViewModel>();
            AreaViewModels = new AsyncObservableCollection<AreaViewModel>();
            StreetViewModels = new AsyncObservableCollection<StreetViewModel>();
            // Wraps the live row collection, so the rows must be filled in place with AddRange or
            // Add and not by assigning a new collection.
            RowViewModelSource = new ListCollectionView(RowViewModelAsyncObservableCollection);

            CancelCmd = new CancelCommand(this);
            SaveCmd = new SaveCommand(this);
            CleanUnusedLocationCmd = new CleanUnusedLocationsCommand(this);
            ExpandTreeViewCmd = new ExpandTreeViewCommand(this);
            CollapseTreeViewCmd = new CollapseTreeViewCommand(this);
            ApplyFilters = new ApplyFiltersCommand(this);
            CellValueChangedCmd = new DelegateCommand<TreeListCellValueChangedEventArgs>(CellValueChanged);

            // Created on the constructing thread, so its ticks arrive on that thread's dispatcher;
            // the 150 ms interval is the typing delay before filtering.
            _inputDelayTimer = new DispatcherTimer();
            _inputDelayTimer.Tick += OnInputDelayTimerTick;
            _inputDelayTimer.Interval = new TimeSpan(0, 0, 0, 0, 150);

            AreaAddCmd = new AreaAddCommand(this);
            AreaSaveCmd = new AreaSaveCommand(this);
            AreaDelCmd = new AreaDelCommand(this);
            StreetAddCmd = new StreetAddCommand(this);
            StreetSaveCmd = new StreetSaveCommand(this);
            StreetDelCmd = new StreetDelCommand(this);

            // Placeholder area and street keep the editor bindings and AddStreet's
            // selEditorArea.UId from seeing null before the user picks anything.
            selEditorArea = new AreaViewModel();
            selEditorStreet = new StreetViewModel();
            SelStreetViewModels = new AsyncObservableCollection<StreetViewModel>();
            listAreaUnused = new AsyncObservableCollection<AreaViewModel>();
            listStreetUnused = new AsyncObservableCollection<StreetViewModel>();
            isEditorEnabled = false;

            // Fire and forget: nothing awaits this task, so callers must not expect rows until
            // IsWorking has gone true and back to false.
            Task.Run(() => FillViewModel());
        }

        #endregion

        #region Methodes Publiques

        #region Filtre

        public bool FilterRowViewModelPublished
        {
            get { return _filterRowViewModelPublished; }
            set
            {
                if (_filterRowViewModelPublished != value)
                {
                    _filterRowViewModelPublished = value;
                    OnPropertyChanged(nameof(FilterRowViewModelPublished));

                    RaiseApplyFiltersCommand();
                }
            }
        }

        /// <summary>
        /// Each change starts the delay timer; the filter itself runs on the tick, not here.
        /// </summary>
        public string FilterRowViewModelText
        {
            get { return _filterRowViewModelText; }
            set
            {
                if (_filterRowViewModelText != value)
                {
                    _filterRowViewModelText = value;
                    OnPropertyChanged(nameof(FilterRowViewModelText));
                        
                    _inputDelayTimer.Start();
                }
            }
        }

        /// <summary>
        /// Runs the filter command only when it reports it can run.
        /// </summary>
        private void RaiseApplyFiltersCommand()
        {
            if (ApplyFilters.CanExecute(null))
                ApplyFilters.Execute(null);
        }

        /// <summary>
        /// Stopping first makes the timer fire once per burst of typing.
        /// </summary>
        private void OnInputDelayTimerTick(object sender, EventArgs e)
        {
            _inputDelayTimer.Stop();

            OnPropertyChanged(nameof(FilterRowViewModelText)); //sert a mettre a jour le dataGrid au moment de la recherche

            RaiseApplyFiltersCommand();
        }
        #endregion

        /// <summary>
        /// Rebuilds the provider and item tree from the flat rows and sends it, with the area and
        /// street tables, to the manager.
        /// </summary>
        public void Save()
        {
            IsWorking = true;
            var aggregatorItems = new List<IAggregatorItem>();

            var mapperAggregatorItem = new Mapper(new MapperConfiguration(cfg =>
                                                                          {
                                                                              // Items are ignored because children are rebuilt
                                                                              // below from the separate node rows; mapping them
                                                                              // here would add them a second time.
                                                                              cfg.CreateMap<RowViewModel, AggregatorItem>()
                                                                                 .ForMember(d => d.Items, opt => opt.Ignore());
                                                                              // As<AggregatorItem> lets mapping to the interface
                                                                              // create the concrete class.
                                                                              cfg.CreateMap<RowViewModel, IAggregatorItem>().As<AggregatorItem>();
                                                                          }));

            var mapperItem = new Mapper(new MapperConfiguration(cfg =>
                                                                {
                                                                    cfg.CreateMap<RowViewModel, Item>();
                                                                    // Same interface-to-concrete mapping for child
                                                                    // items.
                                                                    cfg.CreateMap<RowViewModel, IItem>().As<Item>();
                                                                }));

            // Rows are split into providers and nodes by their flags, not by ProviderIdx.
            var providers = RowViewModelAsyncObservableCollection.Where(r => r.IsProvider).ToList();
            var nodes = RowViewModelAsyncObservableCollection.Where(r => r.IsNode).ToList();

            foreach (var rowViewModelProvider in providers)
            {
                var aggregatorItem = mapperAggregatorItem.Map<IAggregatorItem>(rowViewModelProvider);

                // Regroups nodes by the link FillRow made. For example, nodes with ProviderIdx 4
                // go under the provider with Idx 4. A node whose ProviderIdx matches no provider
                // is not saved.
                foreach (var rowViewModelNode in nodes.Where(r => r.ProviderIdx == rowViewModelProvider.Idx))
                {
                    var item = mapperItem.Map<IItem>(rowViewModelNode);
                    aggregatorItem.Items.Add(item);
                }

                aggregatorItems.Add(aggregatorItem);
            }

            // ToDictionary throws on a duplicate UId; AddArea and AddStreet keep new ids unique by
            // taking the maximum plus one.
            var areas = AreaViewModels.ToDictionary(a => a.UId, a => a.Name);
            // Rebuilds the street shape that FillLocations read: street UId to (area UId, name).
            var streets = StreetViewModels.ToDictionary(s => s.UId, s => new KeyValuePair<int, string>(s.UIdArea, s.Name));

            _virtualCarParkManager.ProcessSave(aggregatorItems, streets, areas);

            // Flips the true set at the start back to false.
            IsWorking = !IsWorking;
            IsDone = true;
        }

        /// <summary>
        /// After the user confirms, drops every area and street that no row references, then
        /// refills both collections in place.
        /// </summary>
        public void CleanUnusedLocations()
        {
            var result = ConfigurationModel.DialogHelper.ShowDialogInfo((string)VirtualCarParkKeys.UserMessage.CleanUnusedLocation, DialogChoices.YesNo);
            // Any answer other than true leaves all lists unchanged.
            if (result != true)
                return;

            IsWorking = true;

            var areas = AreaViewModels.ToList();
            var streets = StreetViewModels.ToList();
            var rows = RowViewModelAsyncObservableCollection.ToList();

            // An area is unused when no row has its UId as UIdArea. For example, with areas 1 and
            // 2 and every row in area 1, area 2 is removed. Streets are tested separately, by
            // UIdStreet.
            var unusedAreas = areas.Select(area => new {area, any = rows.Any(r => r.UIdArea == area.UId)}).Where(a => !a.any).Select(a => a.area).ToList();
            var unusedStreets = streets.Select(street => new {street, any = rows.Any(r => r.UIdStreet == street.UId)}).Where(a => !a.any).Select(a => a.street).ToList();

            // Except uses default equality and returns distinct elements, so a duplicate reference
            // in the list would also collapse to one.
            areas = areas.Except(unusedAreas).ToList();
            streets = streets.Except(unusedStreets).ToList();

            // Clear and AddRange keep the same collection instances, so bound controls see the
            // change.
            AreaViewModels.Clear();
            AreaViewModels.AddRange(areas);

            StreetViewModels.Clear();
            StreetViewModels.AddRange(streets);

            IsWorking = !IsWorking;
        }

        /// <summary>
        /// New area UId is the current maximum plus one, or 1 when there are none. For example,
        /// name "Zone" with a maximum of 2 gives UId 3 named "Zone 3".
        /// </summary>
        public void AddArea(string name)
        {
            var maxUId = AreaViewModels.Select(x => x.UId).DefaultIfEmpty(0).Max();

            var areaViewModel = new AreaViewModel
                                {
                                    UId = maxUId + 1,
                                    Name = name + " " + (maxUId + 1)
                                };

            AreaViewModels.Add(areaViewModel);
            // Selecting the new area before AddStreet makes AddStreet's filter fill
            // SelStreetViewModels with this area's streets.
            selEditorArea = areaViewModel;

            var streetName = VirtualCarParkKeys.StreetDesc.Localize(null).ToString();
            streetName += areaViewModel.UId.ToString();

            // Every new area gets one street, so SetDefaultStreet always has a street to pick for
            // it.
            AddStreet(streetName, areaViewModel.UId);
        }

        /// <summary>
        /// Street UIds are the maximum over all streets plus one, so they are unique across areas,
        /// not per area. The name is the localized street label plus that UId.
        /// </summary>
        public void AddStreet(string name, int uIdArea)
        {
            var maxUId = StreetViewModels.Select(x => x.UId).DefaultIfEmpty(0).Max();

            var streetViewModel = new StreetViewModel
                                  {
                                      UId = maxUId + 1,
                                      Name = VirtualCarParkKeys.StreetDesc.Localize(null).ToString() + " " + (maxUId + 1),
                                      UIdArea = uIdArea
                                  };

            StreetViewModels.Add(streetViewModel);
            selEditorStreet = streetViewModel;

            // Filters by selEditorArea, not by uIdArea, so callers must select the street's area
            // first, as AddArea does.
            SelStreetViewModels.Clear();
            foreach (var street in StreetViewModels)
            {
                if (street.UIdArea == selEditorArea.UId)
                    SelStreetViewModels.Add(street);
            }

            selEditorStreetDesc = streetViewModel.Name;
        }

        /// <summary>
        /// Applies the same unused test as CleanUnusedLocations but only lists the results in
        /// listAreaUnused and listStreetUnused; nothing is removed.
        /// </summary>
        public void CreateUnusedLists()
        {
            var unusedAreas = AreaViewModels.ToList();
            var unusedStreeets = StreetViewModels.ToList();
            var rows = RowViewModelAsyncObservableCollection.ToList();
            
            var areaFound = unusedAreas.Select(area => new {area, any = rows.Any(r => r.UIdArea == area.UId)}).Where(a => !a.any).Select(a => a.area).ToList();
            var streetFound = unusedStreeets.Select(street => new {street, any = rows.Any(r => r.UIdStreet == street.UId)}).Where(a => !a.any).Select(a => a.street).ToList();


            
            listAreaUnused.Clear();
            listAreaUnused.AddRange(areaFound);
            
            listStreetUnused.Clear();
            listStreetUnused.AddRange(streetFound);
        }
        
        /// <summary>
        /// True only when another area (a different UId) already has this name, compared after
        /// ToUpper. For example, with area 1 named "North", FindArea("north", 1) is false and
        /// FindArea("north", 2) is true. Only the first name match is checked.
        /// </summary>
        public bool FindArea(string areaToSearch,int idArea)
        {
            var retour = false;
            var areaViewModel = AreaViewModels.FirstOrDefault(a => a.Name.ToUpper() == areaToSearch.ToUpper());

            if (areaViewModel != null && areaViewModel.UId != idArea)
            {
                retour = true;
            }


            return retour;
        }
        
        /// <summary>
        /// Same check over all streets, whatever their area: true only when a street with a
        /// different UId has the same upper-cased name, and only the first match is checked.
        /// </summary>
        public bool FindStreet(string streetToSearch,int idStreet)
        {
            var retour = false;
            var streetViewModel = StreetViewModels.FirstOrDefault(s => s.Name.ToUpper() == streetToSearch.ToUpper());

            if (streetViewModel != null && streetViewModel.UId != idStreet)
            {
                retour = true;
            }


            return retour;
        }
        #endregion
    }
}
