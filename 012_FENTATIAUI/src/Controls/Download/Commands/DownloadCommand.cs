/*
 * Drives a configuration download to the controller from the download view model and mirrors the
 * task's progress back into it. Execute can abort a running backup after a Yes/No prompt, listens
 * for communication changes and sends hour and info requests to the controller. A successful info
 * reply resets the activity rows and reconciles the configuration GUID. It then collects the
 * checked module and network ids, attaches compiled EEPROM tables and starts the shared download
 * task. Each later task state event sets the progress bar, the activity row icons, the per-row
 * status icons and per-network counters, and at the Running step the final status image.
 */
using IModule = FENTATIA.Model.Interfaces.IModule;
using IModuleSubMasterBase = FENTATIA.Model.Interfaces.IModuleSubMasterBase;
using DialogChoices = FENTATIA.Model.Interfaces.DialogChoices;
using Dispatcher.Library.Json.Messages;
using FENTATIA.Common;
using FENTATIA.Extensions;
using FENTATIA.IO;
using FENTATIA.IO.Errors;
using FENTATIA.IO.RemoteCommands.Controller;
using static FENTATIA.Localization.Keys.Common;
using static FENTATIA.Localization.Keys.Controller.UserMessages.Warnings;
using static FENTATIA.Localization.Keys.Windows.DisasterRecovery;
using FENTATIA.Model.Common;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Management;
using FENTATIA.Model.Management.ModulesEEprom;
using FENTATIA.Model.Management.ModulesEEprom.Tokens;
using FENTATIA.Model.Management.ModulesEEprom.Tokens.Response;
using FENTATIA.Model.Tasks;
using FENTATIA.Model.Tasks.V2;
using FENTATIA.Model.Tasks.V2.ConfigurationDownload;
using StartParameters = FENTATIA.Model.Tasks.V2.ConfigurationDownload.StartParameters;
using FENTATIA.Remote.DisasterRecovery;
using FENTATIA.Remote.TcpClients;
using FENTATIA.Remote.TcpClients.Dispatcher.Events;
using FENTATIA.UI.Controls.Download.DownloadViewModels;
using FENTATIA.UI.Extensions;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Common;

namespace FENTATIA.UI.Controls.Download.Commands
{
    /// <summary>
    /// The WPF command behind the download button. One instance owns one download task for its
    /// whole life and subscribes to both the view model and that task in its constructor.
    /// </summary>
    public class DownloadCommand : ICommand
    {
        protected static Logger _logger = LogManager.GetCurrentClassLogger();
        private readonly UcDownloadViewModel _downloadViewModel;
        /// <summary>
        /// Reset to true at each start from ManageGetInfo, then cleared by SetFinalStatus or by the
        /// error branch of SetCurrentStep.
        /// </summary>
        private bool _isOkGlobalStatus;
        /// <summary>
        /// Built once in the constructor and started again for every download run, so its
        /// StateChanged subscription covers all runs.
        /// </summary>
        private readonly BaseTask _downloadTask;
        /// <summary>
        /// Read by Execute to decide whether the user must confirm aborting the backup first, and
        /// set through SetBackupStatus.
        /// </summary>
        public bool IsBackupRunning;
        /// <summary>
        /// The dispatcher captured at construction. SetCurrentStep and the CanExecuteChanged
        /// notifications marshal through it.
        /// </summary>
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        protected System.Windows.Threading.Dispatcher Dispatcher => this._dispatcher;

        /// <summary>
        /// Enabled only when every condition below holds: connected, controller idle, no compile
        /// pending or running, no download or configuration in progress, and compatible firmware. A
        /// null view model disables the command.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (_downloadViewModel == null)
            {
                return false;
            }

            var enablingCondition = !_downloadViewModel.IsWorking &&
                                    _downloadViewModel.IsDownloadEnabled &&
                                    CurrInstallation.CommunicationManager.IsConnected &&
                                    !CurrInstallation.IsControllerBusy &&
                                    !CurrInstallation.IsNecessaryCompiling &&
                                    !_downloadViewModel.IsCompiling &&
                                    !_downloadViewModel.IsDownloading &&
                                    !_downloadViewModel.IsControllerInConfiguration &&
                                    !CurrInstallation.FirmwareNotCompatible;

