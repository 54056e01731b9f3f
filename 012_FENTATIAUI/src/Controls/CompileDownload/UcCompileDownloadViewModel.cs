/*
 * Coordinates a two-tab compile and download window built from an existing compile view model and
 * download view model. The constructor subscribes to installation-changed and controller-status
 * events and requests controller info. SetViewModels must then be called, since event handling and
 * the tab setters depend on both child view models. The child command bars are collapsed and their
 * commands re-exposed here, and each child's PropertyChanged is watched to keep download
 * enablement, IsCompiling and IsDownloading in step. When IsADownloadRequest is set, a finished
 * compile switches to the download tab and the download starts once it becomes executable.
 */
namespace FENTATIA.UI.Controls.CompileDownload
{
    using System.ComponentModel;
    using System.Threading;
    using System.Windows;
    using System.Windows.Input;
    using FENTATIA.Events;
    using FENTATIA.IO;
    using FENTATIA.IO.Events;
    using FENTATIA.Model.Configurations;
    using FENTATIA.Model.Installation;
    using FENTATIA.Model.Installation.Events;
    using FENTATIA.ObjectModel.Extensions;
    using FENTATIA.UI.Common;
    using FENTATIA.UI.Controls.Compile;
    using FENTATIA.UI.Controls.CompileDownload.Commands;
    using FENTATIA.UI.Controls.Download;
    using FENTATIA.UI.Extensions;

    public class UcCompileDownloadViewModel : BaseViewModel
    {
        /// <summary>
        /// Subscription id returned by EvtService.Subscribe for InstallationChanged events.
        /// </summary>
        private readonly int _observerInstallationChangedId;

        /// <summary>
        /// Subscription id returned by EvtService.Subscribe for ControllerStatusInfoEventModel
        /// events.
        /// </summary>
        private readonly int _observerControllerStatusInfoEventModelId;

        /// <summary>
        /// Label strings bound by the view; filled once by InitLocalization.
        /// </summary>
        public class Localization
        {
            public string CmdCloseLabel { get; set; }
            public string CmdCancelLabel { get; set; }
            public string CmdValidateLabel { get; set; }
            public string WindowTitle { get; set; }
            public string Loading { get; set; }
            public string CmdPreviousStepLabel { get; set; }
            public string CmdNextStepLabel { get; set; }
            public string Controllers { get; set; }
            public string Compile { get; set; }
            public string Download { get; set; }
        }

        private CloseWindowCommand _close;
        private NextTabPageCommand _nextStepCommand;
        private PreviousTabPageCommand _previousStepCommand;
        private ICommand _abortCompile;
        private ICommand _abortDownload;
        private ICommand _compile;
        private ICommand _download;

        private Localization _locals;
        private UcCompileViewModel _compileVm;
        private UcDownloadViewModel _downloadVm;

        private bool _isDone;
        private bool _tabCompileSelected;
        private bool _tabDownloadSelected;
        private bool _isInDownload;
        private bool _isInCompile;
        private bool _isADownloadRequest;

        public UcCompileDownloadViewModel()
        {
            Locals = new Localization();
            InitLocalization(Locals);

            Close = new CloseWindowCommand(this);
            NextStep = new NextTabPageCommand(this);
            PreviousStep = new PreviousTabPageCommand(this);

            // Subscribing before the controller-info command is sent lets a status event that
            // follows it reach ObservedEvent.
            _observerInstallationChangedId = EvtService.Subscribe(ObservedEvent, "Model.Installation.Events.InstallationChanged",
                BaseEventFilter.FilterRules.Match);

            _observerControllerStatusInfoEventModelId = EvtService.Subscribe(ObservedEvent,
                ControllerStatusInfoEventModel.Name,
                BaseEventFilter.FilterRules.Match);

            Communication.SendCommand(CommunicationManagerFactory.GetCommand_ControllerGetInfo());
        }

        /// <summary>Gets the communication.</summary>
        /// <value>The communication.</value>
        internal InstallationCommunicationManager Communication =>
            InstallationCommunicationManager.GetInstance();

        protected IEventService EvtService => FactoryEventService.GetEventService();

