/*
 * Turns state-change events from the configuration-load task's activities into view commands
 * addressed to TaskView.VIEW_NAME. Each event builds a queue of commands, which are then sent to
 * the views in order. When the activity named "UpdateView" completes while the task is in neither
 * error nor warning, _isDisposing is set. From then on, later state events and OnStopTask's own
 * Dispose are ignored, so the view receives exactly one Dispose.
 */
using System.Collections.Generic;
using NLog;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Tasks;
using FENTATIA.Model.Tasks.ConfigurationLoad;
using FENTATIA.UI.Logs;
using FENTATIA.UI.Tasks.Default;
using FENTATIA.UI.Tasks.ViewCommands;
using Update = FENTATIA.UI.Tasks.ViewCommands.Update;

namespace FENTATIA.UI.Tasks.ConfigurationLoad
{
    public class TaskController : BaseTaskController
    {
        /// <summary>
        /// The cast uses `as`, so this is null when _task is a different task type.
        /// </summary>
        private Task ConfigurationLoadTask => _task as Task;

        /// <summary>
        /// Once set, this is never cleared. It suppresses all further command traffic from this
        /// controller.
        /// </summary>
        private bool _isDisposing;

        #region Methods (Protected)

        protected override BaseActivityViewModel GetItemViewModel(BaseActivity activityBase)
        {
            return new Default.ActivityViewModel(activityBase);
        }

        protected override void OnTaskStateChanged(object sender, TaskStateChangedEventArgs e)
        {
            if(_isDisposing) return;

            // The queue preserves order: any Topmost change is delivered before the state-specific
            // command.
            var commandsForAllViews = new Queue<BaseTaskViewCommand>();

            if (e.InvolvedActivity != null)
            {
                // A null IsWaitingForUserInput leaves Topmost alone. True clears Topmost and false
                // sets it. Both commands leave Visibility unchanged because VisiblityToSet is
                // null.
                if (e.InvolvedActivity.IsWaitingForUserInput != null)
                {
                    if (e.InvolvedActivity.IsWaitingForUserInput.Value)
                    {
                        commandsForAllViews.Enqueue(new ChangeVisibility()
                        {
                            TargetViewName = TaskView.VIEW_NAME,
                            VisiblityToSet = null,
                            EnableTopMost = false
                        });
                    }
                    else
                    {
                        commandsForAllViews.Enqueue(new ChangeVisibility()
                        {
                            TargetViewName = TaskView.VIEW_NAME,
                            VisiblityToSet = null,
                            EnableTopMost = true
                        });
                    }
                }
                // Error and warning flags are stripped before the switch, so, for example, a
                // Completed state carrying a warning still takes the Completed branch.
                switch (e.InvolvedActivity.CurrentState.GetStateWithoutErrorOrWarning())
                {
                    // Created is the only state that adds a new row to the view's list.
                    case StatesEnum.Created:
                        commandsForAllViews.Enqueue(
                            new Add()
                            {
                                ActivityItemViewToAdd = GetItemViewModel(e.InvolvedActivity),
                                TargetViewName = TaskView.VIEW_NAME
                            });
                        break;
                    // A failure forces the window to become visible.
                    case StatesEnum.Failure:
                        commandsForAllViews.Enqueue(
                            new ChangeVisibility()
                            {   
                                TargetViewName = TaskView.VIEW_NAME,
                                VisiblityToSet = System.Windows.Visibility.Visible
                            });
                        
                        break;
                    case StatesEnum.Terminated:
                    case StatesEnum.Running:
                        commandsForAllViews.Enqueue(
                            new Update()
                            {
                                TargetViewName = TaskView.VIEW_NAME,
                                ActivityToUpdate = e.InvolvedActivity == null ? null : e.InvolvedActivity
                            });
                        break;
                    case StatesEnum.Completed:
                        commandsForAllViews.Enqueue(
                            new Update()
                            {
                                TargetViewName = TaskView.VIEW_NAME,
                                ActivityToUpdate = e.InvolvedActivity == null ? null : e.InvolvedActivity
                            });
                        // The check is on the whole task's state, not the activity's. A task with
                        // any error or warning keeps the window open for the user.
                        if (e.InvolvedActivity.Name == "UpdateView" && _task.CurrentState.IsInErrorOrWarning() == false)
                        {
                            
                            // The flag is set before StopTask so that OnStopTask returns early and
                            // the Dispose enqueued below is the only one sent.
                            _isDisposing = true;
                            StopTask();
                            commandsForAllViews.Enqueue(
                                new Dispose()
                                {
                                    TargetViewName = TaskView.VIEW_NAME
                                });
                            // The queued Update and Dispose are flushed here, and the queue is
                            // cleared so the loop at the end of the method sends nothing a second
                            // time.
                            foreach (var command in commandsForAllViews)
                            {
                                NotifiyCommandToViews(command);
                            }
                            commandsForAllViews.Clear();
                        }    
                        break;
                    default:
                        commandsForAllViews.Enqueue(
                            new Update()
                            {
                                TargetViewName = TaskView.VIEW_NAME,
                                ActivityToUpdate = e.InvolvedActivity == null ? null : e.InvolvedActivity
                            });
                        break;
                }
            }

            foreach (var command in commandsForAllViews)
            {
                NotifiyCommandToViews(command);
            }
        }

        /// <summary>
        /// This covers stops that do not come from the "UpdateView" completion path, such as the
        /// close button.
        /// </summary>
        protected override void OnStopTask()
        {
            if (_isDisposing) return;
            NotifiyCommandToViews(new ViewCommands.Dispose()
                                  {
                                      TargetViewName = TaskView.VIEW_NAME
                                  });
        }
        #endregion
    }
}
