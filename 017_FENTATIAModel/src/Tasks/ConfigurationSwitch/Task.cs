/*
 * Switches the model to another sub-project as a task with two steps, Loading and then UpdateView.
 * OnInit builds both activities with indexes 0 and 1 and moves the task from Created to Waiting.
 * OnStart marks Loading as running and hands the work to a background task, so it returns before
 * the switch is done. After the switch it moves to UpdateView and polls the reactive collector
 * until the observer goes idle, then finishes at 100 percent. Stop, suspend and resume do nothing.
 */
using System;
using System.Threading.Tasks;
using FENTATIA.Localization.OldKeys;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Reactive;

namespace FENTATIA.Model.Tasks.ConfigurationSwitch
{
    public class Task : BaseTask
    {
        public const string ACT_Loading = "Loading";
        public const string ACT_UpdateView = "UpdateView";

        /// <summary>
        /// Sub-project index passed to SwitchToSubProject; it stays 0 when the parameterless
        /// constructor is used.
        /// </summary>
        private int _subProjectToSwitch;

        private bool IsFilePathAlreadyExists { get; set; }

        public Task()
            : base(@"Switch Configuration", 300, true)
        {

        }

        public Task(int subProjectToSwitch)
            : base(@"Switch Configuration", 300, true)
        {
            _subProjectToSwitch = subProjectToSwitch;
        }

        protected override void OnSchedulerElapsed()
        {
            // Reports the elapsed scheduler as a timeout through the task's Error path.
            Error((string)FENTATIA.Localization.Keys.Application.UserMessages.Error.Timeout);
        }

        protected override void OnStop(Tasks.BaseTaskParameters parameters)
        {

        }

        protected override void OnStart(Tasks.BaseTaskParameters parameters)
        {
            SwitchToActivity(ACT_Loading, StatesEnum.Running, StatesEnum.Terminated);
            OnNotifyStateChanged();

            // Runs on a thread-pool thread, so every later state change and notification comes
            // from that thread and not from the caller of OnStart.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                ConfigurationModel.Instance.SwitchToSubProject(_subProjectToSwitch);

                SwitchToActivity(ACT_UpdateView, StatesEnum.Running, StatesEnum.Terminated);
                OnNotifyStateChanged();

                // Progress is only a heartbeat: each 1.5 s poll adds 1, so 10 polls (15 s) show 10
                // percent.
                while (ReactiveCollector.Instance.IsObserverProcessingMessages)
                {
                    System.Threading.Thread.Sleep(1500);
                    CurrentActivity.Percentage += 1;
                    OnNotifyStateChanged();
                }

                // Reached once the collector reports no messages in processing.
                CurrentActivity.CurrentState = StatesEnum.Terminated;
                CurrentActivity.Percentage = 100;
                OnNotifyStateChanged();
            });
        }

        protected override void OnInit(Tasks.BaseTaskParameters parameters)
        {
            CurrentState = StatesEnum.Created;

            Labels.Title = FENTATIA.Localization.OldKeys.Task.LoadFile.Title.Localize();

            AddActivity(CreateActivity(ACT_Loading, FENTATIA.Localization.OldKeys.Task.ConfigurationUpload.ACTLoading.Localize(), 0));
            AddActivity(CreateActivity(ACT_UpdateView, FENTATIA.Localization.OldKeys.Task.ConfigurationUpload.ACTUpdateView.Localize(), 1));

            CurrentState = StatesEnum.Waiting;
        }

        protected override void OnError(Tasks.BaseTaskParameters parameters)
        {
            AddErrorMessage(parameters.Message);
            // The OR keeps the existing flags, such as Running, and adds Error.
            CurrentActivity.CurrentState |= StatesEnum.Error;

            OnNotifyStateChanged();
        }

        protected override void OnSuspend(Tasks.BaseTaskParameters parameters)
        {

        }

        protected override void OnResume(Tasks.BaseTaskParameters parameters)
        {

        }

        protected override BaseActivity CreateActivity(string name, string mainDescription, int index, StatesEnum state = StatesEnum.Created)
        {
            // Each new activity starts at 0 percent; the overload below also sets SubDescription.
            return new Activity(name) { MainDescription = mainDescription, CurrentState = state, Percentage = 0, Index = index };
        }

        protected override BaseActivity CreateActivity(string name, string mainDescription, string subDescrption, int index, StatesEnum state = StatesEnum.Created)
        {
            return new Activity(name) { MainDescription = mainDescription, SubDescription = subDescrption, CurrentState = state, Percentage = 0, Index = index };
        }
    }
}
