/*
 * Holds the state behind a signal grid: the row collection with its sorted view, the selected row,
 * the filter and grouping flags, and six context-menu commands that each listen to this object's
 * PropertyChanged. As an observer of installation, configuration and reactive events, it ignores
 * notifications until a configuration load ends, then reloads every row through a helper and
 * passes later changes and live data to that helper. The filter flags are combined into one
 * DevExpress criteria expression exposed as SignalFilterCriteriaProperty; each filter setter
 * raises a change under that name so the bound grid reads it again.
 */
using FENTATIA.UI.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using DevExpress.Data.Filtering;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Parameters.v2.Events;
using FENTATIA.Model.Reactive;
using FENTATIA.ObjectModel.CommonReference;
using FENTATIA.ObjectModel.ConfigurationSettings;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.MainViewsV2.ViewSignals.Commands.ContextMenu;
using FENTATIA.UI.Wizards;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Installation.Events;
using FENTATIA.UI.MainViewsV2.ViewSignals.Commands.Row;
using FENTATIA.Events;
using ICommand = System.Windows.Input.ICommand;

namespace FENTATIA.UI.MainViewsV2.ViewSignals
{
    /// <summary>
    /// Besides its own properties, the class implements the reactive observer contract:
    /// ObserverName, the Notify methods, the list of extra message names and the emitter setter.
    /// </summary>
    public class UcSignalViewModel : MainViewModel, IReactiveObserver
    {
        #region Final objects
        #endregion
        #region Variables

        /// <summary>
        /// Read on every access, so filtering always uses whichever sub-project is current at that
        /// moment.
        /// </summary>
        private static SubProjectSettingsModel CurrSubProjSettings { get => ConfigurationModel.Instance.CurrentSubProjectSettings; }

        /// <summary>
        /// Also returned as ObserverName.
        /// </summary>
        public static string Name = "MainViewsV2.UcSignalViewModel";

        /// <summary>
        /// Each command property below only raises a change when a different instance is assigned;
        /// the constructor fills all six.
        /// </summary>
        private ICommand _addToContext;
        /// <summary>
        /// Command to add the selected signal to context 
        /// </summary>
        public ICommand AddToContext
        {
            get { return _addToContext; }
            set
            {
                if (Equals(_addToContext, value))
                    return;

                _addToContext = value;
                OnPropertyChanged("AddToContext");
            }
        }

        private ICommand _contextSignal;
        /// <summary>
        /// Command to put the selected signal to context alone
        /// </summary>
        public ICommand ContextSignal
        {
            get { return _contextSignal; }
            set
            {
                if (Equals(_contextSignal, value))
                    return;

                _contextSignal = value;
                OnPropertyChanged("ContextSignal");
            }
        }

        private ICommand _resetContext;
        /// <summary>
        /// Command to clear the context
        /// </summary>
        public ICommand ResetContext
        {
            get { return _resetContext; }
            set
            {
                if (Equals(_resetContext, value))
                    return;

                _resetContext = value;
                OnPropertyChanged("ResetContext");
            }
        }

        private ICommand _resetCounter;
        /// <summary>
        /// Command to clear the counter
        /// </summary>
        public ICommand ResetCounter
        {
            get { return _resetCounter; }
            set
            {
                if (Equals(_resetCounter, value))
                    return;

                _resetCounter = value;
                OnPropertyChanged("ResetCounter");
            }
        }

        private ICommand _setOutDoorCpFree;
        /// <summary>
        /// Command to set the out door call point as free
        /// </summary>
        public ICommand SetOutDoorCpFree
        {
            get { return _setOutDoorCpFree; }
            set
            {
                if (Equals(_setOutDoorCpFree, value))
                    return;

                _setOutDoorCpFree = value;
                OnPropertyChanged("SetOutDoorCpFree");
            }
        }

        private ICommand _setOutDoorCpOccupied;
        /// <summary>
        /// Command to set the out door call point as occupied
        /// </summary>
        public ICommand SetOutDoorCpOccupied
        {
            get { return _setOutDoorCpOccupied; }
            set
            {
                if (Equals(_setOutDoorCpOccupied, value))
                    return;

                _setOutDoorCpOccupied = value;
                OnPropertyChanged("SetOutDoorCpOccupied");
            }
        }

