/*
 * Backs a WPF view that lists the current installation's submaster networks and addressed modules
 * for programming. It also shows five ordered activities, each with a status icon, and exposes
 * progress, filter and grouping state for binding. Each bindable setter compares with the stored
 * value and raises PropertyChanged only on a change, and it also re-announces any read-only
 * property computed from that value. UpdateData starts RuntimeSetupData on a new thread, which
 * resets progress, both lists and the five activities. It then walks the installation's elements
 * and adds rows through the dispatcher captured in the constructor. A step's state is stored as
 * one of five pack image URIs, the Switch methods set those URIs through the same dispatcher, and
 * the same five URIs map to the localized tooltip labels.
 */
using OldKeys = FENTATIA.Localization.OldKeys;
using FENTATIA.Model.Installation.StandardCriteria;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using FENTATIA.Localization;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.Download.Commands;
using FENTATIA.UI.Controls.Download.DownloadViewModels;
using FENTATIA.UI.Extensions;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.ModulesEEprom;
using FENTATIA.Model.Management.ModulesEEprom.Tokens.Response;

namespace FENTATIA.UI.Controls.Download
{
    /// <summary>
    /// </summary>
    public class UcDownloadViewModel : BaseViewModel
    {
        #region Nested

        /// <summary>
        /// 
        /// </summary>
        public class Localization
        {
            /// <summary>
            /// 
            /// </summary>
            public string CmdCloseLabel { get; set; }

            /// <summary>
            /// 
            /// </summary>
            public string CmdCancelLabel { get; set; }

            /// <summary>
            /// 
            /// </summary>
            public string CmdValidateLabel { get; set; }

            /// <summary>
            /// 
            /// </summary>
            public string WindowTitle { get; set; }

            /// <summary>
            /// 
            /// </summary>
            public string Loading { get; set; }

            /// <summary>
            /// 
            /// </summary>
            public string CmdPreviousStepLabel { get; set; }

            /// <summary>
            /// 
            /// </summary>
            public string CmdNextStepLabel { get; set; }

            /// <summary>
            /// 
            /// </summary>
            public string Controllers { get; set; }

            /// <summary>
            /// 
            /// </summary>
            public string Compile { get; set; }

            /// <summary>
            /// 
            /// </summary>
            public string Download { get; set; }

            /// <summary>
            /// 
            /// </summary>
            public string Logs { get; set; }

            /// <summary>
            /// 
            /// </summary>
            public string ForceWirelessReprogram { get; set; }

            /// <summary>
            /// 
            /// </summary>
            public string ForceWiredReprogram { get; set; }

            /// <summary>
            /// 
            /// </summary>
            public string ForceLiveDataRefresh { get; set; }

            /// <summary>
            /// 
            /// </summary>
            public string FilterOptions { get; set; }

            /// <summary>
            /// 
            /// </summary>
            public string GroupingByState { get; set; }

            /// <summary>
            /// 
            /// </summary>
            public string GroupingBySubnet { get; set; }
        }

        /// <summary>
        /// 
        /// </summary>
        public class Activity : BaseViewModel
        {
            /// <summary>
            /// Backing fields for one activity row; the setters below compare before assigning, so
            /// a repeated assignment of the same text raises no notification.
            /// </summary>
            private string _keyName;

            private string _mainDescription;

            /// <summary>
            /// 
            /// </summary>
            private string _subDescription;

            /// <summary>
            /// 
            /// </summary>
            private string _currentStateImagePath;

            /// <summary>
            /// </summary>
            public string KeyName
            {
                get
                {
                    return _keyName;
                }
                set
                {
                    // The comparison is ordinal, so "Network" and "network" count as different
                    // values and the second assignment raises KeyName again.
                    if (string.Equals(_keyName, value, StringComparison.Ordinal)) return;
                    _keyName = value;
                    OnPropertyChanged("KeyName");
                }
            }

            /// <summary>
            ///     Main activity description.
            /// </summary>
            public string MainDescription
            {
                get
                {
                    return _mainDescription;
                }
                set
                {
                    if (string.Equals(_mainDescription, value, StringComparison.Ordinal)) return;
                    _mainDescription = value;
                    OnPropertyChanged("MainDescription");
                }
            }

            /// <summary>
            ///     Sub activity description.
            /// </summary>
            public string SubDescription
            {
                get
                {
                    return _subDescription;
                }
                set
                {
                    // A plain string inequality test: null to null is no change, but null to an
                    // empty string is a change and is announced.
                    if (_subDescription != value)
                    {
                        _subDescription = value;
                        OnPropertyChanged("SubDescription");
                    }
                }
            }

            /// <summary>
            ///     Reflect the state of this step.
            /// </summary>
            public string CurrentStateImagePath
            {
                get
                {
                    return _currentStateImagePath;
                }
                set
                {
                    // IsRotating and ToolTipDescription have no fields or setters of their own;
                    // both are computed from this path, so this setter must re-announce them or
                    // bound icons and tooltips would keep showing the old state.
                    if (_currentStateImagePath != value)
                    {
                        _currentStateImagePath = value;
                        OnPropertyChanged("CurrentStateImagePath");
                        OnPropertyChanged("IsRotating");
                        OnPropertyChanged("ToolTipDescription");
                    }
                }
            }

