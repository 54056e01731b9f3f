/*
 * Drives a screen that shows and edits the ballasts, diagnostic signals and group signals of one
 * selected module, and keeps its row view models in step with both the stored installation and
 * live notifications from the controller. Selecting a module through SelectedModuleDaliType8 first
 * writes the previous module's rows back with SaveModuleData, then rebuilds all three collections
 * from the installation in UpdateDataForSelectedModule. The constructor subscribes to seven event
 * types; ObservedEvent only queues them, and the background loop in CheckDequeue hands each one to
 * ExecuteEvent, which routes it to a single Update method. Record notifications are matched to
 * rows in different ways depending on IsInDiscovery, IsNewDiscovery and IsNewDiscoveryWithInit,
 * and conflicts collected during a discovery are applied when it ends. ReleaseEventHandle must be
 * called when the screen closes, to save the rows, stop the loop and drop the subscriptions.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using Dispatcher.Library;
using DevExpress.Mvvm;
using FENTATIA.Events;
using FENTATIA.IO.Events;
using FENTATIA.Localization;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Controller.Commands;
using FENTATIA.Model.Controller.Commands.Events;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Tasks;
using FENTATIA.Model.Tasks.V2;
using FENTATIA.Model.Tasks.V2.DimmerDaliType8ManagerCommands;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.DaliModuleType8Manager.Commands.MainCommands;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Helpers;

namespace FENTATIA.UI.Controls.DaliModuleType8Manager
{
    /// <summary>
    /// View model for the module screen. It owns the row collections, their filtered views, the
    /// status log, the progress indicators and every command object. Its event handlers run on a
    /// worker thread, while the UI thread updates the module combo list, the status log entries
    /// added through AddElementToStatusLog and the row filter through the dispatcher.
    /// </summary>
    public class UcDaliModuleType8ViewModel : BaseViewModel
    {
        #region Class

        /// <summary>
        /// Holds the translated labels the view binds to. Its properties raise no change
        /// notification, so they must be filled before the view reads them; LocalizeComponent fills
        /// them once, near the end of the constructor, after Locals has been assigned a fresh
        /// instance.
        /// </summary>
        public class Localization
        {
            public string WindowTitle { get; set; }
            public string CollapseColumnsLabel { get; set; }
            public string ExpandColumnsLabel { get; set; }
            public string CheckAllRowLabel { get; set; }
            public string UnCheckAllRowLabel { get; set; }
            public string WriteGroupsLabel { get; set; }
            public string CmdStartNewDiscoveryWithInitLabel { get; set; }
            public string SelectedModuleLabel { get; set; }
            public string NameColumnLabel { get; set; }
            public string IndexColumnLabel { get; set; }
            public string ErrorColumnLabel { get; set; }
            public string PhisicalMinLevelColumnLabel { get; set; }
            public string MinLevelColumnLabel { get; set; }
            public string MaxLevelColumnLabel { get; set; }
            public string PowerOnLevelColumnLabel { get; set; }
            public string SystemFailureColumnLabel { get; set; }
            public string FadeTimeColumnLabel { get; set; }
            public string FadeRateColumnLabel { get; set; }
            public string TcPhysicalMinColumnLabel { get; set; }
            public string TcPhysicalMaxColumnLabel { get; set; }
            public string TcMinColumnLabel { get; set; }
            public string TcMaxColumnLabel { get; set; }
            public string TcPowerOnLevelColumnLabel { get; set; }
            public string TcSystemFailureLevelColumnLabel { get; set; }
            public string IdentifyLabel { get; set; }
            public string ActionLabel { get; set; }
            public string MoveToRowLabel { get; set; }
        }
        #endregion

        #region Constant
        public const int BallastStatusOk = 0;
        public const int BallastStatusWarning = 1;
        public const int BallastStatusError = 2;

        /// <summary>
        /// Step codes passed as the first argument of ManageProgressBar. The first two split the
        /// bar into a lower and an upper half, and the end code (like any unknown code) hides the
        /// bar and resets it to 0 %.
        /// </summary>
        public const int ProgressBarFindingBallast = 1;
        public const int ProgressBarAcquiringBallastInfo = 2;
        public const int ProgressBarSingleStep = 3;
        public const int ProgressBarEndDiscovery = 4;
        /// <summary>
        /// Highest row Index shown without overflow. Records with a larger Index go to
        /// ManageExceedBallast, and FilterRows shows rows up to this value plus NumExeeded, so the
        /// two fixed overflow rows with Index 64 and 65 become visible only when that counter
        /// rises.
        /// </summary>
        public const int MaxNumberOfBallast = 63;
        /// <summary>
        /// Marks a row that has no address assigned. Fallback matching picks unmatched rows whose
        /// InstallationSa equals this value, duplicate checks ignore rows with InstallationSa equal
        /// to it, and SaveModuleData hides the diagnostic signal of any ballast whose NewSA is not
        /// below it.
        /// </summary>
        public const int SaAddressNotUsed = 255;
        #endregion

        #region Fields

        /// <summary>
        /// Static, so it is shared by every instance of this view model. The constructor replaces
        /// it with a new queue each time, ObservedEvent writes to whichever queue is current, and
        /// CheckDequeue keeps reading the queue that existed when its thread started.
        /// </summary>
        private static ConcurrentQueue<IEventModel> QueueEvent { get; set; }
        /// <summary>
        /// Static like the queue, so a new instance overwrites the reference to the thread started
        /// by an earlier one; an earlier thread stops only when that instance clears its own
        /// NotifyIsRunning.
        /// </summary>
        private static Thread TUpdate { get; set; }

        /// <summary>
        /// Delays filtering after FilterObjectText changes. The setter starts the timer and the
        /// tick applies the filter, so a change is applied on the next tick, up to 150 ms later,
        /// rather than synchronously inside the setter.
        /// </summary>
        private readonly DispatcherTimer _inputDelayTimer;
        /// <summary>
        /// Dispatcher that owns the bound collections. Worker-thread code passes row list, log and
        /// filter changes through it with InvokeIfRequired.
        /// </summary>
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        private bool _notifyIsRunning;

        private ConfirmCommand _confirm;
        private StopDiscoveryCommand _stopDiscovery;
        private StartDiscoveryCommand _startDiscovery;
        private StartNewDiscoveryCommand _startNewDiscovery;
        private ClearMasterDataCommand _clearMasterData;
        private ValidateConfigurationCommand _validateConfiguration;
        private GlobalAllOffCommand _globalAllOff;
        private GlobalAllMinCommand _globalAllMin;
        private GlobalAllMaxCommand _globalAllMax;
        private GlobalAllFlashingCommand _globalAllFlashing;
        private GlobalSetColourValueCommand _globalSetColourValue;

        private SetModuleParametersCommand _setModuleParameters;
        private RestoreModuleToFactorySettingsCommand _restoreModuleToFactorySettings;
        private UpdateParametersCommand _updateParameters;
        private CheckAllRowCommand _checkAllRow;
        private UnCheckAllRowCommand _unCheckAllRow;
        private ClearLogsCommand _clearLogs;
        private CopyLogsToClipboardCommand _copyLogsToClipboard;
        private MoveRowDownCommand _moveRowDown;
        private MoveRowUpCommand _moveRowUp;
        private MoveToRowCommand _moveToRow;
        private WriteGroupsCommand _writeGroups;

        private IdentifyGroupOffCommand _identifyGroupOff;
        private IdentifyGroupMaxCommand _identifyGroupMax;
        private IdentifyGroupMinCommand _identifyGroupMin;
        private IdentifyGroupFlashCommand _identifyGroupFlash;
        private SetModuleNetSettingsCommand _setModuleNetSettings;
        private GlobalSetValueCommand _globalSetValue;
        private IdentifyGroupSetValueCommand _identifyGroupSetValue;
        private IdentifyGroupSetColourValueCommand _identifyGroupSetColourValue;
        private SetAddressValueToNameCommand _setAddressValueToName;
        private SetTextToNameCommand _setTextToName;
        private CloneMasterCommand _cloneMaster;
        private CheckAllGroupsCommand _checkAllGroups;
        private UnCheckAllGroupsCommand _unCheckAllGroups;

        /// <summary>
        /// Ids returned by EvtService.Subscribe in the constructor. ReleaseEventHandle passes each
        /// one back to UnSubscribe, so a new subscription needs its own id field and a matching
        /// UnSubscribe call there.
        /// </summary>
        private int _observerIdControllerConnectionStatusEventModel;
        private int _observerIdDali8NotifyEventEventModel;
        private int _observerIdDali8DiscoveryStatusNotifyEvent;
        private int _observerIdTab3RecordStatusNotifyEvent;
        private int _observerIdDali8AddDotToLastRowNotifyEvent;
        private int _observerIdDali8MasterConnectedStatusNotifyEvent;
        private int _observerIdDali8ExecutedMessageNotifyEvent;
        #endregion

        #region Properties

        /// <summary>
        /// Fetched from the factory on every access. Subscribe and UnSubscribe both go through this
        /// property.
        /// </summary>
        public IEventService EvtService => FactoryEventService.GetEventService();

        private Localization _locals;

        public Localization Locals
        {
            get { return _locals; }
            set
            {
                if (Equals(_locals, value))
                {
                    return;
                }
                _locals = value;
                OnPropertyChanged();
            }
        }

        #region ListView fileds
        private ListCollectionView _installationBallastViewSource;

        public ListCollectionView InstallationBallastViewSource
        {
            get { return _installationBallastViewSource; }
            set
            {
                if (Equals(_installationBallastViewSource, value))
                {
                    return;
                }
                _installationBallastViewSource = value;
                OnPropertyChanged();
            }
        }
        private ListCollectionView _installationDiagnosticViewSource;

        public ListCollectionView InstallationDiagnosticViewSource
        {
            get { return _installationDiagnosticViewSource; }
            set
            {
                if (Equals(_installationDiagnosticViewSource, value))
                {
                    return;
                }
                _installationDiagnosticViewSource = value;
                OnPropertyChanged();
            }
        }
        private ListCollectionView _installationGroupsViewSource;

        public ListCollectionView InstallationGroupsViewSource
        {
            get { return _installationGroupsViewSource; }
            set
            {
                if (Equals(_installationGroupsViewSource, value))
                {
                    return;
                }
                _installationGroupsViewSource = value;
                OnPropertyChanged();
            }
        }

        private AsyncObservableCollection<InstallationDiscoveredBallastViewModel>
            _installationBallastSource;

        public AsyncObservableCollection<InstallationDiscoveredBallastViewModel>
            InstallationBallastSource
        {
            get { return _installationBallastSource; }
            set
            {
                if (Equals(_installationBallastSource, value))
                {
                    return;
                }
                _installationBallastSource = value;
                OnPropertyChanged();
            }
        }

        private AsyncObservableCollection<InstallationDiagnosticSignalViewModel>
            _installationDiagnosticSource;

        public AsyncObservableCollection<InstallationDiagnosticSignalViewModel>
            InstallationDiagnosticSource
        {
            get { return _installationDiagnosticSource; }
            set
            {
                if (Equals(_installationDiagnosticSource, value))
                {
                    return;
                }
                _installationDiagnosticSource = value;
                OnPropertyChanged();
            }
        }

        private AsyncObservableCollection<InstallationGroupSignalViewModel>
            _installationGroupsSource;

        public AsyncObservableCollection<InstallationGroupSignalViewModel>
            InstallationGroupsSource
        {
            get { return _installationGroupsSource; }
            set
            {
                if (Equals(_installationGroupsSource, value))
                {
                    return;
                }
                _installationGroupsSource = value;
                OnPropertyChanged();
            }
        }

        private InstallationDiscoveredBallastViewModel _selectedBallast;

        /// <summary>
        /// Colour for the move-to-row action. It is Red when no row is selected or when the
        /// selected row is linked, since SwapRow and MoveRowWithShift refuse linked rows, and Black
        /// otherwise. It is recomputed on each read, so the SelectedBallast setter raises its
        /// change.
        /// </summary>
        public string MoveToColour
        {
            get
            {
                if (SelectedBallast == null)
                {
                    return "Red";
                }
                if (SelectedBallast.IsLinked)
                {
                    return "Red";
                }
                return "Black";
            }
        }
        public InstallationDiscoveredBallastViewModel SelectedBallast
        {
            get { return _selectedBallast; }
            // Besides its own change, this raises MoveToColour and ErrorType, because both are
            // derived from the selected row and would show stale values otherwise.
            set
            {
                if (Equals(_selectedBallast, value))
                {
                    return;
                }
                _selectedBallast = value;
                OnPropertyChanged("MoveToColour");
                OnPropertyChanged();
                OnPropertyChanged("ErrorType");
            }
        }

        /// <summary>
        /// Error text of the selected row, or an empty string when nothing is selected.
        /// ValidateAllRows raises its change after marking duplicate addresses, because only the
        /// row's own property changed.
        /// </summary>
        public string ErrorType => SelectedBallast == null ? string.Empty : SelectedBallast.ErrorType;

        private bool _isDone;

        public bool IsDone
        {
            get { return _isDone; }
            set
            {
                if (_isDone != value)
                {
                    _isDone = value;
                    OnPropertyChanged();
                }
            }
        }
        #endregion
        #region Properties for context menu status in diagnostic signal tree list

        private bool _isEnabledDiagnosticNameEdit;

        public bool IsEnabledDiagnosticNameEdit
        {
            get => _isEnabledDiagnosticNameEdit;
            set
            {
                if (_isEnabledDiagnosticNameEdit == value)
                {
                    return;
                }

                _isEnabledDiagnosticNameEdit = value;
                OnPropertyChanged();
            }
        }
        #endregion
        #region Properties from original file
        private bool _isMultieditExpanded;
        private string _ballastNumberExceed;
        /// <summary>
        /// Counts the rows whose IsChecked is true. When the multi-edit panel is expanded it also
        /// stores those rows in CheckedModules; that list is a snapshot and does not follow later
        /// checks until this method runs again. The query is evaluated once for the list and once
        /// more for the count.
        /// </summary>
        public void UpdateNumberOfSelectedModules()
        {
            if (IsMultieditExpanded)
            {
                var linq = InstallationBallastSource.Where(p => p.IsChecked == true);
                CheckedModules = linq.ToList();
                NumberOfSelectedModule = linq.Count();
            }
            else
            {
                NumberOfSelectedModule = InstallationBallastSource.Where(p => p.IsChecked == true).Count();
            }
        }

        /// <summary>
        /// Expanding the panel refreshes the count and the CheckedModules snapshot before the
        /// change is raised, so the panel opens with current values. Collapsing leaves the last
        /// snapshot in place.
        /// </summary>
        public bool IsMultieditExpanded
        {
            get
            {
                return _isMultieditExpanded;
            }
            set
            {
                if (_isMultieditExpanded != value)
                {
                    _isMultieditExpanded = value;
                    if (_isMultieditExpanded)
                    {
                        UpdateNumberOfSelectedModules();
                    }
                    OnPropertyChanged("IsMultieditExpanded");
                }
            }
        }

        public string BallastNumberExceed
        {
            get
            {
                return this._ballastNumberExceed;
            }
            set
            {
                if ((this._ballastNumberExceed != value))
                {
                    this._ballastNumberExceed = value;
                    this.OnPropertyChanged("BallastNumberExceed");
                }
            }
        }
        private int _numberOfSelectedModule = 0;

        public int NumberOfSelectedModule
        {
            get
            {
                return this._numberOfSelectedModule;
            }
            set
            {
                if ((this._numberOfSelectedModule != value))
                {
                    this._numberOfSelectedModule = value;
                    this.OnPropertyChanged("NumberOfSelectedModule");
                }
            }
        }

        private List<InstallationDiscoveredBallastViewModel> _checkedModules;
        public List<InstallationDiscoveredBallastViewModel> CheckedModules
        {
            get
            {
                return _checkedModules;
            }
            set
            {
                if ((_checkedModules != value))
                {
                    _checkedModules = value;
                    OnPropertyChanged("CheckedModules");
                }
            }
        }

        private bool _IsCheckedCollapseColumns;
        /// <summary>
        /// Drives ColumnWidth, so the setter also raises that property. The constructor sets it to
        /// true, which gives a width of 28.
        /// </summary>
        public bool IsCheckedCollapseColumns
        {
            get
            {
                return _IsCheckedCollapseColumns;
            }
            set
            {
                if (_IsCheckedCollapseColumns != value)
                {
                    _IsCheckedCollapseColumns = value;
                    OnPropertyChanged("IsCheckedCollapseColumns");
                    OnPropertyChanged("ColumnWidth");
                }
            }
        }

        private int _identifyGroupValue;
        /// <summary>
        /// The constructor sets this, GlobalValue and GlobalValueForGroup to 1, while the colour
        /// values keep their default of 0.
        /// </summary>
        public int IdentifyGroupValue
        {
            get
            {
                return _identifyGroupValue;
            }
            set
            {
                if (_identifyGroupValue != value)
                {
                    _identifyGroupValue = value;
                    OnPropertyChanged("IdentifyGroupValue");
                }
            }
        }

        private int _globalValue;
        public int GlobalValue
        {
            get
            {
                return _globalValue;
            }
            set
            {
                if (_globalValue != value)
                {
                    _globalValue = value;
                    OnPropertyChanged("GlobalValue");
                }
            }
        }

        private int _globalColourValue;
        public int GlobalColourValue
        {
            get
            {
                return _globalColourValue;
            }
            set
            {
                if (_globalColourValue != value)
                {
                    _globalColourValue = value;
                    OnPropertyChanged("GlobalColourValue");
                }
            }
        }

        private int _globalValueForGroup;
        public int GlobalValueForGroup
        {
            get
            {
                return _globalValueForGroup;
            }
            set
            {
                if (_globalValueForGroup != value)
                {
                    _globalValueForGroup = value;
                    OnPropertyChanged("GlobalValueForGroup");
                }
            }
        }

        private int _globalColourValueForGroup;
        public int GlobalColourValueForGroup
        {
            get
            {
                return _globalColourValueForGroup;
            }
            set
            {
                if (_globalColourValueForGroup != value)
                {
                    _globalColourValueForGroup = value;
                    OnPropertyChanged("GlobalColourValueForGroup");
                }
            }
        }

        /// <summary>
        /// Width of the collapsible columns: 28 when IsCheckedCollapseColumns is true, 0 otherwise.
        /// It is computed on read and raised by that property's setter.
        /// </summary>
        public int ColumnWidth
        {
            get
            {
                return IsCheckedCollapseColumns == true ? 28 : 0;
            }
        }
        private bool _isColorEnabled = false;

        /// <summary>
        /// Shows the colour columns when any row carries a type byte of 8 in any of its four slots.
        /// Example: one row with TypeByte2 = 8 makes ColorColumnsWidth 70; if no row has one, it is
        /// 0. The width only changes when this method runs, so it must be called after rows are
        /// loaded or updated.
        /// </summary>
        internal void UpdateColorColumnsColorVisualization()
        {
            _isColorEnabled = this.InstallationBallastSource.Where(p =>
                 p.TypeByte0 == 8 ||
                 p.TypeByte1 == 8 ||
                 p.TypeByte2 == 8 ||
                 p.TypeByte3 == 8).Any();
            OnPropertyChanged("ColorColumnsWidth");
        }

        public int ColorColumnsWidth
        {
            get
            {
                return this._isColorEnabled == true ? 70 : 0;
            }
        }

        private bool _isNewDiscovery;
        /// <summary>
        /// Chosen with IsNewDiscoveryWithInit to decide how UpdateTab3RecordStatus matches records
        /// while IsInDiscovery is true. Both flags are cleared when a discovery ends and when the
        /// controller disconnects.
        /// </summary>
        public bool IsNewDiscovery
        {
            get
            {
                return this._isNewDiscovery;
            }
            set
            {
                if ((this._isNewDiscovery == value))
                {
                    return;
                }
                this._isNewDiscovery = value;
                this.OnPropertyChanged("IsNewDiscovery");
            }
        }

        private bool _isNewDiscoveryWithInit;
        public bool IsNewDiscoveryWithInit
        {
            get
            {
                return this._isNewDiscoveryWithInit;
            }
            set
            {
                if ((this._isNewDiscoveryWithInit == value))
                {
                    return;
                }
                this._isNewDiscoveryWithInit = value;
                this.OnPropertyChanged("IsNewDiscoveryWithInit");
            }
        }

        private bool _isWorking;

        /// <summary>
        /// True while the manager is busy; the commands re-query whether they can run when it changes.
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
                    OnPropertyChanged("IsWorking");
                }
            }
        }

        /// <summary>
        /// True while a ballast of the grid is flashing; the rows raise its change through
        /// NotifyIsFlashingBallast.
        /// </summary>
        public bool IsFlashingBallast
        {
            get
            {
                return InstallationBallastSource != null && InstallationBallastSource.Any(b => b.IsFlashingBallast);
            }
        }

        private bool _isInDiscovery;

        /// <summary>
        /// Entering discovery hides the indeterminate progress indicator, so it and the determinate
        /// bar are not shown together. ManageProgressBar only shows the determinate bar while this
        /// is true, and SetRowData and ValidateAllRows also branch on it.
        /// </summary>
        public bool IsInDiscovery
        {
            get
            {
                return _isInDiscovery;
            }
            set
            {
                if (_isInDiscovery != value)
                {
                    _isInDiscovery = value;
                    OnPropertyChanged("IsInDiscovery");
                    if (IsInDiscovery)
                    {
                        ProgressNoStateVisibility = System.Windows.Visibility.Collapsed;
                    }
                }
            }
        }

        private bool _masterDaliIsConnected;

        public bool MasterDaliIsConnected
        {
            get
            {
                return _masterDaliIsConnected;
            }
            set
            {
                if (_masterDaliIsConnected != value)
                {
                    _masterDaliIsConnected = value;
                    OnPropertyChanged("MasterDaliIsConnected");
                }
            }
        }
        private double _colNameWidth;
        public double ColNameWidth
        {
            get
            {
                return _colNameWidth;
            }
            set
            {
                if (_colNameWidth != value)
                {
                    _colNameWidth = value;
                    OnPropertyChanged("ColNameWidth");
                }
            }
        }

        private bool _overwriteGroupValue;

        /// <summary>
        /// When true, SetRowData replaces a row's 16 group flags and their stored copies with the
        /// bits of the incoming record. The constructor sets it to true, and the end of every
        /// discovery sets it back to true.
        /// </summary>
        public bool OverwriteGroupValue
        {
            get
            {
                return _overwriteGroupValue;
            }
            set
            {
                if (_overwriteGroupValue == value)
                {
                    return;
                }
                _overwriteGroupValue = value;
                OnPropertyChanged("OverwriteGroupValue");
            }
        }

        private string _filterObjectText;
        /// <summary>
        /// Each change starts the delay timer; the row filter itself is applied later by
        /// OnInputDelayTimerTick, not here.
        /// </summary>
        public string FilterObjectText
        {
            get
            {
                return _filterObjectText;
            }
            set
            {
                if (_filterObjectText != value)
                {
                    _filterObjectText = value;
                    OnPropertyChanged("FilterObjectText");
                    _inputDelayTimer.Start();
                }
            }
        }

        private string _editedSignalName;
        public string EditedSignalName
        {
            get
            {
                return _editedSignalName;
            }
            set
            {
                if (_editedSignalName != value)
                {
                    _editedSignalName = value;
                    OnPropertyChanged("EditedSignalName");
                }
            }
        }

        /// <summary>
        /// Stops the timer first so it fires once per start. It then raises the filter text again
        /// and reassigns the view's filter, so the grid re-evaluates every row against the current
        /// text.
        /// </summary>
        private void OnInputDelayTimerTick(object sender, EventArgs e)
        {
            _inputDelayTimer.Stop();
            OnPropertyChanged("FilterObjectText");
            UpdateManageRowFilter();
        }

        private string _progressString;

        public string ProgressString
        {
            get
            {
                return _progressString;
            }
            set
            {
                if (_progressString != value)
                {
                    _progressString = value;
                    OnPropertyChanged("ProgressString");
                }
            }
        }
        private System.Windows.Visibility _progressVisibility;

        /// <summary>
        /// Showing the determinate bar hides the indeterminate indicator in the same step, so the
        /// two are never visible together through this setter.
        /// </summary>
        public System.Windows.Visibility ProgressVisibility
        {
            get
            {
                return _progressVisibility;
            }
            set
            {
                if (_progressVisibility != value)
                {
                    _progressVisibility = value;
                    if (_progressVisibility == System.Windows.Visibility.Visible)
                    {
                        ProgressNoStateVisibility = System.Windows.Visibility.Collapsed;
                    }
                    OnPropertyChanged("ProgressVisibility");
                }
            }
        }
        private System.Windows.Visibility _progressNoStateVisibility;

        public System.Windows.Visibility ProgressNoStateVisibility
        {
            get
            {
                return _progressNoStateVisibility;
            }
            set
            {
                if (_progressNoStateVisibility != value)
                {
                    _progressNoStateVisibility = value;
                    OnPropertyChanged("ProgressNoStateVisibility");
                }
            }
        }

        private int _progressValue;

        public int ProgressValue
        {
            get
            {
                return _progressValue;
            }
            set
            {
                if (_progressValue != value)
                {
                    _progressValue = value;
                    OnPropertyChanged("ProgressValue");
                }
            }
        }
        #endregion
        /// <summary>
        /// The installation is a shared singleton fetched on every access, so module lookups and
        /// saves always hit the current instance.
        /// </summary>
        private Installation CurrInstallation => Installation.GetInstance();
        #endregion

        #region Init

        /// <summary>
        /// The order matters here. The queue, the worker thread and the row collections exist
        /// before any subscription, so the first handled event finds the collections it updates.
        /// Commands are built after the collections and receive this instance, and the connection
        /// state and labels are read last.
        /// </summary>
        public UcDaliModuleType8ViewModel()
        {
            IsWindowLoaded = false;
            // Touches the shared command manager early; the result is not kept.
            CommandManager.GetInstance();
            // Falls back to the dispatcher of the constructing thread when there is no WPF
            // application object.
            _dispatcher = System.Windows.Application.Current != null ? System.Windows.Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            ProgressNoStateVisibility = System.Windows.Visibility.Collapsed;
            IdentifyGroupValue = 1;
            GlobalValue = 1;
            GlobalValueForGroup = 1;
            OverwriteGroupValue = true;

            this._inputDelayTimer = new DispatcherTimer();
            this._inputDelayTimer.Tick += OnInputDelayTimerTick;
            // The filter is applied 150 ms after the timer is started by a change to the filter
            // text.
            this._inputDelayTimer.Interval = new TimeSpan(0, 0, 0, 0, 150);

            NumExeeded = 0;
            // A fresh queue for this instance. The static field is overwritten, so events from now
            // on go only to the thread started below.
            QueueEvent = new ConcurrentQueue<IEventModel>();
            // A background thread, so it does not keep the process alive if ReleaseEventHandle is
            // never called.
            TUpdate = new Thread(CheckDequeue) { IsBackground = true };
            NotifyInConflict = new List<Tab3RecordStatusNotifyEvent>();
            AvailableModuleDaliType8 = new ObservableCollection<ModuleDali>();
            // Must be true before TUpdate.Start below; otherwise CheckDequeue would see false at
            // once and return.
            NotifyIsRunning = true;
            IsCheckedCollapseColumns = true;
            TUpdate.Start();
            InstallationBallastSource = new AsyncObservableCollection<InstallationDiscoveredBallastViewModel>();
            // Each view wraps the collection just assigned to the backing field; the ballast view
            // gets its filter later, in UpdateManageRowFilter.
            InstallationBallastViewSource = new ListCollectionView(_installationBallastSource);
            InstallationDiagnosticSource = new AsyncObservableCollection<InstallationDiagnosticSignalViewModel>();
            InstallationDiagnosticViewSource = new ListCollectionView(_installationDiagnosticSource);
            InstallationGroupsSource = new AsyncObservableCollection<InstallationGroupSignalViewModel>();
            InstallationGroupsViewSource = new ListCollectionView(_installationGroupsSource);
            _observerIdControllerConnectionStatusEventModel
                = this.EvtService.Subscribe(this.ObservedEvent, ControllerConnectionStatusEventModel.Name);
            _observerIdDali8NotifyEventEventModel
                = this.EvtService.Subscribe(this.ObservedEvent, Dali8NotifyEvent.Name);
            _observerIdDali8DiscoveryStatusNotifyEvent
                = this.EvtService.Subscribe(this.ObservedEvent, Dali8DiscoveryStatusNotifyEvent.Name);
            _observerIdTab3RecordStatusNotifyEvent
                = this.EvtService.Subscribe(this.ObservedEvent, Tab3RecordStatusNotifyEvent.Name);
            _observerIdDali8AddDotToLastRowNotifyEvent
                = this.EvtService.Subscribe(this.ObservedEvent, Dali8AddDotToLastRowNotifyEvent.Name);
            _observerIdDali8MasterConnectedStatusNotifyEvent
                = this.EvtService.Subscribe(this.ObservedEvent, Dali8MasterConnectedStatusNotifyEvent.Name);
            _observerIdDali8ExecutedMessageNotifyEvent
                = this.EvtService.Subscribe(this.ObservedEvent, Dali8ExecutedMessageNotifyEvent.Name);
            // IsInDiscovery is still false here, so this only resets the bar to 0 % and collapses
            // it.
            ManageProgressBar(ProgressBarEndDiscovery, 0, 0);
            WriteLog = new AsyncObservableCollection<string>();
            StatusLog = new AsyncObservableCollection<KeyValuePair<bool, string>>();
            Locals = new Localization();
            CheckedModules = new List<InstallationDiscoveredBallastViewModel>();
            Confirm = new ConfirmCommand(this);
            StopDiscovery = new StopDiscoveryCommand(this);
            StartDiscovery = new StartDiscoveryCommand(this);
            StartNewDiscovery = new StartNewDiscoveryCommand(this);
            ClearMasterData = new ClearMasterDataCommand(this);
            ValidateConfiguration = new ValidateConfigurationCommand(this);
            GlobalAllOff = new GlobalAllOffCommand(this);
            GlobalAllMin = new GlobalAllMinCommand(this);
            GlobalAllMax = new GlobalAllMaxCommand(this);
            GlobalAllFlashing = new GlobalAllFlashingCommand(this);
            GlobalSetValue = new GlobalSetValueCommand(this);
            GlobalSetColourValue = new GlobalSetColourValueCommand(this);
            SetModuleParameters = new SetModuleParametersCommand(this);
            RestoreModuleToFactorySettings = new RestoreModuleToFactorySettingsCommand(this);
            UpdateParameters = new UpdateParametersCommand(this);
            CheckAllRow = new CheckAllRowCommand(this);
            UnCheckAllRow = new UnCheckAllRowCommand(this);
            ClearLogs = new ClearLogsCommand(this);
            CopyLogsToClipboard = new CopyLogsToClipboardCommand(this);
            MoveRowDown = new MoveRowDownCommand(this);
            MoveRowUp = new MoveRowUpCommand(this);
            MoveToRowContextMenu = new MoveToRowCommand(this);
            WriteGroups = new WriteGroupsCommand(this);
            IdentifyGroupOff = new IdentifyGroupOffCommand(this);
            IdentifyGroupMax = new IdentifyGroupMaxCommand(this);
            IdentifyGroupMin = new IdentifyGroupMinCommand(this);
            IdentifyGroupFlash = new IdentifyGroupFlashCommand(this);
            IdentifyGroupSetValue = new IdentifyGroupSetValueCommand(this);
            IdentifyGroupSetColourValue = new IdentifyGroupSetColourValueCommand(this);
            SetModuleNetSettings = new SetModuleNetSettingsCommand(this);
            SetAddressValueToName = new SetAddressValueToNameCommand(this);
            SetTextToName = new SetTextToNameCommand(this);
            CloneMaster = new CloneMasterCommand(this);
            CheckAllGroups = new CheckAllGroupsCommand(this);
            UnCheckAllGroups = new UnCheckAllGroupsCommand(this);
            // Seeds the connection state from the communication manager; later changes arrive as
            // ControllerConnectionStatusEventModel events.
            IsControllerConnected = CurrInstallation.CommunicationManager.IsConnected;
            LocalizeComponent();
            // Builds the module list on a separate thread; UpdateData marshals the actual list
            // changes to the dispatcher.
            new Thread(UpdateData).Start();
        }

        private bool _isWindowLoaded;

        /// <summary>
        /// Gates the address command sent from the SelectedModuleDaliType8 setter: while false,
        /// selecting a module rebuilds rows but sends nothing to the controller.
        /// </summary>
        public bool IsWindowLoaded
        {
            get
            {
                return this._isWindowLoaded;
            }
            set
            {
                if ((this._isWindowLoaded == value))
                {
                    return;
                }
                this._isWindowLoaded = value;
                this.OnPropertyChanged("IsWindowLoaded");
            }
        }

        private bool _isInitingData;

        /// <summary>
        /// True while rows are being rebuilt or swapped in bulk, so bindings can tell programmatic
        /// changes from user edits. UpdateDataForSelectedModule and SwapRow set it and clear it on
        /// every path.
        /// </summary>
        public bool IsInitingData
        {
            get
            {
                return this._isInitingData;
            }
            set
            {
                if ((this._isInitingData == value))
                {
                    return;
                }
                this._isInitingData = value;
                this.OnPropertyChanged("IsInitingData");
            }
        }

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        private int _moveToValue;

        public int MoveToValue
        {
            get
            {
                return this._moveToValue;
            }
            set
            {
                if (_moveToValue != value)
                {
                    _moveToValue = value;
                    OnPropertyChanged("MoveToValue");
                }
            }
        }

        private bool _isControllerConnected;

        /// <summary>
        /// On a disconnect, the three discovery flags are cleared as well, so an interrupted
        /// discovery does not leave the screen in a discovery state.
        /// </summary>
        public bool IsControllerConnected
        {
            get
            {
                return _isControllerConnected;
            }
            set
            {
                if (_isControllerConnected != value)
                {
                    _isControllerConnected = value;
                    OnPropertyChanged("IsControllerConnected");
                    if (!_isControllerConnected)
                    {
                        IsNewDiscovery = false;
                        IsInDiscovery = false;
                        IsNewDiscoveryWithInit = false;
                    }
                }
            }
        }

        #endregion
        #region Data Manager


        /// <summary>
        /// Rebuilds the module combo list on the dispatcher. Only modules whose part number equals
        /// the literal below are listed. Each entry stores the module's UId, which
        /// SelectedModuleDaliType8 later uses as an installation key, and a label made of the name
        /// and the formatted SIN, for example "Hall (12-34-56 )". ChangeModuleNameOnCombo rebuilds
        /// that same label format.
        /// </summary>
        private void UpdateData()
        {
            if (Dispatcher != null)
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    AvailableModuleDaliType8.Clear();
                    foreach (var installationModule in CurrInstallation.AllModules.Where(p => p.PartNumber == "SB2DALIT8230"))
                    {
                        AvailableModuleDaliType8.Add(new ModuleDali { DaliId = installationModule.UId, DaliName = installationModule.Name + " (" + installationModule.FormattedSin + " )" });
                    }
                }, DispatcherPriority.Normal);

            }
        }

        /// <summary>
        /// Fills Locals. Some labels come from casting localization keys to string and others from
        /// UILabels entries through Localize; both give the text for the current language at the
        /// time this runs.
        /// </summary>
        private void LocalizeComponent()
        {
            Locals.WindowTitle = (string)FENTATIA.Localization.Keys.Windows.Dali.Type8SetupWindow.WindowTitle;
            Locals.SelectedModuleLabel = UILabels.SelectedModule.Localize();
            Locals.CmdStartNewDiscoveryWithInitLabel = UILabels.StartNewDiscoveryAndInit.Localize();
            Locals.CollapseColumnsLabel = (string)FENTATIA.Localization.Keys.Windows
                .Dali.Type8SetupWindow.Panels.BallastSignalsPanel.Actions.Columns.Collapse;
            Locals.ExpandColumnsLabel = (string)FENTATIA.Localization.Keys.Windows
                .Dali.Type8SetupWindow.Panels.BallastSignalsPanel.Actions.Columns.Expand;
            Locals.CheckAllRowLabel = (string)FENTATIA.Localization.Keys.Windows
                .Dali.Type8SetupWindow.Panels.BallastSignalsPanel.Actions.Rows.SelectAll;
            Locals.UnCheckAllRowLabel = (string)FENTATIA.Localization.Keys.Windows
                .Dali.Type8SetupWindow.Panels.BallastSignalsPanel.Actions.Rows.UnselectAll;
            Locals.WriteGroupsLabel = (string)FENTATIA.Localization.Keys.Windows
                .Dali.Type8SetupWindow.Menu.ModuleSettings.Actions.WriteGroups;
            Locals.NameColumnLabel = (string)FENTATIA.Localization.Keys.Application.CommonEntries.Name;
            Locals.IndexColumnLabel = UILabels.Index.Localize();
            Locals.ErrorColumnLabel = UILabels.Error.Localize();
            Locals.PhisicalMinLevelColumnLabel = UILabels.PhisicalMinLevel.Localize();
            Locals.MinLevelColumnLabel = UILabels.MinLevel.Localize();
            Locals.MaxLevelColumnLabel = UILabels.MaxLevel.Localize();
            Locals.PowerOnLevelColumnLabel = UILabels.PowerOnLevel.Localize();
            Locals.SystemFailureColumnLabel = UILabels.SystemFailure.Localize();
            Locals.FadeTimeColumnLabel = UILabels.FadeTime.Localize();
            Locals.FadeRateColumnLabel = UILabels.FadeRate.Localize();
            Locals.TcPhysicalMinColumnLabel = UILabels.TcPhysicalMin.Localize();
            Locals.TcPhysicalMaxColumnLabel = UILabels.TcPhysicalMax.Localize();
            Locals.TcMinColumnLabel = UILabels.TcMin.Localize();
            Locals.TcMaxColumnLabel = UILabels.TcMax.Localize();
            Locals.TcPowerOnLevelColumnLabel = UILabels.TcPowerOnLevel.Localize();
            Locals.TcSystemFailureLevelColumnLabel = UILabels.TcSystemFailureLevel.Localize();
            Locals.IdentifyLabel = UILabels.Identify.Localize();
            Locals.ActionLabel = UILabels.Act.Localize();
            Locals.MoveToRowLabel = UILabels.MoveToRow.Localize();
        }
        #endregion
        #region Utility Methods
        /// <summary>
        /// Tears the screen down in a fixed order. Communication data is destroyed only if
        /// connected with a module selected. The rows are saved before the collections are cleared,
        /// because SaveModuleData reads them. Pending events are drained, the worker loop is
        /// stopped, the subscriptions are removed and the commands are deregistered.
        /// </summary>
        public void ReleaseEventHandle()
        {
            if (IsControllerConnected && CurrentSelectedModule != null)
            {
                CommandManager.GetInstance().DestroyComunicationData();
            }
            SaveModuleData();
            IEventModel evt;
            // Throws away queued events, so none is handled after the rows below are cleared.
            while (QueueEvent.TryDequeue(out evt)) { }
            InstallationBallastSource.Clear();
            InstallationDiagnosticSource.Clear();
            // Stops the dequeue loop. The thread leaves the inner sleep loop at its next poll.
            NotifyIsRunning = false;
            CheckedModules.Clear();
            EvtService.UnSubscribe(_observerIdControllerConnectionStatusEventModel);
            EvtService.UnSubscribe(_observerIdDali8NotifyEventEventModel);
            EvtService.UnSubscribe(_observerIdDali8DiscoveryStatusNotifyEvent);
            EvtService.UnSubscribe(_observerIdTab3RecordStatusNotifyEvent);
            EvtService.UnSubscribe(_observerIdDali8AddDotToLastRowNotifyEvent);
            EvtService.UnSubscribe(_observerIdDali8MasterConnectedStatusNotifyEvent);
            EvtService.UnSubscribe(_observerIdDali8ExecutedMessageNotifyEvent);
            Confirm.DeregisterEvents();
            StopDiscovery.DeregisterEvents();
            StartDiscovery.DeregisterEvents();
            StartNewDiscovery.DeregisterEvents();
            GlobalAllOff.DeregisterEvents();
            GlobalAllMin.DeregisterEvents();
            GlobalAllMax.DeregisterEvents();
            GlobalSetValue.DeregisterEvents();
            IdentifyGroupSetValue.DeregisterEvents();
            SetModuleParameters.DeregisterEvents();
            RestoreModuleToFactorySettings.DeregisterEvents();
            UpdateParameters.DeregisterEvents();
            CheckAllRow.DeregisterEvents();
            UnCheckAllRow.DeregisterEvents();
            ClearLogs.DeregisterEvents();
            CopyLogsToClipboard.DeregisterEvents();
            MoveRowDown.DeregisterEvents();
            MoveRowUp.DeregisterEvents();
            GlobalAllFlashing.DeregisterEvents();
            ClearMasterData.DeregisterEvents();
            ValidateConfiguration.DeregisterEvents();
            GlobalSetColourValue.DeregisterEvents();
            MoveToRowContextMenu.DeregisterEvents();
            WriteGroups.DeregisterEvents();
            IdentifyGroupOff.DeregisterEvents();
            IdentifyGroupMax.DeregisterEvents();
            IdentifyGroupFlash.DeregisterEvents();
            IdentifyGroupSetColourValue.DeregisterEvents();
            SetModuleNetSettings.DeregisterEvents();
            SetAddressValueToName.DeregisterEvents();
            SetTextToName.DeregisterEvents();
            CloneMaster.DeregisterEvents();
        }
        /// <summary>
        /// Runs on the background thread TUpdate. It polls the shared queue every 100 ms and
        /// handles events one at a time, in arrival order. The loop ends when NotifyIsRunning is
        /// cleared, which is also checked between empty polls. Each thread polls only the queue
        /// that existed when it started.
        /// </summary>
        private void CheckDequeue()
        {
            var queue = QueueEvent;
            while (this.NotifyIsRunning)
            {
                IEventModel arg;
                while (!queue.TryDequeue(out arg))
                {
                    if (!this.NotifyIsRunning)
                    {
                        return;
                    }
                    Thread.Sleep(100);
                }
                // Handlers run on this worker thread, not on the UI thread. A handler that throws
                // ends the loop, and no later events are processed.
                ExecuteEvent(arg);
            }
        }

        /// <summary>
        /// Called by the event service for every subscribed event. It only queues the event, so the
        /// publisher's thread never runs the row-update handlers.
        /// </summary>
        private void ObservedEvent(IEventArgs ea)
        {
            QueueEvent.Enqueue(ea.Event);
        }

        /// <summary>
        /// Routes the event by its runtime type to exactly one Update method; the first matching
        /// check wins, and events of any other type are dropped silently.
        /// </summary>
        private void ExecuteEvent(IEventModel arg)
        {
            if (arg is ControllerConnectionStatusEventModel)
            {
                UpdateControllerStatus(arg as ControllerConnectionStatusEventModel);
                return;
            }
            if (arg is Dali8NotifyEvent)
            {
                UpdateDali8NotifyEvent(arg as Dali8NotifyEvent);
                return;
            }
            if (arg is Dali8DiscoveryStatusNotifyEvent)
            {
                UpdateDali8DiscoveryStatus(arg as Dali8DiscoveryStatusNotifyEvent);
                return;
            }
            if (arg is Tab3RecordStatusNotifyEvent)
            {
                UpdateTab3RecordStatus(arg as Tab3RecordStatusNotifyEvent);
                return;
            }
            if (arg is Dali8AddDotToLastRowNotifyEvent)
            {
                UpdateDali8AddDotToLastRowNotifyEvent(arg as Dali8AddDotToLastRowNotifyEvent);
                return;
            }
            if (arg is Dali8MasterConnectedStatusNotifyEvent)
            {
                UpdateDali8MasterConnectedStatusNotifyEvent(arg as Dali8MasterConnectedStatusNotifyEvent);
                return;
            }
            if (arg is Dali8ExecutedMessageNotifyEvent)
            {
                UpdateDali8ExecutedMessageNotifyEvent(arg as Dali8ExecutedMessageNotifyEvent);
                return;
            }
        }

        #endregion

        #region Class Members

        private string _discoveryStatus;
        /// <summary>
        /// Human-readable discovery summary; UpdateDali8DiscoveryStatus sets the running counters,
        /// and the end of a discovery replaces them with a short total.
        /// </summary>
        public string DiscoveryStatus
        {
            get
            {
                return _discoveryStatus;
            }
            set
            {
                if (_discoveryStatus != value)
                {
                    _discoveryStatus = value;
                    OnPropertyChanged("DiscoveryStatus");
                }
            }
        }

        public AsyncObservableCollection<KeyValuePair<bool, string>> StatusLog
        {
            get
            {
                return _statusLog;
            }
            set
            {
                if ((_statusLog != value))
                {
                    _statusLog = value;
                    this.OnPropertyChanged("StatusLog");
                }
            }
        }

        private ObservableCollection<ModuleDali> _availableModuleDaliType8;

        public ObservableCollection<ModuleDali> AvailableModuleDaliType8
        {
            get
            {
                return _availableModuleDaliType8;
            }
            set
            {
                if ((_availableModuleDaliType8 != value))
                {
                    _availableModuleDaliType8 = value;
                    this.OnPropertyChanged("AvailableModuleDaliType8");
                }
            }
        }

        private int _selectedModuleDaliType8;
        private AsyncObservableCollection<KeyValuePair<bool, string>> _statusLog;
        private AsyncObservableCollection<string> _writeLog;

        /// <summary>
        /// Switching modules works like this. If a module was already selected (stored id not 0),
        /// its communication data is destroyed and its rows saved. The new id is stored and the
        /// rows are rebuilt. Only when a module resolved, the controller is connected and the
        /// window is loaded is the address command sent with SIN high, medium and low plus the
        /// network address.
        /// </summary>
        public int SelectedModuleDaliType8
        {
            get
            {
                return this._selectedModuleDaliType8;
            }
            set
            {
                if ((_selectedModuleDaliType8 != value))
                {
                    if (_selectedModuleDaliType8 != 0)
                    {
                        if (CurrentSelectedModule != null)
                        {
                            CommandManager.GetInstance().DestroyComunicationData();
                        }
                        SaveModuleData();
                    }
                    _selectedModuleDaliType8 = value;
                    this.OnPropertyChanged("SelectedModuleDaliType8");
                    UpdateDataForSelectedModule();
                    if (_currentSelectedModule != null && this.IsControllerConnected == true && this.IsWindowLoaded == true)
                    {
                        CommandManager.GetInstance().SetDaliModuleAddressCommand(_currentSelectedModule.SinHigh,
                            _currentSelectedModule.SinMed,
                            _currentSelectedModule.SinLow,
                            _currentSelectedModule.GetNetwork().NetworkAddress, "", false);
                    }
                }
            }
        }

        /// <summary>
        /// Reads and writes the name of the current module. With no module selected it reads as
        /// empty and writes are ignored without a change notification.
        /// </summary>
        public string ModuleName
        {
            get
            {
                if (CurrentSelectedModule != null)
                {
                    return CurrentSelectedModule.Name;
                }
                return string.Empty;
            }
            set
            {
                if (string.Equals(ModuleName, value, StringComparison.Ordinal))
                {
                    return;
                }
                if (this.CurrentSelectedModule != null)
                {
                    if (this.CurrentSelectedModule.Name != value)
                    {
                        this.CurrentSelectedModule.Name = value;
                        this.OnPropertyChanged("ModuleName");
                    }
                }
            }
        }

        private byte _sinA;

        /// <summary>
        /// Each SIN byte writes through to the module (SinA to SinHigh, SinB to SinMed, SinC to
        /// SinLow) and refreshes the combo label. When CurrentSelectedModule copies the bytes in,
        /// the same values are written back to the module.
        /// </summary>
        public byte SinA
        {
            get
            {
                return this._sinA;
            }
            set
            {
                if (_sinA != value)
                {
                    this._sinA = value;
                    this.OnPropertyChanged("SinA");
                    if (this.CurrentSelectedModule != null)
                    {
                        this.CurrentSelectedModule.SinHigh = this._sinA;
                        this.ChangeModuleNameOnCombo();
                    }
                }
            }
        }

        private byte _sinB;

        public byte SinB
        {
            get
            {
                return this._sinB;
            }
            set
            {
                if (this._sinB != value)
                {
                    this._sinB = value;
                    this.OnPropertyChanged("SinB");
                    if (this.CurrentSelectedModule != null)
                    {
                        this.CurrentSelectedModule.SinMed = this._sinB;
                        this.ChangeModuleNameOnCombo();
                    }
                }
            }
        }

        private byte _sinC;

        public byte SinC
        {
            get
            {
                return this._sinC;
            }
            set
            {
                if (this._sinC != value)
                {
                    this._sinC = value;
                    this.OnPropertyChanged("SinC");
                    if (this.CurrentSelectedModule != null)
                    {
                        this.CurrentSelectedModule.SinLow = this._sinC;
                        this.ChangeModuleNameOnCombo();
                    }
                }
            }
        }

        /// <summary>
        /// Built fresh on every read: keys are configured network names for the module's network
        /// family, and values are their localized labels. It is empty when no module is selected,
        /// and CurrentSelectedModule raises its change when the module switches.
        /// </summary>
        public IDictionary<string, string> AvailableNetworks
        {
            get
            {
                if (this.CurrentSelectedModule == null)
                {
                    return new Dictionary<string, string>();
                }

                IEnumerable<string> configuredNetworks = this.CurrInstallation.NetRepos.GetAllConfiguredNetwork(CurrentSelectedModule.NetFamily); ;
                IDictionary<string, string> networkCollection = new Dictionary<string, string>();
                foreach (string objNet in configuredNetworks)
                {
                    this.CurrInstallation.NetRepos.GetNetwork(objNet);
                    networkCollection.Add(key: objNet, value: objNet.LocalizeNetwork());
                }
                return networkCollection;
            }
        }

        private string _selectedNetwork;

        /// <summary>
        /// When a module is selected, choosing a network moves the module into it. The module is
        /// removed from its current network and added to the one named here, unless the name equals
        /// its current network's SubMaster.OwnedNetwork. A module that has no network is added
        /// directly.
        /// </summary>
        public string SelectedNetwork
        {
            get
            {
                return this._selectedNetwork;
            }
            set
            {
                if (this._selectedNetwork != value)
                {
                    this._selectedNetwork = value;
                    this.OnPropertyChanged("SelectedNetwork");
                    if (this.CurrentSelectedModule != null)
                    {
                        var selectedNetwork = this.CurrentSelectedModule.GetNetwork();
                        if (selectedNetwork == null || this._selectedNetwork != selectedNetwork.SubMaster.OwnedNetwork)
                        {
                            selectedNetwork?.RemoveModule(this.CurrentSelectedModule);
                            this.CurrInstallation.NetRepos.GetNetwork(this._selectedNetwork).AddModule(this.CurrentSelectedModule);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the combo entry whose DaliId matches the current module's UId, so edits to the
        /// name or SIN bytes show in the list at once. Nothing changes if there is no module or no
        /// matching entry.
        /// </summary>
        private void ChangeModuleNameOnCombo()
        {
            if (this.CurrentSelectedModule != null)
            {
                ModuleDali module = AvailableModuleDaliType8.Where(p => p.DaliId == CurrentSelectedModule.UId).FirstOrDefault();
                if (module != null)
                {
                    module.DaliName = CurrentSelectedModule.Name + " (" + CurrentSelectedModule.FormattedSin + " )";
                }
            }
        }

        private IModule _currentSelectedModule;

        /// <summary>
        /// Assigned only by UpdateDataForSelectedModule, after it has checked the module is not
        /// null. The setter copies the SIN bytes into SinA, SinB and SinC, announces the network
        /// list and selects the module's current network by name.
        /// </summary>
        public IModule CurrentSelectedModule
        {
            get
            {
                return this._currentSelectedModule;
            }
            private set
            {
                if ((this._currentSelectedModule != value))
                {
                    this._currentSelectedModule = value;
                    this.OnPropertyChanged("ModuleName");
                    this.OnPropertyChanged("CurrentSelectedModule");
                    this.SinA = this._currentSelectedModule.SinHigh;
                    this.SinB = this._currentSelectedModule.SinMed;
                    this.SinC = this._currentSelectedModule.SinLow;
                    this.OnPropertyChanged("AvailableNetworks");
                    this.SelectedNetwork = this._currentSelectedModule.GetNetwork().Name;
                }
            }
        }

        /// <summary>
        /// Writes every ballast row back to its installation signal and dimmer options, then copies
        /// diagnostic and group row names to their signals, and finally stores the module. Rows
        /// whose InstallationId does not resolve to a signal, or whose signal has no dimmer
        /// options, are skipped. The wait cursor is shown for the duration.
        /// </summary>
        private void SaveModuleData()
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            foreach (InstallationDiscoveredBallastViewModel discoveredBallastViewModel in InstallationBallastSource)
            {
                ISignal ballast = CurrInstallation[discoveredBallastViewModel.InstallationId] as ISignal;
                if (ballast != null)
                {
                    ballast.Name = discoveredBallastViewModel.Name;
                    OptionDimmerDaliTypeEightModule dimmer = DimmerDaliType8Helper.GetInstance().GetDimmerProperty(ballast);
                    if (dimmer != null)
                    {
                        dimmer.DiscoveryItemStatus = discoveredBallastViewModel.DiscoveryItemStatus;
                        dimmer.ErrorCounter = discoveredBallastViewModel.ErrorCounter;
                        dimmer.FadeRate = discoveredBallastViewModel.FadeRate;
                        dimmer.FadeTime = discoveredBallastViewModel.FadeTime;
                        dimmer.Group1 = discoveredBallastViewModel.Group1;
                        dimmer.Group2 = discoveredBallastViewModel.Group2;
                        dimmer.Group3 = discoveredBallastViewModel.Group3;
                        dimmer.Group4 = discoveredBallastViewModel.Group4;
                        dimmer.Group5 = discoveredBallastViewModel.Group5;
                        dimmer.Group6 = discoveredBallastViewModel.Group6;
                        dimmer.Group7 = discoveredBallastViewModel.Group7;
                        dimmer.Group8 = discoveredBallastViewModel.Group8;
                        dimmer.Group9 = discoveredBallastViewModel.Group9;
                        dimmer.Group10 = discoveredBallastViewModel.Group10;
                        dimmer.Group11 = discoveredBallastViewModel.Group11;
                        dimmer.Group12 = discoveredBallastViewModel.Group12;
                        dimmer.Group13 = discoveredBallastViewModel.Group13;
                        dimmer.Group14 = discoveredBallastViewModel.Group14;
                        dimmer.Group15 = discoveredBallastViewModel.Group15;
                        dimmer.Group16 = discoveredBallastViewModel.Group16;
                        dimmer.MaxLevel = discoveredBallastViewModel.MaxLevel;
                        dimmer.MinLevel = discoveredBallastViewModel.MinLevel;
                        dimmer.NewSA = discoveredBallastViewModel.NewSA;
                        dimmer.OldSA = discoveredBallastViewModel.OldSA;
                        dimmer.PhysicalMinLevel = discoveredBallastViewModel.PhysicalMinLevel;
                        dimmer.PowerOnLevel = discoveredBallastViewModel.PowerOnLevel;
                        dimmer.Rdn0 = discoveredBallastViewModel.Rdn0;
                        dimmer.Rdn1 = discoveredBallastViewModel.Rdn1;
                        dimmer.Rdn2 = discoveredBallastViewModel.Rdn2;
                        dimmer.SignalConfiguredStatus = discoveredBallastViewModel.SignalConfiguredStatus;
                        dimmer.SystemFailureLevel = discoveredBallastViewModel.SystemFailureLevel;
                        dimmer.TcMax = discoveredBallastViewModel.TcMax;
                        dimmer.TcMin = discoveredBallastViewModel.TcMin;
                        dimmer.TcPhysicalMax = discoveredBallastViewModel.TcPhysicalMax;
                        dimmer.TcPhysicalMin = discoveredBallastViewModel.TcPhysicalMin;
                        dimmer.TcPowerOnLevel = discoveredBallastViewModel.TcPowerOnLevel;
                        dimmer.TcSystemFailureLevel = discoveredBallastViewModel.TcSystemFailureLevel;
                        dimmer.TypeByte0 = discoveredBallastViewModel.TypeByte0;
                        dimmer.TypeByte1 = discoveredBallastViewModel.TypeByte1;
                        dimmer.TypeByte2 = discoveredBallastViewModel.TypeByte2;
                        dimmer.TypeByte3 = discoveredBallastViewModel.TypeByte3;
                        dimmer.BallastIndex = discoveredBallastViewModel.Index;
                        dimmer.IsLinked = discoveredBallastViewModel.IsLinked;
                        ISignal diagSignal = DimmerDaliType8Helper.GetInstance().GetDimmerDiagnosticSignal(ballast);
                        if (diagSignal != null)
                        {
                            // A ballast with an address below 255 gets its diagnostic signal
                            // shown; an unused address (255) hides it. Example: NewSA 12 shows it,
                            // and NewSA 255 after a failed match hides it.
                            if (dimmer.NewSA < 255)
                            {
                                CurrInstallation.ShowSignal(diagSignal);
                            }
                            else
                            {
                                CurrInstallation.HideSignal(diagSignal);
                            }
                        }
                    }
                }
            }
            foreach (InstallationDiagnosticSignalViewModel diagnosticSignalViewModel in InstallationDiagnosticSource)
            {
                ISignal diag = CurrInstallation[diagnosticSignalViewModel.InstallationId] as ISignal;
                if (diag != null)
                {
                    diag.Name = diagnosticSignalViewModel.Name;
                }
            }
            foreach (InstallationGroupSignalViewModel groupSignalViewModel in InstallationGroupsSource)
            {
                ISignal groupSignal = CurrInstallation[groupSignalViewModel.InstallationId] as ISignal;
                if (groupSignal != null)
                {
                    groupSignal.Name = groupSignalViewModel.Name;
                }
            }
            if (CurrentSelectedModule != null)
            {
                // Stores the module once, after all its signals have been updated.
                CurrInstallation.Update(CurrentSelectedModule);
            }
            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Clears the log and all three collections, then loads rows from the module found under
        /// the selected id. If no module is found, it resets the busy flags and returns, leaving
        /// the grid empty. Otherwise it adds one row per Type 8 output signal, two fixed overflow
        /// rows, the diagnostic rows and the group rows. It then selects the first row, validates
        /// and filters. IgnoreOfflineSaEdit and IsInitingData stay true while this runs.
        /// </summary>
        private void UpdateDataForSelectedModule()
        {
            IgnoreOfflineSaEdit = true;
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            IsInitingData = true;
            int rowNumber = 0;
            StatusLog.Clear();
            InstallationBallastSource.Clear();
            InstallationDiagnosticSource.Clear();
            InstallationGroupsSource.Clear();
            IModule module = CurrInstallation[SelectedModuleDaliType8] as IModule;
            if (module == null)
            {
                IgnoreOfflineSaEdit = false;
                System.Windows.Input.Mouse.OverrideCursor = null;
                IsInitingData = false;
                return;
            }
            CurrentSelectedModule = module;
            ModuleName = module.Name;
            if (CurrentSelectedModule != null)
            {
                // Starts the remote address task for the module before rows are loaded; see
                // SetupModuleAddress.
                SetupModuleAddress(CurrentSelectedModule);
            }
            foreach (ISignal ballast in module.ProvidedSignals[SignalDirections.Output].Where(p => p.CurrentWorkMode == SignalModalities.Out_Real_DimmerDaliType8))
            {
                OptionDimmerDaliTypeEightModule dimmer = DimmerDaliType8Helper.GetInstance().GetDimmerProperty(ballast);
                if (dimmer != null)
                {
                    // RowNumber counts every Type 8 output signal, including ones without dimmer
                    // options that produce no row. Example: if the second signal has no options,
                    // the third signal's row gets RowNumber 2 while sitting at position 1 in the
                    // collection.
                    var ballastRow = new InstallationDiscoveredBallastViewModel(this);
                    ballastRow.InstallationId = ballast.UId;
                    ballastRow.RowNumber = rowNumber;
                    ballastRow.Name = ballast.Name;
                    ballastRow.DefaultName = ballast.GetDefaultName;
                    ballastRow.DiscoveryItemStatus = dimmer.DiscoveryItemStatus;
                    ballastRow.ErrorCounter = dimmer.ErrorCounter;
                    ballastRow.FadeRate = dimmer.FadeRate;
                    ballastRow.FadeTime = dimmer.FadeTime;
                    // The editable group flag and its Db copy both start from the stored value, so
                    // a freshly loaded row shows no group edits.
                    ballastRow.Group1Db = ballastRow.Group1 = dimmer.Group1;
                    ballastRow.Group2Db = ballastRow.Group2 = dimmer.Group2;
                    ballastRow.Group3Db = ballastRow.Group3 = dimmer.Group3;
                    ballastRow.Group4Db = ballastRow.Group4 = dimmer.Group4;
                    ballastRow.Group5Db = ballastRow.Group5 = dimmer.Group5;
                    ballastRow.Group6Db = ballastRow.Group6 = dimmer.Group6;
                    ballastRow.Group7Db = ballastRow.Group7 = dimmer.Group7;
                    ballastRow.Group8Db = ballastRow.Group8 = dimmer.Group8;
                    ballastRow.Group9Db = ballastRow.Group9 = dimmer.Group9;
                    ballastRow.Group10Db = ballastRow.Group10 = dimmer.Group10;
                    ballastRow.Group11Db = ballastRow.Group11 = dimmer.Group11;
                    ballastRow.Group12Db = ballastRow.Group12 = dimmer.Group12;
                    ballastRow.Group13Db = ballastRow.Group13 = dimmer.Group13;
                    ballastRow.Group14Db = ballastRow.Group14 = dimmer.Group14;
                    ballastRow.Group15Db = ballastRow.Group15 = dimmer.Group15;
                    ballastRow.Group16Db = ballastRow.Group16 = dimmer.Group16;
                    ballastRow.IsLinked = dimmer.IsLinked;
                    ballastRow.MaxLevel = dimmer.MaxLevel;
                    ballastRow.MinLevel = dimmer.MinLevel;
                    ballastRow.NewSA = dimmer.NewSA;
                    ballastRow.OldSA = dimmer.OldSA;
                    // InstallationSa starts equal to the stored NewSA; discovery matching and
                    // duplicate checks compare against it.
                    ballastRow.InstallationSa = dimmer.NewSA;
                    ballastRow.PhysicalMinLevel = dimmer.PhysicalMinLevel;
                    ballastRow.PowerOnLevel = dimmer.PowerOnLevel;
                    ballastRow.SetupRdn(dimmer.Rdn0, dimmer.Rdn1, dimmer.Rdn2);
                    ballastRow.SignalConfiguredStatus = dimmer.SignalConfiguredStatus;
                    ballastRow.SystemFailureLevel = dimmer.SystemFailureLevel;
                    ballastRow.TcMax = dimmer.TcMax;
                    ballastRow.TcMin = dimmer.TcMin;
                    ballastRow.TcPhysicalMax = dimmer.TcPhysicalMax;
                    ballastRow.TcPhysicalMin = dimmer.TcPhysicalMin;
                    ballastRow.TcPowerOnLevel = dimmer.TcPowerOnLevel;
                    ballastRow.TcSystemFailureLevel = dimmer.TcSystemFailureLevel;
                    ballastRow.TypeByte0 = dimmer.TypeByte0;
                    ballastRow.TypeByte1 = dimmer.TypeByte1;
                    ballastRow.TypeByte2 = dimmer.TypeByte2;
                    ballastRow.TypeByte3 = dimmer.TypeByte3;
                    ballastRow.Index = dimmer.BallastIndex;
                    // Status is checked after every field is set, so it reflects the complete row.
                    ballastRow.CheckBallastStatus();
                    ballastRow.SetModuleInizialized();
                    InstallationBallastSource.Add(ballastRow);
                }
                rowNumber++;
            }

            // Two fixed overflow rows with Index and RowNumber 64 and 65 are always appended, with
            // no address and an error state. FilterRows keeps them hidden until
            // ManageExceedBallast raises NumExeeded to 1 or 2, and ManageExceedBallast fills them
            // from the records with those indices.
            var firstExceededRow = new InstallationDiscoveredBallastViewModel(this);
            firstExceededRow.Name = firstExceededRow.DefaultName = UILabels.BallastNumberExceed.Localize() + " " + 64;
            firstExceededRow.RowNumber = 64;
            firstExceededRow.Index = 64;
            firstExceededRow.NewSA = SaAddressNotUsed;
            firstExceededRow.OldSA = SaAddressNotUsed;
            firstExceededRow.SetBallastError();
            firstExceededRow.SetModuleInizialized();
            InstallationBallastSource.Add(firstExceededRow);

            var secondExceededRow = new InstallationDiscoveredBallastViewModel(this);
            secondExceededRow.Name = secondExceededRow.DefaultName = UILabels.BallastNumberExceed.Localize() + " " + 65;
            secondExceededRow.RowNumber = 65;
            secondExceededRow.Index = 65;
            secondExceededRow.NewSA = SaAddressNotUsed;
            secondExceededRow.OldSA = SaAddressNotUsed;
            secondExceededRow.SetBallastError();
            secondExceededRow.SetModuleInizialized();
            InstallationBallastSource.Add(secondExceededRow);

            foreach (ISignal diagnosticSignal in module.ProvidedSignals[SignalDirections.Diagnostic])
            {
                var diagnosticRow = new InstallationDiagnosticSignalViewModel(this);
                diagnosticRow.InstallationId = diagnosticSignal.UId;
                diagnosticRow.ImagePath = ImageLoaderHelper.GetImageFileInfo(diagnosticSignal);
                diagnosticRow.Name = diagnosticSignal.Name;
                diagnosticRow.IsVisible = diagnosticSignal.Visibility == Visibilities.Visible;
                diagnosticRow.DefaultName = diagnosticSignal.GetDefaultName;
                InstallationDiagnosticSource.Add(diagnosticRow);
            }

            // Group and master signals are numbered from 1 in the order the module provides them.
            int groupIndex = 1;
            foreach (ISignal groupSignal in module.ProvidedSignals[SignalDirections.Output].Where(p => p.CurrentWorkMode == SignalModalities.Out_Real_DimmerDaliGroup || p.CurrentWorkMode == SignalModalities.Out_Real_DimmerDaliMaster))
            {
                var groupRow = new InstallationGroupSignalViewModel(this);
                groupRow.InstallationId = groupSignal.UId;
                groupRow.GroupIndex = groupIndex;
                groupRow.ImagePath = ImageLoaderHelper.GetImageFileInfo(groupSignal);
                groupRow.Name = groupSignal.Name;
                groupRow.DefaultName = groupSignal.GetDefaultName;
                InstallationGroupsSource.Add(groupRow);
                groupIndex++;
            }
            // The first row is selected; when the module has no Type 8 ballasts, that is the
            // overflow row with Index 64.
            if (InstallationBallastSource.Any())
            {
                SelectedBallast = InstallationBallastSource[0];
            }
            // Runs outside discovery in the usual case, so duplicates are detected by NewSA among
            // rows that have an address.
            ValidateAllRows(false);
            UpdateManageRowFilter();
            IgnoreOfflineSaEdit = false;
            System.Windows.Input.Mouse.OverrideCursor = null;
            IsInitingData = false;
        }

        /// <summary>
        /// Prepares communication data and starts the remote task that addresses this module. It
        /// passes the SIN bytes in low, medium, high order, then the network address converted to a
        /// byte, the module's own address byte and its UId.
        /// </summary>
        private void SetupModuleAddress(IModule currentSelectedModule)
        {
            CommandManager.GetInstance().InitComunicationData();
            BaseTaskParameters taskParameter = TaskParameterFactory.SetupModuleAddress(currentSelectedModule.SinLow, currentSelectedModule.SinMed, currentSelectedModule.SinHigh, Convert.ToByte(currentSelectedModule.GetNetwork().NetworkAddress), currentSelectedModule.AddressAsByte(), currentSelectedModule.UId);
            TasksHolder.Instance.RemoteSmart.Start(taskParameter);
        }

        /// <summary>
        /// Keeps the CheckDequeue loop running. It is set true before the thread starts and cleared
        /// by ReleaseEventHandle.
        /// </summary>
        private bool NotifyIsRunning
        {
            get
            {
                return _notifyIsRunning;
            }
            set
            {
                if (_notifyIsRunning == value)
                {
                    return;
                }
                _notifyIsRunning = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Command objects receive this view model in the constructor. A command that registers
        /// events needs a matching DeregisterEvents call in ReleaseEventHandle.
        /// </summary>
        public ConfirmCommand Confirm
        {
            get { return _confirm; }
            set
            {
                if (Equals(_confirm, value))
                {
                    return;
                }
                _confirm = value;
                OnPropertyChanged("Confirm");
            }
        }

        public StopDiscoveryCommand StopDiscovery
        {
            get { return _stopDiscovery; }
            set
            {
                if (Equals(_stopDiscovery, value))
                {
                    return;
                }
                _stopDiscovery = value;
                OnPropertyChanged("StopDiscovery");
            }
        }

        public StartDiscoveryCommand StartDiscovery
        {
            get { return _startDiscovery; }
            set
            {
                if (Equals(_startDiscovery, value))
                {
                    return;
                }
                _startDiscovery = value;
                OnPropertyChanged("StartDiscovery");
            }
        }

        public StartNewDiscoveryCommand StartNewDiscovery
        {
            get { return _startNewDiscovery; }
            set
            {
                if (Equals(_startNewDiscovery, value))
                {
                    return;
                }
                _startNewDiscovery = value;
                OnPropertyChanged("StartNewDiscovery");
            }
        }

        public ClearMasterDataCommand ClearMasterData
        {
            get { return _clearMasterData; }
            set
            {
                if (Equals(_clearMasterData, value))
                {
                    return;
                }
                _clearMasterData = value;
                OnPropertyChanged("ClearMasterData");
            }
        }

        public ValidateConfigurationCommand ValidateConfiguration
        {
            get { return _validateConfiguration; }
            set
            {
                if (Equals(_validateConfiguration, value))
                {
                    return;
                }
                _validateConfiguration = value;
                OnPropertyChanged("ValidateConfiguration");
            }
        }

        public GlobalAllOffCommand GlobalAllOff
        {
            get { return _globalAllOff; }
            set
            {
                if (Equals(_globalAllOff, value))
                {
                    return;
                }
                _globalAllOff = value;
                OnPropertyChanged("GlobalAllOff");
            }
        }

        public GlobalAllMinCommand GlobalAllMin
        {
            get { return _globalAllMin; }
            set
            {
                if (Equals(_globalAllMin, value))
                {
                    return;
                }
                _globalAllMin = value;
                OnPropertyChanged("GlobalAllMin");
            }
        }

        public GlobalAllMaxCommand GlobalAllMax
        {
            get { return _globalAllMax; }
            set
            {
                if (Equals(_globalAllMax, value))
                {
                    return;
                }
                _globalAllMax = value;
                OnPropertyChanged("GlobalAllMax");
            }
        }

        public GlobalAllFlashingCommand GlobalAllFlashing
        {
            get { return _globalAllFlashing; }
            set
            {
                if (Equals(_globalAllFlashing, value))
                {
                    return;
                }
                _globalAllFlashing = value;
                OnPropertyChanged("GlobalAllFlashing");
            }
        }

        public GlobalSetColourValueCommand GlobalSetColourValue
        {
            get { return _globalSetColourValue; }
            set
            {
                if (Equals(_globalSetColourValue, value))
                {
                    return;
                }
                _globalSetColourValue = value;
                OnPropertyChanged("GlobalSetColourValue");
            }
        }
        #endregion

        #region Ballast Commands

        public SetModuleParametersCommand SetModuleParameters
        {
            get { return _setModuleParameters; }
            set
            {
                if (Equals(_setModuleParameters, value))
                {
                    return;
                }
                _setModuleParameters = value;
                OnPropertyChanged("SetModuleParameters");
            }
        }

        public RestoreModuleToFactorySettingsCommand RestoreModuleToFactorySettings
        {
            get { return _restoreModuleToFactorySettings; }
            set
            {
                if (Equals(_restoreModuleToFactorySettings, value))
                {
                    return;
                }
                _restoreModuleToFactorySettings = value;
                OnPropertyChanged("RestoreModuleToFactorySettings");
            }
        }

        public UpdateParametersCommand UpdateParameters
        {
            get { return _updateParameters; }
            set
            {
                if (Equals(_updateParameters, value))
                {
                    return;
                }
                _updateParameters = value;
                OnPropertyChanged("UpdateParameters");
            }
        }

        public CheckAllRowCommand CheckAllRow
        {
            get { return _checkAllRow; }
            set
            {
                if (Equals(_checkAllRow, value))
                {
                    return;
                }
                _checkAllRow = value;
                OnPropertyChanged("CheckAllRow");
            }
        }

        public UnCheckAllRowCommand UnCheckAllRow
        {
            get { return _unCheckAllRow; }
            set
            {
                if (Equals(_unCheckAllRow, value))
                {
                    return;
                }
                _unCheckAllRow = value;
                OnPropertyChanged("UnCheckAllRow");
            }
        }

        public ClearLogsCommand ClearLogs
        {
            get { return _clearLogs; }
            set
            {
                if (Equals(_clearLogs, value))
                {
                    return;
                }
                _clearLogs = value;
                OnPropertyChanged("ClearLogs");
            }
        }

        public CopyLogsToClipboardCommand CopyLogsToClipboard
        {
            get { return _copyLogsToClipboard; }
            set
            {
                if (Equals(_copyLogsToClipboard, value))
                {
                    return;
                }
                _copyLogsToClipboard = value;
                OnPropertyChanged("CopyLogsToClipboard");
            }
        }

        public MoveRowDownCommand MoveRowDown
        {
            get { return _moveRowDown; }
            set
            {
                if (Equals(_moveRowDown, value))
                {
                    return;
                }
                _moveRowDown = value;
                OnPropertyChanged("MoveRowDown");
            }
        }

        public MoveRowUpCommand MoveRowUp
        {
            get { return _moveRowUp; }
            set
            {
                if (Equals(_moveRowUp, value))
                {
                    return;
                }
                _moveRowUp = value;
                OnPropertyChanged("MoveRowUp");
            }
        }

        public MoveToRowCommand MoveToRowContextMenu
        {
            get { return _moveToRow; }
            set
            {
                if (Equals(_moveToRow, value))
                {
                    return;
                }
                _moveToRow = value;
                OnPropertyChanged("MoveToRowContextMenu");
            }
        }

        public WriteGroupsCommand WriteGroups
        {
            get { return _writeGroups; }
            set
            {
                if (Equals(_writeGroups, value))
                {
                    return;
                }
                _writeGroups = value;
                OnPropertyChanged("WriteGroups");
            }
        }

        public IdentifyGroupOffCommand IdentifyGroupOff
        {
            get { return _identifyGroupOff; }
            set
            {
                if (Equals(_identifyGroupOff, value))
                {
                    return;
                }
                _identifyGroupOff = value;
                OnPropertyChanged("IdentifyGroupOff");
            }
        }

        public IdentifyGroupMaxCommand IdentifyGroupMax
        {
            get { return _identifyGroupMax; }
            set
            {
                if (Equals(_identifyGroupMax, value))
                {
                    return;
                }
                _identifyGroupMax = value;
                OnPropertyChanged("IdentifyGroupMax");
            }
        }

        public IdentifyGroupMinCommand IdentifyGroupMin
        {
            get { return _identifyGroupMin; }
            set
            {
                if (Equals(_identifyGroupMin, value))
                {
                    return;
                }
                _identifyGroupMin = value;
                OnPropertyChanged("IdentifyGroupMin");
            }
        }

        public IdentifyGroupFlashCommand IdentifyGroupFlash
        {
            get { return _identifyGroupFlash; }
            set
            {
                if (Equals(_identifyGroupFlash, value))
                {
                    return;
                }
                _identifyGroupFlash = value;
                OnPropertyChanged("IdentifyGroupFlash");
            }
        }

        public SetModuleNetSettingsCommand SetModuleNetSettings
        {
            get { return _setModuleNetSettings; }
            set
            {
                if (Equals(_setModuleNetSettings, value))
                {
                    return;
                }
                _setModuleNetSettings = value;
                OnPropertyChanged("SetModuleNetSettings");
            }
        }

        public GlobalSetValueCommand GlobalSetValue
        {
            get { return _globalSetValue; }
            set
            {
                if (Equals(_globalSetValue, value))
                {
                    return;
                }
                _globalSetValue = value;
                OnPropertyChanged("GlobalSetValue");
            }
        }

        public IdentifyGroupSetValueCommand IdentifyGroupSetValue
        {
            get { return _identifyGroupSetValue; }
            set
            {
                if (Equals(_identifyGroupSetValue, value))
                {
                    return;
                }
                _identifyGroupSetValue = value;
                OnPropertyChanged("IdentifyGroupSetValue");
            }
        }

        public IdentifyGroupSetColourValueCommand IdentifyGroupSetColourValue
        {
            get { return _identifyGroupSetColourValue; }
            set
            {
                if (Equals(_identifyGroupSetColourValue, value))
                {
                    return;
                }
                _identifyGroupSetColourValue = value;
                OnPropertyChanged("IdentifyGroupSetColourValue");
            }
        }

        public SetAddressValueToNameCommand SetAddressValueToName
        {
            get { return _setAddressValueToName; }
            set
            {
                if (Equals(_setAddressValueToName, value))
                {
                    return;
                }
                _setAddressValueToName = value;
                OnPropertyChanged("SetAddressValueToName");
            }
        }

        public SetTextToNameCommand SetTextToName
        {
            get { return _setTextToName; }
            set
            {
                if (Equals(_setTextToName, value))
                {
                    return;
                }
                _setTextToName = value;
                OnPropertyChanged("SetTextToName");
            }
        }

        public CloneMasterCommand CloneMaster
        {
            get { return _cloneMaster; }
            set
            {
                if (Equals(_cloneMaster, value))
                {
                    return;
                }
                _cloneMaster = value;
                OnPropertyChanged("CloneMaster");
            }
        }

        public CheckAllGroupsCommand CheckAllGroups
        {
            get { return _checkAllGroups; }
            set
            {
                if (Equals(_checkAllGroups, value))
                {
                    return;
                }
                _checkAllGroups = value;
                OnPropertyChanged("CheckAllGroups");
            }
        }

        public UnCheckAllGroupsCommand UnCheckAllGroups
        {
            get { return _unCheckAllGroups; }
            set
            {
                if (Equals(_unCheckAllGroups, value))
                {
                    return;
                }
                _unCheckAllGroups = value;
                OnPropertyChanged("UnCheckAllGroups");
            }
        }

        #endregion

        /// <summary>
        /// Applies the connection state and clears the discovery flags on a disconnect. The setter
        /// already does this when the value changes, and clearing here also covers a disconnect
        /// reported while the state was already false.
        /// </summary>
        private void UpdateControllerStatus(ControllerConnectionStatusEventModel evt)
        {
            IsControllerConnected = evt.IsControllerConnected;
            if (!evt.IsControllerConnected)
            {
                IsInDiscovery = false;
                IsNewDiscovery = false;
                IsNewDiscoveryWithInit = false;
            }
        }

        /// <summary>
        /// Builds the status text from the task counters and moves the progress bar. While no item
        /// has been notified, it runs the lower half against a fixed maximum of 65: DiscoveredItems
        /// 13 gives (50 / 65) * 13 = 10 %. After that it runs the upper half: NotifiedItems 5 of
        /// DiscoveredItems 20 gives (50 / 20) * 5 + 50 = 62 %. The event is kept for the
        /// end-of-discovery summary.
        /// </summary>
        private void UpdateDali8DiscoveryStatus(Dali8DiscoveryStatusNotifyEvent evt)
        {
            string discovryStatusString = (string)FENTATIA.Localization.Keys.Windows.Dali.Type8SetupWindow.Panels.BallastSignalsPanel.SignalProperties.DiscoveryStatus
                                          + ": " + UILabels.TaskState.Localize() + ": " + evt.TaskState + " " + UILabels.DiscoveredItems.Localize()
                                          + ": " + evt.DiscoveredItems + " - " + UILabels.FullUpdatedItems.Localize() + ": " + evt.FullUpdatedItems + " - " + UILabels.TaskCycles.Localize()
                                          + ": " + evt.TaskCycles + " - " + UILabels.NotifiedItems.Localize() + ": " + evt.NotifiedItems;
            LastDiscoveryEvent = evt;
            if (evt.NotifiedItems == 0)
            {
                ManageProgressBar(ProgressBarFindingBallast, evt.DiscoveredItems, 65);
            }
            else
            {
                ManageProgressBar(ProgressBarAcquiringBallastInfo, evt.NotifiedItems, evt.DiscoveredItems);
            }

            DiscoveryStatus = discovryStatusString;
        }

        private Dali8DiscoveryStatusNotifyEvent _lastDiscoveryEvent;
        private bool _ignoreOfflineSaEdit;

        /// <summary>
        /// True while this class itself writes address fields into rows, and reset afterwards, so
        /// those writes can be told apart from user edits in the grid. It is held during loading,
        /// record updates, swaps and notify handling.
        /// </summary>
        public bool IgnoreOfflineSaEdit
        {
            get
            {
                return _ignoreOfflineSaEdit;
            }
            set
            {
                if (_ignoreOfflineSaEdit == value)
                {
                    return;
                }
                _ignoreOfflineSaEdit = value;
                OnPropertyChanged("IgnoreOfflineSaEdit");
            }
        }

        /// <summary>
        /// Last discovery status received; at the end of a discovery its DiscoveredItems count goes
        /// into the summary, and without it the summary and the clearing of unmatched rows are
        /// skipped.
        /// </summary>
        private Dali8DiscoveryStatusNotifyEvent LastDiscoveryEvent
        {
            get
            {
                return _lastDiscoveryEvent;
            }
            set
            {
                if (Equals(_lastDiscoveryEvent, value))
                {
                    return;
                }
                _lastDiscoveryEvent = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Logs every controller message. It shows the indeterminate indicator only for a
        /// successful message received outside discovery, except "SinNotValid". Any of the five end
        /// keys finishes a discovery: the bar resets, every row's InstallationSa takes its NewSA,
        /// stored conflicts are applied, the filter is refreshed and the discovery flags are
        /// cleared. Only "DiscoveryCompleted" also writes the summary and frees unmatched rows.
        /// </summary>
        private void UpdateDali8NotifyEvent(Dali8NotifyEvent evt)
        {
            IgnoreOfflineSaEdit = true;
            if (evt.MessageStatus == true && !IsInDiscovery)
            {
                if (evt.MessageKey == "SinNotValid")
                {
                    ProgressNoStateVisibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    ProgressNoStateVisibility = System.Windows.Visibility.Visible;
                }
            }
            else
            {
                ProgressNoStateVisibility = System.Windows.Visibility.Collapsed;
            }
            AddElementToStatusLog(evt.LocalizedMessage, evt.IsInError);
            if (evt.MessageKey.Equals("DiscoveryCompleted")
                || evt.MessageKey.Equals("ErronOnSendDiscoveryCommandNoAck")
                || evt.MessageKey.Equals("NotSupportedCommand")
                || evt.MessageKey.Equals("InvalidCommand")
                || evt.MessageKey.Equals("SendStop"))
            {
                // IsInDiscovery is cleared first, so the conflict handling, SetRowData and
                // ValidateAllRows calls below take their non-discovery paths.
                IsInDiscovery = false;
                ManageProgressBar(ProgressBarEndDiscovery, 0, 0);
                foreach (var row in InstallationBallastSource)
                {
                    row.InstallationSa = row.NewSA;
                }
                ManageDuplicatedBallastAddress();
                if (evt.MessageKey.Equals("DiscoveryCompleted"))
                {
                    if (this.LastDiscoveryEvent != null)
                    {
                        DiscoveryStatus = UILabels.DaliDiscovery.Localize() +
                            " - " + UILabels.DiscoveredItems.Localize() + ": " + LastDiscoveryEvent.DiscoveredItems;

                        // Rows that received no record during this discovery are reset to the
                        // unused address, so their diagnostic signal is hidden the next time rows
                        // are saved.
                        IEnumerable<InstallationDiscoveredBallastViewModel> noMatchedRows = this.InstallationBallastSource.Where(p => p.IsMatched == false);
                        foreach (InstallationDiscoveredBallastViewModel row in noMatchedRows)
                        {
                            row.InstallationSa = row.OldSA = row.NewSA = SaAddressNotUsed;
                        }
                        ValidateAllRows(true);
                    }
                }
                UpdateManageRowFilter();
                IsNewDiscovery = false;
                IsNewDiscoveryWithInit = false;
                OverwriteGroupValue = true;
                foreach (InstallationDiscoveredBallastViewModel ballastViewModel in
                    InstallationBallastSource)
                {
                    // No row is left waiting for a notification once the discovery is over.
                    ballastViewModel.IsBallastNotNotified = false;
                }

            }
            IgnoreOfflineSaEdit = false;
        }

        /// <summary>
        /// Applies each record that clashed during discovery to the first row that is unmatched or
        /// has an address above 63, and marks that row as a duplicate. SetRowData marks the row
        /// matched, so a later conflict picks another row unless this one's new address is above
        /// 63. Conflicts with no free row are dropped.
        /// </summary>
        private void ManageDuplicatedBallastAddress()
        {
            foreach (var ev in NotifyInConflict)
            {
                InstallationDiscoveredBallastViewModel row = this.InstallationBallastSource.Where(p => (p.IsMatched == false || p.InstallationSa > 63)).FirstOrDefault();
                if (row != null)
                {
                    this.SetRowData(row, ev);
                    row.SetBallastError();
                    row.ErrorType = UILabels.DuplicatedSaAddress.Localize();
                    row.SetModuleAlignByField();
                }
            }
        }


        /// <summary>
        /// Resets state before a discovery: it clears the overflow text, hides the overflow rows
        /// again through NumExeeded, empties the conflict list and marks every row as not yet
        /// notified. SetRowData clears that mark as records arrive, and the end of a discovery
        /// clears it on all rows.
        /// </summary>
        internal void InitDataForDiscovery()
        {
            BallastNumberExceed = string.Empty;
            NumExeeded = 0;
            NotifyInConflict.Clear();
            IsInDiscovery = true;
            foreach (InstallationDiscoveredBallastViewModel ballastViewModel in
                InstallationBallastSource)
            {
                ballastViewModel.IsBallastNotNotified = true;
            }
        }

        #region Status Log

        /// <summary>
        /// Appends a log entry numbered with the current count, on the dispatcher. Example: with
        /// three entries already present, the new one reads "3:  text". The Key of each entry flags
        /// it as an error line.
        /// </summary>
        public void AddElementToStatusLog(string textToAdd, bool isErrorLog = false)
        {
            Dispatcher.InvokeIfRequired(() =>
            {
                var kv = new KeyValuePair<bool, string>(isErrorLog, string.Format("{0}:  {1}", StatusLog.Count, textToAdd));
                StatusLog.Add(kv);
            }, DispatcherPriority.Normal);
        }

        /// <summary>
        /// Replaces the last entry when its text contains the check string, otherwise just appends.
        /// The number uses the count after the removal, so a replacement keeps the old number: a
        /// last entry "4:  Waiting" checked with "Waiting" becomes "4:  Done". Unlike
        /// AddElementToStatusLog, this runs on the caller's thread.
        /// </summary>
        public void ReplaceElementToStatusLog(string textToAdd, string stringToCheck, bool isErrorLog = false)
        {
            if (StatusLog.Any())
            {
                if (StatusLog[StatusLog.Count - 1].Value.Contains(stringToCheck))
                {
                    StatusLog.RemoveAt(StatusLog.Count - 1);
                }
            }
            var kv = new KeyValuePair<bool, string>(isErrorLog, string.Format("{0}:  {1}", StatusLog.Count, textToAdd));
            StatusLog.Add(kv);
        }

        #endregion

        public AsyncObservableCollection<string> WriteLog
        {
            get
            {
                return _writeLog;
            }
            set
            {
                if ((_writeLog != value))
                {
                    _writeLog = value;
                    this.OnPropertyChanged("WriteLog");
                }
            }
        }


        /// <summary>
        /// Routes a ballast record. An Index above 63 goes to the overflow rows, for example Index
        /// 64 fills the first overflow row. Otherwise, during discovery the record is matched by
        /// the discovery variant (new with init, new, or plain), and outside discovery it updates
        /// the row with the same Index.
        /// </summary>
        private void UpdateTab3RecordStatus(Tab3RecordStatusNotifyEvent evt)
        {
            if (evt.Index > MaxNumberOfBallast)
            {
                BallastNumberExceed = UILabels.BallastNumberExceed.Localize() + ": " + evt.Index;
                ManageExceedBallast(evt);
                return;
            }
            if (IsInDiscovery)
            {
                if (IsNewDiscovery)
                {
                    if (IsNewDiscoveryWithInit)
                    {
                        ManageNewDiscoveryWithInit(evt);
                        return;
                    }
                    ManageNewDiscovery(evt);
                    return;
                }
                ManageDiscovery(evt);
                return;
            }
            UpdateDataRow(evt);
        }

        /// <summary>
        /// Appends the text to the last log entry, keeping that entry's error flag and number. With
        /// an empty log it adds a numbered entry instead. A null MessageStatus leaves the
        /// indeterminate indicator as it is, true shows it and false hides it.
        /// </summary>
        private void UpdateDali8AddDotToLastRowNotifyEvent(Dali8AddDotToLastRowNotifyEvent evt)
        {
            string textToAdd = evt.TextToAdd;

            if (StatusLog.Any())
            {
                var reincisiori = StatusLog[StatusLog.Count - 1];
                StatusLog.RemoveAt(StatusLog.Count - 1);
                var lastLogElement = new KeyValuePair<bool, string>(reincisiori.Key, reincisiori.Value + textToAdd);
                StatusLog.Add(lastLogElement);
            }
            else
            {
                var kv = new KeyValuePair<bool, string>(evt.IsErrorLog, string.Format("{0}:  {1}", StatusLog.Count, textToAdd));
                StatusLog.Add(kv);
            }
            if (evt.MessageStatus != null)
            {
                ProgressNoStateVisibility = evt.MessageStatus == true ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Mirrors the master connection state reported by the controller.
        /// </summary>
        private void UpdateDali8MasterConnectedStatusNotifyEvent(Dali8MasterConnectedStatusNotifyEvent evt)
        {
            this.MasterDaliIsConnected = evt.MasterStatus;
        }

        private void UpdateDali8ExecutedMessageNotifyEvent(Dali8ExecutedMessageNotifyEvent evt)
        {
            AddElementToStatusLog(evt.CommandTextToNotify);
        }

        /// <summary>
        /// Index 64 sets NumExeeded to 1 and Index 65 sets it to 2; other indices leave it as it is
        /// and find no row. The filter only reveals the rows again when it is reapplied, as the end
        /// of a discovery does.
        /// </summary>
        private void ManageExceedBallast(Tab3RecordStatusNotifyEvent evt)
        {
            InstallationDiscoveredBallastViewModel row = this.InstallationBallastSource.Where(p => p.Index == evt.Index).FirstOrDefault();
            if (evt.Index == 64)
            {
                NumExeeded = 1;
            }
            else if (evt.Index == 65)
            {
                NumExeeded = 2;
            }

            if (row != null)
            {
                this.SetRowData(row, evt);
                row.CheckBallastStatus();
                row.SetModuleAlignByField();
            }
        }

        /// <summary>
        /// Outside discovery, a record updates the row whose Index equals its own; a record for an
        /// unknown Index is ignored.
        /// </summary>
        private void UpdateDataRow(Tab3RecordStatusNotifyEvent evt)
        {
            InstallationDiscoveredBallastViewModel row = this.InstallationBallastSource.Where(p => p.Index == evt.Index).FirstOrDefault();
            if (row != null)
            {
                this.SetRowData(row, evt);
                row.CheckBallastStatus();
                row.SetModuleAlignByField();
            }
        }


        /// <summary>
        /// A new discovery with init matches a record to the row whose RowNumber equals its Index.
        /// If that row was already matched in this run, the record is stored as a conflict, the row
        /// is flagged as a duplicate and nothing is copied. With no such row, the first unmatched
        /// row without an address takes it; if there is none, the record is dropped.
        /// </summary>
        private void ManageNewDiscoveryWithInit(Tab3RecordStatusNotifyEvent evt)
        {
            InstallationDiscoveredBallastViewModel row = null;
            row = this.InstallationBallastSource.Where(p => p.RowNumber == evt.Index).FirstOrDefault();
            if (row != null && row.IsMatched == true)
            {
                NotifyInConflict.Add(evt);
                row.SetBallastError();
                row.ErrorType = UILabels.DuplicatedSaAddress.Localize();
                AddElementToStatusLog(UILabels.DuplicatedSaAddress.Localize() + ": " + row.InstallationSa);
                return;
            }
            if (row == null)
            {
                row = this.InstallationBallastSource.Where(p => p.IsMatched == false && p.InstallationSa == 255).FirstOrDefault();
            }
            if (row != null)
            {
                this.SetRowData(row, evt);
                row.CheckBallastStatus();
                row.SetModuleAlignByField();
            }
        }

        /// <summary>
        /// A new discovery without init matches by the row's current address (InstallationSa)
        /// against the record's old address. An already matched row means a conflict, which is
        /// stored, flagged and logged. Otherwise it falls back to the first unmatched row without
        /// an address.
        /// </summary>
        private void ManageNewDiscovery(Tab3RecordStatusNotifyEvent evt)
        {
            InstallationDiscoveredBallastViewModel row = null;
            row = this.InstallationBallastSource.Where(p => p.InstallationSa == evt.OldSa).FirstOrDefault();
            if (row != null && row.IsMatched == true)
            {
                this.NotifyInConflict.Add(evt);
                row.SetBallastError();
                row.ErrorType = UILabels.DuplicatedSaAddress.Localize();
                AddElementToStatusLog(UILabels.DuplicatedSaAddress.Localize() + ": " + row.InstallationSa);
                return;
            }
            if (row == null)
            {
                row = this.InstallationBallastSource.Where(p => p.IsMatched == false && p.InstallationSa == 255).FirstOrDefault();
            }
            if (row != null)
            {
                this.SetRowData(row, evt);
                row.CheckBallastStatus();
                row.SetModuleAlignByField();
            }
        }

        /// <summary>
        /// Refreshes every row's status and then marks duplicate addresses among rows that have one
        /// (InstallationSa not 255). During a plain discovery rows are grouped by OldSA, and
        /// otherwise by NewSA. Example: two rows with NewSA 5 and InstallationSa 5 and 7 are both
        /// marked, while a third with NewSA 5 but InstallationSa 255 is ignored.
        /// </summary>
        internal void ValidateAllRows(bool setLinkState = false)
        {
            foreach (InstallationDiscoveredBallastViewModel row in InstallationBallastSource)
            {
                row.CheckBallastStatus();
            }
            if (IsInDiscovery)
            {
                if (IsNewDiscovery)
                {
                    foreach (
                        InstallationDiscoveredBallastViewModel ballastViewModel in
                        InstallationBallastSource.Where(p => p.InstallationSa != 255).GroupBy(pk => pk.NewSA)
                            .Where(g => g.Count() > 1).SelectMany(g => g).ToList())
                    {
                        ballastViewModel.SetBallastError();
                        ballastViewModel.ErrorType = UILabels.DuplicatedSaAddress.Localize();
                    }

                }
                else
                {
                    foreach (
                        InstallationDiscoveredBallastViewModel ballastViewModel in
                        InstallationBallastSource.Where(p => p.InstallationSa != 255).GroupBy(pk => pk.OldSA)
                            .Where(g => g.Count() > 1).SelectMany(g => g).ToList())
                    {
                        ballastViewModel.SetBallastError();
                        ballastViewModel.ErrorType = UILabels.DuplicatedSaAddress.Localize();
                    }

                }
            }
            else
            {
                foreach (
                    InstallationDiscoveredBallastViewModel ballastViewModel in
                    InstallationBallastSource.Where(p => p.InstallationSa != 255).GroupBy(pk => pk.NewSA)
                        .Where(g => g.Count() > 1).SelectMany(g => g).ToList())
                {
                    ballastViewModel.SetBallastError();
                    ballastViewModel.ErrorType = UILabels.DuplicatedSaAddress.Localize();
                }
            }
            OnPropertyChanged("ErrorType");
        }

        private List<Tab3RecordStatusNotifyEvent> _notifyInConflict;

        /// <summary>
        /// Records that clashed with an already matched row during the current discovery.
        /// ManageDuplicatedBallastAddress applies them when it ends, and InitDataForDiscovery
        /// empties the list when the next one starts.
        /// </summary>
        private List<Tab3RecordStatusNotifyEvent> NotifyInConflict
        {
            get
            {
                return _notifyInConflict;
            }
            set
            {
                if (Equals(_notifyInConflict, value))
                {
                    return;
                }
                _notifyInConflict = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// A plain discovery matches a record to the first unmatched row whose address equals the
        /// record's address; when none exists, it falls back to the first unmatched row without an
        /// address. A record that finds neither is dropped.
        /// </summary>
        private void ManageDiscovery(Tab3RecordStatusNotifyEvent evt)
        {
            InstallationDiscoveredBallastViewModel row = null;
            row = this.InstallationBallastSource.Where(p => p.InstallationSa == evt.Sa && p.IsMatched == false).FirstOrDefault();
            if (row != null && row.IsMatched == true)
            {
                this.NotifyInConflict.Add(evt);
                row.SetBallastError();
                AddElementToStatusLog(UILabels.DuplicatedSaAddress.Localize() + ": " + row.InstallationSa);
                return;
            }
            if (row == null)
            {
                row = this.InstallationBallastSource.Where(p => p.IsMatched == false && p.InstallationSa == 255).FirstOrDefault();
            }
            if (row != null)
            {
                this.SetRowData(row, evt);
                row.CheckBallastStatus();
                row.SetModuleAlignByField();
            }
        }

        /// <summary>
        /// Copies a record into a row, truncating each numeric field to a byte where the row stores
        /// bytes. Outside discovery, the record's address also becomes the row's InstallationSa at
        /// once; during discovery that waits for the end, and the row is only marked as notified.
        /// The row is always marked matched and animated. Outside discovery all rows are then
        /// revalidated for duplicate NewSA values.
        /// </summary>
        private void SetRowData(InstallationDiscoveredBallastViewModel toSet, Tab3RecordStatusNotifyEvent evt)
        {
            IgnoreOfflineSaEdit = true;
            toSet.DiscoveryItemStatus = (byte)evt.Status;
            toSet.SetupRdn((byte)evt.Rdn0, (byte)evt.Rdn1, (byte)evt.Rdn2);
            toSet.NewSA = (byte)evt.Sa;
            toSet.OldSA = (byte)evt.OldSa;
            toSet.Index = evt.Index;
            if (IsInDiscovery == false)
            {
                toSet.InstallationSa = (byte)evt.Sa;
            }
            if (IsInDiscovery)
            {
                toSet.IsBallastNotNotified = false;
            }
            toSet.ErrorCounter = (byte)evt.Cnterr;
            if (this.OverwriteGroupValue)
            {
                // Each bit of the 16-bit Groups mask sets one group, bit 0 being group 1. Example:
                // 0x8005 sets groups 1, 3 and 16 and clears the rest; the Db copies take the same
                // values.
                toSet.Group1Db = toSet.Group1 = (evt.Groups & 0x0001) == 0x01;
                toSet.Group2Db = toSet.Group2 = (evt.Groups & 0x0002) == 0x02;
                toSet.Group3Db = toSet.Group3 = (evt.Groups & 0x0004) == 0x04;
                toSet.Group4Db = toSet.Group4 = (evt.Groups & 0x0008) == 0x08;

                toSet.Group5Db = toSet.Group5 = (evt.Groups & 0x0010) == 0x10;
                toSet.Group6Db = toSet.Group6 = (evt.Groups & 0x0020) == 0x20;
                toSet.Group7Db = toSet.Group7 = (evt.Groups & 0x0040) == 0x40;
                toSet.Group8Db = toSet.Group8 = (evt.Groups & 0x0080) == 0x80;

                toSet.Group9Db = toSet.Group9 = (evt.Groups & 0x0100) == 0x100;
                toSet.Group10Db = toSet.Group10 = (evt.Groups & 0x0200) == 0x200;
                toSet.Group11Db = toSet.Group11 = (evt.Groups & 0x0400) == 0x400;
                toSet.Group12Db = toSet.Group12 = (evt.Groups & 0x0800) == 0x800;

                toSet.Group13Db = toSet.Group13 = (evt.Groups & 0x1000) == 0x1000;
                toSet.Group14Db = toSet.Group14 = (evt.Groups & 0x2000) == 0x2000;
                toSet.Group15Db = toSet.Group15 = (evt.Groups & 0x4000) == 0x4000;
                toSet.Group16Db = toSet.Group16 = (evt.Groups & 0x8000) == 0x8000;

                toSet.CheckIfGroupsAreEdited();
            }

            toSet.IsMatched = true;
            toSet.TypeByte0 = (byte)evt.Type0;
            toSet.TypeByte1 = (byte)evt.Type1;
            toSet.TypeByte2 = (byte)evt.Type2;
            toSet.TypeByte3 = (byte)evt.Type3;
            toSet.PhysicalMinLevel = (byte)evt.PhyMin;
            toSet.MinLevel = (byte)evt.Min;
            toSet.MaxLevel = (byte)evt.Max;
            toSet.PowerOnLevel = (byte)evt.PowerOn;
            toSet.SystemFailureLevel = (byte)evt.System;
            toSet.FadeTime = (byte)evt.FadeTime;
            toSet.FadeRate = (byte)evt.FadeRate;
            toSet.TcPhysicalMin = evt.TcPhyMin;
            toSet.TcPhysicalMax = evt.TcPhyMax;
            toSet.TcMin = evt.TcMin;
            toSet.TcMax = evt.TcMax;
            toSet.TcPowerOnLevel = evt.TcPowerOn;
            toSet.TcSystemFailureLevel = evt.TcSystem;
            // The highlight animation runs for every record applied, whichever path matched it.
            toSet.AnigalroTialement.StartAnimation();
            if (!IsInDiscovery)
            {
                foreach (InstallationDiscoveredBallastViewModel row in
                    this.InstallationBallastSource)
                {
                    row.CheckBallastStatus();
                }
                foreach (var ballast in InstallationBallastSource.Where(p => p.InstallationSa != 255).GroupBy(pk => pk.NewSA).Where(g => g.Count() > 1).SelectMany(g => g).ToList())
                {
                    ballast.SetBallastError();
                    ballast.ErrorType = UILabels.DuplicatedSaAddress.Localize();
                }
            }

            IgnoreOfflineSaEdit = false;
        }

        /// <summary>
        /// Keeps a ballast's diagnostic row name in step with the ballast name: it uses the
        /// diagnostic default name, or "Diagnostic - " plus the ballast name, for example
        /// "Diagnostic - Hall 3". Nothing happens if the ballast, its diagnostic signal or its row
        /// cannot be found.
        /// </summary>
        internal void UpdateDiagnosticNameByBallastName(int installationId, string ballastName, bool isDefaultName)
        {
            var ballast = CurrInstallation[installationId] as ISignal;
            if (ballast == null)
            {
                return;
            }
            var diagSignal = DimmerDaliType8Helper.GetInstance().GetDimmerDiagnosticSignal(ballast);
            if (diagSignal == null)
            {
                return;
            }

            var diagToEdit =
                                this.InstallationDiagnosticSource.Where(
                                    p => p.InstallationId == diagSignal.UId)
                                    .FirstOrDefault();
            if (diagToEdit != null)
            {
                if (isDefaultName)
                {
                    diagToEdit.Name = diagToEdit.DefaultName;
                }
                else
                {
                    diagToEdit.Name = UILabels.Diagnostic.Localize() + " - " + ballastName;
                }
            }
        }

        /// <summary>
        /// Rows call this when their flashing state changes, since IsFlashingBallast is computed
        /// from all rows and has no field to set.
        /// </summary>
        internal void NotifyIsFlashingBallast()
        {
            OnPropertyChanged("IsFlashingBallast");
        }

        #region ProgressBar

        /// <summary>
        /// Outside discovery every call collapses the bar at 0 %, whatever step is passed. During
        /// discovery, the finding step maps progress onto 0 to 50 and the acquiring step onto 50 to
        /// 100, truncated to whole numbers; for example 30 of 60 gives 25 % in the first step and
        /// 75 % in the second.
        /// </summary>
        public void ManageProgressBar(int searchStepIndex, int actualProgress, int maxProgress)
        {
            if (!this.IsInDiscovery)
            {
                this.ProgressValue = 0;
                this.ProgressString = "0 %";
                this.ProgressVisibility = System.Windows.Visibility.Collapsed;
                return;
            }

            switch (searchStepIndex)
            {
                case ProgressBarFindingBallast:
                    int progressBarFind = (int)((50 / (double)maxProgress) * actualProgress);
                    this.ProgressValue = progressBarFind;
                    this.ProgressString = progressBarFind.ToString() + " %";
                    this.ProgressVisibility = System.Windows.Visibility.Visible;
                    break;
                case ProgressBarAcquiringBallastInfo:
                    int progressBarAcquiring = (int)((50 / (double)maxProgress) * actualProgress) + 50;
                    this.ProgressValue = progressBarAcquiring;
                    this.ProgressString = progressBarAcquiring.ToString() + " %";
                    this.ProgressVisibility = System.Windows.Visibility.Visible;
                    break;
                case ProgressBarSingleStep:
                    int progressBarAct = (int)((1000 / (double)maxProgress) * actualProgress);
                    this.ProgressValue = progressBarAct;
                    this.ProgressString = progressBarAct.ToString() + " %";
                    this.ProgressVisibility = System.Windows.Visibility.Visible;
                    break;
                case ProgressBarEndDiscovery:
                    this.ProgressValue = 0;
                    this.ProgressString = "0 %";
                    this.ProgressVisibility = System.Windows.Visibility.Collapsed;
                    break;
                default:
                    this.ProgressValue = 0;
                    this.ProgressString = "0 %";
                    this.ProgressVisibility = System.Windows.Visibility.Collapsed;
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Reassigning the filter, even with the same method, makes the view re-evaluate every row.
        /// It runs on the dispatcher because it is also called from the worker thread.
        /// </summary>
        public void UpdateManageRowFilter()
        {
            this.Dispatcher.InvokeIfRequired(() =>
            {

                InstallationBallastViewSource.Filter = this.FilterRows;

            }, DispatcherPriority.Normal);
        }

        /// <summary>
        /// Shows rows with Index up to 63 plus NumExeeded, so with NumExeeded 1 the row with Index
        /// 64 appears. With filter text set, the name must also contain it, ignoring case: "hall"
        /// matches "Main HALL 2".
        /// </summary>
        private bool FilterRows(object item)
        {
            var dr = item as InstallationDiscoveredBallastViewModel;
            if (dr == null)
            {
                return false;
            }
            if (string.IsNullOrEmpty(this.FilterObjectText))
            {
                return dr.Index <= MaxNumberOfBallast + NumExeeded;
            }
            return dr.Index <= MaxNumberOfBallast + NumExeeded
                && dr.Name.ToUpperInvariant().Contains(this.FilterObjectText.ToUpperInvariant());
        }

        /// <summary>
        /// Exchanges the device data of two rows, including addresses, groups, levels, type bytes,
        /// Index, flags and values. Name, DefaultName, InstallationId and RowNumber stay in place,
        /// so each grid position keeps its installation signal and receives the other device. It
        /// does nothing when either row is null, linked or has RowNumber above 63. Afterwards
        /// stopRow, now holding startRow's data, is selected and all rows are revalidated.
        /// </summary>
        public void SwapRow(InstallationDiscoveredBallastViewModel startRow,
            InstallationDiscoveredBallastViewModel stopRow)
        {
            IgnoreOfflineSaEdit = true;
            IsInitingData = true;
            if (startRow != null && stopRow != null && startRow.RowNumber <= MaxNumberOfBallast
                && stopRow.RowNumber <= MaxNumberOfBallast && !stopRow.IsLinked && !startRow.IsLinked)
            {

                // The start row's values are copied out first, because they are overwritten before
                // being written to the stop row.
                Visibility ModuleInizializedBckp = startRow.IsModuleInizialized;
                Visibility ModuleAlignByFieldBckp = startRow.IsModuleAlignByField;
                Visibility ModuleModifiedBckp = startRow.IsModuleModified;
                byte NewSABckp = startRow.NewSA;
                byte OldSABckp = startRow.OldSA;
                byte Rdn0Bckp = startRow.Rdn0;
                byte Rdn1Bckp = startRow.Rdn1;
                byte Rdn2Bckp = startRow.Rdn2;
                int InstallationSaBckp = startRow.InstallationSa;
                byte ErrorCounterBckp = startRow.ErrorCounter;
                bool Group1Bckp = startRow.Group1;
                bool Group2Bckp = startRow.Group2;
                bool Group3Bckp = startRow.Group3;
                bool Group4Bckp = startRow.Group4;
                bool Group5Bckp = startRow.Group5;
                bool Group6Bckp = startRow.Group6;
                bool Group7Bckp = startRow.Group7;
                bool Group8Bckp = startRow.Group8;
                bool Group9Bckp = startRow.Group9;
                bool Group10Bckp = startRow.Group10;
                bool Group11Bckp = startRow.Group11;
                bool Group12Bckp = startRow.Group12;
                bool Group13Bckp = startRow.Group13;
                bool Group14Bckp = startRow.Group14;
                bool Group15Bckp = startRow.Group15;
                bool Group16Bckp = startRow.Group16;
                bool Group1DbBckp = startRow.Group1Db;
                bool Group2DbBckp = startRow.Group2Db;
                bool Group3DbBckp = startRow.Group3Db;
                bool Group4DbBckp = startRow.Group4Db;
                bool Group5DbBckp = startRow.Group5Db;
                bool Group6DbBckp = startRow.Group6Db;
                bool Group7DbBckp = startRow.Group7Db;
                bool Group8DbBckp = startRow.Group8Db;
                bool Group9DbBckp = startRow.Group9Db;
                bool Group10DbBckp = startRow.Group10Db;
                bool Group11DbBckp = startRow.Group11Db;
                bool Group12DbBckp = startRow.Group12Db;
                bool Group13DbBckp = startRow.Group13Db;
                bool Group14DbBckp = startRow.Group14Db;
                bool Group15DbBckp = startRow.Group15Db;
                bool Group16DbBckp = startRow.Group16Db;
                bool IsMatchedBckp = startRow.IsMatched;
                byte TypeByte0Bckp = startRow.TypeByte0;
                byte TypeByte1Bckp = startRow.TypeByte1;
                byte TypeByte2Bckp = startRow.TypeByte2;
                byte TypeByte3Bckp = startRow.TypeByte3;
                byte PhysicalMinLevelBckp = startRow.PhysicalMinLevel;
                byte MinLevelBckp = startRow.MinLevel;
                byte MaxLevelBckp = startRow.MaxLevel;
                byte PowerOnLevelBckp = startRow.PowerOnLevel;
                byte SystemFailureLevelBckp = startRow.SystemFailureLevel;
                byte FadeTimeBckp = startRow.FadeTime;
                byte FadeRateBckp = startRow.FadeRate;
                int TcPhysicalMinBckp = startRow.TcPhysicalMin;
                int TcPhysicalMaxBckp = startRow.TcPhysicalMax;
                int TcMinBckp = startRow.TcMin;
                int TcMaxBckp = startRow.TcMax;
                int IndexBckp = startRow.Index;
                int TcPowerOnLevelBckp = startRow.TcPowerOnLevel;
                int TcSystemFailureLevelBckp = startRow.TcSystemFailureLevel;
                bool IsLinkedBckp = startRow.IsLinked;
                int ColourValueBckp = startRow.ColourValue;
                int LevelValueBckp = startRow.LevelValue;

                startRow.NewSA = stopRow.NewSA;
                startRow.OldSA = stopRow.OldSA;
                startRow.InstallationSa = stopRow.InstallationSa;
                startRow.ErrorCounter = stopRow.ErrorCounter;
                startRow.SetupRdn(stopRow.Rdn0, stopRow.Rdn1, stopRow.Rdn2);
                startRow.Group1 = stopRow.Group1;
                startRow.Group2 = stopRow.Group2;
                startRow.Group3 = stopRow.Group3;
                startRow.Group4 = stopRow.Group4;
                startRow.Group5 = stopRow.Group5;
                startRow.Group6 = stopRow.Group6;
                startRow.Group7 = stopRow.Group7;
                startRow.Group8 = stopRow.Group8;
                startRow.Group9 = stopRow.Group9;
                startRow.Group10 = stopRow.Group10;
                startRow.Group11 = stopRow.Group11;
                startRow.Group12 = stopRow.Group12;
                startRow.Group13 = stopRow.Group13;
                startRow.Group14 = stopRow.Group14;
                startRow.Group15 = stopRow.Group15;
                startRow.Group16 = stopRow.Group16;
                startRow.Group1Db = stopRow.Group1Db;
                startRow.Group2Db = stopRow.Group2Db;
                startRow.Group3Db = stopRow.Group3Db;
                startRow.Group4Db = stopRow.Group4Db;
                startRow.Group5Db = stopRow.Group5Db;
                startRow.Group6Db = stopRow.Group6Db;
                startRow.Group7Db = stopRow.Group7Db;
                startRow.Group8Db = stopRow.Group8Db;
                startRow.Group9Db = stopRow.Group9Db;
                startRow.Group10Db = stopRow.Group10Db;
                startRow.Group11Db = stopRow.Group11Db;
                startRow.Group12Db = stopRow.Group12Db;
                startRow.Group13Db = stopRow.Group13Db;
                startRow.Group14Db = stopRow.Group14Db;
                startRow.Group15Db = stopRow.Group15Db;
                startRow.Group16Db = stopRow.Group16Db;
                startRow.IsMatched = stopRow.IsMatched;
                startRow.TypeByte0 = stopRow.TypeByte0;
                startRow.TypeByte1 = stopRow.TypeByte1;
                startRow.TypeByte2 = stopRow.TypeByte2;
                startRow.TypeByte3 = stopRow.TypeByte3;
                startRow.PhysicalMinLevel = stopRow.PhysicalMinLevel;
                startRow.MinLevel = stopRow.MinLevel;
                startRow.MaxLevel = stopRow.MaxLevel;
                startRow.PowerOnLevel = stopRow.PowerOnLevel;
                startRow.SystemFailureLevel = stopRow.SystemFailureLevel;
                startRow.FadeTime = stopRow.FadeTime;
                startRow.FadeRate = stopRow.FadeRate;
                startRow.TcPhysicalMin = stopRow.TcPhysicalMin;
                startRow.TcPhysicalMax = stopRow.TcPhysicalMax;
                startRow.TcMin = stopRow.TcMin;
                startRow.TcMax = stopRow.TcMax;
                startRow.Index = stopRow.Index;
                startRow.TcPowerOnLevel = stopRow.TcPowerOnLevel;
                startRow.TcSystemFailureLevel = stopRow.TcSystemFailureLevel;
                startRow.IsModuleInizialized = stopRow.IsModuleInizialized;
                startRow.IsModuleAlignByField = stopRow.IsModuleAlignByField;
                startRow.IsModuleModified = stopRow.IsModuleModified;
                startRow.IsLinked = stopRow.IsLinked;
                startRow.ColourValue = stopRow.ColourValue;
                startRow.LevelValue = stopRow.LevelValue;

                stopRow.NewSA = NewSABckp;
                stopRow.OldSA = OldSABckp;
                stopRow.InstallationSa = InstallationSaBckp;
                stopRow.ErrorCounter = ErrorCounterBckp;
                stopRow.SetupRdn(Rdn0Bckp, Rdn1Bckp, Rdn2Bckp);
                stopRow.Group1 = Group1Bckp;
                stopRow.Group2 = Group2Bckp;
                stopRow.Group3 = Group3Bckp;
                stopRow.Group4 = Group4Bckp;
                stopRow.Group5 = Group5Bckp;
                stopRow.Group6 = Group6Bckp;
                stopRow.Group7 = Group7Bckp;
                stopRow.Group8 = Group8Bckp;
                stopRow.Group9 = Group9Bckp;
                stopRow.Group10 = Group10Bckp;
                stopRow.Group11 = Group11Bckp;
                stopRow.Group12 = Group12Bckp;
                stopRow.Group13 = Group13Bckp;
                stopRow.Group14 = Group14Bckp;
                stopRow.Group15 = Group15Bckp;
                stopRow.Group16 = Group16Bckp;
                stopRow.Group1Db = Group1DbBckp;
                stopRow.Group2Db = Group2DbBckp;
                stopRow.Group3Db = Group3DbBckp;
                stopRow.Group4Db = Group4DbBckp;
                stopRow.Group5Db = Group5DbBckp;
                stopRow.Group6Db = Group6DbBckp;
                stopRow.Group7Db = Group7DbBckp;
                stopRow.Group8Db = Group8DbBckp;
                stopRow.Group9Db = Group9DbBckp;
                stopRow.Group10Db = Group10DbBckp;
                stopRow.Group11Db = Group11DbBckp;
                stopRow.Group12Db = Group12DbBckp;
                stopRow.Group13Db = Group13DbBckp;
                stopRow.Group14Db = Group14DbBckp;
                stopRow.Group15Db = Group15DbBckp;
                stopRow.Group16Db = Group16DbBckp;
                stopRow.IsMatched = IsMatchedBckp;
                stopRow.TypeByte0 = TypeByte0Bckp;
                stopRow.TypeByte1 = TypeByte1Bckp;
                stopRow.TypeByte2 = TypeByte2Bckp;
                stopRow.TypeByte3 = TypeByte3Bckp;
                stopRow.PhysicalMinLevel = PhysicalMinLevelBckp;
                stopRow.MinLevel = MinLevelBckp;
                stopRow.MaxLevel = MaxLevelBckp;
                stopRow.PowerOnLevel = PowerOnLevelBckp;
                stopRow.SystemFailureLevel = SystemFailureLevelBckp;
                stopRow.FadeTime = FadeTimeBckp;
                stopRow.FadeRate = FadeRateBckp;
                stopRow.TcPhysicalMin = TcPhysicalMinBckp;
                stopRow.TcPhysicalMax = TcPhysicalMaxBckp;
                stopRow.TcMin = TcMinBckp;
                stopRow.TcMax = TcMaxBckp;
                stopRow.Index = IndexBckp;
                stopRow.TcPowerOnLevel = TcPowerOnLevelBckp;
                stopRow.TcSystemFailureLevel = TcSystemFailureLevelBckp;
                stopRow.IsModuleInizialized = ModuleInizializedBckp;
                stopRow.IsModuleAlignByField = ModuleAlignByFieldBckp;
                stopRow.IsModuleModified = ModuleModifiedBckp;
                stopRow.IsLinked = IsLinkedBckp;
                stopRow.ColourValue = ColourValueBckp;
                stopRow.LevelValue = LevelValueBckp;
                // Selection follows the moved data, so after a swap the selected row shows the
                // device that was moved.
                this.SelectedBallast = stopRow;

                this.ValidateAllRows(false);

            }
            IsInitingData = false;
            IgnoreOfflineSaEdit = false;
        }

        /// <summary>
        /// Moves one row's data to another position and shifts the rows in between by one, through
        /// successive swaps that skip linked rows. Example moving down from row 2 to row 5: swaps
        /// (2,3), (3,4) and (4,5) leave rows 2 to 5 holding the data that was in 3, 4, 5 and 2.
        /// Moving up walks the same range in reverse, and the selection ends on the last swapped
        /// row.
        /// </summary>
        public void MoveRowWithShift(InstallationDiscoveredBallastViewModel startRow,
            InstallationDiscoveredBallastViewModel stopRow)
        {
            if (startRow != null && stopRow != null && startRow.Index <= MaxNumberOfBallast
                && stopRow.RowNumber <= MaxNumberOfBallast && !stopRow.IsLinked && !startRow.IsLinked)
            {
                if (startRow.RowNumber < stopRow.RowNumber)
                {
                    var movingList = this.InstallationBallastSource.Where(p => p.RowNumber >= startRow.RowNumber && p.RowNumber <= stopRow.RowNumber).ToList();
                    InstallationDiscoveredBallastViewModel prevMovedRow = startRow;
                    foreach (InstallationDiscoveredBallastViewModel actMovedRow in movingList)
                    {
                        if ((actMovedRow.RowNumber != startRow.RowNumber) && (actMovedRow.IsLinked == false))
                        {
                            this.SwapRow(prevMovedRow, actMovedRow);
                            prevMovedRow = actMovedRow;
                        }
                    }
                }
                else
                {
                    var movingList = this.InstallationBallastSource.Where(p => p.RowNumber <= startRow.RowNumber && p.RowNumber >= stopRow.RowNumber).ToList();
                    // For an upward move the range is walked from the start row downward, so the
                    // moving data travels toward the smaller row numbers.
                    movingList.Reverse();
                    InstallationDiscoveredBallastViewModel prevMovedRow = startRow;
                    foreach (InstallationDiscoveredBallastViewModel actMovedRow in movingList)
                    {
                        if ((actMovedRow.RowNumber != startRow.RowNumber) && (actMovedRow.IsLinked == false))
                        {
                            this.SwapRow(prevMovedRow, actMovedRow);
                            prevMovedRow = actMovedRow;
                        }
                    }
                }
            }
        }

        private int _NumExeeded = 0;

        /// <summary>
        /// Number of overflow rows the filter reveals: 0 hides both, 1 shows Index 64 and 2 shows
        /// 64 and 65. It is raised by ManageExceedBallast and reset to 0 by InitDataForDiscovery
        /// and the constructor.
        /// </summary>
        public int NumExeeded
        {
            get
            {
                return _NumExeeded;
            }
            set
            {
                if (_NumExeeded == value)
                {
                    return;
                }
                _NumExeeded = value;
                OnPropertyChanged();
            }
        }
    }
}
