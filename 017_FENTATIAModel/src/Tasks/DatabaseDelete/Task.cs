/*
 * Runs a database-delete flow as a task with a single Deleting activity. OnInit registers the
 * activity and leaves the task Waiting. OnStart makes Deleting current and asks the user to
 * confirm; a refusal stops the task as user-skipped. Device events reach OnCommunicationChanged,
 * which turns send failures and disconnects into error state and passes other commands to
 * ManageReceivedData. There a DeleteData report action completes Deleting at 100% and stops the
 * task, and OnStop then shows the deleted message unless the stop was marked user-skipped.
 */
using System;
using FENTATIA.IO;
using FENTATIA.IO.Errors;
using FENTATIA.IO.Extensions;
using FENTATIA.IO.RemoteCommands.BaseCommand;
using FENTATIA.IO.RemoteCommands.Notifications;
using FENTATIA.IO.RemoteCommands.Report;
using FENTATIA.Localization;
using FENTATIA.Model.Interfaces;
using Keys = FENTATIA.Localization.Keys;
using OldKeys = FENTATIA.Localization.OldKeys;

namespace FENTATIA.Model.Tasks.DatabaseDelete
{
    /// <summary>
    /// Activity type for this task. It only forwards its name to BaseActivity, and both
    /// CreateActivity overloads below build it.
    /// </summary>
    public class Activity : BaseActivity
    {
        public Activity(string name) : base(name)
        {
        }
    }

    /// <summary>
    /// Delete task. Task and activity state live in the base class (CurrentState, CurrentActivity,
    /// _currentActivityName), and the overrides below only read and update that state.
    /// </summary>
    public class Task : BaseTask
    {
        #region Constants

        // ActivityNames

        public const string ACT_Deleting = "Deleting";

        #endregion Constants

        #region Properties
        public ReportFileFormats FileFormatRequestedForReport { get; set; }
        public ReportTables ReportTable { get; set; }
        public string SelectedPathToSaveDatabase
        {
            get;
            set;
        }
        #endregion Properties

        /// <summary>
        /// Stores the report table. The base constructor gets the task name and the two fixed
        /// arguments shown.
        /// </summary>
        public Task(ReportTables reportTable) : base("DBDelete", 90, true)
        {
            ReportTable = reportTable;
        }

        #region Implementation abstract methods

        #region Scheduler
        /// <summary>
        /// Handler for when the timer expires
        /// </summary>
        protected override void OnSchedulerElapsed()
        {
            // Raises the timeout error only when the base check reports one; otherwise an elapsed
            // tick does nothing.
            if (IsInErrorOnTimeout())
            {
                Error(Keys.Application.UserMessages.Error.Timeout);
            }
        }
        #endregion

        #region Task management and activity flow

        /// <summary>
        /// Actions on error
        /// </summary>
        /// <param name="parameters">generic object</param>
        protected override void OnError(BaseTaskParameters parameters)
        {
            // parameters is dereferenced without a null check, so the error path must always
            // supply it. The error flag is OR-ed into the activity state, so an activity that was
            // Running stays Running with Error added, and listeners are notified only after both
            // updates.
            AddErrorMessage(parameters.Message);
            CurrentActivity.CurrentState |= StatesEnum.Error;
            OnNotifyStateChanged();
        }

        /// <summary>
        /// Actions on stop
        /// </summary>
        /// <param name="parameters">Generic object</param>
        protected override void OnStop(BaseTaskParameters parameters)
        {
            // Parameters that are null or not marked IsUserSkipped lead to the deleted message.
            // The refusal in OnStart and the send failure in OnCommunicationChanged both set
            // IsUserSkipped, so neither shows it.
            if (parameters == null || parameters.IsUserSkipped == false)
            {
                ConfigurationModel.Dialog.ShowDialogInfo(Keys.Controller.UserMessages.ActionResults.Database.HasBeenDeleted);
            }
        }