            /// <summary>
            /// 
            /// </summary>
            public string ToolTipDescription
            {
                get
                {
                    return GetToolTipDescription(_currentStateImagePath);
                }
            }

            /// <summary>
            /// 
            /// </summary>
            /// <param name="currentStateImagePath"></param>
            /// <returns></returns>
            private string GetToolTipDescription(string currentStateImagePath)
            {
                // The five known icon paths each map to one localized label. Any other path,
                // including null, reaches the default branch and reads as Error; for example, a
                // misspelled "progressbn.png" would show Error rather than To be computed.
                switch (currentStateImagePath)
                {
                    case "pack://application:,,,/UWP.UI;component/Resources/error.png":
                        return UILabels.Error.Localize();
                    case "pack://application:,,,/UWP.UI;component/Resources/warning.png":
                        return UILabels.Warning.Localize();
                    case "pack://application:,,,/UWP.UI;component/Resources/progress.png":
                        return UILabels.Runnning.Localize();
                    case "pack://application:,,,/UWP.UI;component/Resources/enable.png":
                        return UILabels.Completed.Localize();
                    case "pack://application:,,,/UWP.UI;component/Resources/progressBN.png":
                        return UILabels.ToBeComputed.Localize();
                    default:
                        return UILabels.Error.Localize();
                }
            }

            /// <summary>
            /// </summary>
            public bool IsRotating
            {
                get
                {
                    // True only while the step shows progress.png, which is the icon
                    // SwitchStepInRunning sets; every other state, including to-be-computed, gives
                    // false.
                    return _currentStateImagePath.Equals("pack://application:,,,/UWP.UI;component/Resources/progress.png");
                }
            }
        }

        #endregion

        /// <summary>
        /// </summary>
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        /// <summary>
        ///     Get if download is done.
        /// </summary>
        private bool _isDone;

        /// <summary>
        ///     Get if something is being computed.
        /// </summary>
        private bool _isWorking;

        /// <summary>
        /// 
        /// </summary>
        private bool _isProgramming;

        /// <summary>
        /// 
        /// </summary>
        private Visibility _commandsVisibility;

        /// <summary>
        /// 
        /// </summary>
        private bool _isDownloadEnabled;
        private bool _isControllerInConfiguration;

        /// <summary>
        /// 
        /// </summary>
        private Localization _locals;

        /// <summary>
        ///     Activity for missing information validation.
        /// </summary>
        private Activity _gatheringMissingInfo;

        /// <summary>
        ///     Activity for the word download.
        /// </summary>
        private Activity _writingConfiguration;

        /// <summary>
        ///     Activity for network programming.
        /// </summary>
        private Activity _networkProgramming;

        /// <summary>
        ///     Activity for extended programming.
        /// </summary>
        private Activity _extendedProgramming;

        /// <summary>
        ///     Activity for network running.
        /// </summary>
        private Activity _startingNetwork;

        /// <summary>
        ///     Networks to program.
        /// </summary>
        private ObservableCollection<NetworkViewModel> _networkList;
        private bool _isCompiling;

        /// <summary>
        /// 
        /// </summary>
        private readonly AsyncObservableCollection<ModuleViewModel> _moduleList;

        /// <summary>
        /// 
        /// </summary>
        private ICollectionView _moduleListViewSource;

        #region Constructor

        /// <summary>
        ///     Construtor.
        /// </summary>
        public UcDownloadViewModel()
        {
            // Captured once, on the thread that builds the view model, so the worker started by
            // UpdateData can send collection and progress changes back here. When no WPF
            // Application exists, the dispatcher of the constructing thread is used.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            IsDone = false;
            IsWorking = false;
            // -1 is the value for "not grouped". The two grouping toggles further down only ever
            // switch these between 0 and -1.
            GroupByNetwork = -1;
            GroupByStatus = -1;
            // The final status starts hidden but already holds the completed icon, so its tooltip
            // reads Completed until another path is assigned.
            FinalStatusImageVisibility = Visibility.Collapsed;
            FinalStatusImage = "pack://application:,,,/UWP.UI;component/Resources/enable.png";

            // Locals must be assigned before InitLocalization runs, because that method writes
            // some labels through its parameter and others through the Locals property; both reach
            // the same object only because of this order.
            Locals = new Localization();
            InitLocalization(Locals);

            // Steps are built before the lists, and all five start in the to-be-computed state.
            InitSteps();
            // The property is typed as ObservableCollection but holds an
            // AsyncObservableCollection. ModuleList has no setter, so the default view created two
            // lines below stays tied to this same instance for the life of the view model.
            NetworkList = new AsyncObservableCollection<NetworkViewModel>();
            _moduleList = new AsyncObservableCollection<ModuleViewModel>();
            // WPF keeps one default view per collection instance, so any other binding to
            // ModuleList sees the same filtering, sorting and grouping applied to this view.
            ModuleListViewSource = CollectionViewSource.GetDefaultView(_moduleList);
            // IsWorking is left true here, so the view starts in the working state until a run of
            // RuntimeSetupData finishes and sets it back to false.
            IsWorking = true;

            // Each command receives this instance and works through the state exposed here. The
            // commands are created last, after the lists and the view they may read.
            Abort = new AbortCommand(this);
            Close = new CloseCommand(this);
            Download = new DownloadCommand(this);
            ApplyFilters = new ApplyFiltersCommand(this);
        }