        private void ObservedEvent(IEventArgs ea)
        {
            // Events arriving before SetViewModels has supplied the download view model are
            // dropped.
            if (DownloadVm == null)
            {
                return;
            }

            if (ea.Event is ControllerStatusInfoEventModel model)
            {
                DownloadVm.IsControllerInConfiguration = model.IsDownloadingCfg;

                var isBackupRequest = false;
                // The backup status is set only when DisasterRecoveryRunningOperation equals 1;
                // every other value clears it.
                if (model.DisasterRecoveryRunningOperation == 1)
                {
                    isBackupRequest = true;
                }

                DownloadVm.Download.SetBackupStatus(isBackupRequest);
            }
            else if (ea.Event is InstallationChanged)
            {
                // On an installation change, download enablement is recomputed from the MAC
                // address check alone, and IsCompiling is refreshed from the compile view model.
                DownloadVm.IsDownloadEnabled = Configuration.CurrentSubProjectSettings.HasMacAddress();
                DownloadVm.IsCompiling = CompileVm.IsWorking;
                DownloadVm.Download.CanExecute(null);
            }
        }

        /// <summary>
        /// Can be called again with new view models: handlers are detached from the previous ones
        /// before the swap, so a replaced instance no longer drives this one. Both arguments must
        /// be non-null.
        /// </summary>
        public void SetViewModels(UcCompileViewModel compileViewModel, UcDownloadViewModel downloadViewModel)
        {
            if (CompileVm != null)
            {
                CompileVm.PropertyChanged -= OnCompileVmPropertyChanged;
            }

            CompileVm = compileViewModel;
            // The child controls' own command bars are hidden; their commands are surfaced here
            // through AbortCompile, Compile, AbortDownload and Download.
            CompileVm.CommandsVisibility = Visibility.Collapsed;
            CompileVm.PropertyChanged += OnCompileVmPropertyChanged;

            AbortCompile = CompileVm.Abort;
            Compile = CompileVm.Compile;

            if (DownloadVm != null)
            {
                DownloadVm.PropertyChanged -= OnDownloadVmPropertyChanged;
            }

            DownloadVm = downloadViewModel;
            DownloadVm.CommandsVisibility = Visibility.Collapsed;
            DownloadVm.PropertyChanged += OnDownloadVmPropertyChanged;

            AbortDownload = DownloadVm.Abort;
            Download = DownloadVm.Download;

            // Download starts enabled only when no compile is pending and the sub-project has a
            // MAC address.
            DownloadVm.IsDownloadEnabled = !CurrInstallation.IsNecessaryCompiling &&
                                           Configuration.CurrentSubProjectSettings.HasMacAddress();

            // Needs both CompileVm and DownloadVm already set, because the tab setters call their
            // commands.
            SwitchToCompile();

            // because with a command created empty and injected afterwards they are not recognized as changed, so we need to notify that the command and sub commands are changed
            OnPropertyChanged("AbortCompile");
            OnPropertyChanged("Compile");
            OnPropertyChanged("AbortDownload");
            OnPropertyChanged("Download");
        }

        private void InitLocalization(Localization locals)
        {
            // The first four labels go through the parameter and the rest through Locals; the
            // constructor passes Locals, so both reach the same instance.
            locals.WindowTitle = UILabels.CompileManager.Localize();
            locals.CmdCloseLabel = UILabels.Close.Localize();
            locals.CmdCancelLabel = UILabels.Abort.Localize();
            locals.CmdValidateLabel = UILabels.CheckData.Localize();

            Locals.Loading = UILabels.Loading.Localize();

            Locals.Controllers = UILabels.Controllers.Localize();
            Locals.Compile = UILabels.Compile.Localize();
            Locals.Download = UILabels.Download.Localize();

            // Navigation labels are fixed symbols and are not localized.
            Locals.CmdNextStepLabel = ">>";
            Locals.CmdPreviousStepLabel = "<<";
        }

        /// <summary>
        /// Setters from here on ignore an unchanged value; only the two tab selection setters still
        /// do work in that case.
        /// </summary>
        public CloseWindowCommand Close
        {
            get => _close;
            set
            {
                if (Equals(_close, value))
                {
                    return;
                }

                _close = value;
                OnPropertyChanged("Close");
            }
        }