        /// <summary>
        /// A view over InstallationSignalListDataSource; the constructor gives it a
        /// RowOrdinalSorter as custom sort.
        /// </summary>
        private ListCollectionView _installationSignalListViewSource;
        /// <summary>
        /// Column Data Source for the Grid
        /// </summary>
        public ListCollectionView InstallationSignalListViewSource
        {
            get { return _installationSignalListViewSource; }
            set
            {
                if (Equals(_installationSignalListViewSource, value))
                    return;

                _installationSignalListViewSource = value;
                OnPropertyChanged("InstallationSignalListViewSource");
            }
        }

        /// <summary>
        /// Built over the same row collection as the view; only this class can replace it.
        /// </summary>
        private RowSignalCache _rowCache;
        /// <summary>
        /// Keep a list of grid row to be easily searchable
        /// </summary>
        internal RowSignalCache RowCache
        {
            get { return _rowCache; }
            private set
            {
                if (Equals(_rowCache, value))
                {
                    return;
                }

                _rowCache = value;
                OnPropertyChanged("RowCache");
            }
        }

        private AsyncObservableCollection<RowSignalViewModel> _installationSignalListDataSource;
        /// <summary>
        /// Row Data Source for the Grid
        /// </summary>
        public AsyncObservableCollection<RowSignalViewModel> InstallationSignalListDataSource
        {
            get { return _installationSignalListDataSource; }
            set
            {
                if (Equals(_installationSignalListDataSource, value))
                    return;

                _installationSignalListDataSource = value;
                OnPropertyChanged("InstallationSignalListDataSource");
            }
        }

        private bool _showLoadingPanel;
        /// <summary>
        /// Enable loading panel (overlay)
        /// </summary>
        public bool ShowLoadingPanel
        {
            get { return _showLoadingPanel; }
            set
            {
                if (_showLoadingPanel == value)
                    return;

                _showLoadingPanel = value;
                OnPropertyChanged("ShowLoadingPanel");
            }
        }

        /// <summary>
        /// Selecting a row also updates the shared last selected element and the SBP visibility
        /// flag below.
        /// </summary>
        private RowSignalViewModel _selectedItem;
        /// <summary>
        /// Store the selected item from the grid
        /// </summary>
        public RowSignalViewModel SelectedItem
        {
            get => _selectedItem;
            set
            {
                // Reference comparison: assigning the same row again raises nothing, so the
                // commands are not re-queried.
                if (_selectedItem == value) return;
                _selectedItem = value;

                if (_selectedItem != null)
                {
                    // Only an id that resolves to an ISignal updates the shared selection and the
                    // visibility flag; a null selection or a non-signal element leaves both as
                    // they were, but SelectedItem is still raised.
                    if (CurrInstallation[_selectedItem.Id] is ISignal zone)
                    {
                        ContextHelper.GetInstance().LastSelectedElement = zone;
                        // Visible only when the signal works in In_Real_Digital_Carpark mode and
                        // the tool type is Free_Sbp or Master_Sbp; with Master_Sbpd, for example,
                        // the result is Collapsed.
                        IsSbpsmwbatInSbpTool = (zone.CurrentWorkMode == FENTATIA.Model.Common.SignalModalities.In_Real_Digital_Carpark && (CurrInstallation.CurrentToolVersion.ToolType == ToolVersionType.Free_Sbp || CurrInstallation.CurrentToolVersion.ToolType == ToolVersionType.Master_Sbp)) ? Visibility.Visible : Visibility.Collapsed;
                    }
                }

                // Raising this name makes every command created in the constructor raise
                // CanExecuteChanged.
                OnPropertyChanged("SelectedItem");
            }
        }

        private Visibility _isSbpsmwbatInSbpTool;
        public Visibility IsSbpsmwbatInSbpTool
        {
            get => _isSbpsmwbatInSbpTool;
            set
            {
                if (_isSbpsmwbatInSbpTool == value) return;
                _isSbpsmwbatInSbpTool = value;
                OnPropertyChanged("IsSbpsmwbatInSbpTool");
            }
        }

