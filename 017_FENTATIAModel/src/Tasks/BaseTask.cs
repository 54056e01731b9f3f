/*
 * A task that owns named activities and derives its state from theirs. Reading CurrentState
 * combines the activities' progress and error bits, and writing it pushes the value to every
 * activity. Init, Start, Suspend, Resume, Stop and Error update the installation's task flags and
 * the timeout status, then call the matching abstract On* hook with the parameters cast to
 * BaseTaskParameters, which gives null for any other type. SwitchToActivity moves the current
 * activity forward, and each activity change is raised through StateChanged with that activity
 * attached.
 */
using System;
using System.Collections.Generic;
using FENTATIA.Events;
using FENTATIA.Remote.TcpClients;
using FENTATIA.Remote.TcpClients.Dispatcher;

namespace FENTATIA.Model.Tasks
{
    public abstract class BaseTask : AbstractStateMachine
    {
        #region Inner Classes

        public class TaskLabels
        {
            public string Title { get; set; }
        }
        #endregion

        #region Fields

        /// <summary>
        /// Key into Activities for the current activity; it stays empty until the first successful
        /// SwitchToActivity.
        /// </summary>
        protected string _currentActivityName;
        /// <summary>
        /// Keeps Stop from decrementing UserPendingTask more than once between two Init calls.
        /// </summary>
        private bool _alreadyDecremented;

        #endregion

        #region Ctors

        public BaseTask(string timeoutScheduleName
            , int delaySeconds = 180
            , bool registerConnectionHandler = true)
            : base(timeoutScheduleName, delaySeconds, registerConnectionHandler)
        {
            Activities = new Dictionary<string, BaseActivity>();
            Labels = new TaskLabels();
        }

        #endregion

        #region Properties

        public IDictionary<string, BaseActivity> Activities { get; set; }

        public TaskLabels Labels { get; set; }

        protected static IEventService EventSrv => FactoryEventService.GetEventService();

        /// <summary>
        /// The controller channel the tasks send on and listen to: the TLS one, as CtrlManager.Send
        /// and the workspace use.
        /// </summary>
        protected static IRemoteDispatcherTlsClient RemoteDispatcher => DispatcherClientFactory.GetTlsRemoteDispatcherClient();
        #endregion

        #region Handler to notify state changed to upper layers
        /// <summary>
        /// Requires a current activity, because the event arguments read its CurrentState; calling
        /// this before any SwitchToActivity fails on a null activity.
        /// </summary>
        protected void OnNotifyStateChanged()
        {
            OnNotifyStateChanged(CurrentActivity);
        }
        protected void OnNotifyStateChanged(BaseActivity involvedActivity)
        {
            TaskStateChangedEventArgs tsce = new TaskStateChangedEventArgs(involvedActivity);
            OnNotifyStateChanged(tsce);
        }

        #endregion

        #region Handler to manage activities appearing order
        /// <summary>
        /// Names not present in Activities are ignored. On the first call the activity is activated
        /// without deactivating anything. Later, a different name first sets the old activity to
        /// activityToDeactivateState and raises its change, then activates the new one with
        /// percentage 0 and raises again. Switching to the current name does nothing.
        /// </summary>
        protected void SwitchToActivity(string activityToActivate, StatesEnum activityToActivateState = StatesEnum.Running, StatesEnum activityToDeactivateState = StatesEnum.Terminated)
        {
            if (!Activities.ContainsKey(activityToActivate))
            {
                return;
            }
            // this is first initialization
            if (string.IsNullOrEmpty(_currentActivityName))
            {
                _currentActivityName = activityToActivate;
                CurrentActivity.CurrentState = activityToActivateState;
                CurrentActivity.Percentage = 0;
                OnNotifyStateChanged(CurrentActivity);
                return;
            }

            // this is an activity-to-activity switching
            if (activityToActivate != _currentActivityName)
            {
                CurrentActivity.CurrentState = activityToDeactivateState;
                OnNotifyStateChanged(CurrentActivity);
                _currentActivityName = activityToActivate;
                CurrentActivity.CurrentState = activityToActivateState;
                CurrentActivity.Percentage = 0;
                OnNotifyStateChanged(CurrentActivity);
            }
        }

        #endregion

        #region Inherited Methods
        /// <summary>
        /// The once-only decrement guard is reset before the subclass hook runs, so a task that is
        /// initialised again after Stop decrements UserPendingTask again.
        /// </summary>
        public override void Init(AbstractParameters parameters = null)
        {
            base.Init();
            _alreadyDecremented = false;
            OnInit(parameters as BaseTaskParameters);
        }

        /// <summary>
        /// Marks a task as in progress and starts the timeout counting before the subclass begins.
        /// </summary>
        public override void Start(AbstractParameters parameters = null)
        {
            Installation.IsTaskInProgress = true;
            Scheduler.SetTaskStatus(_timeoutTaskId, Scheduler.SchedulerTaskStatus.Running);
            OnStart(parameters as BaseTaskParameters);
        }
        /// <summary>
        /// The order is: the base Stop drops the communication subscription, the timeout is paused,
        /// the subclass hook runs, then the pending-task counter is decremented once and the
        /// in-progress flag is cleared. Because Error calls Stop, a later Stop does not decrement
        /// the counter a second time.
        /// </summary>
        public override void Stop(AbstractParameters parameters = null)
        {
            base.Stop();
            Scheduler.SetTaskStatus(_timeoutTaskId, Scheduler.SchedulerTaskStatus.Paused);
            OnStop(parameters as BaseTaskParameters);
            if (!_alreadyDecremented)
            {
                Installation.UserPendingTask--;
                _alreadyDecremented = true;
            }
            Installation.IsTaskInProgress = false;
        }