        /// <summary>
        /// Builds the five activities in their display order. The KeyName values are fixed
        /// identifiers and do not all match the property names: WritingConfiguration uses
        /// "DownloadingConfiguration" and StartingNetwork uses "RunningConfiguration".
        /// </summary>
        private void InitSteps()
        {
            GatheringMissingInfo = new Activity
            {
                KeyName = "GatheringMissingInfo",
                MainDescription = OldKeys.Task.ConfigurationDownload.ACTGathering.Localize(),
                CurrentStateImagePath = "pack://application:,,,/UWP.UI;component/Resources/progressBN.png"
            };
            WritingConfiguration = new Activity
            {
                KeyName = "DownloadingConfiguration",
                MainDescription = OldKeys.Task.ConfigurationDownload.ACTDownload.Localize(),
                CurrentStateImagePath = "pack://application:,,,/UWP.UI;component/Resources/progressBN.png"
            };
            NetworkProgramming = new Activity
            {
                KeyName = "NetworkProgramming",
                MainDescription = OldKeys.Task.ConfigurationDownload.ACTNetworkProgramming.Localize(),
                CurrentStateImagePath = "pack://application:,,,/UWP.UI;component/Resources/progressBN.png"
            };
            ExtendedProgramming = new Activity
            {
                KeyName = "ExtendedProgramming",
                MainDescription = OldKeys.Task.ConfigurationDownload.ACTExtendedProgramming.Localize(),
                CurrentStateImagePath = "pack://application:,,,/UWP.UI;component/Resources/progressBN.png"
            };
            StartingNetwork = new Activity
            {
                KeyName = "RunningConfiguration",
                MainDescription = OldKeys.Task.ConfigurationDownload.ACTRunning.Localize(),
                CurrentStateImagePath = "pack://application:,,,/UWP.UI;component/Resources/progressBN.png"
            };
        }

        #region Localization
        /// <summary>
        /// Fills every label once, at construction; a later language change is not picked up unless
        /// this is run again on a new Localization object. The step buttons get fixed arrow strings
        /// instead of localized text.
        /// </summary>
        private void InitLocalization(Localization locals)
        {
            // Several labels come from resource keys with other names: the window title from
            // CompileManager, the cancel label from Abort and the validate label from CheckData.
            locals.WindowTitle = UILabels.CompileManager.Localize();
            locals.CmdCloseLabel = UILabels.Close.Localize();
            locals.CmdCancelLabel = UILabels.Abort.Localize();
            locals.CmdValidateLabel = UILabels.CheckData.Localize();
            Locals.Loading = UILabels.Loading.Localize();
            Locals.Controllers = UILabels.Controllers.Localize();
            Locals.Compile = UILabels.Compile.Localize();
            // The Download label is read from the Program resource key.
            Locals.Download = UILabels.Program.Localize();  
            locals.Logs = UILabels.Logs.Localize();
            locals.ForceWirelessReprogram = UILabels.ForceWirelessReprogram.Localize();
            locals.ForceWiredReprogram = UILabels.ForceWiredReprogram.Localize();
            locals.ForceLiveDataRefresh = UILabels.ForceLiveDataRefresh.Localize();
            locals.FilterOptions = UILabels.FilterOptions.Localize();
            locals.GroupingByState = UILabels.GroupByState.Localize();
            locals.GroupingBySubnet = UILabels.GroupBySubnet.Localize();
            Locals.CmdNextStepLabel = ">>";
            Locals.CmdPreviousStepLabel = "<<";
        }
        #endregion

        #endregion

        /// <summary>
        /// Exposes the dispatcher captured in the constructor, so derived classes can marshal work
        /// the same way the Switch methods do.
        /// </summary>
        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get
            {
                return _dispatcher;
            }
        }
        /// <summary>
        /// Localization raises no change notifications of its own. Only assigning a whole new
        /// Localization object here refreshes the bound labels; editing one label on the existing
        /// object does not.
        /// </summary>
        public Localization Locals
        {
            get
            {
                return _locals;
            }
            set
            {
                if (Equals(_locals, value)) return;
                _locals = value;
                OnPropertyChanged("Locals");
            }
        }

        #region Commands
        /// <summary>
        /// Command properties are set once in the constructor. Assigning a different instance
        /// raises its name, so bound buttons switch to the new command.
        /// </summary>
        private AbortCommand _abort;

        public AbortCommand Abort
        {
            get
            {
                return _abort;
            }
            set
            {
                if (Equals(_abort, value)) return;
                _abort = value;
                OnPropertyChanged("Abort");
            }
        }
        private CloseCommand _close;