        private List<RowSignalViewModel> _selectedItems;
        /// <summary>
        /// Only used as a transitionnary collection : when we click a cell the selecteditem gets wiped out automatically by extern control
        /// So in the constructor we save what is selected, wait for WPF to select the right row, then we resync boith controls.
        /// THIS IS A PATCH, used to be working fine before, but semes like WPF is different now
        /// </summary>
        public List<RowSignalViewModel> SelectedItems
        {
            get { return _selectedItems; }
            set
            {
                if (Equals(_selectedItems, value))
                    return;

                _selectedItems = value;
                OnPropertyChanged("SelectedItems");
            }
        }

        /// <summary>
        /// Consumed by GetFilerCriteria: while true, the next criteria read returns null and clears
        /// the flag.
        /// </summary>
        private bool _isInit;
        
        public bool IsInit 
        { 
            get => _isInit; 
            set
            {
                if(_isInit == value) { return; }

                _isInit = value;
                // Raising the criteria name makes the bindings read the filter again under the new
                // flag value.
                OnPropertyChanged(nameof(SignalFilterCriteriaProperty));
                OnPropertyChanged(nameof(IsInit));
            }
        }

        /// <summary>
        /// Raises the criteria change unconditionally, so the grid rebuilds its filter from the
        /// current flags.
        /// </summary>
        public void NotifySignalCriteriaIfNull() => OnPropertyChanged(nameof(SignalFilterCriteriaProperty));
        /// <summary>
        /// Not cached: every read builds a new expression, and a read while IsInit is true changes
        /// IsInit.
        /// </summary>
        public CriteriaOperator SignalFilterCriteriaProperty => GetFilerCriteria();