            var msgToLog = $"{"IsWorking"}:{this._downloadViewModel.IsWorking}{Environment.NewLine}" +
                           $"{"IsDownloadEnabled"}:{this._downloadViewModel.IsDownloadEnabled}{Environment.NewLine}" +
                           $"{"IsConnected"}:{CurrInstallation.CommunicationManager.IsConnected}{Environment.NewLine}" +
                           $"{"IsNecessaryCompiling"}:{CurrInstallation.IsNecessaryCompiling}{Environment.NewLine}" +
                           $"{"IsCompiling"}:{this._downloadViewModel.IsCompiling}{Environment.NewLine}" +
                           $"{"IsDownloading"}:{this._downloadViewModel.IsDownloading}{Environment.NewLine}" +
                           $"{"IsControllerInConfiguration"}:{this._downloadViewModel.IsControllerInConfiguration}{Environment.NewLine}" +
                           $"{"FirmwareNotCompatible"}:{CurrInstallation.FirmwareNotCompatible}{Environment.NewLine}";

            return enablingCondition;
        }

        public event EventHandler CanExecuteChanged;


        private bool _isFirtConfig = true;
        /// <summary>
        /// Init(null) runs before the StateChanged handler is attached. The view model's
        /// PropertyChanged is hooked so the button state follows the listed flags.
        /// </summary>
        public DownloadCommand(UcDownloadViewModel downloadManagerViewModel)
        {
            // Falls back to the current thread's dispatcher when there is no WPF Application, for
            // example when the command is built outside a running app.
            this._dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            this._downloadViewModel = downloadManagerViewModel;

            this._downloadTask = TaskFactory.GetTaskConfigurationDownload();
            this._downloadTask.Init(null);
            this._downloadViewModel.PropertyChanged += this._downloadViewModel_PropertyChanged;
            this._downloadTask.StateChanged += this.OnDownloadTaskStateChanged;
        }

