/*
 * Drives one configuration download. OnStart builds the item list and sends the download command,
 * OnCommunicationChanged advances the steps as replies come, and OnSchedulerElapsed fails the run
 * on timeout. _items doubles as the in-progress flag: it is set at start and cleared on completion
 * or failure, so later notifications and timeouts are ignored. _isTransferred holds back
 * configuration-state notifications until the controller has answered the download command itself.
 * Every step is notified with the shared _items list, which OnConfigurationState updates in place.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.IO;
using FENTATIA.IO.RemoteCommands.Configuration;
using FENTATIA.IO.RemoteCommands.Notifications;
using FENTATIA.IO.RemoteCommands.Notifications.Configuration;
using FENTATIA.Model.Extensions;

namespace FENTATIA.Model.Tasks.V2.ConfigurationDownload
{
    /// <summary>
    /// Writes the saved configuration to the connected controller over the installation's
    /// connection (Configuration_Download, programming the module families the start parameters
    /// choose), then follows the controller's replies: downloading until it took the file,
    /// programming while it reports each module's state (the car-park modules last, as extended
    /// programming), running once it reports the configuration completed. Each step is notified
    /// with a DownloadStateChangedEventArgs carrying the state of every module to program.
    /// </summary>
    public class TaskConfigurationDownload : BaseTask
    {
        /// <summary>
        /// Null when no download is running; the communication and timeout handlers check it first.
        /// </summary>
        private IList<DownloadItem> _items;
        /// <summary>
        /// Set once the controller answers the download command with Connected.
        /// </summary>
        private bool _isTransferred;

        public TaskConfigurationDownload() : base("TASK_CONFIGURATION_DOWNLOAD", 180, true)
        {
            // The download view starts every run on the one instance it initialised.
            IsReleaseResourcesOnStop = false;
        }

        /// <summary>
        /// The last step notified.
        /// </summary>
        public DownloadSteps CurrentStep { get; private set; }

        protected override void OnStart(BaseTaskParameters parameters)
        {
            var startParameters = parameters as StartParameters;
            // Any other parameter type starts nothing and leaves the state of any earlier run as
            // it was.
            if (startParameters == null)
            {
                return;
            }

            // Reset so that state notifications are not handled until this run's download command
            // is acknowledged.
            _isTransferred = false;
            _items = GetDownloadItems(startParameters);
            // Notified before the command is built, so the view first shows every item as Waiting.
            NotifyStep(DownloadSteps.GatheringMissingInfo, StatesEnum.Running);
            var download = (Configuration_Download)CommunicationManagerFactory.GetCommand_ConfigurationDownload(startParameters.ConfigurationSavedPath, startParameters.ConfigurationGuid);
            download.SubnetConfigOption = new SubnetConfigOptions(startParameters.DownloadConfigProgramWiredModules, startParameters.DownloadConfigProgramWirelessModules,
                startParameters.ForceProgramWiredModules, startParameters.ForceProgramWirelessModules);
            if (startParameters.ForceLiveDataRefresh)
            {
                download.SubnetConfigOption.SubnetOptions |= SubnetConfigOptions.OptionFlags.ForceLiveDataRefresh;
            }

            // A partial reprogramming names the chosen modules; an empty query programs them all.
            download.ModulesQuery = startParameters.ParzialReprogramEnabled
                ? startParameters.ModulesToProgram.Distinct().Select(uid => uid.ToString()).ToList()
                : new List<string>();
            NotifyStep(DownloadSteps.Downloading, StatesEnum.Running);
            // Sent last; the controller's answers come back through OnCommunicationChanged.
            Installation.CommunicationManager.SendCommand(download);
        }

        protected override void OnCommunicationChanged(object sender, CommunicationManagerEventArgs e)
        {
            if (_items == null)
            {
                return;
            }

            if (e.State == CommunicationManagerEventArgs.States.Connected)
            {
                if (e.Command is Configuration_Download)
                {
                    _isTransferred = true;
                    NotifyStep(DownloadSteps.Programming, StatesEnum.Running);
                }
                else if (_isTransferred && e.Command is Notify_ConfigurationState state)
                {
                    OnConfigurationState(state);
                }
            }
            // Another command's failure is not the download's.
            else if (e.State == CommunicationManagerEventArgs.States.Disconnected || e.Command == null || e.Command is Configuration_Download)
            {
                // A disconnection, an event with no command, or any state of the download command
                // other than Connected fails the run, with the event's error text when it has one.
                Fail(e.HasErrors ? e.GetErrorsAsString() : "Controller disconnected");
            }
        }

        private void OnConfigurationState(Notify_ConfigurationState state)
        {
            foreach (var device in state.ProgramDeviceStates)
            {
                // Devices missing from the start list are added, owned by their owner id, or by
                // themselves when that id is invalid.
                var item = _items.FirstOrDefault(i => i.UId == device.DeviceId);
                if (item == null)
                {
                    item = new DownloadItem { UId = device.DeviceId, OwnerUId = device.OwnerId == ProgramDeviceState.InvalidOwnerId ? device.DeviceId : device.OwnerId };
                    _items.Add(item);
                }

                item.State = GetItemState(device.State);
            }

            switch (state.ConfigurationState)
            {
                case ConfigurationStates.WiredConfiguration:
                case ConfigurationStates.WirelessConfiguration:
                case ConfigurationStates.MixedConfiguration:
                    // HasFlag with the combined value requires both the IsModule and the IsCarpark
                    // bit.
                    var carPark = state.ProgramDeviceStates.Where(d => d.DeviceFlag.HasFlag(DeviceFlags.IsModule | DeviceFlags.IsCarpark)).ToList();
                    // The car-park modules are programmed once every other device is done.
                    if (carPark.Any() && state.ProgramDeviceStates.Except(carPark).All(d => d.State >= DeviceState.ConfiguredOk))
                    {
                        // CurrentStep is set directly because this event carries the car-park
                        // counts that NotifyStep cannot pass. With three car-park modules, one
                        // ConfiguredOk and one ConfiguredWithErrors, it reports 2 of 3 programmed.
                        CurrentStep = DownloadSteps.ExtendedProgramming;
                        OnNotifyStateChanged(new DownloadStateChangedEventArgs(CurrentStep, StatesEnum.Running, _items)
                        {
                            CarParkModulesProgrammed = carPark.Count(d => d.State == DeviceState.ConfiguredOk || d.State == DeviceState.ConfiguredWithErrors),
                            CarParkModulesToProgram = carPark.Count
                        });
                    }
                    else
                    {
                        NotifyStep(DownloadSteps.Programming, StatesEnum.Running);
                    }
                    break;
                case ConfigurationStates.Completed:
                case ConfigurationStates.StandardMode:
                    NotifyStep(DownloadSteps.Running, StatesEnum.Terminated);
                    // Cleared before Stop, so notifications that follow are ignored.
                    _items = null;
                    Stop(null);
                    break;
            }
        }

        private static DownloadItemState GetItemState(DeviceState state)
        {
            switch (state)
            {
                case DeviceState.Configuring:
                    return DownloadItemState.Programming;
                case DeviceState.ConfiguredOk:
                    return DownloadItemState.Completed;
                case DeviceState.ConfiguredWithErrors:
                    return DownloadItemState.Error;
                case DeviceState.NotPresent:
                    return DownloadItemState.Warning;
                default:
                    // Every other device state shows as waiting.
                    return DownloadItemState.Waiting;
            }
        }

        /// <summary>
        /// Every module not programmed yet ends in error.
        /// </summary>
        private void Fail(string message)
        {
            // Items already completed keep their state; every other item, waiting ones included,
            // turns to error.
            foreach (var item in _items.Where(i => i.State != DownloadItemState.Completed))
            {
                item.State = DownloadItemState.Error;
            }

            NotifyStep(DownloadSteps.Running, StatesEnum.Error);
            // Cleared after the last notification, so the timeout and later events do not fail the
            // run twice.
            _items = null;
            Error(new BaseTaskParameters { Message = message });
        }

        /// <summary>
        /// One item per module to program, owned by the sub-master of its network (or by itself
        /// when it is a sub-master or has no network).
        /// </summary>
        public IList<DownloadItem> GetDownloadItems(StartParameters parameters)
        {
            // Duplicate ids give one item. The owner falls back to the id itself when the element
            // is not a module or has no network or sub-master.
            return parameters.ModulesToProgram.Distinct().Select(uid => new DownloadItem
            {
                UId = uid,
                OwnerUId = (Installation[uid] as Interfaces.IModule)?.GetNetwork()?.SubMaster?.UId ?? uid,
                State = DownloadItemState.Waiting
            }).ToList();
        }

        private void NotifyStep(DownloadSteps step, StatesEnum state)
        {
            CurrentStep = step;
            OnNotifyStateChanged(new DownloadStateChangedEventArgs(step, state, _items));
        }

        protected override void OnError(BaseTaskParameters parameters) { }

        protected override void OnInit(BaseTaskParameters parameters) { }

        protected override void OnStop(BaseTaskParameters parameters) { }

        protected override void OnSuspend(BaseTaskParameters parameters) { }

        protected override void OnResume(BaseTaskParameters parameters) { }

        protected override void OnSchedulerElapsed()
        {
            // The timeout counts only while a download is in progress.
            if (_items != null)
            {
                Fail("Timeout");
            }
        }
    }
}
