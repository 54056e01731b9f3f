/*
 * Runs as a task with two activities. On the calling thread the user picks a destination in a save
 * dialog; a background task then asks the BACnet gateway for four CSV files derived from that
 * choice and reports progress as each is written. Whether the files are written, the dialog is
 * cancelled or a write fails, the scheduler entry for the task's timeout is paused at the end.
 */
using System;
using System.IO;
using FENTATIA.Localization;
using FENTATIA.Model.GatewayBacnet;
using Keys = FENTATIA.Localization.Keys;
using OldKeys = FENTATIA.Localization.OldKeys;

namespace FENTATIA.Model.Tasks.EdeFiles
{
    /// <summary>
    /// Writes the BACnet gateway's EDE data sheet (engineering data exchange) and its three
    /// companion sheets next to the file the user chooses: name_EDE.csv, name_ObjType.csv,
    /// name_StateTexts.csv and name_Units.csv, as the BACnet gateway view writes them.
    /// </summary>
    public class Task : BaseTask
    {
        public const string ACT_SelectDestination = "SelectDestination";
        public const string ACT_CreatingFiles = "CreatingFiles";

        public Task() : base("EdeFiles", 180, false)
        {
        }

        protected override void OnInit(BaseTaskParameters parameters)
        {
            CurrentState = StatesEnum.Created;
            Labels.Title = Keys.Bacnet.Actions.Create.EdeFiles.Localize();
            AddActivity(CreateActivity(ACT_SelectDestination, OldKeys.Task.Creating.File.Localize(), 0));
            AddActivity(CreateActivity(ACT_CreatingFiles, OldKeys.Task.Creating.EDEFiles.Localize(), 1));
            CurrentState = StatesEnum.Waiting;
        }

        /// <summary>
        /// A cancelled file dialog ends the task with nothing written.
        /// </summary>
        protected override void OnStart(BaseTaskParameters parameters)
        {
            SwitchToActivity(ACT_SelectDestination, StatesEnum.Running, StatesEnum.Terminated);
            // Set around the blocking dialog and announced before it opens, so views can show that
            // the task waits for the user.
            CurrentActivity.IsWaitingForUserInput = true;
            OnNotifyStateChanged();

            FileInfo fileToSave = ConfigurationModel.Dialog.GetSaveFileDialog(".csv", "*.csv|*.csv", "BACnet");

            CurrentActivity.IsWaitingForUserInput = false;
            if (fileToSave == null)
            {
                CurrentActivity.CurrentState = StatesEnum.Terminated;
                Scheduler.SetTaskStatus(_timeoutTaskId, Scheduler.SchedulerTaskStatus.Paused);
                OnNotifyStateChanged();
                return;
            }
            CurrentActivity.Percentage = 100;
            SwitchToActivity(ACT_CreatingFiles, StatesEnum.Running, StatesEnum.Terminated);

            // The base name drops the chosen extension: choosing out\site.csv gives out\site, so
            // the files are out\site_EDE.csv, out\site_ObjType.csv, out\site_StateTexts.csv and
            // out\site_Units.csv.
            string baseName = Path.Combine(fileToSave.DirectoryName, Path.GetFileNameWithoutExtension(fileToSave.Name));
            System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    GatewayBacnet.GatewayBacnet gateway = GatewayBacnet.GatewayBacnet.Instance;
                    // Files are written in this order, with 25, 50, 75 and 100% after each; an
                    // exception stops at the file that failed, and files already written stay on
                    // disk.
                    gateway.CreateEdeFile(new FileInfo(baseName + "_EDE.csv"));
                    CurrentActivity.Percentage = 25;
                    OnNotifyStateChanged();
                    gateway.CreateEdeFileObjTypes(new FileInfo(baseName + "_ObjType.csv"));
                    CurrentActivity.Percentage = 50;
                    OnNotifyStateChanged();
                    gateway.CreateEdeFileStateTexts(new FileInfo(baseName + "_StateTexts.csv"));
                    CurrentActivity.Percentage = 75;
                    OnNotifyStateChanged();
                    gateway.CreateEdeFileUnits(new FileInfo(baseName + "_Units.csv"));
                    // Only on success does the sub-description point to the main EDE file.
                    CurrentActivity.SubDescription = baseName + "_EDE.csv";
                    CurrentActivity.Percentage = 100;
                    CurrentActivity.CurrentState = StatesEnum.Terminated;
                }
                catch (Exception exc)
                {
                    _logger.Error(exc);
                    // Blocked plus Error replaces the running state; the user sees the generic
                    // write error, and the exception detail goes only to the log.
                    CurrentActivity.CurrentState = StatesEnum.Blocked | StatesEnum.Error;
                    CurrentActivity.AddErrorMessage(Keys.Application.UserMessages.Error.WritingFile.ToString());
                }
                // Runs after both the success and the failure path, so the timeout is paused and
                // views get one final update either way.
                Scheduler.SetTaskStatus(_timeoutTaskId, Scheduler.SchedulerTaskStatus.Paused);
                OnNotifyStateChanged();
            });
        }

        protected override void OnStop(BaseTaskParameters parameters)
        {
        }

        protected override void OnError(BaseTaskParameters parameters)
        {
            // Adds no message text; it only ORs Error into the current activity's state, keeping
            // its running flags.
            CurrentActivity.CurrentState |= StatesEnum.Error;
            OnNotifyStateChanged();
        }

        protected override void OnSuspend(BaseTaskParameters parameters)
        {
        }

        protected override void OnResume(BaseTaskParameters parameters)
        {
        }

        protected override void OnSchedulerElapsed()
        {
            Error(Keys.Application.UserMessages.Error.Timeout);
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
