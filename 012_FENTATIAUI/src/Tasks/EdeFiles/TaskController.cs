/*
 * Turns task state changes into commands for the view named Default_List_View. Each event fills a
 * queue: first an optional top-most toggle from the activity's waiting-for-input flag, then one
 * command chosen by the activity's state. The queue is then sent in order through
 * NotifiyCommandToViews. Created adds a row, Running shows the view, Success sends nothing, and
 * every other state updates the row; stopping the task sends Dispose.
 */
using System.Collections.Generic;
using System.Windows;

using FENTATIA.UI.Tasks.Default;
using FENTATIA.UI.Tasks.ViewCommands;
using FENTATIA.Model.Tasks;

namespace FENTATIA.UI.Tasks.EdeFiles
{
    public class TaskController : BaseTaskController
    {
        protected override BaseActivityViewModel GetItemViewModel(Model.Tasks.BaseActivity activityBase)
        {
            return new FENTATIA.UI.Tasks.Default.ActivityViewModel(activityBase);
        }

        protected override void OnTaskStateChanged(object sender, Model.Tasks.TaskStateChangedEventArgs e)
        {
            // A queue keeps the order, so a top-most change always reaches the views before the
            // command chosen by state.
            Queue<BaseTaskViewCommand> output = new Queue<BaseTaskViewCommand>();
            if (e.InvolvedActivity != null)
            {
                // This is a nullable flag; null produces no visibility command at all.
                var input = e.InvolvedActivity.IsWaitingForUserInput;
                if (input != null)
                {
                    // Visibility is set to null here, so only EnableTopMost carries a value: false
                    // while the activity waits for user input, true otherwise. The parameterless
                    // constructor still sets WindowStateToSet to Normal.
                    if (input == true)
                        output.Enqueue(new ChangeVisibility() { TargetViewName = "Default_List_View", VisiblityToSet = null, EnableTopMost = false });
                    else
                        output.Enqueue(new ChangeVisibility() { TargetViewName = "Default_List_View", VisiblityToSet = null, EnableTopMost = true });
                }

                // Do something, like for example update or add the item to be viewed...
                switch (e.InvolvedActivity.CurrentState.GetStateWithoutErrorOrWarning())
                {
                    // Success enqueues nothing, so a finished activity's row keeps whatever it
                    // last received.
                    case Model.Tasks.StatesEnum.Success:
                        break;

                    case Model.Tasks.StatesEnum.Created:
                        // A fresh row view model is built through GetItemViewModel, so the Default
                        // ActivityViewModel is what the list receives.
                        output.Enqueue(new Add()
                        {
                            ActivityItemViewToAdd = GetItemViewModel(e.InvolvedActivity),
                            TargetViewName = "Default_List_View"
                        });
                        break;

                    case Model.Tasks.StatesEnum.Running:
                        // The parameterless constructor runs before the initializer, so this
                        // command also carries WindowStateToSet Normal and a null EnableTopMost.
                        output.Enqueue(new ChangeVisibility() { TargetViewName = "Default_List_View", VisiblityToSet = Visibility.Visible });
                        break;

                    case Model.Tasks.StatesEnum.Suspended:
                        output.Enqueue(new Update() { TargetViewName = "Default_List_View", ActivityToUpdate = e.InvolvedActivity });
                        break;

                    case Model.Tasks.StatesEnum.Blocked:
                        output.Enqueue(new Update() { TargetViewName = "Default_List_View", ActivityToUpdate = e.InvolvedActivity });
                        break;

                    // Any state not listed, like Suspended and Blocked, gets a row update.
                    default:
                        output.Enqueue(new Update() { TargetViewName = "Default_List_View", ActivityToUpdate = e.InvolvedActivity });
                        break;
                }
            }

            // When InvolvedActivity is null the queue stays empty and no command is sent.
            foreach (BaseTaskViewCommand viewCommand in output)
                NotifiyCommandToViews(viewCommand);
        }

        protected override void OnStopTask()
        {
            NotifiyCommandToViews(new Dispose() { TargetViewName = "Default_List_View" });
        }
    }
}
