/*
 * Turns each task state change into a queue of view commands and sends them to the registered
 * views in the order they were queued. For an event that names an activity, a topmost change is
 * queued first, followed by one command chosen by the activity's state. Created adds a new item
 * view model, and Waiting makes the view visible. Every other state asks the view to refresh that
 * activity. An event without an activity produces no commands, and stopping the task sends a
 * Dispose command to the same view name.
 */
using System.Collections.Generic;
using FENTATIA.Model;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Tasks;
using FENTATIA.UI.Tasks.ViewCommands;

namespace FENTATIA.UI.Tasks.ConfigurationUpload
{
    public class TaskController : BaseTaskController
    {
        protected override void OnTaskStateChanged(object sender, TaskStateChangedEventArgs e)
        {
            // Commands are collected first and sent only once every decision is made, so views
            // receive them in enqueue order.
            Queue<BaseTaskViewCommand> commandQueue = new Queue<BaseTaskViewCommand>();

            if (e.InvolvedActivity != null)
            {
                // While the activity waits for user input the view is taken out of topmost, and
                // otherwise it is put back on top; the null VisiblityToSet means these commands
                // carry no visibility change, only the topmost flag.
                if (e.InvolvedActivity.IsWaitingForUserInput == true)
                {
                    var cmdAcInvisible = new ViewCommands.ChangeVisibility
                    {
                        TargetViewName = "Default_List_View",
                        VisiblityToSet = null,
                        EnableTopMost = false
                    };
                    commandQueue.Enqueue(cmdAcInvisible);
                }

                if (e.InvolvedActivity.IsWaitingForUserInput == false)
                {
                    var cmdAcInvisible = new ViewCommands.ChangeVisibility
                    {
                        TargetViewName = "Default_List_View",
                        VisiblityToSet = null,
                        EnableTopMost = true
                    };
                    commandQueue.Enqueue(cmdAcInvisible);
                }

                // The switch uses the state with its error or warning part removed, so a Running
                // state that carries a warning still takes the Running branch.
                switch (e.InvolvedActivity.CurrentState.GetStateWithoutErrorOrWarning())
                {
                    case StatesEnum.Created:
                        // A Created activity is added to the list view as a new item view model
                        // built by GetItemViewModel.
                        var cmdAdd = new ViewCommands.Add
                        {
                            ActivityItemViewToAdd = this.GetItemViewModel(e.InvolvedActivity),
                            TargetViewName = "Default_List_View"
                        };
                        commandQueue.Enqueue(cmdAdd);
                        break;

                    case StatesEnum.Waiting:
                        var cmdAcVisible = new ViewCommands.ChangeVisibility
                        {
                            TargetViewName = "Default_List_View",
                            VisiblityToSet = System.Windows.Visibility.Visible
                        };
                        commandQueue.Enqueue(cmdAcVisible);
                        break;

                    case StatesEnum.Running:
                    case StatesEnum.Terminated:
                        // Running, Terminated, Blocked and every unmatched state all queue an
                        // Update carrying the activity, so the view can refresh its matching item.
                        var cmdUpdate = new ViewCommands.Update
                        {
                            TargetViewName = "Default_List_View"
                        };

                        if (e.InvolvedActivity != null)
                            cmdUpdate.ActivityToUpdate = e.InvolvedActivity;

                        commandQueue.Enqueue(cmdUpdate);
                        break;

                    case StatesEnum.Blocked:
                        var cmdEnd = new ViewCommands.Update
                        {
                            TargetViewName = "Default_List_View"
                        };

                        if (e.InvolvedActivity != null)
                            cmdEnd.ActivityToUpdate = e.InvolvedActivity;

                        commandQueue.Enqueue(cmdEnd);
                        break;

                    default:
                        var cmdDefault = new ViewCommands.Update
                        {
                            TargetViewName = "Default_List_View"
                        };

                        if (e.InvolvedActivity != null)
                            cmdDefault.ActivityToUpdate = e.InvolvedActivity;

                        commandQueue.Enqueue(cmdDefault);
                        break;
                }
            }

            // Sent in queue order: the topmost change first, then the state command.
            foreach (var newItemCommand in commandQueue)
                this.NotifiyCommandToViews(newItemCommand);
        }

        protected override BaseActivityViewModel GetItemViewModel(BaseActivity activityBase)
        {

            return new ActivityViewModel(activityBase);
        }

        protected override void OnStopTask()
        {
            // Dispose targets the same view name as every other command here, so the list view
            // that received the items also receives the stop.
            var cmdDispose = new ViewCommands.Dispose();
            cmdDispose.TargetViewName = "Default_List_View";
            this.NotifiyCommandToViews(cmdDispose);
        }
    }
}
