/*
 * Exports a report table from the device to a file the user chooses. OnInit registers four
 * activities in order: time interval, upload, destination and file creation. OnStart asks for a
 * time interval. If one is given, it makes Upload current, sends the upload command for
 * ReportTable in FileFormatRequestedForReport with the chosen range, and tells the user where to
 * find the data; it calls Stop in either case. Replies come through OnCommunicationChanged and
 * ManageReceivedData. Percentage notifications update the current activity, and a
 * Notify_ReportUpload drives the destination dialog and the write of the received bytes.
 */
using System;
using System.IO;
using FENTATIA.Localization;
using FENTATIA.Model.Interfaces;
using FENTATIA.IO;
using FENTATIA.IO.RemoteCommands.Report;
using FENTATIA.IO.RemoteCommands.BaseCommand;
using FENTATIA.IO.RemoteCommands.Notifications;
using FENTATIA.IO.Errors;
using FENTATIA.IO.Extensions;
using Keys = FENTATIA.Localization.Keys;
using OldKeys = FENTATIA.Localization.OldKeys;

namespace FENTATIA.Model.Tasks.DatabaseUpload
{
    /// <summary>
    /// Upload task. The activity-name constants below are the keys passed to SwitchToActivity and
    /// compared with _currentActivityName.
    /// </summary>
    public class Task : BaseTask
    {
        #region Constants

        // ActivityNames
        public const string ACT_SelectTimeInterval = "SelectTimeInterval";
        public const string ACT_Upload = "Upload";
        public const string ACT_SelectDestination = "SelectDestination";
        public const string ACT_CreatingFile = "Creating the files";

        #endregion Constants

        #region Properties

        /// <summary>
        /// The chosen file format is sent with the upload request. When the reply has no file name,
        /// it also picks the .csv or .xlsx save dialog.
        /// </summary>
        public ReportFileFormats FileFormatRequestedForReport { get; set; }
        public ReportTables ReportTable { get; set; }
        public string SelectedPathToSaveDatabase { get; set; }

        #endregion Properties

        /// <summary>
        /// Format and table are fixed at construction. The base constructor gets the task name and
        /// the fixed arguments shown, with false as the third argument, unlike the delete and reset
        /// tasks.
        /// </summary>
        public Task(ReportFileFormats fileFormatForReport, ReportTables reportTable)
            : base("DBUpload", 90, false)
        {
            FileFormatRequestedForReport = fileFormatForReport;
            ReportTable = reportTable;
        }

        #region Implementation abstract methods

        #region Scheduler
        /// <summary>
        /// Handler for when the timer expires
        /// </summary>
        protected override void OnSchedulerElapsed()
        {
            // Raises the timeout error only when the base check reports one.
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
            // parameters is dereferenced without a null check, so the error path must supply it.
            // The error flag is OR-ed in, keeping any earlier flags of the current activity.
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
            // DO NOTHING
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
            Labels.Title = OldKeys.Task.DatabaseUpload.Title.Localize();

            // Activities
            AddActivity(CreateActivity(Task.ACT_SelectTimeInterval, OldKeys.Task.DatabaseUpload.ACTSelectTimeInterval.Localize(), 0, StatesEnum.Created));
            // These three activities take the default Created state, the same state the
            // time-interval activity gets explicitly. Indexes 0 to 3 give their order.
            AddActivity(CreateActivity(Task.ACT_Upload, OldKeys.Task.DatabaseUpload.ACTUpload.Localize(), 1));
            AddActivity(CreateActivity(Task.ACT_SelectDestination, OldKeys.Task.DatabaseUpload.ACTSelectDestination.Localize(), 2));
            AddActivity(CreateActivity(Task.ACT_CreatingFile, OldKeys.Task.DatabaseUpload.ACTCreatingFile.Localize(), 3));

            // Set Waiting state
            CurrentState = StatesEnum.Waiting;
        }