        public NextTabPageCommand NextStep
        {
            get => _nextStepCommand;
            set
            {
                if (Equals(_nextStepCommand, value))
                {
                    return;
                }

                _nextStepCommand = value;
                OnPropertyChanged("NextStep");
            }
        }

        public PreviousTabPageCommand PreviousStep
        {
            get => _previousStepCommand;
            set
            {
                if (Equals(_previousStepCommand, value))
                {
                    return;
                }

                _previousStepCommand = value;
                OnPropertyChanged("PreviousStep");
            }
        }

        /// <summary>
        /// Assigned only by SetViewModels, from CompileVm.Abort.
        /// </summary>
        public ICommand AbortCompile
        {
            get => _abortCompile;
            private set
            {
                if (Equals(_abortCompile, value))
                {
                    return;
                }

                _abortCompile = value;
                OnPropertyChanged("AbortCompile");
            }
        }

        public ICommand AbortDownload
        {
            get => _abortDownload;
            private set
            {
                if (Equals(_abortDownload, value))
                {
                    return;
                }

                _abortDownload = value;
                OnPropertyChanged("AbortDownload");
            }
        }

        public ICommand Compile
        {
            get => _compile;
            private set
            {
                if (Equals(_compile, value))
                {
                    return;
                }

                _compile = value;
                OnPropertyChanged("Compile");
            }
        }

        public ICommand Download
        {
            get => _download;
            private set
            {
                if (Equals(_download, value))
                {
                    return;
                }

                _download = value;
                OnPropertyChanged("Download");
            }
        }

        public Localization Locals
        {
            get => _locals;
            set
            {
                if (Equals(_locals, value))
                {
                    return;
                }

                _locals = value;
                OnPropertyChanged("Locals");
            }
        }

        public UcCompileViewModel CompileVm
        {
            get => _compileVm;
            private set
            {
                if (Equals(_compileVm, value))
                {
                    return;
                }

                _compileVm = value;
                OnPropertyChanged("CompileVm");
            }
        }

        public UcDownloadViewModel DownloadVm
        {
            get => _downloadVm;
            private set
            {
                if (Equals(_downloadVm, value))
                {
                    return;
                }

                _downloadVm = value;
                OnPropertyChanged("DownloadVm");
            }
        }

        public bool IsDone
        {
            get => _isDone;
            set
            {
                if (_isDone == value)
                {
                    return;
                }

                _isDone = value;
                OnPropertyChanged("IsDone");
            }
        }

        /// <summary>
        /// Selecting the compile tab sets the mode flags. Whether or not the value changed, the
        /// compile command is asked to re-query CanExecute, so CompileVm must already be set.
        /// </summary>
        public bool TabCompileSelected
        {
            get => _tabCompileSelected;
            set
            {
                if (_tabCompileSelected != value)
                {
                    _tabCompileSelected = value;

                    OnPropertyChanged("TabCompileSelected");

                    if (_tabCompileSelected)
                    {
                        OnSwitchToCompile();
                    }
                }

                CompileVm.Compile.ForceExecuteStatusNotification();
            }
        }

        /// <summary>
        /// Same pattern as the compile tab: selecting it runs OnSwitchToDownlaod, and the download
        /// command is always re-queried, so DownloadVm must already be set.
        /// </summary>
        public bool TabDownloadSelected
        {
            get => _tabDownloadSelected;
            set
            {
                if (_tabDownloadSelected != value)
                {
                    _tabDownloadSelected = value;

                    OnPropertyChanged("TabDownloadSelected");

                    if (_tabDownloadSelected)
                    {
                        OnSwitchToDownlaod();
                    }
                }

                DownloadVm.Download.ForceExecuteStatusNotification();
            }
        }

        /// <summary>
        /// IsANewCompile is set by CompileCommand.Execute. The first switch to download after a
        /// compile clears it and refreshes download data unless a download is running; later
        /// switches skip the refresh until the next compile. Example: compile, open Download
        /// (UpdateData runs), go back to Compile, open Download again (no UpdateData).
        /// </summary>
        public void OnSwitchToDownlaod()
        {
            IsInCompile = false;
            IsInDownload = true;

            if (CompileVm.IsANewCompile)
            {
                CompileVm.IsANewCompile = false;

                if (!DownloadVm.IsDownloading)
                {
                    DownloadVm.UpdateData();
                }
            }

            DownloadVm.Download.ForceExecuteStatusNotification();
        }

