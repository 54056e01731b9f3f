/*
 * Turns task state-change events into commands for the default list view. Each event becomes a
 * short queue of ChangeVisibility, Add or Update commands addressed to TaskView.VIEW_NAME. The
 * queued commands are then handed one by one to NotifiyCommandToViews, in the order they were
 * enqueued. Activities shown in the list are wrapped in the default ActivityViewModel. Stopping
 * the task sends a Dispose command, and the default view answers it by detaching from the
 * controller and closing.
 */
using System.Collections.Generic;
using FENTATIA.Model.Tasks;
using FENTATIA.UI.Tasks.ViewCommands;

namespace FENTATIA.UI.Tasks.Default
{
    public class TaskController : BaseTaskController
    {
        /// <summary>
        /// Called for each Created activity below; the returned view model is the row the list view
        /// shows for that activity.
        /// </summary>
        protected override BaseActivityViewModel GetItemViewModel(BaseActivity activityBase)
        {
            return new ActivityViewModel(activityBase);
        }

        protected override void OnTaskStateChanged(object sender, TaskStateChangedEventArgs e)
        {
            // The queue only fixes the send order. It is enumerated, not dequeued, at the end, so
            // a topmost change always goes out before the state command for the same event.
            var viewCommandQueue = new Queue<BaseTaskViewCommand>();

            // With no involved activity nothing is queued, and the method sends no command.
            if (e.InvolvedActivity != null)
            {
                // A null IsWaitingForUserInput leaves the window's topmost setting untouched.
                if (e.InvolvedActivity.IsWaitingForUserInput != null)
                {
                    // While the activity waits for user input, the view drops topmost so that
                    // other windows can come in front of it.
                    if (e.InvolvedActivity.IsWaitingForUserInput.Value)
                    {
                        var changeVisibility = new ChangeVisibility();
                        changeVisibility.TargetViewName = TaskView.VIEW_NAME;
                        // A null visibility never equals the view's current Visibility, so the
                        // view keeps its visibility and only applies EnableTopMost.
                        // WindowStateToSet is not assigned here.
                        changeVisibility.VisiblityToSet = null;
                        changeVisibility.EnableTopMost = false;
                        viewCommandQueue.Enqueue(changeVisibility);
                    }
                    else
                    {
                        // Once input is no longer awaited, the view is put back on top.
                        var changeVisibility = new ChangeVisibility();
                        changeVisibility.TargetViewName = TaskView.VIEW_NAME;
                        changeVisibility.VisiblityToSet = null;
                        changeVisibility.EnableTopMost = true;
                        viewCommandQueue.Enqueue(changeVisibility);
                    }
                }

                // The command chosen depends on the value GetStateWithoutErrorOrWarning returns
                // for the activity's current state.
                switch (e.InvolvedActivity.CurrentState.GetStateWithoutErrorOrWarning())
                {
                    // A newly created activity becomes a new row: its view model is built here and
                    // sent in an Add command.
                    case StatesEnum.Created:
                        var taskViewCommandAdd = new Add();
                        taskViewCommandAdd.ActivityItemViewToAdd = GetItemViewModel(e.InvolvedActivity); 
                        taskViewCommandAdd.TargetViewName = TaskView.VIEW_NAME;
                        viewCommandQueue.Enqueue(taskViewCommandAdd);
                        break;
                    case StatesEnum.Waiting:
                        // A waiting activity makes the view visible. This command assigns only the
                        // visibility, so topmost changes come solely from the commands queued
                        // above.
                        var changeVisibilityFormWaitingRun = new ChangeVisibility();
                        changeVisibilityFormWaitingRun.TargetViewName = TaskView.VIEW_NAME;
                        changeVisibilityFormWaitingRun.VisiblityToSet = System.Windows.Visibility.Visible;
                        viewCommandQueue.Enqueue(changeVisibilityFormWaitingRun);
                        break;
                    // Error, Completed, Blocked and every other state all send an Update carrying
                    // the activity. The view uses it to refresh the matching row and the close
                    // button.
                    case StatesEnum.Error:
                    case StatesEnum.Completed:
                        var taskViewCommandUpdateEndTrigger = new Update();
                        taskViewCommandUpdateEndTrigger.TargetViewName = TaskView.VIEW_NAME;
                        if (e.InvolvedActivity != null)
                        {
                            taskViewCommandUpdateEndTrigger.ActivityToUpdate = e.InvolvedActivity;
                        }
                        viewCommandQueue.Enqueue(taskViewCommandUpdateEndTrigger);
                        break;
                    case StatesEnum.Blocked:
                        var taskViewCommandUpdateEndTriggerWithCancled = new Update();
                        taskViewCommandUpdateEndTriggerWithCancled.TargetViewName = TaskView.VIEW_NAME;
                        if (e.InvolvedActivity != null)
                        {
                            taskViewCommandUpdateEndTriggerWithCancled.ActivityToUpdate = e.InvolvedActivity;
                        }
                        viewCommandQueue.Enqueue(taskViewCommandUpdateEndTriggerWithCancled);
                        break;
                    default:
                        var taskViewCommandUpdate = new Update();
                        taskViewCommandUpdate.TargetViewName = TaskView.VIEW_NAME;
                        if (e.InvolvedActivity != null)
                        {
                            taskViewCommandUpdate.ActivityToUpdate = e.InvolvedActivity;
                        }
                        viewCommandQueue.Enqueue(taskViewCommandUpdate);
                        break;
                }
            }

            foreach (var viewCommand in viewCommandQueue)
            {
                NotifiyCommandToViews(viewCommand);
            }
        }

        protected override void OnStopTask()
        {
            // Sends a Dispose to the default view. TaskView handles it by removing itself from
            // this controller, unhooking its owner events and closing.
            var taskViewCommandSetup = new Dispose();
            taskViewCommandSetup.TargetViewName = TaskView.VIEW_NAME;
            NotifiyCommandToViews(taskViewCommandSetup);
        }
    }
}
