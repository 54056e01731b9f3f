/*
 * Provides the paste-special row view model and the controller that maps task state changes to
 * commands for Default_List_View. Commands are queued per event and sent in order: first a
 * visibility change from the waiting-for-input flag, then one command by state. Here, waiting for
 * input hides the list and drops top-most, and not waiting shows it top-most. The controller also
 * exposes its task as the paste-special model and initializes lazily from ShowDialog.
 */
using System.Collections.Generic;
using FENTATIA.Model.Tasks.PasteSpecial;
using FENTATIA.UI.Tasks.ViewCommands;
using System.Windows;
using FENTATIA.Model.Tasks;

namespace FENTATIA.UI.Tasks.PasteSpecial
{
    /// <summary>
    /// Adds nothing to BaseActivityViewModel; GetItemViewModel creates this type for every activity
    /// of the task.
    /// </summary>
    public class ActivityViewModel : BaseActivityViewModel
    {
        public ActivityViewModel(Model.Tasks.BaseActivity activity) : base(activity)
        { }
    }

    public class TaskController : BaseTaskController
    {

        protected override BaseActivityViewModel GetItemViewModel(Model.Tasks.BaseActivity activityBase)
        {
            return new ActivityViewModel(activityBase);
        }

        protected override void OnTaskStateChanged(object sender, Model.Tasks.TaskStateChangedEventArgs e)
        {
            // Queuing first keeps the visibility change ahead of the state command when both
            // occur.
            Queue<BaseTaskViewCommand> output = new Queue<BaseTaskViewCommand>();

            if (e.InvolvedActivity != null)
            {
                var input = e.InvolvedActivity.IsWaitingForUserInput;
                if (input != null)
                {
                    // Waiting for input hides the list and clears top-most; a false flag shows it
                    // and sets top-most; a null flag enqueues nothing.
                    if (input == true)
                        output.Enqueue(new ChangeVisibility() { TargetViewName = "Default_List_View", VisiblityToSet = Visibility.Hidden, EnableTopMost = false });
                    else
                        output.Enqueue(new ChangeVisibility() { TargetViewName = "Default_List_View", VisiblityToSet = Visibility.Visible, EnableTopMost = true });
                }

                // Do something, like for example update or add the item to be viewed...
                switch (e.InvolvedActivity.CurrentState.GetStateWithoutErrorOrWarning())
                {
                    // Only Created adds a row, so later states assume the row already exists in
                    // the list.
                    case Model.Tasks.StatesEnum.Created:
                        output.Enqueue(new Add() { ActivityItemViewToAdd = this.GetItemViewModel(e.InvolvedActivity), TargetViewName = "Default_List_View" });
                        break;

                    case Model.Tasks.StatesEnum.Running:
                        // The initializer sets only the target and visibility; the constructor
                        // supplies WindowStateToSet Normal, and EnableTopMost stays null.
                        output.Enqueue(new ChangeVisibility() { TargetViewName = "Default_List_View", VisiblityToSet = Visibility.Visible });
                        break;

                    // Unlike Running, Success and Suspended both refresh the existing row with the
                    // current activity.
                    case Model.Tasks.StatesEnum.Success:
                    case Model.Tasks.StatesEnum.Suspended:
                        output.Enqueue(new Update() { TargetViewName = "Default_List_View", ActivityToUpdate = e.InvolvedActivity });
                        break;

                    case Model.Tasks.StatesEnum.Blocked:
                        output.Enqueue(new Update() { TargetViewName = "Default_List_View", ActivityToUpdate = e.InvolvedActivity });
                        break;

                    // Any state not listed falls here and is treated like Blocked, as a row
                    // update.
                    default:
                        output.Enqueue(new Update() { TargetViewName = "Default_List_View", ActivityToUpdate = e.InvolvedActivity });
                        break;
                }
            }

            // With a null InvolvedActivity the queue is empty and nothing reaches the views.
            foreach (BaseTaskViewCommand viewCommand in output)
                NotifiyCommandToViews(viewCommand);
        }

        protected override void OnStopTask()
        {
            NotifiyCommandToViews(new Dispose() { TargetViewName = "Default_List_View" });
        }

        /// <summary>
        /// The as cast returns null instead of throwing when _task is not of the Task type in
        /// scope.
        /// </summary>
        public Task GetModel()
        {
            return _task as Task;
        }

        /// <summary>
        /// Init is called only while _initialized is false; otherwise the method returns without
        /// doing anything.
        /// </summary>
        public override void ShowDialog()
        {
            if (!_initialized)
            {
                this.Init();
            }
        }
    }
}