        public CloseCommand Close
        {
            get
            {
                return _close;
            }
            set
            {
                if (Equals(_close, value)) return;
                _close = value;
                OnPropertyChanged("Close");
            }
        }
        private DownloadCommand _download;
        public DownloadCommand Download
        {
            get
            {
                return _download;
            }
            set
            {
                if (Equals(_download, value)) return;
                _download = value;
                OnPropertyChanged("Download");
            }
        }
        #endregion

        /// <summary>
        ///     Activity for missing information validation.
        /// </summary>
        public Activity GatheringMissingInfo
        {
            get
            {
                return _gatheringMissingInfo;
            }
            set
            {
                if (Equals(_gatheringMissingInfo, value)) return;
                _gatheringMissingInfo = value;
                OnPropertyChanged("GatheringMissingInfo");
            }
        }

        /// <summary>
        ///     Activity for the word download.
        /// </summary>
        public Activity WritingConfiguration
        {
            get
            {
                return _writingConfiguration;
            }
            set
            {
                if (Equals(_writingConfiguration, value)) return;
                _writingConfiguration = value;
                OnPropertyChanged("WritingConfiguration");
            }
        }

        /// <summary>
        ///     Activity for network programming.
        /// </summary>
        public Activity NetworkProgramming
        {
            get
            {
                return _networkProgramming;
            }
            set
            {
                if (Equals(_networkProgramming, value)) return;
                _networkProgramming = value;
                OnPropertyChanged("NetworkProgramming");
            }
        }

        /// <summary>
        ///     Activity for extended programming.
        /// </summary>
        public Activity ExtendedProgramming
        {
            get
            {
                return _extendedProgramming;
            }
            set
            {
                if (Equals(_extendedProgramming, value)) return;
                _extendedProgramming = value;
                OnPropertyChanged("ExtendedProgramming");
            }
        }

        /// <summary>
        ///     Activity for network running.
        /// </summary>
        public Activity StartingNetwork
        {
            get
            {
                return _startingNetwork;
            }
            set
            {
                if (Equals(_startingNetwork, value)) return;
                _startingNetwork = value;
                OnPropertyChanged("StartingNetwork");
            }
        }

        /// <summary>
        /// Holds one row per listed submaster. RuntimeSetupData clears it and then refills it on
        /// every UpdateData call.
        /// </summary>
        public ObservableCollection<NetworkViewModel> NetworkList
        {
            get
            {
                return _networkList;
            }
            set
            {
                if (Equals(_networkList, value)) return;
                _networkList = value;
                OnPropertyChanged("NetworkList");
            }
        }

        /// <summary>
        /// Read-only, so the collection view and the bindings always refer to the instance created
        /// in the constructor; RuntimeSetupData clears and refills it in place.
        /// </summary>
        public ObservableCollection<ModuleViewModel> ModuleList
        {
            get
            {
                return _moduleList;
            }
        }

        /// <summary>
        /// The view the module grid is expected to bind to. The filter text and grouping numbers
        /// are applied through ApplyFilters and the group properties, not by changing the list
        /// itself.
        /// </summary>
        public ICollectionView ModuleListViewSource
        {
            get
            {
                return _moduleListViewSource;
            }
            set
            {
                if (Equals(_moduleListViewSource, value)) return;
                _moduleListViewSource = value;
                OnPropertyChanged("ModuleListViewSource");
            }
        }

        /// <summary>
        ///     Get if download is done.
        /// </summary>
        public bool IsDone
        {
            get
            {
                return _isDone;
            }
            set
            {
                // Like IsWorking below, a change here also re-announces IsDownloadEnabled, so
                // bindings re-read that flag even though its stored value changes only through its
                // own setter.
                if (_isDone != value)
                {
                    _isDone = value;
                    OnPropertyChanged("IsDone");
                    OnPropertyChanged("IsDownloadEnabled");
                }
            }
        }