        /// <summary>
        /// Start task
        /// </summary>
        /// <param name="parameters">generic object</param>
        protected override void OnStart(BaseTaskParameters parameters)
        {
            // Select time interval
            SwitchToActivity(Task.ACT_SelectTimeInterval, StatesEnum.Running, StatesEnum.Terminated);
            // A null interval skips the whole upload block, and the task goes straight to Stop
            // without sending anything.
            ReportTimeInterval reportTimeInterval = ConfigurationModel.Dialog.GetReportTimeInterval();

            if (reportTimeInterval != null)
            {
                // Upload
                SwitchToActivity(Task.ACT_Upload, StatesEnum.Running, StatesEnum.Terminated);
                // The request carries ReportTable, FileFormatRequestedForReport and the interval's
                // ReportFrom and ReportTo. The reply is handled later by ManageReportUpload.
                Installation.CommunicationManager.SendCommand(CommunicationManagerFactory.GetCommand_ReportUpload(ReportTable, FileFormatRequestedForReport, reportTimeInterval.ReportFrom, reportTimeInterval.ReportTo));

                // Tell the user where to find the exported data
                ConfigurationModel.Dialog.ShowDialogInfo(OldKeys.Task.DatabaseUpload.NotifyNavigateToExportData.Localize());
            }

            // Stop is called on both paths, right after the request is sent or skipped. OnStop is
            // empty, so stopping shows nothing. The save steps live in ManageReportUpload and are
            // driven by incoming replies.
            Stop();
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
                // activity's error and sets the error flag. The task is not stopped.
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
                        // Unlike the delete and reset tasks, a disconnect flags the current
                        // activity whatever the task's own state is.
                        CurrentActivity.AddErrorMessage(Keys.Controller.UserMessages.Warnings.NotConnected);
                        CurrentActivity.CurrentState |= StatesEnum.Error;
                        OnNotifyStateChanged();
                        break;

                    case CommunicationManagerEventArgs.States.Connected:
                        // The duplicate operands make this a plain null check. Commands reaching
                        // it already report CommandExecutedOk, because the outer if took the
                        // others.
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
                    if (command is Notify_ExecutionPercentage)
                    {
                        // Percentage notifications and upload notifications are dispatched by
                        // type; everything else is logged below.
                        ManageReportPercentage(command as Notify_ExecutionPercentage);
                    }
                    else if (command is Notify_ReportUpload)
                    {
                        ManageReportUpload(command as Notify_ReportUpload);
                    }
                    else
                    {
                        // Command types not handled here are logged at Info level and dropped.
                        _logger.Info("Ricevuto msg non gestito in Task config upload: " + command.CommandType.ToString());
                    }
                }
                else
                {
                    // Assignment replaces all earlier flags with Blocked and Error.
                    CurrentActivity.CurrentState = StatesEnum.Blocked | StatesEnum.Error;
                    CurrentActivity.AddErrorMessage(Keys.Application.UserMessages.Generic.Error);
                    OnNotifyStateChanged();
                }
            }
        }

        /// <summary>
        /// NOTIFY_EXECUTIONPERCENTAGE handler
        /// </summary>
        /// <param name="command">Received percentage notification</param>
        private void ManageReportPercentage(Notify_ExecutionPercentage command)
        {
            // Completion is converted with Convert.ToInt32 and applied to whichever activity is
            // current, with no range check here.
            CurrentActivity.Percentage = Convert.ToInt32(command.Completion);
            OnNotifyStateChanged();
        }

        /// <summary>
        /// Manage the log upload data
        /// </summary>
        /// <param name="command">Received report upload notification</param>
        private void ManageReportUpload(Notify_ReportUpload command)
        {
            // The ManrageReceivedData sends the Notify_ReportUpload in two states (begin and 100%). The manageReportUpload is called multiple times. After the first one we switch from Activty ACT_Upload to ACT_SelectDestination, therefore this if is necessary to stay in the ACT_Upload state while receiving "Loading..." messages and return here only after the upload is complete
            if (_currentActivityName != ACT_Upload)
            {
                SwitchToActivity(ACT_Upload, StatesEnum.Running, StatesEnum.Terminated);
            }

            // A null command returns after the switch and leaves Upload Running.
            if (command == null)
            {
                return;
            }
            try
            {
                // Only an OK result starts the save sequence. Any other result leaves Upload
                // Running and writes nothing.
                if (command.ExecutionResult == CommandResult.CommandExecutedOk)
                {
                    // Destination selection shows 10% and a waiting note while the save dialog is
                    // open.
                    SwitchToActivity(ACT_SelectDestination, StatesEnum.Running, StatesEnum.Terminated);
                    CurrentActivity.Percentage = 10;
                    CurrentActivity.SubDescription = "Waiting user input..";
                    OnNotifyStateChanged(CurrentActivity);

                    // Dialog for folder selection
                    FileInfo destinationFile = null;
                    // The default name is the reply's file name when it is not blank, otherwise
                    // the name of the table enum value. A null, empty or whitespace-only name
                    // counts as missing.
                    string reportFileName = string.IsNullOrWhiteSpace(command.ReportFilename) ? ReportTable.ToString() : command.ReportFilename;

                    if (!string.IsNullOrWhiteSpace(command.ReportFilename)) // Si tratta di un archivio .zip
                    {
                        destinationFile = ConfigurationModel.Dialog.GetSaveFileDialog(".zip", "(*.zip)|*.zip", reportFileName);
                    }
                    else // Si tratta di un replyUpload di database tradizionale
                    {
                        // With no file name, CSV and XLSX each get their own dialog. Any other
                        // format opens none, so destinationFile stays null and nothing is saved,
                        // yet the steps below still mark the activity Terminated at 100%.
                        if (FileFormatRequestedForReport == ReportFileFormats.CSV)
                        {
                            destinationFile = ConfigurationModel.Dialog.GetSaveFileDialog(".csv", "(*.csv)|*.csv", reportFileName);
                        }
                        else if (FileFormatRequestedForReport == ReportFileFormats.XLSX)
                        {
                            destinationFile = ConfigurationModel.Dialog.GetSaveFileDialog(".xlsx", "(*.xlsx)|*.xlsx", reportFileName);
                        }
                    }

                    // A null destination skips file creation entirely, leaving the destination
                    // activity current for the finishing steps.
                    if (destinationFile != null)
                    {
                        // In saving
                        SwitchToActivity(ACT_CreatingFile, StatesEnum.Running, StatesEnum.Terminated);
                        // File creation starts at 50%, with the target path shown in the sub
                        // description.
                        CurrentActivity.Percentage = 50;
                        CurrentActivity.SubDescription = "Saving to: " + destinationFile.FullName;
                        OnNotifyStateChanged(CurrentActivity);

                        if (destinationFile != null)
                        {
                            // Save the file
                            System.IO.File.WriteAllBytes(destinationFile.FullName, command.ReportLoaded.ToArray());
                            // Reaching this line means WriteAllBytes has written the full
                            // ReportLoaded contents, replacing any existing file at that path. A
                            // failed write throws to the catch below.
                            CurrentActivity.SubDescription = "Saved to: " + destinationFile.FullName;
                        }
                    }

                    // Finish tasks
                    CurrentActivity.CurrentState = StatesEnum.Terminated;
                    // Whichever activity is current, destination or file creation, ends Terminated
                    // at 100%.
                    CurrentActivity.Percentage = 100;
                    // Pauses the scheduler entry held in _timeoutTaskId once the export steps
                    // finish.
                    Scheduler.SetTaskStatus(_timeoutTaskId, Scheduler.SchedulerTaskStatus.Paused);

                    OnNotifyStateChanged();
                }
            }
            catch (Exception exc)
            {
                // Any exception, including a failed write, is logged and marks the current
                // activity Blocked and Error with the writing-file message.
                _logger.Error(exc);
                CurrentActivity.CurrentState = StatesEnum.Blocked | StatesEnum.Error;
                CurrentActivity.AddErrorMessage(Keys.Application.UserMessages.Error.WritingFile.ToString());
                OnNotifyStateChanged();
            }
        }

        #endregion
        #endregion

        #region Implementation of the various activity's methods

        /// <summary>
        /// Activities start at 0% with the given index and default to the Created state.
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