        /// <summary>
        /// Init task
        /// </summary>
        /// <param name="parameters">generic object</param>
        protected override void OnInit(BaseTaskParameters parameters)
        {
            // Set to created until we don't prepare activities
            CurrentState = StatesEnum.Created;

            // Labels
            Labels.Title = OldKeys.Task.DatabaseDelete.Title.Localize();

            // Activities
            AddActivity(CreateActivity(Task.ACT_Deleting, OldKeys.Task.DatabaseDelete.ACTDeleting.Localize(), 0));

            // Set Waiting state
            CurrentState = StatesEnum.Waiting;
        }

        /// <summary>
        /// Start task
        /// </summary>
        /// <param name="parameters">generic object</param>
        protected override void OnStart(BaseTaskParameters parameters)
        {
            // Deleting becomes current before the question is asked. It is therefore already
            // Running while the dialog is open, and ManageReportDelete normally finds it current.
            SwitchToActivity(ACT_Deleting, StatesEnum.Running, StatesEnum.Terminated);
            // Ask for confirm
            if (ConfigurationModel.Dialog.ShowDialogInfo(Keys.Controller.UserMessages.Questions.Delete.Database, DialogChoices.YesNo) != true)
            {
                // Any answer other than true ends the task here. Marking the stop as user-skipped
                // keeps OnStop from showing the deleted message.
                Stop(new BaseTaskParameters() { IsUserSkipped = true });
            }
        }

        /// <summary>
        /// Suspend task
        /// </summary>
        /// <param name="parameters">generic object</param>
        protected override void OnSuspend(BaseTaskParameters parameters)
        {
        }

        /// <summary>
        /// Resume task
        /// </summary>
        /// <param name="parameters">generic object</param>
        protected override void OnResume(BaseTaskParameters parameters)
        {
        }

        /// <summary>
        /// Device connection/disconnection handler.
        /// </summary>
        /// <param name="sender">Communication manager</param>
        /// <param name="e">Event Argument</param>
        protected override void OnCommunicationChanged(object sender, CommunicationManagerEventArgs e)
        {
            // If the device is connected but the command couldn't be send
            if (e.Command != null && e.Command.ExecutionResult != CommandResult.CommandExecutedOk)
            {
                // This branch takes any command whose result is not CommandExecutedOk. The
                // localized result becomes the activity's error message, the error flag is added,
                // listeners are notified, and the task stops as user-skipped so no success dialog
                // follows.
                CurrentActivity.AddErrorMessage(e.Command.ExecutionResult.Localize());
                CurrentActivity.CurrentState |= StatesEnum.Error;
                OnNotifyStateChanged();
                Stop(new BaseTaskParameters() { IsUserSkipped = true });
            }
            else
            {
                // Device current connection status
                switch (e.State)
                {
                    case CommunicationManagerEventArgs.States.Disconnected:
                        // A disconnect counts as an error only while the task is Running. In any
                        // other task state it is ignored.
                        if (CurrentState == StatesEnum.Running)
                        {
                            Error(Keys.Controller.UserMessages.Warnings.NotConnected);
                            CurrentActivity.CurrentState |= StatesEnum.Error;
                            OnNotifyStateChanged();

                        }
                        break;

                    case CommunicationManagerEventArgs.States.Connected:
                        // Both operands test the same reference, so this is just a null check.
                        // Because of the outer if, any command reaching this point already reports
                        // CommandExecutedOk.
                        if (e.Command != null && e.Command != null)
                        {
                            ManageReceivedData(e.Command);
                        }
                        break;
                }
            }
        }
        #endregion Task management and activity flow

        #region Message handlers

