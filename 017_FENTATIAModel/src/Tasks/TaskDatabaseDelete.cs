using System;
using FENTATIA.IO;
using FENTATIA.IO.Errors;
using FENTATIA.IO.RemoteCommands.BaseCommand;
using FENTATIA.IO.RemoteCommands.Database;

namespace FENTATIA.Model.Tasks
{
    /// <summary>
    /// The bounds of a database delete: a null bound leaves that side of the range open.
    /// </summary>
    public class StartParameters : BaseTaskParameters
    {
        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
    }

    /// <summary>
    /// A state change of the database delete, with its progress (0 to 100).
    /// </summary>
    public class TaskDatabaseDeleteEventArgs : AbstractStateChangedEventArgs
    {
        public TaskDatabaseDeleteEventArgs(StatesEnum state, int percentage) : base(state)
        {
            Percentage = percentage;
        }

        public int Percentage { get; }
    }

    /// <summary>
    /// Deletes the controller's database records in a date range (the database delete dialog):
    /// sends the controller's database reset with the range and ends when the controller answers.
    /// </summary>
    public class TaskDatabaseDelete : AbstractStateMachine
    {
        public TaskDatabaseDelete() : base("DBDeleteRange", 90, true)
        {
        }

        public override void Init(AbstractParameters parameters = null)
        {
            base.Init(parameters);
            ChangeState(StatesEnum.Waiting, 0);
        }

        /// <summary>
        /// Sends the delete with the bounds of the StartParameters given (none: the whole database).
        /// </summary>
        public override void Start(AbstractParameters parameters = null)
        {
            var range = parameters as StartParameters;
            ChangeState(StatesEnum.Running, 0);
            Scheduler.SetTaskStatus(_timeoutTaskId, Scheduler.SchedulerTaskStatus.Running);
            Installation.CommunicationManager.SendCommand(CommunicationManagerFactory.GetCommand_DeleteDatabase(range?.StartTime, range?.EndTime));
        }

        /// <summary>
        /// Stops waiting for the controller's answer (the dialog closed while the delete runs).
        /// </summary>
        public void Abort()
        {
            Scheduler.SetTaskStatus(_timeoutTaskId, Scheduler.SchedulerTaskStatus.Paused);
            ChangeState(StatesEnum.Blocked, 0);
            Stop();
        }

        public override void Suspend(AbstractParameters parameters = null)
        {
        }

        public override void Resume(AbstractParameters parameters = null)
        {
        }

        public override void Reset()
        {
            ChangeState(StatesEnum.Created, 0);
        }

        protected override void OnSchedulerElapsed()
        {
            if (CurrentState == StatesEnum.Running)
            {
                ChangeState(StatesEnum.Blocked | StatesEnum.Error, 0);
            }
        }

        /// <summary>
        /// The controller's answer to the delete ends the task, in error when it was not executed;
        /// a disconnection while it runs ends it in error too.
        /// </summary>
        protected override void OnCommunicationChanged(object sender, CommunicationManagerEventArgs e)
        {
            if (CurrentState != StatesEnum.Running)
            {
                return;
            }
            if (e.Command is DatabaseExecuteReset && e.Command.CommandState == CommandState.Executed)
            {
                Scheduler.SetTaskStatus(_timeoutTaskId, Scheduler.SchedulerTaskStatus.Paused);
                ChangeState(e.Command.ExecutionResult == CommandResult.CommandExecutedOk ? StatesEnum.Terminated : StatesEnum.Blocked | StatesEnum.Error, 100);
            }
            else if (e.State == CommunicationManagerEventArgs.States.Disconnected)
            {
                Scheduler.SetTaskStatus(_timeoutTaskId, Scheduler.SchedulerTaskStatus.Paused);
                ChangeState(StatesEnum.Blocked | StatesEnum.Error, 0);
            }
        }

        private void ChangeState(StatesEnum state, int percentage)
        {
            CurrentState = state;
            OnNotifyStateChanged(new TaskDatabaseDeleteEventArgs(state, percentage));
        }
    }
}
