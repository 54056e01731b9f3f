/*
 * Turns task state-change events into view commands for the list view named by TARGET_VIEW_NAME,
 * sent in queue order through NotifiyCommandToViews. Initialized activities are added, Running
 * ones make the view visible, and every other state updates the existing row. When the activity
 * named "Loading" terminates while the task is not in error or warning, the controller sets
 * _isDisposing, stops the task and sends a Dispose command; after that both handlers return
 * without sending anything.
 */
using System.Collections.Generic;
using System.Windows;
using FENTATIA.Model.Tasks;
using FENTATIA.Model.Tasks.ExportDriver;
using FENTATIA.UI.Common;
using FENTATIA.UI.Tasks.Default;
using FENTATIA.UI.Tasks.ViewCommands;

namespace FENTATIA.UI.Tasks.ExportDriver
{
    public class TaskController : BaseTaskController
    {
        private const string TARGET_VIEW_NAME = "Default_List_View";

        /// <summary>
        /// Once set it is never reset here, so every later state event and OnStopTask are silenced
        /// after the Dispose has been sent.
        /// </summary>
        bool _isDisposing = false;

        #region BaseTaskController Members

        protected override BaseActivityViewModel GetItemViewModel(FENTATIA.Model.Tasks.BaseActivity activityBase)
        {
            return new FENTATIA.UI.Tasks.Default.ActivityViewModel(activityBase);
        }

        protected override void OnTaskStateChanged(object sender, FENTATIA.Model.Tasks.TaskStateChangedEventArgs e)
        {
            if (_isDisposing)
                return;

            Queue<BaseTaskViewCommand> cmdQueue = new Queue<BaseTaskViewCommand>();

            // An event without an activity sends nothing, because the queue stays empty.
            if (e.InvolvedActivity != null)
            {
                // A null waiting flag leaves topmost alone; true asks for topmost off and false
                // asks for topmost on.
                if (e.InvolvedActivity.IsWaitingForUserInput != null)
                {
                    if (e.InvolvedActivity.IsWaitingForUserInput.Value)
                    {
                        cmdQueue.Enqueue(
                            new ChangeVisibility()
                            {
                                TargetViewName = TARGET_VIEW_NAME,
                                VisiblityToSet = null,
                                EnableTopMost = false
                            });
                    }
                    else
                    {
                        cmdQueue.Enqueue(
                            new ChangeVisibility()
                            {
                                TargetViewName = TARGET_VIEW_NAME,
                                VisiblityToSet = null,
                                EnableTopMost = true
                            });
                    }
                }

                // The case labels are compared against the value returned by
                // GetStateWithoutErrorOrWarning; Error and Empty end the same way as unlisted
                // states, with an Update.
                switch (e.InvolvedActivity.CurrentState.GetStateWithoutErrorOrWarning())
                {
                    case StatesEnum.Initialized:
                        cmdQueue.Enqueue(
                            new Add() { ActivityItemViewToAdd = GetItemViewModel(e.InvolvedActivity), TargetViewName = TARGET_VIEW_NAME });
                        break;

                    case StatesEnum.Running:
                        cmdQueue.Enqueue(
                             new ChangeVisibility() { TargetViewName = TARGET_VIEW_NAME, VisiblityToSet = Visibility.Visible });
                        break;

                    case StatesEnum.Error:
                    case StatesEnum.Empty:
                        cmdQueue.Enqueue(
                            new Update() { TargetViewName = TARGET_VIEW_NAME, ActivityToUpdate = e.InvolvedActivity });
                        break;

                    case StatesEnum.Terminated:
                        cmdQueue.Enqueue(
                            new Update() { TargetViewName = TARGET_VIEW_NAME, ActivityToUpdate = e.InvolvedActivity });

                        // Shutdown needs both the exact activity name "Loading" and a task not in
                        // error or warning; otherwise a terminated activity is only updated.
                        if (e.InvolvedActivity.Name == "Loading" && !this._task.CurrentState.IsInErrorOrWarning())
                        {
                            // The flag is raised before StopTask so that OnStopTask, if reached
                            // from there, returns early instead of sending a second Dispose.
                            _isDisposing = true;
                            this.StopTask();

                            cmdQueue.Enqueue(
                            new ViewCommands.Dispose() { TargetViewName = TARGET_VIEW_NAME });

                            // The queued Update and Dispose are flushed now and the queue is
                            // cleared, so the loop at the end of the method has nothing left to
                            // resend.
                            foreach (BaseTaskViewCommand cmd in cmdQueue)
                            {
                                NotifiyCommandToViews(cmd);
                            }
                            cmdQueue.Clear();
                        }
                        break;

                    default:
                        cmdQueue.Enqueue(
                            new Update() { TargetViewName = TARGET_VIEW_NAME, ActivityToUpdate = e.InvolvedActivity });
                        break;
                }
            }

            foreach (BaseTaskViewCommand cmd in cmdQueue)
            {
                NotifiyCommandToViews(cmd);
            }
        }

        protected override void OnStopTask()
        {
            // Skipped during the Loading shutdown, which has already sent its own Dispose.
            if (_isDisposing)
                return;

            ViewCommands.Dispose dispose = new ViewCommands.Dispose();
            dispose.TargetViewName = TARGET_VIEW_NAME;
            NotifiyCommandToViews(dispose);
        }
        #endregion

        private Task ExportDriver
        {
            get { return this._task as Task; }
        }    
    }
}
