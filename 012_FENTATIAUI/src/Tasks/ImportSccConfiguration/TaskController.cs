/*
 * Turns the state changes of an import task into view commands for the view named
 * "Default_List_View" and sends them, in order, through NotifiyCommandToViews. An event can first
 * queue a topmost change, based on whether the involved activity waits for user input. It then
 * queues one command chosen by the activity's state: Add for Created, Visible for Running, and
 * Update for every other state. When the activity named "Loading" completes, the controller sets
 * _isDisposing, stops the task and sends a final Dispose. After that, this handler and OnStopTask
 * return without sending anything.
 */
using FENTATIA.UI.Core;
using FENTATIA.UI.Tasks.Default;
using FENTATIA.Model.Tasks;

namespace FENTATIA.UI.Tasks.ImportSccConfiguration
{
    public class TaskController : BaseTaskController
    {
        #region [Members]
        /// <summary>
        /// Set once, when the "Loading" activity completes, and never reset in this class. It keeps
        /// both handlers from sending commands after the final Dispose.
        /// </summary>
        private bool _isDisposing;
        #endregion

        #region [Abstract Interface Impl]
        /// <summary>
        /// Every activity gets the same Default.ActivityViewModel wrapper, whatever its concrete
        /// type.
        /// </summary>
        protected override BaseActivityViewModel GetItemViewModel(FENTATIA.Model.Tasks.BaseActivity activityBase)
        {
            return new Default.ActivityViewModel(activityBase);
        }

        private FENTATIA.Model.Tasks.ImportSccFile.Task SccTask => _task as FENTATIA.Model.Tasks.ImportSccFile.Task;
        protected override void OnTaskStateChanged(object sender, FENTATIA.Model.Tasks.TaskStateChangedEventArgs e)
        {
            // Events that arrive after the final Dispose are dropped, so no command reaches a view
            // that is already closing.
            if (_isDisposing)
                return;

            // The queue keeps commands in first-in, first-out order, so a topmost change always
            // reaches the view before the state command from the same event.
            var commandQueue = new System.Collections.Generic.Queue<BaseTaskViewCommand>();

            // An event with no involved activity queues nothing, so the loop at the end sends
            // nothing.
            if(e.InvolvedActivity != null)
            {
                // A null IsWaitingForUserInput queues no topmost command. Only a true or false
                // value makes the view change its topmost flag.
                if (e.InvolvedActivity.IsWaitingForUserInput.HasValue)
                {
                    // While the activity waits for user input, the list view is asked to stop
                    // being topmost. Otherwise it is asked to be topmost. Visibility is left null
                    // in both cases.
                    if (e.InvolvedActivity.IsWaitingForUserInput.Value)
                    {
                        var cmdVisibility = new ViewCommands.ChangeVisibility
                        {
                            TargetViewName = "Default_List_View",
                            VisiblityToSet = null,
                            EnableTopMost = false
                        };
                        commandQueue.Enqueue(cmdVisibility);
                    }
                    else
                    {
                        var cmdVisibility = new ViewCommands.ChangeVisibility
                        {
                            TargetViewName = "Default_List_View",
                            VisiblityToSet = null,
                            EnableTopMost = true
                        };
                        commandQueue.Enqueue(cmdVisibility);
                    }
                }

                // The state is matched after GetStateWithoutErrorOrWarning, so a state that
                // carries an error or warning flag lands in the same case as the plain state.
                switch (e.InvolvedActivity.CurrentState.GetStateWithoutErrorOrWarning())
                {
                    case FENTATIA.Model.Tasks.StatesEnum.Created:
                        // Created is the only state that adds a new row. Later states only update
                        // the row whose activity they carry.
                        var add = new ViewCommands.Add
                        {
                            ActivityItemViewToAdd = GetItemViewModel(e.InvolvedActivity),
                            TargetViewName = "Default_List_View"
                        };
                        commandQueue.Enqueue(add);
                        break;
                    case FENTATIA.Model.Tasks.StatesEnum.Running:
                        // Running makes the list view visible and leaves EnableTopMost unset.
                        var cmdVisibility = new ViewCommands.ChangeVisibility
                        {
                            TargetViewName = "Default_List_View",
                            VisiblityToSet = System.Windows.Visibility.Visible
                        };
                        commandQueue.Enqueue(cmdVisibility);
                        break;
                    // Failure and Suspended are handled the same way as the default case: an
                    // Update that carries the activity.
                    case FENTATIA.Model.Tasks.StatesEnum.Failure:
                    case FENTATIA.Model.Tasks.StatesEnum.Suspended:
                        var update = new ViewCommands.Update
                        {
                            TargetViewName = "Default_List_View",
                        };
                        if (e.InvolvedActivity != null)
                        {
                            update.ActivityToUpdate = e.InvolvedActivity;
                        }
                        commandQueue.Enqueue(update);
                        break;
                    case FENTATIA.Model.Tasks.StatesEnum.Completed:
                        var update2 = new ViewCommands.Update
                        {
                            TargetViewName = "Default_List_View",
                        };
                        if (e.InvolvedActivity != null)
                        {
                            update2.ActivityToUpdate = e.InvolvedActivity;
                        }
                        commandQueue.Enqueue(update2);

                        if (e.InvolvedActivity.Name == "Loading") // Segna la fine dell'importazione
                        {
                            // _isDisposing is set before StopTask, so OnStopTask returns early if
                            // it is reached. The Dispose queued below is then the only one sent.
                            _isDisposing = true;
                            StopTask();
                            var dispose = new ViewCommands.Dispose
                            {
                                TargetViewName = "Default_List_View"
                            };
                            commandQueue.Enqueue(dispose);

                            // The queue is flushed here in its order: an optional topmost change,
                            // the Update, then the Dispose. The view therefore gets the final
                            // state before it is disposed. Clearing the queue afterwards keeps the
                            // loop at the end of the method from sending the same commands twice.
                            foreach (var cmd in commandQueue)
                            {
                                NotifiyCommandToViews(cmd);
                            }
                            commandQueue.Clear();
                        }
                        break;
                    default:
                        var updateDefault = new ViewCommands.Update
                        {
                            TargetViewName = "Default_List_View",
                        };
                        if (e.InvolvedActivity != null)
                        {
                            updateDefault.ActivityToUpdate = e.InvolvedActivity;
                        }
                        commandQueue.Enqueue(updateDefault);
                        break;
                }
            }

            foreach (var cmd in commandQueue)
            {
                NotifiyCommandToViews(cmd);
            }
        }

        /// <summary>
        /// Sends a Dispose to the list view when the task is stopped. The early return skips it
        /// once the "Loading" path has already sent its own Dispose.
        /// </summary>
        protected override void OnStopTask()
        {
            if (_isDisposing) return;

            var dispose = new ViewCommands.Dispose();
            dispose.TargetViewName = "Default_List_View";
            NotifiyCommandToViews(dispose);
        }
        #endregion
    }
}