        public void OnSwitchToCompile()
        {
            IsInCompile = true;
            IsInDownload = false;
        }

        /// <summary>
        /// Deselects download first, then selects compile, which sets the mode flags through
        /// OnSwitchToCompile; both tab setters re-query their commands.
        /// </summary>
        public void SwitchToCompile()
        {
            TabDownloadSelected = false;
            TabCompileSelected = true;
            Activated = true;
        }

        public void SwitchToDownload()
        {
            TabCompileSelected = false;
            TabDownloadSelected = true;

            // Runs after the tab switch has already called OnSwitchToDownlaod.
            DownloadVm.NotifyDownloadRequest();

            Activated = true;
        }

        public bool IsInDownload
        {
            get => _isInDownload;
            set
            {
                if (_isInDownload == value)
                {
                    return;
                }

                _isInDownload = value;
                OnPropertyChanged("IsInDownload");
            }
        }

        public bool IsInCompile
        {
            get => _isInCompile;
            set
            {
                if (_isInCompile == value)
                {
                    return;
                }

                _isInCompile = value;
                OnPropertyChanged("IsInCompile");
            }
        }

        /// <summary>
        /// Arms the automatic path: while true, compile view model changes can move to the download
        /// tab and download view model changes can start the download. It is cleared just before
        /// that download is executed.
        /// </summary>
        public bool IsADownloadRequest
        {
            get => _isADownloadRequest;
            set
            {
                if (_isADownloadRequest == value)
                {
                    return;
                }

                _isADownloadRequest = value;
                OnPropertyChanged("IsADownloadRequest");
            }
        }

        public void OnCompileVmPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // When IsWorking changes, download is enabled only if no compile is pending, a MAC
            // address exists and the compile has stopped; IsCompiling is mirrored.
            if (e.PropertyName.Equals("IsWorking"))
            {
                DownloadVm.IsDownloadEnabled =
                    !CurrInstallation.IsNecessaryCompiling &&
                    Configuration.CurrentSubProjectSettings.HasMacAddress() && !CompileVm.IsWorking;

                DownloadVm.IsCompiling = CompileVm.IsWorking;
            }

            // The switch below runs on any compile property change, not only IsWorking, once a
            // download was requested and no compile is pending. Example: with the request armed, a
            // finished compile raises IsWorking false and SwitchToDownload follows.
            if (!IsADownloadRequest || CurrInstallation.IsNecessaryCompiling)
            {
                return;
            }

            // Skipped only while both the compile and the download view models report IsWorking.
            if (CompileVm.IsWorking && DownloadVm.IsWorking)
            {
                return;
            }

            SwitchToDownload();
        }

        public void OnDownloadVmPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsDownloading"))
            {
                // Mirrored so CompileCommand.CanExecute blocks a compile while downloading; its
                // handler re-queries on IsDownloading.
                CompileVm.IsDownloading = DownloadVm.IsDownloading;
            }

            if (!IsADownloadRequest || !DownloadVm.Download.CanExecute(null))
            {
                return;
            }

            // The flag is cleared before Execute, so property changes raised during the download
            // return at the check above instead of starting it again.
            IsADownloadRequest = false;
            // Blocks the thread raising the property change for 200 ms before the download starts.
            Thread.Sleep(200);

            DownloadVm.Download.Execute(null);
        }

        /// <summary>
        /// Backs Activated, which both tab switch methods set to true.
        /// </summary>
        private bool _activated;

        /// <summary>Gets or sets a value indicating whether this instance is activated.</summary>
        /// <value><c>true</c> if this instance is activated; otherwise, <c>false</c>.</value>
        public bool Activated
        {
            get => _activated;
            set
            {
                if (_activated == value)
                {
                    return;
                }

                _activated = value;
                OnPropertyChanged("Activated");
            }
        }

        /// <summary>
        /// Singletons are fetched on each access rather than cached.
        /// </summary>
        private Installation CurrInstallation => Installation.GetInstance();

        private ConfigurationModel Configuration => ConfigurationModel.Instance;
    }
}
