/*
 * Runs a controller firmware update in four steps: choosing the image, downloading it, updating
 * and rebooting. OnStart shows a file dialog and sends the chosen file through the installation's
 * communication manager. After that, OnCommunicationChanged moves the task through the steps as
 * replies and upgrade notifications arrive. A failed connection or an upgrade error state goes
 * through Fail. The Reboot notification stops the task.
 */
using System.IO;
using FENTATIA.IO;
using FENTATIA.IO.Extensions;
using FENTATIA.IO.RemoteCommands.Controller;
using FENTATIA.IO.RemoteCommands.Notifications;
using FENTATIA.Localization;
using FENTATIA.Model.Helpers;
using UpgradeStates = FENTATIA.IO.RemoteCommands.Notifications.Notify_ControllerUpgrade.ControllerUpgradeStates;

namespace FENTATIA.Model.Tasks.FirmwareUpdate
{
    /// <summary>
    /// The firmware update of a controller reached without the secure connection: the user picks
    /// the image, which goes to the controller over the installation's connection
    /// (Controller_SystemUpgrade); the controller's upgrade notifications then lead the task through
    /// the update to the reboot step.
    /// </summary>
    public class TaskOld : BaseTask
    {
        /// <summary>
        /// Activity names, used both to create the activities and to compare against
        /// _currentActivityName when notifications arrive.
        /// </summary>
        public const string ACT_ImageSelection = "ImageSelection";
        public const string ACT_Download = "Download";
        public const string ACT_Update = "Update";
        public const string ACT_Reboot = "Reboot";

        public TaskOld() : base("FwUpgradeOld", 700, true)
        {
        }

        /// <summary>
        /// Activities get indexes 0 to 3 in the order they run; the task moves from Created to
        /// Waiting once all four are added.
        /// </summary>
        protected override void OnInit(BaseTaskParameters parameters)
        {
            CurrentState = StatesEnum.Created;
            Labels.Title = Localization.OldKeys.Task.FirmwareUpdate.Title.Localize();

            AddActivity(CreateActivity(ACT_ImageSelection, Localization.OldKeys.Task.FirmwareUpdate.ACTImageSelection.Localize(), 0));
            AddActivity(CreateActivity(ACT_Download, Localization.OldKeys.Task.FirmwareUpdate.ACTDownload.Localize(), 1));
            AddActivity(CreateActivity(ACT_Update, Localization.OldKeys.Task.FirmwareUpdate.ACTUpdate.Localize(), 2));
            AddActivity(CreateActivity(ACT_Reboot, Localization.OldKeys.Task.FirmwareUpdate.ACTReboot.Localize(), 3));

            CurrentState = StatesEnum.Waiting;
        }

        protected override void OnStart(BaseTaskParameters parameters)
        {
            SwitchToActivity(ACT_ImageSelection, StatesEnum.Running, StatesEnum.Terminated);
            // The activity is marked as waiting and the state published before the dialog opens,
            // since GetFileDialog returns only after the user has chosen or cancelled.
            CurrentActivity.IsWaitingForUserInput = true;
            OnNotifyStateChanged();

            // The dialog opens in a Firmware folder under the path from GetCurrentProcessPath,
            // filtered to the tool's firmware files, with .bin as default extension.
            var initialDirectory = Path.Combine(DescriptiveInformationHelper.GetCurrentProcessPath(), "Firmware");
            var fwFilePath = ConfigurationModel.Dialog.GetFileDialog(ToolVersionHelper.Instance.GetFileDialogFirmwareFilter(), ".bin", initialDirectory);

            CurrentActivity.IsWaitingForUserInput = false;

            // A cancelled dialog gives no path and ends the task.
            if (string.IsNullOrEmpty(fwFilePath))
            {
                // The selection activity ends Blocked with Warning, while the task itself ends
                // Terminated with Error.
                CurrentActivity.CurrentState = StatesEnum.Blocked | StatesEnum.Warning;
                CurrentState = StatesEnum.Terminated | StatesEnum.Error;
                CurrentActivity.AddErrorMessage(Localization.Keys.Configuration.UserMessages.Errors.File.NotFound);
                OnNotifyStateChanged();
                return;
            }

            // OnStart returns right after sending; the rest of the update is driven by
            // OnCommunicationChanged.
            SwitchToActivity(ACT_Download, StatesEnum.Running, StatesEnum.Terminated);
            Installation.CommunicationManager.SendCommand(CommunicationManagerFactory.GetCommand_ControllerSystemUpgrade(Path.GetFileName(fwFilePath), fwFilePath));
        }

