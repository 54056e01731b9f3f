/*
 * Backs the database manager view: on construction it compiles the database, refreshes and reads
 * relationships, and turns the returned aggregator items into a flat list where each provider row
 * is followed by its child rows. That list is the collection shared through
 * RelationshipsDataHolder and reaches the view through its default collection view. Every command
 * object receives this instance and works on its properties, while typing in the text filter is
 * held back by a 150 ms DispatcherTimer before the apply-filters command runs. The IsAll*
 * properties are recomputed on each read, so code that changes row flags must call the matching
 * Refresh method. CreateAggregatorItemDb maps a provider row back to a model aggregator, and the
 * CalcoloSpazio methods turn the rows' history settings into the three space strings.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using FENTATIA.UI.Extensions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Management.Database.ExternalItems;
using FENTATIA.Model.Management.Database.Tokens.Response;
using FENTATIA.Model.Management.Relationships;
using FENTATIA.Model.Management.Relationships.Tokens.Response;
using FENTATIA.UI.Controls.DatabaseManager.Commands;
using FENTATIA.UI.Core;
using FENTATIA.UI.Helpers;
using LocalizationKeys = FENTATIA.Localization.Keys;

#endregion

namespace FENTATIA.UI.Controls.DatabaseManager
{
  /// <summary>
  /// The view model of the UcDatabaseManager user control.
  /// </summary>
  public class UcDatabaseManagerViewModel : BaseViewModel
  {
    #region Private properties

    /// <summary>
    /// All of localized strings my be used in the view.
    /// </summary>
    private Localization _locals;

    /// <summary>
    /// Save command
    /// </summary>
    private SaveCommand _save;

    /// <summary>
    /// Cancel command
    /// </summary>
    private CancelCommand _cancel;

    /// <summary>
    /// Apply filters command
    /// </summary>
    private ApplyFiltersCommand _applyFilters;

    /// <summary>
    /// The collapse tree-view command.
    /// </summary>
    private CollapseTreeViewCommand _collapseTreeView;

    /// <summary>
    /// The expand tree-view command.
    /// </summary>
    private ExpandTreeViewCommand _expandTreeView;

    // Command associated to the unpublish all functions button
    private UnPublishAllFunctionsCommand _unPublishAllFunctions;

    // Command associated to the publish all functions button
    private PublishAllFunctionsCommand _publishAllFunctions;

    // Command associated to the unpublish all modules button
    private UnPublishAllModulesCommand _unPublishAllModules;

    // Command associated to the publish all modules button
    private PublishAllModulesCommand _publishAllModules;

    /// <summary>
    /// Command associated to the publish all numeric events button
    /// </summary>
    private PublishAllInEventCommand _publishAllInEvent;

    /// <summary>
    /// Command associated to the publish all logged values button
    /// </summary>
    private PublishAllInHistoryCommand _publishAllInHistory;

    /// <summary>
    /// Command associated to the publish all logged min/max button
    /// </summary>
    private PublishAllMinMaxCommand _publishAllMinMax;

    /// <summary>
    /// Command associated to the publish all logged number of samples button
    /// </summary>
    private PublishAllNumOfSamplesCommand _publishAllNumOfSamples;

    /// <summary>
    /// Command associated to the publish all logged realtime button
    /// </summary>
    private PublishAllInRealtimeCommand _publishAllInRealtime;

    /// <summary>
    /// Command associated to the calc space button
    /// </summary>
    private CalcSpaceCommand _calcSpaceCmd;

    /// <summary>
    /// Timer used for delay when we insert text in filter TextBox
    /// </summary>
    private readonly DispatcherTimer _inputDelayTimer;

    /// <summary>
    /// The TextBox filter ViewSource.
    /// </summary>
    private ICollectionView _databaseManagerViewSource;

    /// <summary>
    /// Variabile specchio di <see cref="SelectedItemDbViewModel"/>
    /// </summary>
    private RowViewModel _selectedItemDbViewModel;
    /// <summary>
    /// Starts as an empty list, and the SelectedRowsDb setter swaps null for a new empty list, so
    /// HasMultiRowSelection and GetSelectedLeafs can read Count without a null check.
    /// </summary>
    private IList<RowViewModel> _selectedRowsDb = new List<RowViewModel>();

    private bool _isDone;

    /// <summary>
    /// True if the applying of Database Manager changes is in progress.
    /// </summary>
    private bool _isWorking;

    // CHECKBOX FIlter: Shows published Items
    private bool _filterItemDbPublished;

    // CHECKBOX FIlter: Text filter
    private string _filterItemDbtText;

    // CHECKBOX CalcSpacePunctual_DD
    private string _calcSpacePunctual_DD;

    // CHECKBOX CalcSpaceDaily_DD
    private string _calcSpaceDaily_DD;

    // CHECKBOX CalcSpaceMonthly_MM
    private string _calcSpaceMonthly_MM;

    // text of progress bar
    private string _progressBarContent;

    // value of progress bar
    private int _progressBarValue;

    // visibility of progress bar
    private Visibility _progressBarVisibility;
    #endregion Private properties

    #region Public properties

    /// <summary>
    /// Gets or sets the <see cref="UcDatabaseManagerViewModel.Localization"/>.
    /// </summary>
    /// <value>All of localized strings my be used in the view.</value>
    public Localization Locals
    {
      get
      {
        return _locals;
      }
      set
      {
        // Like every command and view-source setter below, an equal value returns early, so
        // PropertyChanged is raised only when the reference actually changes.
        if (Equals(_locals, value)) return;
        _locals = value;
        OnPropertyChanged("Locals");
      }
    }

    /// <summary>
    /// The current <see cref="System.Windows.Application"/> dispatcher.
    /// </summary>
    private System.Windows.Threading.Dispatcher _dispatcher { get; }

    /// <summary>
    /// GetInstance is called on every access, so each lookup in the static Get* helpers indexes
    /// whatever installation GetInstance returns at that moment.
    /// </summary>
    private static Model.Installation.Installation CurrInstallation => Model.Installation.Installation.GetInstance();

    /// <summary>
    /// Gets or sets the <see cref="UcDatabaseManagerViewModel.SaveCommand"/> associated to the Save button.
    /// </summary>
    public SaveCommand Save
    {
      get
      {
        return _save;
      }
      set
      {
        if (Equals(_save, value)) return;
        _save = value;
        OnPropertyChanged("Save");
      }
    }

    /// <summary>
    /// Gets or sets the <see cref="UcDatabaseManagerViewModel.CancelCommand"/> associated to the Cancel button.
    /// </summary>
    public CancelCommand Cancel
    {
      get
      {
        return _cancel;
      }
      set
      {
        if (Equals(_cancel, value)) return;
        _cancel = value;
        OnPropertyChanged("Cancel");
      }
    }

    /// <summary>
    /// Gets or sets the <see cref="UcDatabaseManagerViewModel.ApplyFiltersCommand"/> associated to the TextBox filter.
    /// </summary>
    public ApplyFiltersCommand ApplyFilters
    {
      get
      {
        return _applyFilters;
      }
      set
      {
        if (Equals(_applyFilters, value)) return;
        _applyFilters = value;
        OnPropertyChanged("ApplyFilters");
      }
    }

    /// <summary>
    /// Gets or sets the command used to collapse the tree view.
    /// </summary>
    /// <value>The collapse tree-view command.</value>
    public CollapseTreeViewCommand CollapseTreeView
    {
      get
      {
        return _collapseTreeView;
      }
      set
      {
        if (object.Equals(_collapseTreeView, value)) return;
        _collapseTreeView = value;
        OnPropertyChanged("CollapseTreeView");
      }
    }

    /// <summary>
    /// Gets or sets the command used to expand the tree view.
    /// </summary>
    /// <value>The expand tree-view command.</value>
    public ExpandTreeViewCommand ExpandTreeView
    {
      get
      {
        return _expandTreeView;
      }
      set
      {
        if (object.Equals(_expandTreeView, value)) return;
        _expandTreeView = value;
        OnPropertyChanged("ExpandTreeView");
      }
    }

    /// <summary>
    /// Gets or sets the <see cref="UcDatabaseManagerViewModel.UnPublishAllFunctionsCommand"/> associated to the unpublish all functions button
    /// </summary>
    public UnPublishAllFunctionsCommand UnPublishAllFunctions
    {
      get
      {
        return _unPublishAllFunctions;
      }
      set
      {
        if (object.Equals(_unPublishAllFunctions, value)) return;
        _unPublishAllFunctions = value;
        OnPropertyChanged("UnPublishAllFunctions");
      }
    }

    /// <summary>
    /// Gets or sets the <see cref="UcDatabaseManagerViewModel.PublishAllFunctionsCommand"/> associated to the publish all functions button
    /// </summary>
    public PublishAllFunctionsCommand PublishAllFunctions
    {
      get
      {
        return _publishAllFunctions;
      }
      set
      {
        if (object.Equals(_publishAllFunctions, value)) return;
        _publishAllFunctions = value;
        OnPropertyChanged("PublishAllFunctions");
      }
    }

    /// <summary>
    /// Gets or sets the <see cref="UcDatabaseManagerViewModel.UnPublishAllModulesCommand"/> associated to the unpublish all modules button
    /// </summary>
    public UnPublishAllModulesCommand UnPublishAllModules
    {
      get
      {
        return _unPublishAllModules;
      }
      set
      {
        if (object.Equals(_unPublishAllModules, value)) return;
        _unPublishAllModules = value;
        OnPropertyChanged("UnPublishAllModules");
      }
    }

    /// <summary>
    /// Gets or sets the <see cref="UcDatabaseManagerViewModel.PublishAllModulesCommand"/> associated to the publish all modules button
    /// </summary>
    public PublishAllModulesCommand PublishAllModules
    {
      get
      {
        return _publishAllModules;
      }
      set
      {
        if (object.Equals(_publishAllModules, value)) return;
        _publishAllModules = value;
        OnPropertyChanged("PublishAllModules");
      }
    }

    /// <summary>
    /// Gets or sets the <see cref="UcDatabaseManagerViewModel.PublishAllInEventCommand"/> associated to the publish all numeric events button
    /// </summary>
    public PublishAllInEventCommand PublishAllInEvent
    {
      get
      {
        return _publishAllInEvent;
      }
      set
      {
        if (object.Equals(_publishAllInEvent, value)) return;
        _publishAllInEvent = value;
        OnPropertyChanged("PublishAllInEvent");
      }
    }

    /// <summary>
    /// Gets or sets the <see cref="UcDatabaseManagerViewModel.PublishAllInHistoryCommand"/> associated to the publish all logged values button
    /// </summary>
    public PublishAllInHistoryCommand PublishAllInHistory
    {
      get
      {
        return _publishAllInHistory;
      }
      set
      {
        if (object.Equals(_publishAllInHistory, value)) return;
        _publishAllInHistory = value;
        OnPropertyChanged("PublishAllInHistory");
      }
    }

    /// <summary>
    /// Gets or sets the <see cref="UcDatabaseManagerViewModel.PublishAllMinMaxCommand"/> associated to the publish all logged min/max button
    /// </summary>
    public PublishAllMinMaxCommand PublishAllMinMax
    {
      get
      {
        return _publishAllMinMax;
      }
      set
      {
        if (object.Equals(_publishAllMinMax, value)) return;
        _publishAllMinMax = value;
        OnPropertyChanged("PublishAllMinMax");
      }
    }

    /// <summary>
    /// Gets or sets the <see cref="UcDatabaseManagerViewModel.PublishAllNumOfSamplesCommand"/> associated to the publish all logged number of samples button
    /// </summary>
    public PublishAllNumOfSamplesCommand PublishAllNumOfSamples
    {
      get
      {
        return _publishAllNumOfSamples;
      }
      set
      {
        if (object.Equals(_publishAllNumOfSamples, value)) return;
        _publishAllNumOfSamples = value;
        OnPropertyChanged("PublishAllNumOfSamples");
      }
    }

    /// <summary>
    /// Gets or sets the <see cref="UcDatabaseManagerViewModel.PublishAllInRealtimeCommand"/> associated to the publish all logged realtime button
    /// </summary>
    public PublishAllInRealtimeCommand PublishAllInRealtime
    {
      get
      {
        return _publishAllInRealtime;
      }
      set
      {
        if (object.Equals(_publishAllInRealtime, value)) return;
        _publishAllInRealtime = value;
        OnPropertyChanged("PublishAllInRealtime");
      }
    }

    /// <summary>
    /// Delegates straight to RelationshipsDataHolder and keeps no state of its own, so the effect
    /// is on the data shared with every user of the holder.
    /// </summary>
    public void SetUsedRelationship()
    {
      RelationshipsDataHolder.SetUsedRelationships();
    }

    /// <summary>
    /// Gets or sets the <see cref="UcDatabaseManagerViewModel.CalcSpaceCommand"/> associated to the calc space button
    /// </summary>
    public CalcSpaceCommand CalcSpaceCmd
    {
      get
      {
        return _calcSpaceCmd;
      }
      set
      {
        if (object.Equals(_calcSpaceCmd, value)) return;
        _calcSpaceCmd = value;
        OnPropertyChanged("CalcSpaceCmd");
      }
    }

    /// <summary>
    /// Gets or sets the <see cref="IList{RowViewModel}"/> of <see cref="RowViewModel"/>.
    /// </summary>
    /// <value>The list of tree items.</value>
    public ObservableCollection<RowViewModel> ItemDbList
    {
      // There is no backing field here: the rows live in RelationshipsDataHolder.DataBaseSignals,
      // so clearing or filling ItemDbList changes that shared collection and the view source built
      // on it in the constructor.
      get
      {
        return RelationshipsDataHolder.DataBaseSignals;
      }
    }

    /// <summary>
    /// Gets or sets the <see cref="ICollectionView"/> used to filter the nodes.
    /// </summary>
    public ICollectionView DatabaseManagerViewSource
    {
      get
      {
        return _databaseManagerViewSource;
      }
      set
      {
        if (object.Equals(_databaseManagerViewSource, value)) return;
        _databaseManagerViewSource = value;
        OnPropertyChanged("DatabaseManagerViewSource");
      }
    }

    /// <summary>
    /// Bound to the view's multi-selection, and only one of the inputs that GetSelectedLeafs reads.
    /// </summary>
    public IList<RowViewModel> SelectedRowsDb
    {
      get
      {
        return _selectedRowsDb;
      }
      set
      {
        // The comparison is by reference, so assigning the same list instance after changing its
        // contents raises no notification and HasMultiRowSelection is not re-evaluated.
        if (object.Equals(_selectedRowsDb, value)) return;
        // Null is never stored, so _selectedRowsDb.Count is always readable.
        _selectedRowsDb = value ?? new List<RowViewModel>(); // Perdonami Dio gli evil null... lo faccio per le Bind.
        // HasMultiRowSelection has no setter and is derived from this list, so its change is
        // announced here alongside the list itself.
        OnPropertyChanged("HasMultiRowSelection");
        OnPropertyChanged("SelectedRowsDb");
      }
    }

    internal bool HasMultiRowSelection
    {
      get
      {
        // True only for two or more selected rows; a single selected row counts as no
        // multi-selection.
        return _selectedRowsDb.Count > 1;
      }
    }

    internal IList<RowViewModel> GetSelectedLeafs()
    {
      // With zero or one selected row the result is always an empty list, so a caller cannot use
      // this method to expand a single provider.
      if (!HasMultiRowSelection) { return new List<RowViewModel>(); }
      // Provider rows expand to their Leafs and other rows stay as they are; Distinct drops
      // repeats, so selecting provider P (children A, B) together with A yields [A, B] rather than
      // [A, B, A].
      return _selectedRowsDb
      .SelectMany(row => row.IsProvider ? (IEnumerable<RowViewModel>)row.Leafs : new[] { row })
      .Distinct()
      .ToList();
    }

    /// <summary>
    /// Gets or sets the <see cref="RowViewModel"/> of bound to the <see cref="TreeViewItem"/>.
    /// </summary>
    /// <value>The selected item view model.</value>
    public RowViewModel SelectedItemDbViewModel
    {
      get
      {
        return _selectedItemDbViewModel;
      }
      set
      {
        if (_selectedItemDbViewModel != value)
        {
          _selectedItemDbViewModel = value;
          OnPropertyChanged("SelectedItemDbViewModel");
        }
      }
    }

    /// <summary>
    /// True if we already analize all firmware
    /// </summary>
    public bool IsDone
    {
      get
      {
        return _isDone;
      }
      set
      {
        if (_isDone != value)
        {
          _isDone = value;
          OnPropertyChanged("IsDone");
        }
      }
    }

    /// <summary>
    /// True if we apply filters
    /// </summary>
    public bool IsWorking
    {
      get
      {
        return _isWorking;
      }
      set
      {
        if (_isWorking != value)
        {
          _isWorking = value;
          // IsNotWorking is computed from _isWorking, so it has to be announced each time this
          // value changes or bindings to it would go stale.
          OnPropertyChanged("IsWorking");
          OnPropertyChanged("IsNotWorking");
        }
      }
    }

    public bool IsNotWorking
    {
      get
      {
        return !_isWorking;
      }
    }

    /// <summary>
    /// This property represents the boolean condition used to filter Published Items
    /// </summary>
    public bool FilterItemDbPublished
    {
      get
      {
        return _filterItemDbPublished;
      }
      set
      {
        if (_filterItemDbPublished != value)
        {
          _filterItemDbPublished = value;
          OnPropertyChanged("FilterItemDbPublished");
          // Filters are applied at once for the checkbox, unlike the text filter, which waits for
          // the delay timer; ApplyFilters must already be assigned, since RaiseApplyFiltersCommand
          // reads it without a null check.
          RaiseApplyFiltersCommand();
        }
      }
    }

    /// <summary>
    /// This property represents the NAME of Signal I'm trying to filter
    /// </summary>
    public string FilterItemDbText
    {
      get
      {
        return _filterItemDbtText;
      }
      set
      {
        if (_filterItemDbtText != value)
        {
          _filterItemDbtText = value;
          OnPropertyChanged("FilterItemDbText");
          // Each change starts the timer again instead of filtering, so a burst of keystrokes
          // leads to a single filter pass 150 ms after the last one.
          _inputDelayTimer.Start();
        }
      }
    }

    /// <summary>
    /// This property represents the spaces calc punctual (dd)
    /// </summary>
    public string CalcSpacePunctual_DD
    {
      get
      {
        return _calcSpacePunctual_DD;
      }
      set
      {
        // Ordinal comparison treats null and an empty string as different, so going from one to
        // the other still raises PropertyChanged.
        if (string.Equals(_calcSpacePunctual_DD, value, StringComparison.Ordinal))
          return;

        _calcSpacePunctual_DD = value;
        OnPropertyChanged("CalcSpacePunctual_DD");
      }
    }

    /// <summary>
    /// This property represents the spaces calc daily (dd)
    /// </summary>
    public string CalcSpaceDaily_DD
    {
      get
      {
        return _calcSpaceDaily_DD;
      }
      set
      {
        if (string.Equals(_calcSpaceDaily_DD, value, StringComparison.Ordinal))
          return;

        _calcSpaceDaily_DD = value;
        OnPropertyChanged("CalcSpaceDaily_DD");
      }
    }

    /// <summary>
    /// This property represents the monthly spaces calc daily (dd)
    /// </summary>
    public string CalcSpaceMonthly_MM
    {
      get
      {
        return _calcSpaceMonthly_MM;
      }
      set
      {
        if (string.Equals(_calcSpaceMonthly_MM, value, StringComparison.Ordinal))
          return;

        _calcSpaceMonthly_MM = value;
        OnPropertyChanged("CalcSpaceMonthly_MM");
      }
    }
    /// <summary>
    /// Display Percentage content
    /// </summary>
    public string ProgressBarContent
    {
      get
      {
        return _progressBarContent;
      }
      set
      {
        if (_progressBarContent != value)
        {
          _progressBarContent = value;
          OnPropertyChanged("ProgressBarContent");
        }
      }
    }

    /// <summary>
    /// Percentage done
    /// </summary>
    public int ProgressBarValue
    {
      get
      {
        return _progressBarValue;
      }
      set
      {
        if (_progressBarValue != value)
        {
          _progressBarValue = value;
          OnPropertyChanged("ProgressBarValue");
        }
      }
    }
    /// <summary>
    /// Progress bar visibility
    /// </summary>
    public Visibility ProgressBarVisibility
    {
      get
      {
        return _progressBarVisibility;
      }
      set
      {
        if (_progressBarVisibility != value)
        {
          _progressBarVisibility = value;
          OnPropertyChanged("ProgressBarVisibility");
        }
      }
    }

    public bool IsAllInEvent
    {
      get
      {
        // Only rows with IsNode take part; when there are none, All returns true, so an empty list
        // reads as everything being in events.
        return ItemDbList.Where(itemBd => itemBd.IsNode).All(itemDb => itemDb.IsInEvent);
      }
    }

    /// <summary>
    /// The IsAll* properties carry no notification of their own, so these Refresh methods must be
    /// called after row flags change for the view to reread them.
    /// </summary>
    internal void RefreshIsAllInEvent()
    {
      OnPropertyChanged("IsAllInEvent");
    }

    public bool IsAllInHistory
    {
      get
      {
        return ItemDbList.Where(itemBd => itemBd.IsNode).All(itemDb => itemDb.IsInHistory);
      }
    }

    internal void RefreshIsAllInHistory()
    {
      OnPropertyChanged("IsAllInHistory");
    }

    public bool IsAllMinMax
    {
      get
      {
        // Nodes that cannot enable history are left out, so their IsEnabledMinMax value never
        // makes this false.
        return ItemDbList.Where(itemDb => itemDb.IsNode && itemDb.CanEnableSetHistory).All(itemDb => itemDb.IsEnabledMinMax);
      }
    }

    internal void RefreshIsAllMinMax()
    {
      OnPropertyChanged("IsAllMinMax");
    }

    public bool IsAllNumOfSamples
    {
      get
      {
        return ItemDbList.Where(itemBd => itemBd.IsNode).All(itemDb => itemDb.IsEnabledNumOfSamples);
      }
    }

    internal void RefreshIsAllNumOfSamples()
    {
      OnPropertyChanged("IsAllNumOfSamples");
    }

    public bool IsAllInRealtime
    {
      get
      {
        // A node counts as real-time when it is set by the user or when IsNodeRealtimeBySystem is
        // true, so system-driven nodes never make this false.
        return ItemDbList.Where(itemBd => itemBd.IsNode).All(itemDb => itemDb.IsInRealtime || itemDb.IsNodeRealtimeBySystem);
      }
    }

    internal void RefreshIsAllInRealtime()
    {
      OnPropertyChanged("IsAllInRealtime");
    }

    #endregion Public properties


    //==========================================================================
    //============================> CONSTRUCTORS <==============================
    //==========================================================================

    #region Constructors

    public UcDatabaseManagerViewModel()
    {
      // Falls back to the current thread's dispatcher when there is no Application, so
      // UpdateProgressBarValues always has a dispatcher to post to.
      _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
      IsDone = false;
      IsWorking = false;

      // CHECK: Delay timer
      _inputDelayTimer = new DispatcherTimer();
      // The timer is created before anything can set FilterItemDbText, because that setter calls
      // Start on it.
      _inputDelayTimer.Tick += OnInputDelayTimerTick;
      // This interval is how long typing must pause before the text filter is applied.
      _inputDelayTimer.Interval = new TimeSpan(0, 0, 0, 0, 150); // 150 milliseconds delay

      // Init Locals
      Locals = new Localization();
      // Locals is assigned first so that InitLocalization fills the same instance the view is
      // already bound to.
      InitLocalization(Locals);

      // Rows left in the shared collection by an earlier use are dropped before the view source is
      // taken from it.
      RelationshipsDataHolder.DataBaseSignals.Clear();

      // Set the ViewSource
      DatabaseManagerViewSource = CollectionViewSource.GetDefaultView(RelationshipsDataHolder.DataBaseSignals);

      // ItemDbList is the same collection cleared just above, so the list is empty before either
      // setup path runs.
      ResetItemDbList();
      // A throwaway DependencyObject serves as the element for the WPF design-mode check; at
      // design time nothing is loaded and only Locals is announced.
      if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
      {
        DesignTimeSetupData();
      }
      else
      {
        // RuntimeSetupData runs synchronously and sets IsWorking back to false at its end, so this
        // flag is raised only while the initial load is in progress.
        IsWorking = true;
        RuntimeSetupData();
      }

      // The commands are built only after the data has loaded, and every one receives this
      // instance, so they see the filled ItemDbList from the start.
      Save = new SaveCommand(this);
      Cancel = new CancelCommand(this);
      ApplyFilters = new ApplyFiltersCommand(this);

      ExpandTreeView = new ExpandTreeViewCommand(this);
      CollapseTreeView = new CollapseTreeViewCommand(this);

      UnPublishAllFunctions = new UnPublishAllFunctionsCommand(this);
      PublishAllFunctions = new PublishAllFunctionsCommand(this);

      UnPublishAllModules = new UnPublishAllModulesCommand(this);
      PublishAllModules = new PublishAllModulesCommand(this);

      PublishAllInEvent = new PublishAllInEventCommand(this);
      PublishAllInHistory = new PublishAllInHistoryCommand(this);
      PublishAllMinMax = new PublishAllMinMaxCommand(this);
      PublishAllNumOfSamples = new PublishAllNumOfSamplesCommand(this);
      PublishAllInRealtime = new PublishAllInRealtimeCommand(this);
      CalcSpaceCmd = new CalcSpaceCommand(this);
      // The backing field starts as null, so this empty string counts as a change: it starts the
      // delay timer and the first filter pass runs 150 ms later, once ApplyFilters exists.
      FilterItemDbText = ""; // Vuoto default

    }
    #endregion Constructors

    //==========================================================================
    //==========================================================================
    //==========================================================================

    #region Private methods

    private void ResetItemDbList()
    {
      // Clears the shared RelationshipsDataHolder.DataBaseSignals collection, not a list owned by
      // this instance.
      ItemDbList.Clear();
    }

    /// <summary>
    /// Sets up design-time data.
    /// </summary>
    private void DesignTimeSetupData()
    {
      // Only the localized strings are announced at design time; no rows are created.
      OnPropertyChanged("Locals");
    }

    /// <summary>
    /// Sets up Runtime data.
    /// </summary>
    private void RuntimeSetupData()
    {
      // The order matters: compile first, then refresh relationships, then read them, and only
      // then fetch the aggregator items that FillItemDb pairs with those relationships.
      var databaseManager = Model.Management.Database.DatabaseManager.Instance;
      var relationshipsManager = RelationshipManager.Instance;

      // Eseguo la Compile
      databaseManager.ProcessCompile();

      // Eseguo la chiamata al WS di Relationship per l'aggiornamento
      relationshipsManager.Update();

      // Eseguo la chiamata al WS di Relationship
      var relationshipsResponse = relationshipsManager.GetRelationships();

      var resAggregatorItemDb = databaseManager.ProcessGetAggregatorItemDb();

      // If either response is null the list stays empty, yet the IsAll* notifications and
      // IsWorking = false below still run, so the view leaves its working state.
      if (resAggregatorItemDb != null && relationshipsResponse != null)
      {
        FillItemDb(resAggregatorItemDb.LstAggregatorItemDb, relationshipsResponse);
      }

      // Raised after the fill so that bindings read the IsAll* values from the final list, not
      // from the empty one present during construction.
      RefreshIsAllInEvent();
      RefreshIsAllInHistory();
      RefreshIsAllMinMax();
      RefreshIsAllNumOfSamples();
      RefreshIsAllInRealtime();
      IsWorking = false;
    }

    /// <summary>
    /// Handler for the InputDelayTimer Tick. Used to invoke an Apply Filters action after the user
    /// has stopped writing into the TextBox filter.
    /// </summary>
    /// <param name="sender"><see cref="object"/> that throws the tick</param>
    /// <param name="e">Argument of the tick</param>
    private void OnInputDelayTimerTick(object sender, EventArgs e)
    {
      // Stopping the timer makes each pause in typing produce exactly one tick and one filter
      // pass.
      _inputDelayTimer.Stop();
      // Raised again so that bindings relying on the settled text refresh together with the
      // filter.
      OnPropertyChanged("FilterItemDbText");
      RaiseApplyFiltersCommand();
    }
    #endregion Private methods

    #region Internal Methods
    /// <summary>
    /// Setting progress bar
    /// </summary>
    /// <param name="actualProgress"></param>
    /// <param name="maxProgress"></param>
    internal void UpdateProgressBarValues(double actualProgress, double maxProgress)
    {
      // Runs through the dispatcher extension at Normal priority, because the progress properties
      // are bound to the view.
      _dispatcher.InvokeIfRequired(() =>
      {
        // Matches only when actualProgress equals maxProgress, and that case never divides; so an
        // empty source, reported as (0, 0), shows 100% instead of dividing by zero.
        if (Math.Abs(actualProgress - maxProgress) <= 0)
        {
          ProgressBarContent = 100 + "%";
          ProgressBarValue = 100;
          return;
        }

        // For example, actualProgress 3 with maxProgress 8 gives 37.5, which the int casts turn
        // into "37%" and a bar value of 37.
        var percentage = (100d / maxProgress) * actualProgress;
        ProgressBarContent = (int)percentage + "%";
        ProgressBarValue = (int)percentage;
      }, DispatcherPriority.Normal);
    }
    #endregion

    #region Static Private Methods
    /// <summary>
    /// This method retrieves the SIN of an Element.
    /// </summary>
    /// <param name="installationId">Element ID</param>
    /// <returns>Element Part Number</returns>
    private static string GetSin(int? installationId)
    {
      var Sin = String.Empty;
      // A null id returns an empty SIN before the installation is indexed.
      if (installationId == null) { return String.Empty; }
      var element = CurrInstallation[installationId.Value];
      if (element is Model.Interfaces.IModule)
      {
        Sin = (element as Model.Interfaces.IModule).FormattedSin;
      }
      // Checked after the IModule branch, so for an element that is both kinds the provider
      // module's SIN wins; a provider that is not an IModule leaves the earlier value in place.
      if (element is Model.Interfaces.ISignalModule)
      {
        var module = ((Model.Interfaces.ISignalModule)element).Provider as Model.Interfaces.IModule;
        if (module != null)
        {
          Sin = module.FormattedSin;
        }
      }
      // A SIN equal to this literal is returned as an empty string, so the view shows nothing for
      // it.
      if (Sin.Equals("000.000.000")) { return String.Empty; }
      return Sin;
    }
    /// <summary>
    /// This method retrieves the Part Number of an Element.
    /// </summary>
    /// <param name="installationId">Element ID</param>
    /// <returns>Element Part Number</returns>
    private static string GetPartNumber(int? installationId)
    {
      // The checks run in order (module, signal module, function), and the first matching
      // interface decides the text; anything else yields an empty string.
      if (installationId == null) { return String.Empty; }
      var element = CurrInstallation[installationId.Value];
      if (element is Model.Interfaces.IModule)
      {
        return (element as Model.Interfaces.IModule).PartNumberDisplay;
      }
      if (element is Model.Interfaces.ISignalModule)
      {
        // Unlike GetSin, the provider is used directly, with no cast to IModule and no null check.
        return ((Model.Interfaces.ISignalModule)element).Provider.PartNumberDisplay;
      }
      if (element is Model.Interfaces.IFunction)
      {
        // Functions have no part number here, so the localized family name takes its place.
        return (element as Model.Interfaces.IFunction).Family.Localize();
      }
      return String.Empty;
    }

    /// <summary>
    /// This method retrieves the image path of an Element.
    /// </summary>
    /// <param name="installationId">Element ID</param>
    /// <returns>Element image path</returns>
    private static string GetImagePath(int? installationId)
    {
      // With a null id or an element of no listed kind, the same packed resource URI is returned,
      // so every row gets an image path.
      if (installationId == null) { return @"pack://application:,,,/UWP.UI;component/Resources/parameter-32x32.png"; }
      var element = CurrInstallation[installationId.Value];

      if (element is Model.Interfaces.IModule)
      {
        // Modules give the full name of their own image file; signals and functions go through
        // ImageLoaderHelper.
        return ((Model.Interfaces.IModule)element).Informations.ImageFileInfo.FullName;
      }
      if (element is Model.Interfaces.ISignal)
      {
        return ImageLoaderHelper.GetImageFileInfo((Model.Interfaces.ISignal)element);
      }
      if (element is Model.Interfaces.IFunction)
      {
        return ImageLoaderHelper.GetImageFileInfo(((Model.Interfaces.IFunction)element), false);
      }
      return @"pack://application:,,,/UWP.UI;component/Resources/parameter-32x32.png";
    }

    /// <summary>
    /// This method retrieves the SubNet of an Element.
    /// </summary>
    /// <param name="installationId">Element ID</param>
    /// <returns>Element SubNet</returns>
    private static string GetSubnet(int? installationId)
    {
      if (installationId == null) { return string.Empty; }
      var element = CurrInstallation[installationId.Value];

      if (element is Model.Interfaces.IModule)
      {
        // The subnet text comes from the network's SubMaster owned network, localized; elements
        // other than modules and signal modules get an empty string.
        return ((Model.Interfaces.IModule)element).GetNetwork().SubMaster.OwnedNetwork.LocalizeNetwork();
      }
      if (element is Model.Interfaces.ISignalModule)
      {
        // The as-cast result is dereferenced right away, so a signal module whose provider is not
        // an IModule throws NullReferenceException here.
        var module = ((Model.Interfaces.ISignalModule)element).Provider as Model.Interfaces.IModule;
        return module.GetNetwork().SubMaster.OwnedNetwork.LocalizeNetwork();
      }
      return String.Empty;
    }

    /// <summary>
    /// This method retrieves the LocationName of an Element.
    /// </summary>
    /// <param name="installationId">Element ID</param>
    /// <returns>Element LocationName</returns>
    private static string GetLocationName(int? installationId)
    {
      if (installationId == null) { return string.Empty; }
      var element = CurrInstallation[installationId.Value];

      // Module and function report their own location; signal module and signal report their
      // provider's, the signal module's provider first cast to IModule.
      if (element is Model.Interfaces.IModule)
      {
        return ((Model.Interfaces.IModule)element).CurrentLocation.Name;
      }
      if (element is Model.Interfaces.ISignalModule)
      {
        var module = ((Model.Interfaces.ISignalModule)element).Provider as Model.Interfaces.IModule;
        return module.CurrentLocation.Name;
      }
      if (element is Model.Interfaces.IFunction)
      {
        return ((Model.Interfaces.IFunction)element).CurrentLocation.Name;
      }
      if (element is Model.Interfaces.ISignal)
      {
        return ((Model.Interfaces.ISignal)element).Provider.CurrentLocation.Name;
      }
      return String.Empty;
    }

    /// <summary>
    /// Initilizes all localized strings.
    /// </summary>
    /// <param name="locals">The current Localization set</param>
    private static void InitLocalization(Localization locals)
    {
      // Only the window title is localized; it is called once from the constructor on the freshly
      // created Localization.
      locals.WindowTitle = LocalizationKeys.Windows.DatabaseWindow.WindowTitle;
    }

    /// <summary>
    /// Raises the <see cref="ApplyFilters"/> command if it is executable.
    /// </summary>
    private void RaiseApplyFiltersCommand()
    {
      // CanExecute is asked first, so a filter change while the command is disabled does nothing
      // and is not retried.
      if (ApplyFilters.CanExecute(null))
        ApplyFilters.Execute(null);
    }

    /// <summary>
    /// Filling Item Db e firmware properly
    /// </summary>
    private void FillItemDb(IReadOnlyCollection<UserAggregatorItemDb> resLstAggregatorItemDb, GetRelationshipsResponse relationshipsResponse)
    {
      // The bar is shown here and stays visible afterwards; nothing in this method hides it again.
      ProgressBarVisibility = Visibility.Visible;
      // iRow numbers every row, provider or child, in the order it is added, so Idx matches the
      // position in ItemDbList; with providers of 2 and 1 children the Idx values are 0 to 4 and
      // the children's ProviderIdx values are 0, 0 and 3.
      var iRow = 0;
      var count = 0;
      var relationships = relationshipsResponse.RelationshipList;
      RelationshipsDataHolder.FillData(relationships);
      // ToDictionary throws ArgumentException if two relationships share a RelationshipName, which
      // would abort the fill after the holder was already filled.
      var relationshipsDictionary = relationships.ToDictionary(x => x.RelationshipName, x => x.Label);
      var signalsWithRelationship = relationshipsResponse.SignalsWithRelationship;
      foreach (var resItemDb in resLstAggregatorItemDb)
      {

        // Reports progress before each provider and again after its children, so the bar moves
        // once per aggregator, not once per child.
        UpdateProgressBarValues(count, resLstAggregatorItemDb.Count);
        var rowItemDb = new RowViewModel(this)
        {
          Name = resItemDb.Name,
          ProviderIdx = -1,
          Idx = iRow++,
          Provider = null,
          PartNumber = GetPartNumber(resItemDb.UId),
          LocationName = GetLocationName(resItemDb.UId),
          UId = resItemDb.UId,
          ImagePath = GetImagePath(resItemDb.UId),
          SubNet = String.Empty
        };
        ItemDbList.Add(rowItemDb);

        foreach (var childItemDb in resItemDb.GetLstItemDb())
        {

          // A child first copies its provider's part number and location, then the lines below
          // replace them with values looked up from the child's own UId; Family depends only on
          // whether the aggregator is a function.
          var cRow = new RowViewModel(this)
          {
            Idx = iRow++,
            UId = childItemDb.UId,
            ProviderIdx = rowItemDb.Idx,
            Provider = rowItemDb,
            PartNumber = rowItemDb.PartNumber,
            LocationName = rowItemDb.LocationName,
            Family = resItemDb.Kind == UserAggregatorItemDb.KindOfAggregator.Function ? ObjectFamilies.Function : ObjectFamilies.Module,
            Name = childItemDb.Name,
            IsInEvent = childItemDb.IsInEvent,
            IsInHistory = childItemDb.IsInHistory,
            IsAnalogue = childItemDb.IsAnalogue,
            IsSetHistoryBySystem = childItemDb.IsSetHistoryBySystem,
            IsInRealtime = childItemDb.IsInRealtime,
            IsUsed = childItemDb.IsUsed
          };
          // History settings are copied only when the item has a HistoryProperty; otherwise
          // min/max and sample counts are off and the average time falls back to the
          // installation's database logging interval.
          if (childItemDb.HistoryProperty != null)
          {
            cRow.IsEnabledMinMax = childItemDb.HistoryProperty.EnableMinMax;
            cRow.IsEnabledNumOfSamples = childItemDb.HistoryProperty.EnableNumOfSamples;
            cRow.AvgTimeSelectedValue = childItemDb.HistoryProperty.Dmd;
          }
          else
          {
            cRow.IsEnabledMinMax = false;
            cRow.IsEnabledNumOfSamples = false;
            cRow.AvgTimeSelectedValue = Convert.ToInt32(CurrInstallation.Document.DatabaseLoggingInterval);
          }


          // Only signals listed by the relationships response get a SelectedRelationshipRow; the
          // others keep whatever RowViewModel sets by default.
          if (signalsWithRelationship.ContainsKey(cRow.UId))
          {
            var relationship = signalsWithRelationship[cRow.UId];
            cRow.SelectedRelationshipRow = RelationshipsDataHolder.GetByRelationshipName(relationship);
          }

          // These lookups override the values copied from the provider in the initializer, so the
          // child shows its own image, location, subnet, part number and SIN.
          cRow.ImagePath = GetImagePath(childItemDb.UId);
          cRow.LocationName = GetLocationName(childItemDb.UId);
          cRow.SubNet = GetSubnet(childItemDb.UId);
          cRow.PartNumber = GetPartNumber(childItemDb.UId);
          cRow.SIN = GetSin(childItemDb.UId);
          // The link runs both ways, Leafs on the provider and Parent on the child, and
          // GetSelectedLeafs and CreateAggregatorItemDb rely on Leafs.
          rowItemDb.Leafs.Add(cRow);
          cRow.Parent = rowItemDb;
          ItemDbList.Add(cRow);
        }
        // After N aggregators count equals N, so the last report inside the loop is already 100%.
        UpdateProgressBarValues(++count, resLstAggregatorItemDb.Count);
      }
      // Sets 100% explicitly; with an empty source this is the only report sent, (0, 0).
      UpdateProgressBarValues(resLstAggregatorItemDb.Count, resLstAggregatorItemDb.Count);
      // Runs only once every child is attached, so each provider's published state is computed
      // from its complete Leafs.
      foreach (var row in ItemDbList.Where(i => i.IsProvider))
      { row.RefreshIsPublished(); }
    }

    public static UserAggregatorItemDb CreateAggregatorItemDb(RowViewModel itemDbProviderDbViewModel)
    {
      // Null and non-provider rows both give null, so callers must check the result before using
      // it.
      if (itemDbProviderDbViewModel == null) { return null; }
      if (!itemDbProviderDbViewModel.IsProvider) { return null; }

      // The aggregator carries only UId and Name from the row; Kind and the other row fields are
      // not set here.
      var resAggregatorDb = new UserAggregatorItemDb { UId = itemDbProviderDbViewModel.UId, Name = itemDbProviderDbViewModel.Name };
      foreach (var childRow in itemDbProviderDbViewModel.Leafs)
      {
        var resItemDb = new UserItemDb
        {
          UId = childRow.UId,
          IsInEvent = childRow.IsInEvent,
          IsInHistory = childRow.IsInHistory,
          IsInRealtime = childRow.IsInRealtime,
          Name = childRow.Name,
          Owner = resAggregatorDb
        };
        // A HistoryProperty is created only for children in history, from the average time and the
        // min/max and sample flags; other children are left without one.
        if (childRow.IsInHistory)
        {
          resItemDb.HistoryProperty = new UserHistoryProperty(childRow.AvgTimeSelectedValue, childRow.IsEnabledMinMax, childRow.IsEnabledNumOfSamples);
        }
        resAggregatorDb.AddItemDb(resItemDb);
      }
      return resAggregatorDb;
    }

    /// <summary>
    /// Calculates the spaces based on the step in seconds of the timeline
    /// </summary>
    /// <returns></returns>
    public double CalcoloSpazioPuntuale()
    {
      // Sums a per-row figure over every node in history and divides by 1048576 to turn the kb
      // total into Mb, as the inline comments say.
      var TotalSpace = 0.0;
      var SpaceColumn = 0.0;
      // Declared outside the loop, so a row whose AvgTimeSelectedValue is 0 reuses the point count
      // from the previous row, or 1 if none came before.
      int TotalNumPoints = 1;

      // ToList takes a snapshot first, so the loop iterates a copy rather than the observable
      // collection itself.
      foreach (var row in ItemDbList.ToList().Where(i => i.IsNode && i.IsInHistory))
      {
        // The base size is 78, plus 16 with min/max and 8 with sample counts; a row with both
        // gives 102.
        SpaceColumn = 78;
        if (row.IsEnabledMinMax)
        {
          SpaceColumn += 16;
        }

        if (row.IsEnabledNumOfSamples)
        {
          SpaceColumn += 8;
        }

        if (row.AvgTimeSelectedValue != 0)
        {
          // Integer division: 1440 / 15 gives 96 and 1440 / 7 gives 205, with the remainder
          // dropped.
          TotalNumPoints = 1440 / row.AvgTimeSelectedValue;
        }
        // With both options and an average time of 15, this row adds 102 × 1.22 × 96 = 11946.24 to
        // the total.
        SpaceColumn = SpaceColumn * 1.22;
        TotalSpace = TotalSpace + SpaceColumn * TotalNumPoints;  //kb
      }

      // Divided once, after the loop, so the total is summed in kb and returned in Mb.
      TotalSpace /= 1048576;  //Mb

      return TotalSpace;
    }


    /// <summary>
    /// Calculates the space based on the year history and daily aggregates
    /// </summary>
    /// <returns></returns>
    public double CalcoloSpazioAggregati()
    {
      // Uses the same rows as CalcoloSpazioPuntuale but with a base of 68 and no point count, so
      // each row adds only its single weighted size.
      var TotalSpace = 0.0;
      double SpaceColumn = 0;

      foreach (var row in ItemDbList.ToList().Where(i => i.IsNode && i.IsInHistory))
      {
        SpaceColumn = 68;
        if (row.IsEnabledMinMax)
        {
          SpaceColumn += 16;
        }

        if (row.IsEnabledNumOfSamples)
        {
          SpaceColumn += 8;
        }

        // A row with both options adds (68 + 16 + 8) × 1.22 = 112.24 before the Mb conversion.
        SpaceColumn = SpaceColumn * 1.22;
        TotalSpace = TotalSpace + SpaceColumn;  //kb
      }

      TotalSpace /= 1048576;  //Mb 

      return TotalSpace;
    }

    /// <summary>
    /// Calculates all the spaces
    /// </summary>
    public void CalcoloSpazioDB()
    {
      // Every figure starts at 0, so with no history rows the three properties end up as "0 | 0 |
      // 0", "0 | 0 | 0" and "0 | 0".
      var MaxGg = 0.0;
      var MaxMm = 0.0;
      var MaxDd = 0.0;
      var MaxGgAgg = 0.0;
      var MaxMmAgg = 0.0;
      var MaxDdAgg = 0.0;
      var MaxMmMensili = 0.0;
      var MaxDdMensili = 0.0;
      var SpazioUtilizzato = 0.0;
      var SpazioUtilizzatoAgg = 0.0;

      // Both totals come from the same set of history nodes, so the aggregate total is also
      // greater than zero whenever this one is.
      SpazioUtilizzato = CalcoloSpazioPuntuale();

      SpazioUtilizzatoAgg = CalcoloSpazioAggregati();

      if (SpazioUtilizzato > 0)
      {

        // Dividing the constant by the space per unit gives a count of days, which the lines below
        // split into years of 365 and months of 31.
        var MaxValoriCalcolatindd = 1331.2 / SpazioUtilizzato;

        // With SpazioUtilizzato 1.0: 1331.2 / 365 truncates to 3; (1331.2 − 1095) / 31 = 7.6
        // truncates to 7; 236.2 − 217 leaves 19.2, which rounds to 19.
        MaxDd = Math.Truncate(MaxValoriCalcolatindd / 365);
        MaxMm = Math.Truncate((MaxValoriCalcolatindd - MaxDd * 365) / 31);
        MaxGg = MaxValoriCalcolatindd - (MaxDd * 365 + MaxMm * 31);

        MaxGg = Math.Round(MaxGg);
        MaxMm = Math.Round(MaxMm);
        MaxDd = Math.Round(MaxDd);
      }

      // Guarded by the punctual total, but both divisions below use SpazioUtilizzatoAgg.
      if (SpazioUtilizzato > 0)
      {
        // With SpazioUtilizzatoAgg 0.5 this gives 880, split as 2 years, 4 months (150 / 31) and
        // 26 days, displayed as "2 | 4 | 26".
        var MaxValoriCalcolatinddAgg = 440 / SpazioUtilizzatoAgg;

        MaxDdAgg = Math.Truncate(MaxValoriCalcolatinddAgg / 365);
        MaxMmAgg = Math.Truncate((MaxValoriCalcolatinddAgg - MaxDdAgg * 365) / 31);
        MaxGgAgg = MaxValoriCalcolatinddAgg - (MaxDdAgg * 365 + MaxMmAgg * 31);

        // The monthly figure is split into twelves: with 0.5 the value is 120, giving 10 and a
        // remainder of 0, displayed as "10 | 0".
        var MaxValoriCalcolatinddMens = 60 / SpazioUtilizzatoAgg;

        MaxMmMensili = Math.Truncate(MaxValoriCalcolatinddMens / 12);
        MaxDdMensili = MaxValoriCalcolatinddMens - MaxMmMensili * 12;

        MaxGgAgg = Math.Round(MaxGgAgg);
        MaxMmAgg = Math.Round(MaxMmAgg);
        MaxDdAgg = Math.Round(MaxDdAgg);

        MaxDdMensili = Math.Round(MaxDdMensili);
        MaxMmMensili = Math.Round(MaxMmMensili);
      }

      // Each string is joined with " | " in the order years, months, days; the setters raise
      // PropertyChanged only when the text differs.
      CalcSpacePunctual_DD = MaxDd.ToString() + " | " + MaxMm.ToString() + " | " + MaxGg.ToString();
      CalcSpaceDaily_DD = MaxDdAgg.ToString() + " | " + MaxMmAgg.ToString() + " | " + MaxGgAgg.ToString();
      CalcSpaceMonthly_MM = MaxMmMensili.ToString() + " | " + MaxDdMensili.ToString();
    }

    #endregion Private methods

    //==========================================================================
    //=============================> INNER CLASSES <=============================
    //==========================================================================

    #region Localization class

    /// <summary>
    /// Collection of all localized resources may be used in the UI
    /// </summary>
    public class Localization
    {
      #region Localized values

      /// <summary>
      /// The localized <see cref="WindowTitle"/>.
      /// </summary>
      /// <value>The window title.</value>
      public string WindowTitle { get; set; }
      #endregion

      #region Constructors
      /// <summary>
      /// Initializes a new instance of the <see cref="Localization"/> class.
      /// </summary>
      public Localization()
      { }
      #endregion
    }

    #endregion

  }
}
