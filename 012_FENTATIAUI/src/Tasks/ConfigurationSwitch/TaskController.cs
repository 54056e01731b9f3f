/*
 * Turns each state change of a configuration-switch activity into commands for the task's list
 * view: a created activity adds a row, and any other state updates that row. When the UpdateView
 * activity terminates and the task has no error or warning, the controller stops the task and
 * disposes the view. _isDisposing is then set, so later events are ignored.
 */
using System.Collections.Generic;
using FENTATIA.Model.Tasks;
using FENTATIA.UI.Tasks.ViewCommands;

namespace FENTATIA.UI.Tasks.ConfigurationSwitch
{
    /// <summary>
    /// Shows the sub-project switch (Model.Tasks.ConfigurationSwitch.Task: Loading, then UpdateView)
    /// in its list view; the window closes by itself once UpdateView ends with no error or warning.
    /// </summary>
    public class TaskController : BaseTaskController
    {
        private bool _isDisposing;

        protected override BaseActivityViewModel GetItemViewModel(BaseActivity activityBase)
        {
            return new Default.ActivityViewModel(activityBase);
        }

        protected override void OnTaskStateChanged(object sender, TaskStateChangedEventArgs e)
        {
            if (_isDisposing || e.InvolvedActivity == null) return;

            var commands = new Queue<BaseTaskViewCommand>();
            switch (e.InvolvedActivity.CurrentState.GetStateWithoutErrorOrWarning())
            {
                case StatesEnum.Created:
                    commands.Enqueue(new Add { ActivityItemViewToAdd = GetItemViewModel(e.InvolvedActivity), TargetViewName = TaskView.VIEW_NAME });
                    break;
                case StatesEnum.Terminated:
                    commands.Enqueue(new Update { TargetViewName = TaskView.VIEW_NAME, ActivityToUpdate = e.InvolvedActivity });
                    // The error check is on the whole task, not on this activity, so a problem in
                    // any activity keeps the view open.
                    if (e.InvolvedActivity.Name == Model.Tasks.ConfigurationSwitch.Task.ACT_UpdateView && !_task.CurrentState.IsInErrorOrWarning())
                    {
                        // This is set before StopTask so that OnStopTask, if it is called during
                        // the stop, sends no second Dispose.
                        _isDisposing = true;
                        StopTask();
                        commands.Enqueue(new Dispose { TargetViewName = TaskView.VIEW_NAME });
                    }
                    break;
                default:
                    commands.Enqueue(new Update { TargetViewName = TaskView.VIEW_NAME, ActivityToUpdate = e.InvolvedActivity });
                    break;
            }

            // Commands are sent in queue order, so the view gets this activity's Update before its
            // Dispose.
            foreach (var command in commands)
                NotifiyCommandToViews(command);
        }

        protected override void OnStopTask()
        {
            if (_isDisposing) return;
            NotifiyCommandToViews(new Dispose { TargetViewName = TaskView.VIEW_NAME });
        }
    }
}