        /// <summary>
        /// Processes server data
        /// </summary>
        private void ManageReceivedData(BaseCommand command)
        {
            // Only commands in the Executed state are handled; any other CommandState is dropped
            // without logging.
            if (command.CommandState == CommandState.Executed)
            {
                if (command.ExecutionResult == CommandResult.CommandExecutedOk)
                {
                    // Only Report_ExecuteAction replies are routed further; other command types
                    // fall through to the log line below.
                    if (command is Report_ExecuteAction)
                    {
                        Report_ExecuteAction cmd = command as Report_ExecuteAction;
                        // Of the report actions, only DeleteData does anything. Create,
                        // ResetDatabase, CountData, GetLogs and any unlisted value are accepted
                        // and ignored.
                        switch (cmd.ReportAction)
                        {
                            case ReportActions.Create:
                                break;
                            case ReportActions.ResetDatabase:
                                break;
                            case ReportActions.DeleteData:
                                ManageReportDelete(cmd);   
                                break;
                            case ReportActions.CountData:
                                break;
                            case ReportActions.GetLogs:
                                break;
                        }
                    }
                    else
                    {
                        // Unrecognized command types are logged at Info level and otherwise
                        // ignored.
                        _logger.Info("Ricevuto msg non gestito in Task database delete: " + command.CommandType.ToString());
                    }
                }
                else
                {
                    // Plain assignment replaces every earlier flag with Blocked and Error, unlike
                    // the OR-ed updates used elsewhere.
                    CurrentActivity.CurrentState = StatesEnum.Blocked | StatesEnum.Error;
                    CurrentActivity.AddErrorMessage(Keys.Application.UserMessages.Generic.Error);
                    OnNotifyStateChanged();
                }
            }
        }

        /// <summary>
        /// Manage the report delete result
        /// </summary>
        /// <param name="command">Received report action</param>
        private void ManageReportDelete(Report_ExecuteAction command)
        {
            // Makes Deleting current if another activity is, so the completion below updates the
            // right activity.
            if (_currentActivityName != ACT_Deleting)
            {
                SwitchToActivity(ACT_Deleting, StatesEnum.Running, StatesEnum.Terminated);
            }

            // A null command returns after the switch and leaves Deleting Running.
            if (command == null)
            {
                return;
            }
            try
            {
                // Se il delete è andato a buon fine mostra la schermata di conclusione. Il secondo controllo previene il kill del thread nel caso di skip forzato dalla toolbar
                if (command.ExecutionResult == CommandResult.CommandExecutedOk && _currentActivityName != null)
                {
                    // Percentage 100 and Terminated are set before notifying, so listeners see the
                    // finished activity before the task stops.
                    CurrentActivity.Percentage = 100;
                    CurrentActivity.CurrentState = StatesEnum.Terminated;
                    OnNotifyStateChanged();
                    // Stop is called without parameters and not as user-skipped, so the condition
                    // in OnStop allows the deleted message.
                    Stop();
                }
            }
            catch (Exception exc)
            {
                // Any exception in the completion steps is logged and shown on the activity as a
                // delete error. The task is not stopped here.
                _logger.Error(exc);
                CurrentActivity.CurrentState |= StatesEnum.Error;
                CurrentActivity.AddErrorMessage(Keys.Controller.UserMessages.ActionResults.Database.DeleteError);
                OnNotifyStateChanged();
            }
        }
        #endregion

        #endregion

        #region Implementation of the various activity's methods

        /// <summary>
        /// New activities start at 0% with the given index. The state defaults to Waiting, and
        /// OnInit relies on that default when it omits the state for Deleting.
        /// </summary>
        protected override BaseActivity CreateActivity(string name, string mainDescription, int index, StatesEnum state = StatesEnum.Waiting)
        {
            return new Activity(name)
            {
                MainDescription = mainDescription,
                CurrentState = state,
                Percentage = 0,
                Index = index
            };
        }

        /// <summary>
        /// Same as the overload above, but also sets SubDescription; the state again defaults to
        /// Waiting.
        /// </summary>
        protected override BaseActivity CreateActivity(string name, string mainDescription, string subDescrption, int index, StatesEnum state = StatesEnum.Waiting)
        {
            return new Activity(name)
            {
                MainDescription = mainDescription,
                SubDescription = subDescrption,
                CurrentState = state,
                Percentage = 0,
                Index = index
            };
        }
        #endregion
    }
}
