/*
 * Loads a configuration file as a task with two activities shown in the task view. The file choice
 * happens on the calling thread in OnStart; a background task then reads the file and, once it is
 * loaded, polls until the reactive collector has no messages left before marking the last activity
 * complete. Every step reports its state to the views through OnNotifyStateChanged, and failures
 * and the scheduler timeout are reported through Error.
 */
using System.IO;
using FENTATIA.Localization;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Reactive;

namespace FENTATIA.Model.Tasks.ConfigurationLoad
{
    /// <summary>
    /// Opens a configuration file as the current configuration (the task factory's load, load with
    /// file and reload): the Loading activity reads the file, the UpdateView activity waits until
    /// the views have taken the new configuration and then completes, which closes the task window.
    /// With no file given, the user picks one when the task starts; picking none stops the task.
    /// </summary>
    public class Task : BaseTask
    {
        public const string ACT_Loading = "Loading";
        public const string ACT_UpdateView = "UpdateView";

        private string _filePath;

        public Task()
            : base(@"Load Configuration", 300, true)
        {
        }

        public Task(string filePath)
            : this()
        {
            _filePath = filePath;
        }

        protected override void OnSchedulerElapsed()
        {
            Error((string)FENTATIA.Localization.Keys.Application.UserMessages.Error.Timeout);
        }

        protected override void OnStop(BaseTaskParameters parameters)
        {
        }

        protected override void OnStart(BaseTaskParameters parameters)
        {
            if (string.IsNullOrEmpty(_filePath))
            {
                _filePath = ConfigurationModel.Instance.Dialog.GetFileDialog(ToolVersionHelper.Instance.GetFileDialogFilter(), ToolVersionHelper.Instance.GetFileExtensionFilter());
                // An empty result from the dialog stops the task before any activity starts, so
                // nothing is loaded and no activity is marked running.
                if (string.IsNullOrEmpty(_filePath))
                {
                    Stop();
                    return;
                }
            }

            SwitchToActivity(ACT_Loading, StatesEnum.Running, StatesEnum.Terminated);
            OnNotifyStateChanged();

            // The background work captures this local copy, so it always loads the path chosen
            // here.
            var filePath = _filePath;
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                // File.Exists short-circuits, so LoadConfiguration is not called for a missing
                // file; both cases report the same load error while Loading is the current
                // activity.
                if (!File.Exists(filePath) || !ConfigurationModel.Instance.LoadConfiguration(filePath))
                {
                    Error(LogsLabels.LoadConfigurationError.Localize());
                    return;
                }

                SwitchToActivity(ACT_UpdateView, StatesEnum.Running, StatesEnum.Terminated);
                OnNotifyStateChanged();

                // Polls every 1.5 s and raises the percentage by one per poll as a sign of
                // progress, so six seconds of processing show 4%; if the collector is idle on the
                // first check, the activity completes at once.
                while (ReactiveCollector.Instance.IsObserverProcessingMessages)
                {
                    System.Threading.Thread.Sleep(1500);
                    CurrentActivity.Percentage += 1;
                    OnNotifyStateChanged();
                }

                CurrentActivity.CurrentState = StatesEnum.Completed;
                CurrentActivity.Percentage = 100;
                OnNotifyStateChanged();
            });
        }

        protected override void OnInit(BaseTaskParameters parameters)
        {
            CurrentState = StatesEnum.Created;

            Labels.Title = FENTATIA.Localization.OldKeys.Task.LoadFile.Title.Localize();

            AddActivity(CreateActivity(ACT_Loading, FENTATIA.Localization.OldKeys.Task.ConfigurationUpload.ACTLoading.Localize(), 0));
            AddActivity(CreateActivity(ACT_UpdateView, FENTATIA.Localization.OldKeys.Task.ConfigurationUpload.ACTUpdateView.Localize(), 1));

            CurrentState = StatesEnum.Waiting;
        }

        protected override void OnError(BaseTaskParameters parameters)
        {
            AddErrorMessage(parameters.Message);
            // ORs the flag in, so the activity keeps its running state and also shows the error.
            CurrentActivity.CurrentState |= StatesEnum.Error;

            OnNotifyStateChanged();
        }

        protected override void OnSuspend(BaseTaskParameters parameters)
        {
        }

        protected override void OnResume(BaseTaskParameters parameters)
        {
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