        protected override void OnCommunicationChanged(object sender, CommunicationManagerEventArgs e)
        {
            // Events are ignored before the download starts and once the current activity carries
            // an error or warning, so after Fail later notifications cannot move the task on.
            if (_currentActivityName == null || _currentActivityName == ACT_ImageSelection || CurrentActivity.CurrentState.IsInErrorOrWarning())
            {
                return;
            }

            if (e.State != CommunicationManagerEventArgs.States.Connected)
            {
                // The connection lost before the reboot step ends the update.
                if (e.State == CommunicationManagerEventArgs.States.Disconnected || e.Command == null || e.Command is Controller_SystemUpgrade)
                {
                    Fail(e.HasErrors ? e.GetErrorsAsString() : Localization.Keys.Controller.UserMessages.Warnings.NotConnected.Localize());
                }
                return;
            }

            switch (e.Command)
            {
                // Progress is taken only during the download step; the cast to int drops any
                // fraction of Completion.
                case Notify_DownloadPercentage percentage when _currentActivityName == ACT_Download:
                    CurrentActivity.Percentage = (int)percentage.Completion;
                    OnNotifyStateChanged();
                    break;
                // The connected reply to the upgrade command ends the download and opens the
                // update step.
                case Controller_SystemUpgrade _:
                    SwitchToActivity(ACT_Update, StatesEnum.Running, StatesEnum.Terminated);
                    break;
                case Notify_ControllerUpgrade upgrade:
                    // Relies on the order of the upgrade states: every state from DownloadError
                    // upward is a failure, so the Reboot branch below is reached only because
                    // Reboot is ordered before DownloadError.
                    if (upgrade.CurrentState >= UpgradeStates.DownloadError)
                    {
                        Fail(upgrade.GetMessage());
                        return;
                    }

                    // From DownloadExecuted on, Reboot selects the reboot step and every other
                    // state selects the update step; earlier states only add their message to the
                    // current activity.
                    if (upgrade.CurrentState >= UpgradeStates.DownloadExecuted)
                    {
                        SwitchToActivity(upgrade.CurrentState == UpgradeStates.Reboot ? ACT_Reboot : ACT_Update, StatesEnum.Running, StatesEnum.Terminated);
                    }
                    CurrentActivity.AddInfoMessage(upgrade.CurrentState.Localize());
                    // Reboot is the last notification the task waits for: the task ends Terminated
                    // at full percentage and is stopped.
                    if (upgrade.CurrentState == UpgradeStates.Reboot)
                    {
                        CurrentState = StatesEnum.Terminated;
                        CurrentActivity.Percentage = 100;
                        Stop();
                    }
                    OnNotifyStateChanged();
                    break;
            }
        }

        /// <summary>
        /// Keeps the activity's own state bits and adds Error, but replaces the task state with
        /// Terminated plus Error; nothing is sent to the controller.
        /// </summary>
        private void Fail(string message)
        {
            CurrentActivity.CurrentState |= StatesEnum.Error;
            CurrentState = StatesEnum.Terminated | StatesEnum.Error;
            CurrentActivity.AddErrorMessage(message);
            OnNotifyStateChanged();
        }

        protected override void OnStop(BaseTaskParameters parameters)
        {
            Scheduler.SetTaskStatus(_timeoutTaskId, Scheduler.SchedulerTaskStatus.Killing);
        }

        protected override void OnError(BaseTaskParameters parameters)
        {
        }

        protected override void OnSuspend(BaseTaskParameters parameters)
        {
        }

        protected override void OnResume(BaseTaskParameters parameters)
        {
        }

        protected override void OnSchedulerElapsed()
        {
            // A timeout raises Error only when IsInErrorOnTimeout says so; otherwise the elapsed
            // tick does nothing.
            if (IsInErrorOnTimeout())
            {
                Error(Localization.Keys.Application.UserMessages.Error.Timeout);
            }
        }

        /// <summary>
        /// Every activity starts at zero percent with the index that OnInit gives it.
        /// </summary>
        protected override BaseActivity CreateActivity(string name, string mainDescription, int index, StatesEnum state = StatesEnum.Created)
        {
            return new Activity(name) { MainDescription = mainDescription, CurrentState = state, Percentage = 0, Index = index };
        }

        protected override BaseActivity CreateActivity(string name, string mainDescription, string subDescrption, int index, StatesEnum state = StatesEnum.Created)
        {
            return new Activity(name) { MainDescription = mainDescription, SubDescription = subDescrption, CurrentState = state, Percentage = 0, Index = index };
        }
    }
}
