/*
 * Turns task state changes into view commands for the firmware update window and sends them in the
 * order they were queued. Each activity event first queues a topmost change, then a command chosen
 * by the state. Created adds the activity, Waiting shows the window, and Terminated, Blocked and
 * unmatched states refresh it. Running matters only when it carries an error, which stops the task
 * at once. Stopping the task sends Dispose to the window.
 */
using System.Collections.Generic;
using FENTATIA.Model;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Tasks;
using FENTATIA.UI.Tasks.ViewCommands;

namespace FENTATIA.UI.Tasks.FirmwareUpdate
{
    public class TaskController : BaseTaskController
    {
        protected override void OnTaskStateChanged(object sender, TaskStateChangedEventArgs e)
        {
            Queue<BaseTaskViewCommand> commandQueue = new Queue<BaseTaskViewCommand>();

            if (e.InvolvedActivity != null)
            {
                if (e.InvolvedActivity.IsWaitingForUserInput == true)
                {
                    // These topmost commands use the literal view name, which equals
                    // TaskView.VIEW_NAME, so the window accepts them. It leaves topmost while the
                    // activity waits for user input and returns to it otherwise, and no visibility
                    // is changed.
                    var cmdAcInvisible = new ViewCommands.ChangeVisibility
                    {
                        TargetViewName = "Default_List_View",
                        VisiblityToSet = null,
                        EnableTopMost = false
                    };
                    commandQueue.Enqueue(cmdAcInvisible);
                }

                if(e.InvolvedActivity.IsWaitingForUserInput == false)
                {
                    var cmdAcInvisible = new ViewCommands.ChangeVisibility
                    {
                        TargetViewName = "Default_List_View",
                        VisiblityToSet = null,
                        EnableTopMost = true
                    };
                    commandQueue.Enqueue(cmdAcInvisible);
                }

                // Matching on the state without its error or warning part sends those variants
                // into the same branch; the Running branch reads the error part separately.
                switch (e.InvolvedActivity.CurrentState.GetStateWithoutErrorOrWarning())
                {
                    case StatesEnum.Created:
                        var cmdAdd = new ViewCommands.Add
                        {
                            ActivityItemViewToAdd = this.GetItemViewModel(e.InvolvedActivity),
                            TargetViewName = TaskView.VIEW_NAME
                        };
                        commandQueue.Enqueue(cmdAdd);
                        break;

                    case StatesEnum.Waiting:
                        var cmdAcVisible = new ViewCommands.ChangeVisibility
                        {
                            TargetViewName = TaskView.VIEW_NAME,
                            VisiblityToSet = System.Windows.Visibility.Visible
                        };
                        commandQueue.Enqueue(cmdAcVisible);
                        break;

                    case StatesEnum.Running:
                        // An error during Running stops the task immediately and queues no Update,
                        // and a Running activity without an error queues nothing beyond the
                        // topmost command. StopTask returns before the queue is sent, so the
                        // topmost command still goes out afterwards.
                        if (e.InvolvedActivity.CurrentState.GetErrorOrWarning() == StatesEnum.Error)
                            this.StopTask();
                        break;

                    case StatesEnum.Terminated:
                        // Update carries the activity so TaskView can find its list item by name
                        // and refresh both the item and the close button.
                        var cmdUpdate = new ViewCommands.Update
                        {
                            TargetViewName = TaskView.VIEW_NAME
                        };

                        if (e.InvolvedActivity != null)
                            cmdUpdate.ActivityToUpdate = e.InvolvedActivity;

                        commandQueue.Enqueue(cmdUpdate);
                        break;

                    case StatesEnum.Blocked:
                        var cmdEnd = new ViewCommands.Update
                        {
                            TargetViewName = TaskView.VIEW_NAME
                        };

                        if (e.InvolvedActivity != null)
                            cmdEnd.ActivityToUpdate = e.InvolvedActivity;

                        commandQueue.Enqueue(cmdEnd);
                        break;

                    default:
                        var cmdDefault = new ViewCommands.Update
                        {
                            TargetViewName = TaskView.VIEW_NAME
                        };

                        if (e.InvolvedActivity != null)
                            cmdDefault.ActivityToUpdate = e.InvolvedActivity;

                        commandQueue.Enqueue(cmdDefault);
                        break;
                }
            }

            foreach (var newItemCommand in commandQueue)
                this.NotifiyCommandToViews(newItemCommand);
        }

        protected override BaseActivityViewModel GetItemViewModel(BaseActivity activityBase)
        {
            return new Default.ActivityViewModel(activityBase);
        }

        protected override void OnStopTask()
        {
            var cmdDispose = new ViewCommands.Dispose();
            // TaskView closes itself when it receives Dispose for its own name while a controller
            // is still attached.
            cmdDispose.TargetViewName = TaskView.VIEW_NAME;
            this.NotifiyCommandToViews(cmdDispose);
        }
    }
}