        /// <summary>
        /// The hook runs before the in-progress flag is cleared; the timeout status is not changed
        /// here.
        /// </summary>
        public override void Suspend(AbstractParameters parameters = null)
        {
            OnSuspend(parameters as BaseTaskParameters);
            Installation.IsTaskInProgress = false;
        }

        /// <summary>
        /// CurrentState is derived from the activities, so the hook is skipped only when the
        /// derived state is exactly Running. That means the lowest activity progress value is
        /// Running and no activity has an error or warning bit.
        /// </summary>
        public override void Resume(AbstractParameters parameters = null)
        {
            Installation.IsTaskInProgress = true;
            Installation.IsTaskInProgress = true;
            if (CurrentState == StatesEnum.Running)
            {
                return;
            }
            OnResume(parameters as BaseTaskParameters);
        }

        /// <summary>
        /// Records the text on the current activity, which must exist, then takes the same path as
        /// Error(parameters) with the text as Message.
        /// </summary>
        public void Error(string errorMessage)
        {
            CurrentActivity.AddErrorMessage(errorMessage);
            Error(new BaseTaskParameters() { Message = errorMessage });
        }

        /// <summary>
        /// OnError sees the parameters before Stop tears the task down, and Stop then receives the
        /// same object.
        /// </summary>
        public void Error(AbstractParameters parameters = null)
        {
            OnError(parameters as BaseTaskParameters);
            Stop(parameters);
        }

        protected abstract void OnStop(BaseTaskParameters parameters);

        protected abstract void OnStart(BaseTaskParameters parameters);

        protected abstract void OnError(BaseTaskParameters parameters);

        protected abstract void OnInit(BaseTaskParameters parameters);

        protected abstract void OnSuspend(BaseTaskParameters parameters);

        protected abstract void OnResume(BaseTaskParameters parameters);

        // A task with activities makes them of its own Activity type; the V2 tasks have none.
        protected virtual BaseActivity CreateActivity(string name, string mainDescription, int index, StatesEnum state = StatesEnum.Created) => null;

        protected virtual BaseActivity CreateActivity(string name, string mainDescription, string subDescrption, int index, StatesEnum state = StatesEnum.Created) => null;
        /// <summary>
        /// Activities are keyed by Name; an activity whose name already exists is ignored and no
        /// event is raised for it.
        /// </summary>
        protected void AddActivity(BaseActivity actToAdd)
        {
            if (!Activities.ContainsKey(actToAdd.Name))
            {
                actToAdd.ParentTask = this;
                Activities.Add(actToAdd.Name, actToAdd);
                OnNotifyStateChanged(actToAdd);
            }
        }

        /// <summary>
        /// Null before the first SwitchToActivity.
        /// </summary>
        internal BaseActivity CurrentActivity
        {
            get
            {
                if (string.IsNullOrEmpty(_currentActivityName))
                {
                    return null;
                }
                return Activities[_currentActivityName];
            }
        }

        /// <summary>
        /// Each activity returns to Created with percentage 0, and its change is raised.
        /// </summary>
        public void ResetActivities(StatesEnum acState = StatesEnum.Waiting)
        {
            foreach (var a in Activities.Values)
            {
                a.Reset();
                OnNotifyStateChanged(a);
            }
        }

        protected override void OnCommunicationChanged(object sender, IO.CommunicationManagerEventArgs e)
        {
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// Derives the task state from the lowest progress nibble among the activities, starting
        /// from Waiting (0b_1000), joined with every error and warning bit found. For activities in
        /// Running (0011) and ErrorTimeout (0100_0010), the minimum is 0010 and the bits are
        /// 0100_0000, giving ErrorTimeout. With no activities the result is Waiting, and progress
        /// values above 8, such as Completed, never raise it above Waiting. A change updates the
        /// stored fields without raising PropertyChanged.
        /// </summary>
        protected override StatesEnum OnGetCurrentState()
        {
            byte minState = 0b_00001000;
            byte errorAnnWarning = 0;
            foreach (var a in Activities.Values)
            {
                var w = (byte)a.CurrentState.GetStateWithoutErrorOrWarning();
                minState = Math.Min(minState, w);
                errorAnnWarning |= (byte)a.CurrentState.GetErrorOrWarning();
            }
            var r = (StatesEnum)(minState | errorAnnWarning);
            if (_currentState != r)
            {
                _previousState = _currentState;
                _currentState = r;
            }
            return _currentState;
        }

        /// <summary>
        /// Does not store the value. Every activity receives it with percentage 0 and is notified,
        /// and the next read recomputes the task state from them. PropertyChanged is raised even
        /// when nothing changed.
        /// </summary>
        protected override void OnSetCurrentState(StatesEnum currentState)
        {
            foreach (var a in Activities.Values)
            {
                a.CurrentState = currentState;
                a.Percentage = 0;
                OnNotifyStateChanged(a);
            }
            OnPropertyChanged(PROPERTY_NAME_CurrentState);
        }

        /// <summary>
        /// The highest progress nibble among the activities, with error and warning bits dropped;
        /// Created when there are no activities.
        /// </summary>
        public StatesEnum CurrentMaxState
        {
            get
            {
                byte max = 0;
                foreach (var a in Activities.Values)
                {
                    byte w = (byte)a.CurrentState.GetStateWithoutErrorOrWarning();
                    max = Math.Max(max, w);
                }
                return (StatesEnum)max;
            }
        }

        /// <summary>
        /// Stops at the first activity with an error or warning bit, and returns false when there
        /// are no activities.
        /// </summary>
        public bool IsInErrorOrWarning
        {
            get
            {
                bool result = false;
                foreach (var a in Activities.Values)
                {
                    result = a.CurrentState.IsInErrorOrWarning();
                    if (result)
                        break;
                }
                return result;
            }
        }

        #endregion
    }
}