        /// <summary>
        ///     Get if something is being computed.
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
                    OnPropertyChanged("IsDownloadEnabled");
                }
            }
        }
        /// <summary>
        /// The setter also raises IsNotDownloading, which is the negation of this field and has no
        /// storage of its own.
        /// </summary>
        public bool IsDownloading
        {
            get
            {
                return _isDownloading;
            }
            set
            {
                if (_isDownloading != value)
                {
                    _isDownloading = value;
                    OnPropertyChanged("IsDownloading");
                    OnPropertyChanged("IsNotDownloading");
                }
            }
        }

        public bool IsNotDownloading
        {
            get
            {
                return !_isDownloading;
            }
        }

        private bool _isDownloading;

        private int _progressValue;
        /// <summary>
        /// Each change re-announces ProgressString. Writes from the worker thread go through the
        /// dispatcher, as in RuntimeSetupData and UpdateProgressBarToFinish.
        /// </summary>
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
                    OnPropertyChanged("ProgressString");
                }
            }
        }

        public string ProgressString
        {
            // The integer percentage followed by a space and a percent sign; for example,
            // ProgressValue 42 gives "42 %" and 0 gives "0 %". No range check is made here.
            get { return _progressValue.ToString() + " %"; }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool IsProgramming
        {
            get
            {
                return _isProgramming;
            }
            set
            {
                if (_isProgramming != value)
                {
                    _isProgramming = value;
                    OnPropertyChanged("IsProgramming");
                }
            }
        }

        /// <summary>
        /// The two force-programming flags start false, since no initializer or constructor line
        /// sets them.
        /// </summary>
        public bool IsForceWirelessProgramming
        {
            get
            {
                return _isForceWirelessProgramming;
            }
            set
            {
                if (_isForceWirelessProgramming != value)
                {
                    _isForceWirelessProgramming = value;
                    OnPropertyChanged("IsForceWirelessProgramming");
                }
            }
        }

        private bool _isForceWirelessProgramming;

        public bool IsForceWiredProgramming
        {
            get
            {
                return _isForceWiredProgramming;
            }
            set
            {
                if (_isForceWiredProgramming != value)
                {
                    _isForceWiredProgramming = value;
                    OnPropertyChanged("IsForceWiredProgramming");
                }
            }
        }

        private bool _isForceWiredProgramming;

        /// <summary>
        /// Starts true through its initializer, so the live-data refresh option is selected by
        /// default when the view opens.
        /// </summary>
        private bool _isForceLiveDataRefresh = true;
        public bool IsForceLiveDataRefresh
        {
            get
            {
                return _isForceLiveDataRefresh;
            }
            set
            {
                if (_isForceLiveDataRefresh != value)
                {
                    _isForceLiveDataRefresh = value;
                    OnPropertyChanged("IsForceLiveDataRefresh");
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public Visibility CommandsVisibility
        {
            get
            {
                return _commandsVisibility;
            }
            set
            {
                if (_commandsVisibility != value)
                {
                    _commandsVisibility = value;
                    OnPropertyChanged("CommandsVisibility");
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool IsDownloadEnabled
        {
            // The stored value changes only through this setter; IsDone, IsWorking and
            // NotifyDownloadRequest re-announce the name without changing the value.
            get
            {
                return _isDownloadEnabled;
            }
            set
            {
                if (_isDownloadEnabled != value)
                {
                    _isDownloadEnabled = value;
                    OnPropertyChanged("IsDownloadEnabled");
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool IsControllerInConfiguration
        {
            get
            {
                return _isControllerInConfiguration;
            }
            set
            {
                if (_isControllerInConfiguration != value)
                {
                    _isControllerInConfiguration = value;
                    OnPropertyChanged("IsControllerInConfiguration");
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool IsCompiling
        {
            get
            {
                return _isCompiling;
            }
            set
            {
                if (_isCompiling != value)
                {
                    _isCompiling = value;
                    OnPropertyChanged("IsCompiling");
                }
            }
        }
        
        /// <summary>
        /// Set to Collapsed in the constructor, so the final status icon is hidden until something
        /// makes it visible.
        /// </summary>
        private Visibility _finalStatusImageVisibility;

        public Visibility FinalStatusImageVisibility
        {
            get
            {
                return _finalStatusImageVisibility;
            }
            set
            {
                if (_finalStatusImageVisibility != value)
                {
                    _finalStatusImageVisibility = value;
                    OnPropertyChanged("FinalStatusImageVisibility");
                }
            }
        }

        private string _finalStatusImage;

        public string FinalStatusImage
        {
            get
            {
                return _finalStatusImage;
            }
            set
            {
                if (_finalStatusImage != value)
                {
                    _finalStatusImage = value;
                    OnPropertyChanged("FinalStatusImage");
                    // FinalStatusToolTipDescription is computed from this path, so it is
                    // re-announced here, in the same way as the Activity rows.
                    OnPropertyChanged("FinalStatusToolTipDescription");
                }
            }
        }

        public string FinalStatusToolTipDescription
        {
            get
            {
                // Uses the class-level mapping. The constructor's enable.png reads Completed, and
                // an unknown path or null reads Error.
                return GetToolTipDescription(FinalStatusImage);
            }
        }

        /// <summary>
        /// </summary>
        protected Installation CurrInstallation
        {
            // Calls Installation.GetInstance() on every access instead of caching the result, so
            // each use sees whatever instance that call returns at that moment.
            get
            {
                return Installation.GetInstance();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="currStep"></param>
        public void SwitchStepInRunning(Activity currStep)
        {
            // Each Switch method only rewrites the step's image path through the dispatcher; the
            // Activity setter then raises IsRotating and ToolTipDescription. Running sets
            // progress.png, the only state in which IsRotating is true.
            Dispatcher.InvokeIfRequired(() => currStep.CurrentStateImagePath = "pack://application:,,,/UWP.UI;component/Resources/progress.png");
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="currStep"></param>
        public void SwitchStepInError(Activity currStep)
        {
            // Error state: sets error.png, and the tooltip becomes the localized Error label.
            Dispatcher.InvokeIfRequired(() => currStep.CurrentStateImagePath = "pack://application:,,,/UWP.UI;component/Resources/error.png");
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="currStep"></param>
        public void SwitchStepInWarning(Activity currStep)
        {
            // Warning state: sets warning.png, and the tooltip becomes the localized Warning
            // label.
            Dispatcher.InvokeIfRequired(() => currStep.CurrentStateImagePath = "pack://application:,,,/UWP.UI;component/Resources/warning.png");
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="currStep"></param>
        public void SwitchStepInCompleted(Activity currStep)
        {
            // Completed state: sets enable.png, the same icon the constructor gives
            // FinalStatusImage.
            Dispatcher.InvokeIfRequired(() => currStep.CurrentStateImagePath = "pack://application:,,,/UWP.UI;component/Resources/enable.png");
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="currStep"></param>
        public void SwitchStepInToBeComputed(Activity currStep)
        {
            // To-be-computed state: sets progressBN.png, the value InitSteps starts with and
            // RuntimeSetupData restores before each scan.
            Dispatcher.InvokeIfRequired(() => currStep.CurrentStateImagePath = "pack://application:,,,/UWP.UI;component/Resources/progressBN.png");
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="currentStateImagePath"></param>
        private string GetToolTipDescription(string currentStateImagePath)
        {
            // Same mapping as the private copy inside Activity. If an icon path or label is
            // changed in one switch but not the other, the final status tooltip and the step
            // tooltips will disagree.
            switch (currentStateImagePath)
            {
                case "pack://application:,,,/UWP.UI;component/Resources/error.png":
                    return UILabels.Error.Localize();
                case "pack://application:,,,/UWP.UI;component/Resources/warning.png":
                    return UILabels.Warning.Localize();
                case "pack://application:,,,/UWP.UI;component/Resources/progress.png":
                    return UILabels.Runnning.Localize();
                case "pack://application:,,,/UWP.UI;component/Resources/enable.png":
                    return UILabels.Completed.Localize();
                case "pack://application:,,,/UWP.UI;component/Resources/progressBN.png":
                    return UILabels.ToBeComputed.Localize();
                default:
                    return UILabels.Error.Localize();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public void UpdateData()
        {
            // IsWorking is set on the calling thread before the worker starts, so the working
            // state shows at once. RuntimeSetupData sets it back to false as its last step.
            IsWorking = true;
            // A new Thread is created and started on each call, so the installation scan and the
            // EEPROM token queries run off the calling thread.
            Thread setupDataThread = new Thread(RuntimeSetupData);
            setupDataThread.Start();
        }

        /// <summary>
        /// 
        /// </summary>
        private void RuntimeSetupData()
        {
            // Runs on the worker thread. Progress and both bound collections are changed only
            // through the dispatcher, and they are cleared before any row is added, so rows from
            // an earlier run do not remain.
            Dispatcher.InvokeIfRequired(() => ProgressValue = 0);

            Dispatcher.InvokeIfRequired(() => NetworkList.Clear());
            Dispatcher.InvokeIfRequired(() => ModuleList.Clear());

            // All five activities go back to to-be-computed before the rescan, whatever state an
            // earlier run left them in.
            SwitchStepInToBeComputed(GatheringMissingInfo);
            SwitchStepInToBeComputed(WritingConfiguration);
            SwitchStepInToBeComputed(NetworkProgramming);
            SwitchStepInToBeComputed(ExtendedProgramming);
            SwitchStepInToBeComputed(StartingNetwork);

            // A newly constructed ModulesSearchCriteria is passed to GetElement. The braces that
            // follow only limit the scope of list, and ToList builds the element list once before
            // the loop runs.
            ModulesSearchCriteria searchCriteria = new ModulesSearchCriteria();
            {
                var list = CurrInstallation.GetElement(searchCriteria).ToList();

                foreach (IElement element in list)
                {
                    #region -- Submaster module --
                    // Submasters are tested first, so an element that implements both
                    // IModuleSubMasterBase and IModule is handled here and is never added to
                    // ModuleList.
                    if (element is IModuleSubMasterBase)
                    {
                        IModuleSubMasterBase subMasterModule = element as IModuleSubMasterBase;

                        // Only submasters of the wired and wireless Dupline families (the other
                        // generation's four PLS families) get a row in NetworkList. All other
                        // submasters are skipped.
                        if (
                            subMasterModule.NetFamily == NetworkFamilies.SmartDupline ||
                            subMasterModule.NetFamily == NetworkFamilies.SmartDupline ||
                            subMasterModule.NetFamily == NetworkFamilies.WiDupline ||
                            subMasterModule.NetFamily == NetworkFamilies.SmartDupline
                            )
                        {
                            // Submaster rows always start enabled and checked, unlike module rows,
                            // whose checked state comes from the EEPROM comparison, and they show
                            // the to-be-computed icon.
                            NetworkViewModel submaster = new NetworkViewModel(this)
                            {
                                IsEnabled = true,
                                Uid = subMasterModule.UId,
                                IsChecked = true,
                                ModuleIcon = subMasterModule.Informations.ImageFileInfo.FullName,
                                Name = subMasterModule.Name,
                                SinAddress = subMasterModule.FormattedSin,
                                StatusIcon = "pack://application:,,,/UWP.UI;component/Resources/progressBN.png",
                                Network = subMasterModule.GetNetworkEnum().LocalizeNetwork(),
                            };
                            
                            // The row is built on the worker thread; only adding it to the bound
                            // collection goes through the dispatcher.
                            Dispatcher.InvokeIfRequired(() => InsertOrReplace(NetworkList, submaster));
                        }
                    }
                    #endregion
                    #region -- Other modules --
                    else if (element is IModule)
                    {
                        IModule module = element as IModule;
                        // Only Smart Dupline and WiDupline modules are listed.
                        if (module.NetFamily == NetworkFamilies.SmartDupline || module.NetFamily == NetworkFamilies.WiDupline)
                        {
                            // Both tests must pass: a module whose formatted SIN is "000.000.000",
                            // or whose address byte is 0, is left out of ModuleList.
                            if (module.FormattedSin != "000.000.000" && module.AddressAsByte() != 0)
                            {
                                // IsChecked is preselected by GetIfEEpromIsChanged, so only
                                // modules that method reports as changed or forced start checked.
                                // The submaster name and SIN come from the module's own network,
                                // through two separate GetNetwork calls.
                                ModuleViewModel mod = new ModuleViewModel(this)
                                {
                                    IsEnabled = true,
                                    Uid = module.UId,
                                    IsChecked = GetIfEEpromIsChanged(module.UId, module.PartNumber),
                                    ModuleIcon = module.Informations.ImageFileInfo.FullName,
                                    Name = module.Name,
                                    SinAddress = module.FormattedSin,
                                    StatusIcon = "pack://application:,,,/UWP.UI;component/Resources/progressBN.png",
                                    Network = module.GetNetworkEnum().LocalizeNetwork(),
                                    SubmasterName = module.GetNetwork().SubMaster.Name,
                                    SubmasterSinAddress = module.GetNetwork().SubMaster.FormattedSin
                                };

                                Dispatcher.InvokeIfRequired(() => InsertOrReplace(ModuleList, mod));
                            }
                        }
                    }
                    #endregion
                }
            }

            // we can halt the computed
            IsWorking = false;
        }

        /// <summary>
        /// Contains and Remove use NetworkViewModel's equality. If an equal item is already
        /// present, it is removed and the given item is added at the end. In both cases the given
        /// item ends up as the last entry.
        /// </summary>
        private void InsertOrReplace(ObservableCollection<NetworkViewModel> listToAdd, NetworkViewModel network)
        {
            if (!listToAdd.Contains(network))
                listToAdd.Add(network);
            else
            {
                listToAdd.Remove(network);
                listToAdd.Add(network);
            }
        }

        /// <summary>
        /// Same insert-or-move-to-end logic for module rows, using ModuleViewModel's equality.
        /// </summary>
        private void InsertOrReplace(ObservableCollection<ModuleViewModel> listToAdd, ModuleViewModel module)
        {
            if (!listToAdd.Contains(module))
                listToAdd.Add(module);
            else
            {
                listToAdd.Remove(module);
                listToAdd.Add(module);
            }
        }

        /// <summary>
        /// Decides whether a module row starts checked. Wireless part numbers always return true,
        /// and so do the two part numbers listed. Car park modules OR together the IsChanged flags
        /// of three EEPROM tables; all other modules use only the 2A table. In both of those
        /// branches, a configuration GUID that differs from the controller's forces true.
        /// </summary>
        private bool GetIfEEpromIsChanged(int moduleUid, string partNumber)
        {
            bool result = false;
            ModuleEepromManager eepromManager = ModuleEepromManager.Instance;

            // Returns before any token request is made, so wireless modules never query the EEPROM
            // manager.
            if (partNumber.IsWirelessModule()) return true;
            // These two part numbers return true without any table query and without the GUID
            // check.
            if (partNumber == "SB2DALI230" || partNumber == "SB2DALIT8230")
            {
                result = true;
            }
            else if (partNumber.IsCarParkModule())
            {
                // Each ProcessToken result is cast with as. A null response, or a response of
                // another type, is skipped and leaves result unchanged instead of throwing.
                GetModuleTable1RamInputTokenResponse tableResponse =
                    eepromManager.ProcessToken(TokenFactory.GetModuleTable1RamInputTokenRequest(moduleUid)) as GetModuleTable1RamInputTokenResponse;
                if (tableResponse != null)
                {
                    foreach (KeyValuePair<string, EEPromObject> kvPair in tableResponse.ResponseList)
                    {
                        // result is built with |=, so one changed entry in any table makes it
                        // true. For example, tables holding false/false, true and false give true;
                        // empty response lists leave it false.
                        result |= kvPair.Value.IsChanged;
                    }

                }

                // The 2A and 2B tables are read even when the RAM input table already set result
                // to true, so all three requests are sent for every car park module.
                GetModule2AEepromTokenResponse response =
                    eepromManager.ProcessToken(TokenFactory.GetModule2AEepromTokenRequest(moduleUid)) as GetModule2AEepromTokenResponse;
                if (response != null)
                {
                    foreach (KeyValuePair<string, EEPromObject> kvPair in response.ResponseList)
                    {
                        result |= kvPair.Value.IsChanged;
                    }

                }
                GetModule2BEepromTokenResponse response2 =
                    eepromManager.ProcessToken(TokenFactory.GetModule2BEepromTokenRequest(moduleUid)) as GetModule2BEepromTokenResponse;
                if (response2 != null)
                {
                    foreach (KeyValuePair<string, EEPromObject> kvPair in response2.ResponseList)
                    {
                        result |= kvPair.Value.IsChanged;
                    }

                }

                // Checked after the tables, so a GUID mismatch makes the result true even when
                // every table entry is unchanged.
                if (!CurrInstallation.IsConfigurationGUIDSameAsController)
                {
                    result = true;
                }
            }
            else
            {
                // Modules that are neither wireless, car park, nor one of the two listed part
                // numbers are compared only through the 2A table.
                GetModule2AEepromTokenResponse response =
                    eepromManager.ProcessToken(TokenFactory.GetModule2AEepromTokenRequest(moduleUid)) as GetModule2AEepromTokenResponse;
                if (response != null)
                {
                    foreach (KeyValuePair<string, EEPromObject> kvPair in response.ResponseList)
                    {
                        result |= kvPair.Value.IsChanged;
                    }

                }
                // Same override as in the car park branch: a configuration that differs from the
                // controller's checks the module whatever its 2A table says.
                if (!CurrInstallation.IsConfigurationGUIDSameAsController)
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Goes through the dispatcher, so it can be called from a worker thread. ProgressString
        /// becomes "100 %".
        /// </summary>
        internal void UpdateProgressBarToFinish()
        {
            Dispatcher.InvokeIfRequired(() => ProgressValue = 100);
        }

        /// <summary>
        /// Raises a notification for IsDownloadTabEnabled and changes no state.
        /// </summary>
        internal void NotifyCompilingNewStatus()
        {
            OnPropertyChanged("IsDownloadTabEnabled");
        }

        private string _filterText;

        /// <summary>
        /// Turning state grouping on sets GroupByStatus to 0, and turning it off sets it back to
        /// -1. Setting GroupByStatus directly does not change this flag.
        /// </summary>
        public bool IsGroupingByStateEnable
        {
            get
            {
                return _isGroupingByStateEnable;
            }
            set
            {
                if (_isGroupingByStateEnable != value)
                {
                    _isGroupingByStateEnable = value;
                    OnPropertyChanged("IsGroupingByStateEnable");

                    GroupByStatus = _isGroupingByStateEnable ? 0 : -1;
                }
            }
        }
        private bool _isGroupingByStateEnable;

        /// <summary>
        /// Same pairing for subnet grouping: true sets GroupByNetwork to 0, false sets it to -1.
        /// </summary>
        public bool IsGroupingBySubnetEnable
        {
            get
            {
                return _isGroupingBySubnetEnable;
            }
            set
            {
                if (_isGroupingBySubnetEnable != value)
                {
                    _isGroupingBySubnetEnable = value;
                    OnPropertyChanged("IsGroupingBySubnetEnable");
                    GroupByNetwork = _isGroupingBySubnetEnable ? 0 : -1;
                }
            }
        }
        private bool _isGroupingBySubnetEnable;

        private int _groupByStatus;

        /// <summary>
        /// -1 means not grouped, as set in the constructor; the toggle above only uses 0 and -1.
        /// </summary>
        public int GroupByStatus
        {
            get
            {
                return _groupByStatus;
            }
            set
            {
                if (_groupByStatus != value)
                {
                    _groupByStatus = value;
                    OnPropertyChanged("GroupByStatus");
                }
            }
        }

        private int _groupByNetwork;

        public int GroupByNetwork
        {
            get
            {
                return _groupByNetwork;
            }
            set
            {
                if (_groupByNetwork != value)
                {
                    _groupByNetwork = value;
                    OnPropertyChanged("GroupByNetwork");
                }
            }
        }
        /// <summary>
        /// Runs the filter command only when CanExecute allows it. Otherwise the new text is stored
        /// but no filter is applied until the next text change or a direct run of ApplyFilters.
        /// </summary>
        private void UpdateFiltering()
        {
            if (ApplyFilters.CanExecute(null))
            {
                ApplyFilters.Execute(null);
            }
        }
        public string FilterText
        {
            get
            {
                return _filterText;
            }
            set
            {
                if (_filterText != value)
                {
                    _filterText = value;
                    OnPropertyChanged("FilterText");
                    // Every change of the text re-applies the filters at once. FilterText is
                    // stored and announced before the command runs, so anything that reads it
                    // during the command sees the new value.
                    UpdateFiltering();
                }
            }
        }

        /// <summary>
        /// Created in the constructor after the lists and the view; a FilterText change before that
        /// point would reach UpdateFiltering with no command set.
        /// </summary>
        private ApplyFiltersCommand _applyFilters;
        public ApplyFiltersCommand ApplyFilters { get { return _applyFilters; } set { if (Equals(_applyFilters, value)) return; _applyFilters = value; OnPropertyChanged("ApplyFilters"); } }

        /// <summary>
        /// Re-announces IsWorking and IsDownloadEnabled without changing either value, so bindings
        /// read both again.
        /// </summary>
        internal void NotifyDownloadRequest()
        {
            OnPropertyChanged("IsWorking");
            OnPropertyChanged("IsDownloadEnabled");
        }
    }
}
