using System.IO;
using FENTATIA.Localization;
using FENTATIA.Model.Helpers;

namespace FENTATIA.Model.Tasks.FirmwareUpdate
{
    /// <summary>
    /// The firmware update of a controller that is not a secure edition and does not take the
    /// secure update: the user picks the image and the controller manager runs its own firmware
    /// sequence (prepare space, transfer the image, start the upgrade, wait for the reboot).
    /// </summary>
    public class TaskOld : BaseTask
    {
        public const string ACT_ImageSelection = "ImageSelection";
        public const string ACT_Update = "Update";

        public TaskOld() : base("FwUpgradeOld", 700, true)
        {
        }

        protected override void OnInit(BaseTaskParameters parameters)
        {
            CurrentState = StatesEnum.Created;
            Labels.Title = Localization.OldKeys.Task.FirmwareUpdate.Title.Localize();

            AddActivity(CreateActivity(ACT_ImageSelection, Localization.OldKeys.Task.FirmwareUpdate.ACTImageSelection.Localize(), 0));
            AddActivity(CreateActivity(ACT_Update, Localization.OldKeys.Task.FirmwareUpdate.ACTUpdate.Localize(), 1));

            CurrentState = StatesEnum.Waiting;
        }

        protected override void OnStart(BaseTaskParameters parameters)
        {
            SwitchToActivity(ACT_ImageSelection, StatesEnum.Running, StatesEnum.Terminated);
            CurrentActivity.IsWaitingForUserInput = true;
            OnNotifyStateChanged();

            var initialDirectory = Path.Combine(DescriptiveInformationHelper.GetCurrentProcessPath(), "Firmware");
            var fwFilePath = ConfigurationModel.Dialog.GetFileDialog(ToolVersionHelper.Instance.GetFileDialogFirmwareFilter(), ".bin", initialDirectory);

            CurrentActivity.IsWaitingForUserInput = false;

            // A cancelled dialog gives no path and ends the task.
            if (string.IsNullOrEmpty(fwFilePath))
            {
                CurrentActivity.CurrentState = StatesEnum.Blocked | StatesEnum.Warning;
                CurrentState = StatesEnum.Terminated | StatesEnum.Error;
                CurrentActivity.AddErrorMessage(Localization.Keys.Configuration.UserMessages.Errors.File.NotFound);
                OnNotifyStateChanged();
                return;
            }

            SwitchToActivity(ACT_Update, StatesEnum.Running, StatesEnum.Terminated);
            OnNotifyStateChanged();

            if (!Model.CtrlManager.CtrlManager.Instance.TaskFwUpgrade(fwFilePath))
            {
                CurrentActivity.CurrentState |= StatesEnum.Error;
                CurrentState = StatesEnum.Terminated | StatesEnum.Error;
                CurrentActivity.AddErrorMessage(Localization.Keys.Controller.UserMessages.Warnings.NotConnected);
                OnNotifyStateChanged();
                return;
            }

            // The controller manager goes on with the upgrade on its own and reports its steps.
            CurrentActivity.CurrentState = StatesEnum.Terminated;
            CurrentActivity.Percentage = 100;
            CurrentState = StatesEnum.Terminated;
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
            if (IsInErrorOnTimeout())
            {
                Error(Localization.Keys.Application.UserMessages.Error.Timeout);
            }
        }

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