        /// <summary>
        /// Get criteria to filter grid
        /// </summary>
        /// <returns></returns>
        private CriteriaOperator GetFilerCriteria()
        {
            //need to do that cause some binding are activated before construction
            if (IsInit == true)
            {
                // Clearing the flag raises SignalFilterCriteriaProperty from inside this getter;
                // this read yields null, meaning no filter, and the next read builds the real
                // criteria.
                IsInit = false;
                return null;
            }

            // Every criterion collected below is ANDed, so a row must meet all of them to be
            // shown.
            List<CriteriaOperator> criterias = new List<CriteriaOperator>();

            //Hidden
            criterias.Add(new BinaryOperator("IsVisible", true));

            //In Context
            if (FilterInContext)
            {
                criterias.Add(new BinaryOperator("IsInContext", true));
            }

            //In Context
            if (CurrSubProjSettings.EnableSimpleLive.Value && CurrInstallation.IsLiveDataEnabled)
            {
                // With simple live mode enabled and live data on, only in-context rows show, even
                // while FilterInContext is false.
                criterias.Add(new BinaryOperator("IsInContext", true));
            }


            //Used signal   
            if (FilterOnlyUsedSignals)
            {
                // Added only when the used-only filter is on; otherwise unused signals stay
                // visible.
                criterias.Add(new BinaryOperator("IsUsed", true));
            }

            //Hidden
            criterias.Add(new BinaryOperator("IsVisible", true));

            //Filter Text
            if (!string.IsNullOrEmpty(FilterText))
            {
                // The seven Contains tests are ORed: a text of "ab" keeps a row if any one of
                // these columns contains "ab".
                criterias.Add(
                new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("Name"), FilterText) |
                new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("ProviderLocationName"), FilterText) |
                new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("ProviderPartNumber"), FilterText) |
                new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("ProviderName"), FilterText) |
                new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("SinAsString"), FilterText) |
                new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("BacnetObjectType"), FilterText) |
                new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("BacnetInstanceNumber"), FilterText)
                );
            }

            // Adds one criterion per dictionary entry; an empty dictionary adds none.
            var filterByLoocationList = _filterByLocationDictionary.Values.ToList();
            criterias.AddRange(filterByLoocationList);

            CriteriaOperator criteria = null;
            foreach (var c in criterias)
            {
                // Starting from null, the first &= leaves just the first criterion, and each later
                // one is joined with AND.
                criteria &= c;
            }

            return criteria;
        }

        private bool _filterInContext;
        /// <summary>
        /// Variable used to filter the displayed item with InContext property
        /// </summary>
        public bool FilterInContext
        {
            get { return _filterInContext; }
            set
            {
                if (_filterInContext == value)
                    return;

                _filterInContext = value;
                // The criteria change is raised before the flag's own change, so the grid's filter
                // follows each toggle.
                OnPropertyChanged("SignalFilterCriteriaProperty");
                OnPropertyChanged("FilterInContext");
            }
        }

        private string _filterText;
        /// <summary>
        /// Variable used to filter the displayed item with all property containing the string value
        /// </summary>
        public string FilterText
        {
            get { return _filterText; }
            set
            {
                // Ordinal comparison: "Abc" to "abc" counts as a change, and so does null to
                // empty, although neither null nor empty adds a text filter.
                if (string.Equals(_filterText, value, StringComparison.Ordinal))
                    return;

                _filterText = value;
                OnPropertyChanged("SignalFilterCriteriaProperty");
                OnPropertyChanged("FilterText");
            }
        }

        private bool _filterOnlyUsedSignals;
        /// <summary>
        /// Variable used to filter the displayed item with all IsUsed property equals to true
        /// </summary>
        public bool FilterOnlyUsedSignals
        {
            get
            {
                return _filterOnlyUsedSignals;
            }
            set
            {
                if (_filterOnlyUsedSignals == value)
                    return;

                _filterOnlyUsedSignals = value;
                OnPropertyChanged("SignalFilterCriteriaProperty");
                OnPropertyChanged("FilterOnlyUsedSignals");
            }
        }
        
        private bool _isGroupingByLocationEnable;
        /// <summary>
        /// Variable used to know if the grid is grouping by column location
        /// </summary>
        public bool IsGroupingByLocationEnable
        {
            get { return _isGroupingByLocationEnable; }
            set
            {
                if (_isGroupingByLocationEnable != value)
                {
                    _isGroupingByLocationEnable = value;
                    OnPropertyChanged("IsGroupingByLocationEnable");
                    // Turning location grouping on switches subnet grouping off, so at most one
                    // grouping is on after a setter returns.
                    if (_isGroupingByLocationEnable)
                        IsGroupingBySubnetEnable = false;
                    // This condition holds for any value, so every real change calls
                    // UpdateGroupIndex. Example: turning location on while subnet is on first runs
                    // the subnet setter, whose UpdateGroupIndex already sees location on, then
                    // runs UpdateGroupIndex again here.
                    if (_isGroupingByLocationEnable || !_isGroupingBySubnetEnable || !_isGroupingByLocationEnable)
                        UpdateGroupIndex();
                }
            }
        }

        private bool _isGroupingBySubnetEnable;
        /// <summary>
        /// Variable used to know if the grid is grouping by column subnet
        /// </summary>
        public bool IsGroupingBySubnetEnable
        {
            get { return _isGroupingBySubnetEnable; }
            set
            {
                if (_isGroupingBySubnetEnable != value)
                {
                    _isGroupingBySubnetEnable = value;
                    OnPropertyChanged("IsGroupingBySubnetEnable");
                    // The same exclusion, in the other direction.
                    if (_isGroupingBySubnetEnable)
                        IsGroupingByLocationEnable = false;
                    if (_isGroupingBySubnetEnable || !_isGroupingBySubnetEnable || !_isGroupingByLocationEnable)
                        UpdateGroupIndex();
                }
            }
        }

        /// <summary>
        /// True only for the Free_Sbp, Master_Sbp and Master_Sbpd tool types; evaluated on each
        /// read and never raised as changed here.
        /// </summary>
        public bool IsBacnetVisible
        { get { return CurrInstallation.CurrentToolVersion.ToolType == ToolVersionType.Free_Sbp || CurrInstallation.CurrentToolVersion.ToolType == ToolVersionType.Master_Sbp || CurrInstallation.CurrentToolVersion.ToolType == ToolVersionType.Master_Sbpd; } }

        /// <summary>
        /// Set only by UpdateGroupIndex: 0 while its grouping is on, -1 otherwise.
        /// </summary>
        private int _providerGroupIndex;

        public int ProviderGroupIndex
        {
            get { return _providerGroupIndex; }
            set
            {
                if (_providerGroupIndex == value) { return; }

                _providerGroupIndex = value;
                OnPropertyChanged("ProviderGroupIndex");
            }
        }

        private int _locationGroupIndex;

        public int LocationGroupIndex
        {
            get { return _locationGroupIndex; }
            set
            {
                if (_locationGroupIndex == value) { return; }

                _locationGroupIndex = value;
                OnPropertyChanged("LocationGroupIndex");
            }
        }

        /// <summary>
        /// Readonly and created empty in the constructor; its values are ANDed into the grid
        /// filter.
        /// </summary>
        private readonly IDictionary<int, CriteriaOperator> _filterByLocationDictionary;

        /// <summary>
        /// Example: with location grouping on and subnet off, this gives LocationGroupIndex 0 and
        /// ProviderGroupIndex -1; with both off, both are -1.
        /// </summary>
        private void UpdateGroupIndex()
        {
            // Change notification is switched off around the resets; the three raises at the end
            // publish the final values whatever the setters reported.
            IsPropertyChangedEnabled = false;

            LocationGroupIndex = -1;
            ProviderGroupIndex = -1;
            if (IsGroupingByLocationEnable)
                LocationGroupIndex = 0;
            if (IsGroupingBySubnetEnable)
                ProviderGroupIndex = 0;

            // The filter is raised too, so the grid re-applies its criteria after regrouping.
            IsPropertyChangedEnabled = true;
            OnPropertyChanged("LocationGroupIndex");
            OnPropertyChanged("ProviderGroupIndex");
            OnPropertyChanged(nameof(SignalFilterCriteriaProperty));
        }

        public string ObserverName { get { return Name; } }

        private bool _isProcessingEvent;
        public bool IsProcessingEvent
        {
            get { return _isProcessingEvent; }
            private set
            {
                if (_isProcessingEvent == value)
                    return;

                _isProcessingEvent = value;
                OnPropertyChanged("IsProcessingEvent");
            }
        }

        /// <summary>
        /// Starts true, so no live data, installation change, reactive event or forward is handled
        /// until the first LoadSignals completes.
        /// </summary>
        private bool _disableNotify = true;

        public void NotifyLiveData(LiveDataOptionBaseEvent liveDataBaseEvent)
        {
            if (_disableNotify)
                return;

            // IsProcessingEvent stays true while the helper applies the live data.
            IsProcessingEvent = true;
            UcSignalViewModelHelper.ManageNotifyLiveData(this, liveDataBaseEvent);
            IsProcessingEvent = false;
        }

        /// <summary>
        /// The collector hands every observer the installation's changes, the configuration events
        /// and the reactive events the other panes forward. A configuration's load, creation, import
        /// or sub-project change shows the loading panel when it begins and loads the rows again
        /// when it ends (a save or a compile changes no row); changes update the loaded rows.
        /// </summary>
        public void NotifyOther(IEventModel eventModel)
        {
            switch (eventModel)
            {
                // Save and Compiled events are matched here before the general configuration case
                // below and change no rows.
                case FENTATIA.Model.Configurations.Events.Save _:
                case FENTATIA.Model.Configurations.Events.Compiled _:
                    break;
                case ConfigurationEventBase configurationEvent:
                    // Any state other than Begin is treated as the end of the operation and
                    // reloads every row.
                    if (configurationEvent.State == ConfigurationEventBase.States.Begin)
                    {
                        // Notifications are switched off before the overlay shows, so events
                        // during the load are dropped and not applied to rows about to be
                        // replaced.
                        _disableNotify = true;
                        SetLoadingPanel(true);
                    }
                    else
                    {
                        LoadSignals();
                    }
                    break;
                case InstallationChanged installationChanged:
                    // Installation changes are dropped while a configuration operation is under
                    // way.
                    if (!_disableNotify)
                        this.ManageInstallationChanged(installationChanged);
                    break;
                case IReactiveEventModel reactiveEvent:
                    if (!_disableNotify)
                        this.ManageReactiveEvent(reactiveEvent);
                    break;
            }
        }

        /// <summary>
        /// No extra message names are requested.
        /// </summary>
        public IList<string> GetOtherMessageNamesToSubscribe() => new List<string>();

        /// <summary>
        /// Null until SetReactiveEmitter is called; Forward emits nothing before then.
        /// </summary>
        private IReactiveEmitter _reactiveEmitter;
        public void SetReactiveEmitter(IReactiveEmitter emitter) => _reactiveEmitter = emitter;

        public void SetLoadingPanel(bool isVisible)
        {
            // IsProcessingEvent is set on the calling thread, while the overlay flag is set
            // through the application's dispatcher.
            IsProcessingEvent = isVisible;

            Application.Current.Dispatcher.InvokeIfRequired(() =>
            {
                ShowLoadingPanel = isVisible;
            }, DispatcherPriority.Normal);
        }

        /// <summary>
        /// Forwarding needs both an emitter and enabled notifications.
        /// </summary>
        public void Forward(IReactiveEventModel evtToForward)
        {
            if (_reactiveEmitter != null && !_disableNotify)
                _reactiveEmitter.Emit(evtToForward);
        }

        public void UpdateFilterCriteria()
        {
            Application.Current.InvokeIfNotNullAndRequired(() =>
            {
                // Raising the criteria with IsInit true makes the grid read null, clearing its
                // filter; clearing IsInit and raising again then hands it the rebuilt criteria.
                // The whole sequence runs through the application's dispatcher when an application
                // exists.
                IsInit = true;
                OnPropertyChanged(nameof(SignalFilterCriteriaProperty));
                IsInit = false;
                OnPropertyChanged(nameof(SignalFilterCriteriaProperty));
            }, DispatcherPriority.Normal);
        }

        /// <summary>
        /// Order matters: rows are loaded, the overlay is hidden, and only then are notifications
        /// accepted again.
        /// </summary>
        private void LoadSignals()
        {
            UcSignalViewModelHelper.LoadAllSignals(this);
            SetLoadingPanel(false);
            _disableNotify = false;
        }

         #endregion

        #region Initialisation
        /// <summary>
        /// Builds the row collection, view, cache and commands, then sets both group indexes.
        /// </summary>
        public UcSignalViewModel()
        {
            // Set first, so a criteria read by a binding during construction gets null instead of
            // touching fields not yet created.
            IsInit = true;

            ViewModelName = nameof(UcSignalViewModel);

            //Init Observable Source
            InstallationSignalListDataSource = new AsyncObservableCollection<RowSignalViewModel>();
            // The view wraps the same collection that the cache and the helpers fill.
            InstallationSignalListViewSource = new ListCollectionView(InstallationSignalListDataSource)
            {
                CustomSort = new RowOrdinalSorter()
            };

            //Data the cache
            RowCache = new RowSignalCache(InstallationSignalListDataSource);

            // Starts as an empty list.
            SelectedItems = new List<RowSignalViewModel>();

            // Init Filter
            _filterByLocationDictionary = new Dictionary<int, CriteriaOperator>();

            // Init Commands
            AddToContext = new AddToContextCommand(this);
            // Each command receives this view model and subscribes to its PropertyChanged in its
            // constructor.
            ContextSignal = new ContextSignalCommand(this);
            ResetContext = new ResetContextCommand(this);
            ResetCounter = new ResetCounterCommand(this);
            SetOutDoorCpFree = new SetOutDoorCpFreeCommand(this);
            SetOutDoorCpOccupied = new SetOutDoorCpOccupiedCommand(this);
            // Hidden until a qualifying signal is selected.
            IsSbpsmwbatInSbpTool = Visibility.Collapsed;

            // Both grouping flags are still false here, so both group indexes become -1.
            UpdateGroupIndex();
        }
        #endregion
    }
}
