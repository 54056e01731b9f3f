/*
 * Runs a database-reset flow as a task with a single Resetting activity. OnInit registers the
 * activity in the Created state and leaves the task Waiting. OnStart asks for confirmation: on yes
 * it makes Resetting current and sends the report-reset command for ReportTable, and on any other
 * answer it stops as user-skipped. Replies arrive through OnCommunicationChanged and
 * ManageReceivedData, where a ResetDatabase or DeleteData report action completes Resetting at
 * 100% and stops the task. OnStop then shows the reset message unless the stop was user-skipped.
 * OnError does nothing here, so the handlers set error state directly.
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

namespace FENTATIA.Model.Tasks.DatabaseReset
{
    /// <summary>
    /// Activity type for this task. It only forwards its name to BaseActivity, and both
    /// CreateActivity overloads build it.
    /// </summary>
    public class Activity : BaseActivity
    {
        public Activity(string name) : base(name)
        {
        }
    }

    public class Task : BaseTask
    {
        #region Constants

        // ActivityNames

        public const string ACT_Resetting = "Resetting";

        #endregion Constants

        #region Properties

        public ReportTables ReportTable { get; set; }
        #endregion Properties

        /// <summary>
        /// Stores the table whose reset OnStart requests. The base constructor gets the task name
        /// and the two fixed arguments shown.
        /// </summary>
        public Task(ReportTables reportTable) : base("DBReset", 90, true)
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
            // Raises the timeout error only when the base check reports one; otherwise the tick
            // does nothing.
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
        }

        /// <summary>
        /// Actions on stop
        /// </summary>
        /// <param name="parameters">Generic object</param>
        protected override void OnStop(BaseTaskParameters parameters)
        {
            // Null parameters, or ones without IsUserSkipped, show the reset message. The refusal
            // in OnStart sets IsUserSkipped, so cancelling shows nothing.
            if (parameters == null || parameters.IsUserSkipped == false)
            {
                ConfigurationModel.Dialog.ShowDialogInfo(Keys.Controller.UserMessages.ActionResults.Database.HasBeenReset);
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

            // Title
            Labels.Title = OldKeys.Task.DatabaseReset.Title.Localize();

            // Activities
            AddActivity(CreateActivity(Task.ACT_Resetting, OldKeys.Task.DatabaseReset.ACTResetting.Localize(), 0, StatesEnum.Created));

            // Set Waiting state
            CurrentState = StatesEnum.Waiting;
        }

        /// <summary>
        /// Start task
        /// </summary>
        /// <param name="parameters">generic object</param>
        protected override void OnStart(BaseTaskParameters parameters)
        {
            // Ask for confirm
            if (ConfigurationModel.Dialog.ShowDialogInfo(Keys.Controller.UserMessages.Questions.Reset.Database, DialogChoices.YesNo) == true)
            {
                // Resetting runs from the send, so a timeout ends the task in error; it completes
                // on the Report_ExecuteAction reply.
                SwitchToActivity(ACT_Resetting, StatesEnum.Running, StatesEnum.Terminated);
                // The factory builds the request from ReportTable alone.
                Installation.CommunicationManager.SendCommand(CommunicationManagerFactory.GetCommand_ReportReset(ReportTable));
            }
            else
            {
                // Any answer other than true stops the task before anything is sent. IsUserSkipped
                // suppresses the reset message in OnStop.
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
                // A command whose result is not CommandExecutedOk adds its localized result as the
                // activity's error and sets the error flag. The task is not stopped here, unlike
                // the same branch of the delete task.
                CurrentActivity.AddErrorMessage(e.Command.ExecutionResult.Localize());
                CurrentActivity.CurrentState |= StatesEnum.Error;
                OnNotifyStateChanged();
            }
            else
            {
                // Device current connection status
                switch (e.State)
                {
                    case CommunicationManagerEventArgs.States.Disconnected:
                        // A disconnect counts only while the task is Running; in any other task
                        // state it is ignored.
                        if (CurrentState == StatesEnum.Running)
                        {
                            Error(Keys.Controller.UserMessages.Warnings.NotConnected);
                            CurrentActivity.CurrentState |= StatesEnum.Error;
                            OnNotifyStateChanged();
                        }
                        break;

                    case CommunicationManagerEventArgs.States.Connected:
                        // Both operands test the same reference, so this is a null check. The
                        // outer if already took every non-OK command, so commands reaching here
                        // report CommandExecutedOk.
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
            // Commands not in the Executed state are ignored without logging.
            if (command.CommandState == CommandState.Executed)
            {
                if (command.ExecutionResult == CommandResult.CommandExecutedOk)
                {
                    // Only Report_ExecuteAction replies go further; other command types are logged
                    // below.
                    if (command is Report_ExecuteAction)
                    {
                        Report_ExecuteAction cmd = command as Report_ExecuteAction;
                        // Only the reply to the delete it sends, and Reset replies, are handled;
                        // the other actions are accepted and dropped.
                        switch (cmd.ReportAction)
                        {
                            case ReportActions.Create:
                                break;
                            case ReportActions.ResetDatabase:
                            // ResetDatabase and DeleteData share one handler, so either reply
                            // completes the reset.
                            case ReportActions.DeleteData:
                                ManageReportReset(cmd);
                                break;
                            case ReportActions.CountData:
                                break;
                            case ReportActions.GetLogs:
                                break;
                        }
                    }
                    else
                    {
                        // Command types not handled here are logged at Info level and dropped.
                        _logger.Info("Ricevuto msg non gestito in Task reset db: " + command.CommandType.ToString());
                    }
                }
                else
                {
                    // Assignment replaces all earlier flags with Blocked and Error instead of
                    // adding to them.
                    CurrentActivity.CurrentState = StatesEnum.Blocked | StatesEnum.Error;
                    CurrentActivity.AddErrorMessage(Keys.Application.UserMessages.Generic.Error);
                    OnNotifyStateChanged();
                }
            }
        }

        /// <summary>
        /// Manage the report reset result
        /// </summary>
        /// <param name="command">Received report action</param>
        private void ManageReportReset(Report_ExecuteAction command)
        {
            // Resetting is current already when OnStart sent the command.
            if (_currentActivityName != ACT_Resetting)
            {
                // If another activity is current, Resetting is made current so the completion
                // below updates it.
                SwitchToActivity(ACT_Resetting, StatesEnum.Running, StatesEnum.Terminated);
            }

            // A null command returns after the switch and leaves Resetting Running.
            if (command == null)
            {
                return;
            }
            try
            {
                // The completion runs only while an activity name is current, since every step
                // below goes through CurrentActivity.
                if (command.ExecutionResult == CommandResult.CommandExecutedOk && _currentActivityName != null)
                {
                    // Percentage 100 and Terminated are set before notifying, so listeners see the
                    // finished state. Stop then runs without parameters, which passes the check in
                    // OnStop and shows the reset message.
                    CurrentActivity.Percentage = 100;
                    CurrentActivity.CurrentState = StatesEnum.Terminated;
                    OnNotifyStateChanged();
                    Stop();
                }
            }
            catch (Exception exc)
            {
                // An exception in the completion is logged and shown as a reset error. The task
                // keeps running.
                _logger.Error(exc);
                CurrentActivity.CurrentState |= StatesEnum.Error;
                CurrentActivity.AddErrorMessage(Keys.Controller.UserMessages.ActionResults.Database.ResetError);
                OnNotifyStateChanged();
            }
        }

        #endregion

        #endregion

        #region Implementation of the various activity's methods

        /// <summary>
        /// Activities start at 0% with the given index. The state defaults to Created, the same
        /// value OnInit passes explicitly.
        /// </summary>
        protected override BaseActivity CreateActivity(string name, string mainDescription, int index, StatesEnum state = StatesEnum.Created)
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
        /// Same as above, but also sets SubDescription; the state again defaults to Created.
        /// </summary>
        protected override BaseActivity CreateActivity(string name, string mainDescription, string subDescrption, int index, StatesEnum state = StatesEnum.Created)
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