        /// <summary>
        /// Raises CanExecuteChanged through the dispatcher whenever one of the flags that gates the
        /// button changes, so WPF re-queries CanExecute. Other property names are ignored. A null
        /// PropertyName would throw here.
        /// </summary>
        private void _downloadViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsWorking") ||
                e.PropertyName.Equals("IsDownloading") ||
                e.PropertyName.Equals("IsDone") ||
                e.PropertyName.Equals("IsGetInfoReceived") ||
                e.PropertyName.Equals("IsDownloadEnabled") ||
                e.PropertyName.Equals("IsNecessaryCompiling") ||
                e.PropertyName.Equals("IsCompiling") ||
                e.PropertyName.Equals("IsControllerInConfiguration"))
            {
                this.Dispatcher.InvokeIfRequired(() => { this.CanExecuteChanged?.Invoke(this, new EventArgs()); }, DispatcherPriority.Normal);
            }
        }

        /// <summary>
        /// Lets callers force a CanExecute re-query when a condition changes that the view model
        /// does not report, such as connection or controller state.
        /// </summary>
        public void ForceExecuteStatusNotification()
        {
            this.Dispatcher.InvokeIfRequired(() => { this.CanExecuteChanged?.Invoke(this, new EventArgs()); }, DispatcherPriority.Normal);
        }

        /// <summary>
        /// Starts the two-phase flow. This method only sends requests, and the download itself
        /// begins in ManageGetInfo once the controller's info reply arrives through
        /// OnCommunicationChanged.
        /// </summary>
        public void Execute(object parameter)
        {
            var isExecutionAllow = true;

            if (this.IsBackupRunning)
            {
                // Yes continues and sends an abort command for the backup to the remote
                // dispatcher. No leaves isExecutionAllow false and nothing is sent.
                isExecutionAllow = ConfigurationModel.DialogHelper.ShowDialogWarning(DlgConfigDuringBackup.Localize(), DialogChoices.YesNo).Value;

                if (isExecutionAllow)
                {
                    var message = DisasterRecoveryMessageFactory.Instance.DisasterRecoveryBackupAbortCommandMsg();
                    DispatcherClientFactory.GetRemoteDispatcherClient().Send(message);
                }
            }


            if (isExecutionAllow)
            {
                // Removing the handler before adding it keeps a single subscription when Execute
                // runs twice before a reply arrives. Otherwise ManageGetInfo could start the task
                // more than once.
                InstallationCommunicationManager.GetInstance().CommunicationChanged -= this.OnCommunicationChanged;
                InstallationCommunicationManager.GetInstance().CommunicationChanged += this.OnCommunicationChanged;

                // The hour request goes first. Only the GetInfo reply is acted on, in
                // ManageReceivedData.
                CurrInstallation.CommunicationManager.SendCommand(CommunicationManagerFactory.GetCommand_ControllerGetHour());
                CurrInstallation.CommunicationManager.SendCommand(CommunicationManagerFactory.GetCommand_ControllerGetInfo());
            }
        }


        /// <summary>
        /// Turns the compiled EEPROM tables into ModuleTable entries on the start parameters. The
        /// outer key is a module id, and each inner key is a comma-separated list of revisions
        /// sharing one command frame.
        /// </summary>
        private void GenerateStartParamDataTable(StartParameters startParams, Dictionary<int, Dictionary<string, EEPromObject>> compiledModuleTables, string tableName)
        {
            foreach (KeyValuePair<int, Dictionary<string, EEPromObject>> compiledModuleTable in compiledModuleTables)
            {
                // Ids that do not resolve to an IModule in the installation are skipped, so their
                // tables are never sent.
                var currModule = CurrInstallation[compiledModuleTable.Key] as IModule;
                if (currModule == null)
                {
                    continue;
                }

                ModuleProgramInformation moduleProgramInfo;
                // One ModuleProgramInformation per module id. An entry already present is reused,
                // and this call's tables are appended to it.
                if (!startParams.ModulesProgramInfo.ContainsKey(compiledModuleTable.Key))
                {
                    moduleProgramInfo = new ModuleProgramInformation
                    {
                        NetworkAddress = currModule.GetNetwork().NetworkAddress,
                        ModuleUniqueId = currModule.UId,
                        PartNumber = currModule.PartNumber,
                        ModuleAddress = currModule.AddressAsByte(),
                        Sin = new SinAddress { High = currModule.SinHigh, Low = currModule.SinLow, Medium = currModule.SinMed }
                    };

                    startParams.ModulesProgramInfo.Add(compiledModuleTable.Key, moduleProgramInfo);
                }
                else moduleProgramInfo = startParams.ModulesProgramInfo[compiledModuleTable.Key];

                foreach (var singleTable in compiledModuleTable.Value)
                {
                    var compiledRevisions = singleTable.Key;
                    // Example: key "1,3" yields two ModuleTable entries with Revision 1 and
                    // Revision 3, both carrying the same CommandFrame. Empty pieces such as a
                    // trailing comma are dropped. A non-numeric piece makes Convert.ToInt32 throw
                    // FormatException.
                    var singleRevision = compiledRevisions.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var revision in singleRevision)
                    {
                        var moduleTable = new ModuleTable
                        {
                            Name = tableName,
                            Content = singleTable.Value.CommandFrame,
                            Revision = Convert.ToInt32(revision)
                        };

                        moduleProgramInfo.Tables.Add(moduleTable);
                    }
                }
            }
        }

        private ModuleEepromManager ModuleEEpromManager => ModuleEepromManager.Instance;

        /// <summary>
        /// Puts every activity row and every module and network icon back to the idle state before
        /// a new run. It also clears the "programmed / to program" counter left by the last run.
        /// </summary>
        private void InizializeAllInToBeComputed()
        {
            this._downloadViewModel.SwitchStepInToBeComputed(this._downloadViewModel.GatheringMissingInfo);
            this._downloadViewModel.SwitchStepInToBeComputed(this._downloadViewModel.WritingConfiguration);
            this._downloadViewModel.SwitchStepInToBeComputed(this._downloadViewModel.NetworkProgramming);
            this._downloadViewModel.SwitchStepInToBeComputed(this._downloadViewModel.ExtendedProgramming);
            this.SetAllModuleCheckedInToBeComputed();
            this._downloadViewModel.SwitchStepInToBeComputed(this._downloadViewModel.StartingNetwork);

            this._downloadViewModel.ExtendedProgramming.SubDescription = string.Empty;
        }

        /// <summary>
        /// Called once per run, on the first Programming event. Checked rows get the in-progress
        /// icon and unchecked rows the idle one, each set through the application dispatcher.
        /// </summary>
        private void SetAllModuleCheckedInRunning()
        {
            foreach (var mod in this._downloadViewModel.ModuleList)
                Application.Current.Dispatcher.InvokeIfRequired(() => { mod.StatusIcon = mod.IsChecked ? "pack://application:,,,/UWP.UI;component/Resources/progress.png" : "pack://application:,,,/UWP.UI;component/Resources/progressBN.png"; }, DispatcherPriority.Normal);
            foreach (var mod in this._downloadViewModel.NetworkList)
                Application.Current.Dispatcher.InvokeIfRequired(() => { mod.StatusIcon = mod.IsChecked ? "pack://application:,,,/UWP.UI;component/Resources/progress.png" : "pack://application:,,,/UWP.UI;component/Resources/progressBN.png"; }, DispatcherPriority.Normal);
        }

        /// <summary>
        /// Sets icons directly on the calling thread, unlike SetAllModuleCheckedInRunning.
        /// ManageGetInfo reaches it through InizializeAllInToBeComputed.
        /// </summary>
        private void SetAllModuleCheckedInToBeComputed()
        {
            foreach (var mod in this._downloadViewModel.ModuleList)
                mod.StatusIcon = "pack://application:,,,/UWP.UI;component/Resources/progressBN.png";
            foreach (var mod in this._downloadViewModel.NetworkList)
                mod.StatusIcon = "pack://application:,,,/UWP.UI;component/Resources/progressBN.png";
        }

        public bool IsOkGlobalStatus
        {
            get => this._isOkGlobalStatus;
            set
            {
                if (this._isOkGlobalStatus != value)
                {
                    this._isOkGlobalStatus = value;
                }
            }
        }

        /// <summary>
        /// Handles every state event of the download task. Non-download event args only collapse
        /// the final image. Progress runs 20, 40, 60, 80 and 100 for the five steps, and the view
        /// model stays at 10 between start and the first event.
        /// </summary>
        private void OnDownloadTaskStateChanged(object sender, AbstractStateChangedEventArgs e)
        {
            var downStateEventArgs = e as DownloadStateChangedEventArgs;
            // The final status image is hidden on every event and shown again only at
            // Running.
            _downloadViewModel.FinalStatusImageVisibility = Visibility.Collapsed;
            if (downStateEventArgs == null) return;

            // Each step marks the earlier activities Terminated before showing its own state. An
            // event arriving late, or skipping a step, still leaves the earlier rows completed
            // unless they already show an error.
            switch (downStateEventArgs.CurrentStep)
            {
                // Each case first marks the previous activity Terminated through SetCurrentStep.
                // An activity already showing the error icon keeps it, because SetCurrentStep
                // returns early on that icon.
                case DownloadSteps.GatheringMissingInfo:
                    this._downloadViewModel.ProgressValue = 20;
                    // IsDownloading is raised only for non-terminal states. Error, ErrorAborted and
                    // Terminated leave it as it is.
                    if (e.CurrentState != StatesEnum.Error && e.CurrentState != StatesEnum.ErrorAborted && e.CurrentState != StatesEnum.Terminated)
                    {
                        this._downloadViewModel.IsDownloading = true;
                    }
                    this.SetCurrentStep(this._downloadViewModel.GatheringMissingInfo, e.CurrentState);
                    break;
                case DownloadSteps.Downloading:
                    this._downloadViewModel.ProgressValue = 40;
                    if (e.CurrentState != StatesEnum.Error && e.CurrentState != StatesEnum.ErrorAborted && e.CurrentState != StatesEnum.Terminated)
                    {
                        this._downloadViewModel.IsDownloading = true;
                    }
                    this.SetCurrentStep(this._downloadViewModel.GatheringMissingInfo, StatesEnum.Terminated);
                    this.SetCurrentStep(this._downloadViewModel.WritingConfiguration, e.CurrentState);
                    break;
                case DownloadSteps.Programming:
                    if (e.CurrentState != StatesEnum.Error && e.CurrentState != StatesEnum.ErrorAborted && e.CurrentState != StatesEnum.Terminated)
                    {
                        this._downloadViewModel.IsProgramming = true;
                    }
                    // _isFirtConfig is set back to true in ManageGetInfo, so the row icons switch
                    // to running only on the first Programming event of each run.
                    if (this._isFirtConfig)
                    {
                        this._isFirtConfig = false;
                        this.SetAllModuleCheckedInRunning();
                    }
                    this._downloadViewModel.ProgressValue = 60;
                    // Refreshes per-network counters from the item states carried by this event.
                    this.SetupModulesNumber(downStateEventArgs.DownloadItemsState);
                    this.SetCurrentStep(this._downloadViewModel.WritingConfiguration, StatesEnum.Terminated);
                    this.SetCurrentStep(this._downloadViewModel.NetworkProgramming, e.CurrentState);
                    break;
                case DownloadSteps.ExtendedProgramming:
                    // The WritingConfiguration row is marked completed only when this step reports
                    // Terminated.
                    if (e.CurrentState == StatesEnum.Terminated)
                    {
                        this.SetCurrentStep(this._downloadViewModel.WritingConfiguration, StatesEnum.Terminated);
                    }
                    this.SetCurrentStep(this._downloadViewModel.NetworkProgramming, StatesEnum.Terminated);
                    this.SetCurrentStep(this._downloadViewModel.ExtendedProgramming, e.CurrentState);
                    this.UpdateExtendedModuleProgramming(this._downloadViewModel.ExtendedProgramming, downStateEventArgs);
                    this._downloadViewModel.ProgressValue = 80;
                    break;
                // The final step clears the working flags and picks the final image.
                // SetFinalStatus reads row icons as they stood before the icon loop below updates
                // them for this event, and it checks this event's items for Error separately.
                case DownloadSteps.Running:
                    this.SetupModulesNumber(downStateEventArgs.DownloadItemsState);
                    this._downloadViewModel.ProgressValue = 100;
                    if (e.CurrentState == StatesEnum.Terminated)
                    {
                        this.SetCurrentStep(this._downloadViewModel.WritingConfiguration, StatesEnum.Terminated);
                    }
                    this.SetCurrentStep(this._downloadViewModel.NetworkProgramming, StatesEnum.Terminated);
                    this.SetCurrentStep(this._downloadViewModel.ExtendedProgramming, StatesEnum.Terminated);
                    this.SetCurrentStep(this._downloadViewModel.StartingNetwork, e.CurrentState);
                    this._downloadViewModel.FinalStatusImageVisibility = Visibility.Visible;
                    this._downloadViewModel.IsDownloading = false;
                    this._downloadViewModel.IsWorking = false;
                    this._downloadViewModel.IsProgramming = false;
                    this.SetFinalStatus(this._downloadViewModel, downStateEventArgs);
                    break;
            }

            // Per-row icons are refreshed only while downloading or at Running, and only for the
            // Downloading, Programming and Running steps. Running qualifies here even though it
            // has just cleared IsDownloading.
            if (this._downloadViewModel.IsDownloading || downStateEventArgs.CurrentStep == DownloadSteps.Running)
            {
                if (downStateEventArgs.CurrentStep == DownloadSteps.Programming ||
                    downStateEventArgs.CurrentStep == DownloadSteps.Downloading ||
                    downStateEventArgs.CurrentStep == DownloadSteps.Running)
                {
                    foreach (var itemDownload in downStateEventArgs.DownloadItemsState)
                    {
                        foreach (var st in _downloadViewModel.ModuleList.Where(p => p.Uid == itemDownload.UId).ToList())
                        {
                            // Unchecked module rows are updated only to show an error, so a module
                            // outside the selection never shows progress or completion.
                            if (st.IsChecked || itemDownload.State == DownloadItemState.Error)
                            {
                                if (Application.Current != null)
                                    Application.Current.Dispatcher.InvokeIfRequired(() =>
                                    {
                                        st.StatusIcon = SetItemCurrentState(itemDownload.State);
                                    }, DispatcherPriority.Normal);
                            }
                        }

                        // Network rows take the item state whatever their IsChecked value. A
                        // NetworkList row and a ModuleList row with the same Uid are both updated.
                        foreach (var st in _downloadViewModel.NetworkList.Where(p => p.Uid == itemDownload.UId).ToList())
                        {
                            var download = itemDownload;
                            if (Application.Current != null)
                                Application.Current.Dispatcher.InvokeIfRequired(() =>
                                {
                                    st.StatusIcon = SetItemCurrentState(download.State);
                                }, DispatcherPriority.Normal);
                        }
                    }
                }
            }

            // Runs after the icon loop, so errors on module rows from this event turn the last
            // three activities into Warning. Only ModuleList is checked, and network row errors do
            // not count here.
            if (downStateEventArgs.CurrentStep == DownloadSteps.Running)
            {
                this.SetCurrentStep(this._downloadViewModel.NetworkProgramming, this.AnyConfigurationErrors() ? StatesEnum.Warning : StatesEnum.Terminated);
                this.SetCurrentStep(this._downloadViewModel.ExtendedProgramming, this.AnyConfigurationErrors() ? StatesEnum.Warning : StatesEnum.Terminated);
                this.SetCurrentStep(this._downloadViewModel.StartingNetwork, this.AnyConfigurationErrors() ? StatesEnum.Warning : StatesEnum.Terminated);
            }
        }

        /// <summary>
        /// Example: 3 modules programmed out of 10 shows "3 / 10".
        /// </summary>
        private void UpdateExtendedModuleProgramming(UcDownloadViewModel.Activity activity, DownloadStateChangedEventArgs downStateEventArgs)
        {
            activity.SubDescription = downStateEventArgs.CarParkModulesProgrammed + " / " + downStateEventArgs.CarParkModulesToProgram;
        }

        /// <summary>
        /// Status is OK only when no item in this event is in Error and no network or module row
        /// shows the error icon. FinalStatusImage becomes the enable icon or the error icon to
        /// match.
        /// </summary>
        private void SetFinalStatus(UcDownloadViewModel downloadViewModel, DownloadStateChangedEventArgs downStateEventArgs)
        {
            this.IsOkGlobalStatus = true;

            var errorItems = downStateEventArgs.DownloadItemsState.Where(m => m.State == DownloadItemState.Error).Any();

            var networkError = downloadViewModel.NetworkList.Where(p => p.StatusIcon == "pack://application:,,,/UWP.UI;component/Resources/error.png").Any();
            var modulesError = downloadViewModel.ModuleList.Where(p => p.StatusIcon == "pack://application:,,,/UWP.UI;component/Resources/error.png").Any();


            if (errorItems || networkError || modulesError)
            {
                this.IsOkGlobalStatus = false;
            }

            downloadViewModel.FinalStatusImage = this.IsOkGlobalStatus
                                                     ? "pack://application:,,,/UWP.UI;component/Resources/enable.png"
                                                     : "pack://application:,,,/UWP.UI;component/Resources/error.png";
        }

        /// <summary>
        /// Detects errors only by comparing each module row's StatusIcon with the error icon path,
        /// so that string must match the one SetItemCurrentState assigns.
        /// </summary>
        private bool AnyConfigurationErrors()
        {
            return this._downloadViewModel.ModuleList.Any(module => module.StatusIcon == "pack://application:,,,/UWP.UI;component/Resources/error.png");
        }

        /// <summary>
        /// Groups the download items by OwnerUId and matches each group to the network row with
        /// that Uid. Networks with no items get an empty status line.
        /// </summary>
        private void SetupModulesNumber(IEnumerable<DownloadItem> list)
        {
            var results = new Dictionary<int, List<DownloadItem>>();
            foreach (var item in list)
            {
                if (!results.ContainsKey(item.OwnerUId)) results.Add(item.OwnerUId, new List<DownloadItem>());

                results[item.OwnerUId].Add(item);
            }

            foreach (var net in this._downloadViewModel.NetworkList.ToList())
            {
                if (results.ContainsKey(net.Uid))
                {
                    // The network's own row counts as one, so a network with 3 checked modules
                    // gives 4.
                    var moduleCount = (this._downloadViewModel.ModuleList.Count(x => x.Network == net.Network && x.IsChecked)) + 1;

                    var networkModel = CurrInstallation[net.Uid] as IModuleSubMasterBase;

                    // For a CARSENS network the configured count is fixed at 1. Any other network
                    // counts its Completed items.
                    var wirelessModuleCount = networkModel != null && networkModel.NetFamily == NetworkFamilies.CARSENS
                                                  ? 1
                                                  : results[net.Uid].Count(r => r.State == DownloadItemState.Completed);

                    var errorCount = results[net.Uid].Count(r => r.State == DownloadItemState.Error);

                    // The total is raised to the configured count when that is larger, which caps
                    // the percentage at 100.
                    if (moduleCount < wirelessModuleCount)
                    {
                        moduleCount = wirelessModuleCount;
                    }

                    if (results[net.Uid].Count > 0)
                    {
                        // Example: 2 completed out of 4 gives 50, shown as "50 %". 1 out of 3
                        // gives 33.33… in the string and 33 in the integer value after
                        // Convert.ToInt32 rounds.
                        var progressValue = (wirelessModuleCount * 1.0 / (moduleCount * 1.0)) * 100.0;
                        net.ProgressNetworkCompleteString = progressValue + " %";
                        net.ProgressNetworkCompleteValue = Convert.ToInt32(progressValue);
                    }
                    else
                    {
                        net.ProgressNetworkCompleteString = 0 + " %";
                        net.ProgressNetworkCompleteValue = 0;
                    }

                    net.ItemCurrentStatus = string.Format($"{UILabels.Configured.Localize()} {wirelessModuleCount}/{moduleCount}" + $" - {UILabels.Error.Localize()} {errorCount}");

                    // Only the first item carrying both a wireless timeout and a retry count is
                    // shown. When none carries both, WirelessTimeoutStatus keeps its earlier text.
                    var wirelessTimeoutString = results[net.Uid].Where(dItem => dItem.WirelessMaxConfigRetries != null && dItem.WirelessTimeout != null).ToList(); ;
                    if (wirelessTimeoutString.Any())
                        net.WirelessTimeoutStatus = $"{FENTATIA.UI.Common.UILabels.Timeout.Localize()}: " + wirelessTimeoutString[0].WirelessTimeout + " - " + $"{FENTATIA.UI.Common.UILabels.NRetry.Localize()}: " + wirelessTimeoutString[0].WirelessMaxConfigRetries;
                }
                else
                {
                    net.ItemCurrentStatus = string.Empty;
                }
            }
        }

        /// <summary>
        /// Maps an item state to a row icon path. The error path returned here is the one
        /// AnyConfigurationErrors and SetFinalStatus compare against.
        /// </summary>
        private static string SetItemCurrentState(DownloadItemState downloadItemState)
        {
            string currentImageStarus;
            switch (downloadItemState)
            {
                // Waiting and Programming share the in-progress icon. Any state not listed is
                // shown as an error.
                case DownloadItemState.Waiting:
                    currentImageStarus = "pack://application:,,,/UWP.UI;component/Resources/progress.png";
                    break;
                case DownloadItemState.Programming:
                    currentImageStarus = "pack://application:,,,/UWP.UI;component/Resources/progress.png";
                    break;
                case DownloadItemState.Completed:
                    currentImageStarus = "pack://application:,,,/UWP.UI;component/Resources/enable.png";
                    break;
                case DownloadItemState.Error:
                    currentImageStarus = "pack://application:,,,/UWP.UI;component/Resources/error.png";
                    break;
                case DownloadItemState.Warning:
                    currentImageStarus = "pack://application:,,,/UWP.UI;component/Resources/warning.png";
                    break;
                default:
                    currentImageStarus = "pack://application:,,,/UWP.UI;component/Resources/error.png";
                    break;
            }

            return currentImageStarus;
        }

        /// <summary>
        /// Sets an activity row's icon for a task state. An Error state, or a row already showing
        /// the error icon, clears the global OK status and the downloading and working flags and
        /// keeps the error icon. That branch does not go through the dispatcher.
        /// </summary>
        private void SetCurrentStep(UcDownloadViewModel.Activity activity, StatesEnum state)
        {
            if (activity.CurrentStateImagePath == "pack://application:,,,/UWP.UI;component/Resources/error.png" ||
                state == StatesEnum.Error)
            {
                this.IsOkGlobalStatus = false;
                activity.CurrentStateImagePath = "pack://application:,,,/UWP.UI;component/Resources/error.png";
                _downloadViewModel.IsDownloading = false;
                _downloadViewModel.IsWorking = false;
                return;
            }

            Dispatcher.InvokeIfRequired(() =>
            {
                switch (state)
                {
                    case StatesEnum.Created:
                        activity.CurrentStateImagePath = "pack://application:,,,/UWP.UI;component/Resources/progressBN.png";
                        break;
                    case StatesEnum.Running:
                        activity.CurrentStateImagePath = "pack://application:,,,/UWP.UI;component/Resources/progress.png";
                        break;

                    case StatesEnum.ErrorAborted:
                        activity.CurrentStateImagePath = "pack://application:,,,/UWP.UI;component/Resources/error.png";
                        break;

                    case StatesEnum.Processing:
                        activity.CurrentStateImagePath = "pack://application:,,,/UWP.UI;component/Resources/progress.png";
                        break;

                    // Suspended and Blocked leave the current icon untouched.
                    case StatesEnum.Suspended:
                    case StatesEnum.Blocked:
                        break;

                    case StatesEnum.Terminated:
                        activity.CurrentStateImagePath = "pack://application:,,,/UWP.UI;component/Resources/enable.png";
                        break;

                    case StatesEnum.Error:
                        activity.CurrentStateImagePath = "pack://application:,,,/UWP.UI;component/Resources/error.png";
                        break;

                    case StatesEnum.Warning:
                        activity.CurrentStateImagePath = "pack://application:,,,/UWP.UI;component/Resources/warning.png";
                        break;
                }
            }, DispatcherPriority.Normal);
        }

        /// <summary>
        /// Only Connected notifications that carry a command are passed on. Others, including
        /// disconnections, are ignored.
        /// </summary>
        private void OnCommunicationChanged(object sender, CommunicationManagerEventArgs e)
        {
            if (e.State == CommunicationManagerEventArgs.States.Connected && e.Command != null)
            {
                this.ManageReceivedData(e.Command);
            }
        }

        /// <summary>
        /// Only GetInfo commands that executed successfully start the download. A failed or
        /// unfinished reply leaves the handler subscribed, waiting for a later one.
        /// </summary>
        private void ManageReceivedData(IBaseCommand command)
        {
            if (command.CommandState == FENTATIA.IO.RemoteCommands.BaseCommand.CommandState.Executed && command.ExecutionResult == CommandResult.CommandExecutedOk)
            {
                if (command is Controller_GetInfo)
                {
                    this.ManageGetInfo(command as Controller_GetInfo);
                }
            }
        }

        /// <summary>
        /// Unsubscribes first so a single GetInfo reply starts at most one run per Execute. This
        /// happens before the null check and the version prompt, so an early return still needs a
        /// new Execute.
        /// </summary>
        private void ManageGetInfo(Controller_GetInfo command)
        {
            InstallationCommunicationManager.GetInstance().CommunicationChanged -= this.OnCommunicationChanged;

            if (command == null) return;

            // The local is true when the reply reports IsInfoXml as false. The GUID from the reply
            // is used only in the other case.
            var isInfoXml = command.IsInfoXml == false;
            if (!isInfoXml)
            {
                // An empty GUID from the controller falls back to the GUID in the current
                // sub-project settings.
                if (string.IsNullOrEmpty(command.Guid))
                    CurrInstallation.ControllerGuid = ConfigurationModel.Instance.CurrentSubProjectSettings.Guid.Value;
                else
                    CurrInstallation.ControllerGuid = command.Guid;
            }

            var checkImVersion = true;
            if (Installation.GetInstance().GetCompatibleImageVersion() == Installation.ImageVersions.OldVersionToUpdate)
            {
                // Cancel, or a dialog closed without a choice (null becomes false), stops here
                // before any view model state is reset.
                checkImVersion = ConfigurationModel.DialogHelper.ShowDialogWarning(ToolVersionTooOld, DialogChoices.OkCancel).GetValueOrDefault();
            }

            if (!checkImVersion) return;

            this.InizializeAllInToBeComputed();
            this._isFirtConfig = true;
            this.IsOkGlobalStatus = true;

            // Either condition makes the configuration adopt the project GUID and rewrite it into
            // the last file. Otherwise the configuration file map is refreshed for the matching
            // controller GUID.
            if (!CurrInstallation.IsConfigurationGUIDSameAsController | isInfoXml)
            {
                CurrInstallation.ControllerGuid = ConfigurationModel.Instance.CurrentSubProjectSettings.Guid.Value;
                ConfigurationModel.Instance.ReplaceGUID(ConfigurationModel.Instance.LastFileInfo);
            }
            else
            {
                CurrInstallation.UpdateMapConfigurationFiles(ConfigurationModel.Instance.LastFileInfo);
            }

            this._downloadViewModel.IsDownloading = true;
            this._downloadViewModel.ProgressValue = 10;
            this._downloadViewModel.SwitchStepInRunning(this._downloadViewModel.GatheringMissingInfo);

            // Blocks the calling thread for 100 ms after the GatheringMissingInfo row is switched
            // to running, before the selection is collected.
            System.Threading.Thread.Sleep(100);

            // Collects each checked module and network id once. A network and a module sharing a
            // Uid count a single time.
            var selectedUidList = new List<int>();
            foreach (var mod in this._downloadViewModel.ModuleList)
            {
                if (!selectedUidList.Contains(mod.Uid) && mod.IsChecked)
                {
                    selectedUidList.Add(mod.Uid);
                }
            }

            foreach (var net in this._downloadViewModel.NetworkList)
            {
                if (!selectedUidList.Contains(net.Uid) && net.IsChecked)
                {
                    selectedUidList.Add(net.Uid);
                }
            }

            var parameter = TaskParameterFactory.GetConfigurationDownloadStartParameter(true, true, this._downloadViewModel.IsForceWiredProgramming, this._downloadViewModel.IsForceWirelessProgramming,
                                                                                        selectedUidList, this._downloadViewModel.IsForceLiveDataRefresh);

            if (parameter is StartParameters startParameter)
            {
                // Partial reprogramming is on when the selection is smaller than all rows.
                // Example: 2 networks plus 5 modules give 7 rows, so 4 selected ids turn it on. A
                // GUID mismatch forces it off below.
                startParameter.ParzialReprogramEnabled = (this._downloadViewModel.NetworkList.Count + this._downloadViewModel.ModuleList.Count) != selectedUidList.Count;

                if (!CurrInstallation.IsConfigurationGUIDSameAsController)
                {
                    startParameter.ParzialReprogramEnabled = false;
                }

                // Only a response of the expected type attaches tables, all under the name
                // "Table2dEEprom". Any other response starts the task without them.
                if (this.ModuleEEpromManager.ProcessToken(TokenFactory.GetAllModuleTable1RamInputTokenRequest()) is GetAllModuleTable1RamInputTokenResponse response)
                {
                    this.GenerateStartParamDataTable(startParameter, response.ResponseList, "Table2dEEprom");
                }
            }

            // Starts the task even when the factory returned something other than StartParameters.
            // In that case the partial flag and tables are not set.
            this._downloadTask.Start(parameter);
        }

        /// <summary>
        /// Set la variabile per capire se il backup è in esecuzione
        /// </summary>
        /// <param name="isBackupRunning">TRUE SE IN ESECUZIONE</param>
        internal void SetBackupStatus(bool isBackupRunning)
        {
            IsBackupRunning = isBackupRunning;
        }

        /// <summary>
        /// Each access fetches the installation through GetInstance, so every check above reads its
        /// current state.
        /// </summary>
        private static Installation CurrInstallation => Installation.GetInstance();
    }
}
