/*
 * Common base for tasks and activities. It holds a current and a previous StatesEnum value, raises
 * PropertyChanged on every real change, and keeps a queue of user-facing messages. The constructor
 * may register a paused scheduler task as a timeout; when that task fires, SchedulerElapsed sets a
 * flag and calls the subclass hook, and IsInErrorOnTimeout combines the flag with the state. Init
 * subscribes to the installation's communication events when asked; each such event restarts the
 * timeout and is then forwarded to OnCommunicationChanged, and Stop calls Destroy, which
 * unsubscribes again. Subclasses provide Start, Suspend, Resume and Reset, and may override how
 * the state is read and written.
 */
using System;
using System.ComponentModel;
using FENTATIA.Extensions;

namespace FENTATIA.Model.Tasks
{
    public abstract class AbstractStateMachine : INotifyPropertyChanged, Interfaces.IResettable
    {
        #region Constants

        public const string PROPERTY_NAME_CurrentState = "CurrentState";
        public const string PROPERTY_NAME_PreviousState = "PreviousState";
        public const string PROPERTY_NAME_Name = "Name";
        public const string PROPERTY_NAME_InfoMessages = "InfoMessages";

        /// <summary>
        /// These two masks split a StatesEnum byte: the low nibble holds the progress state and the
        /// high nibble holds the error and warning bits. For ErrorTimeout (0b_0100_0010) the first
        /// mask gives 0b_0000_0010 (Initialized) and the second gives 0b_0100_0000 (Error).
        /// </summary>
        public const byte NO_ERROR_SATE_MASK = 0b_0000_1111;
        public const byte ONLY_ERROR_SATE_MASK = 0b_1111_0000;

        /// <summary>
        /// A delaySeconds equal to this skips creating the timeout task, so _timeoutTaskId stays at
        /// INVALID_TIMEOU_TASK_ID.
        /// </summary>
        public const int DISABLE_TIMEOUT_SCHEDULER_DELAY = 0;


        #endregion

        #region Fields

        /// <summary>
        /// Marks the absence of a timeout task; the communication handler checks it before calling
        /// the scheduler.
        /// </summary>
        protected const int INVALID_TIMEOU_TASK_ID = -1;
        protected int _timeoutTaskId;
        /// <summary>
        /// Set by SchedulerElapsed and read by IsInErrorOnTimeout.
        /// </summary>
        protected bool _timeoutElapsed;

        private string _name;
        protected StatesEnum _currentState;
        protected StatesEnum _previousState;

        private InfoMessages _messages;

        #endregion

        #region Abstract Methods

        protected abstract void OnSchedulerElapsed();
        protected abstract void OnCommunicationChanged(object sender, IO.CommunicationManagerEventArgs e);

        public abstract void Reset();

        #endregion

        #region Ctors

        /// <summary>
        /// Passes a delay of 0, so no timeout task is created and the name becomes "ASM[]";
        /// BaseActivity uses this constructor and then sets its own Name.
        /// </summary>
        public AbstractStateMachine() : this(string.Empty, 0, true) { }

        /// <summary>
        /// Prefixes every trace with Name and tags it Model, Task and Developer. Extra tags are
        /// merged with Union, so a tag already in the default set is not repeated.
        /// </summary>
        protected virtual void AddLogTrace(string textToTrace, string[] additionalsTags = null)
        {
            string[] defaultTags = new string[] { "Model", "Task", "Developer" };
            if (additionalsTags != null)
            {
                defaultTags = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Union(defaultTags, additionalsTags));
            }
            _logger.AddTrace($"{Name} {textToTrace}", defaultTags);
        }

        /// <summary>
        /// When false, communication events still restart the timeout but are not passed on to
        /// OnCommunicationChanged.
        /// </summary>
        protected bool _handleConnectionData = true;
        /// <summary>
        /// The timeout is only registered here, in Paused status with Fixed repetitions and a count
        /// of 1, so something must set it running, as BaseTask.Start does.
        /// registerConnectionHandler takes effect only when Init runs.
        /// </summary>
        public AbstractStateMachine(string timeoutScheduleName
                                        , int delaySeconds = 180
                                        , bool registerConnectionHandler = true)
        {
            Name = $"ASM[{timeoutScheduleName}]";
            // By default Stop releases the communication subscription; a subclass can clear this
            // flag to keep listening after Stop.
            IsReleaseResourcesOnStop = true;
            IsConnectionHandlerRegistered = registerConnectionHandler;

            _previousState = StatesEnum.Created;
            _currentState = StatesEnum.Created;
            _messages = new InfoMessages();
            if (delaySeconds != DISABLE_TIMEOUT_SCHEDULER_DELAY)
            {
                _timeoutTaskId = Scheduler.AddScheduledTask(timeoutScheduleName, delaySeconds, new ElapsedSchedulerTask(SchedulerElapsed), Scheduler.SchedulerTaskStatus.Paused, Scheduler.SchedulerTaskRepetitions.Fixed, 1);
            }
            else
            {
                _timeoutTaskId = INVALID_TIMEOU_TASK_ID;
            }

            string txt = $"costructor invoked. Associated task schedule id: {_timeoutTaskId}; name: {timeoutScheduleName}. {(IsConnectionHandlerRegistered ? "It's listening on controller messages" : "It's NOT listening on controller messages")}";
            AddLogTrace(txt, new string[] { "Scheduler" });
        }

        /// <summary>
        /// This is the callback handed to the scheduler. It records the timeout before the subclass
        /// reacts, so OnSchedulerElapsed already sees IsInErrorOnTimeout true when the state is
        /// Running or Waiting.
        /// </summary>
        private void SchedulerElapsed()
        {
            AddLogTrace($"Timeout elapased for task id {_timeoutTaskId} name: {Name}");
            _timeoutElapsed = true;
            OnSchedulerElapsed();
        }


        #endregion

        #region Properties

        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged(PROPERTY_NAME_Name);
                }
            }
        }

        protected bool IsConnectionHandlerRegistered { get; private set; }
        #endregion

        #region Notify property changed
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The delegate is copied into a local first, so a handler removed between the null check
        /// and the call cannot cause a null invocation.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
        public event EventHandler<AbstractStateChangedEventArgs> StateChanged;
        protected void OnNotifyStateChanged(AbstractStateChangedEventArgs asce)
        {
            if (StateChanged != null)
            {
                StateChanged(this, asce);
            }
        }

        #endregion

        #region Communication Handler Methods
        /// <summary>
        /// Subscribed by Init. Any traffic counts as activity: the remaining timeout is restarted
        /// first, and the event reaches the subclass only if _handleConnectionData is set.
        /// </summary>
        private void OnBaseCommunicationChanged(object sender, IO.CommunicationManagerEventArgs e)
        {
            if(_timeoutTaskId != INVALID_TIMEOU_TASK_ID)
            {
                AddLogTrace($"Reset timeout for {_name} with schedulerTaskId {_timeoutTaskId}");
                Scheduler.ResetTaskRemaining(_timeoutTaskId);
            }
            if (_handleConnectionData)
            {
                OnCommunicationChanged(sender, e);
            }
        }

        #endregion

        #region Events Handler

        #endregion

        #region State management

        /// <summary>
        /// Reads and writes go through virtual hooks, so a subclass such as BaseTask can derive the
        /// state instead of storing it.
        /// </summary>
        public StatesEnum CurrentState
        {
            get { return OnGetCurrentState(); }
            set { OnSetCurrentState(value); }
        }

        protected virtual StatesEnum OnGetCurrentState()
        {
            return _currentState;
        }

        /// <summary>
        /// Assigning the current value does nothing. PreviousState is updated before _currentState,
        /// so the trace and both PropertyChanged notifications report the old and new values; for
        /// example, going from Running to Waiting leaves PreviousState at Running.
        /// </summary>
        protected virtual void OnSetCurrentState(StatesEnum currentState)
        {
            if (_currentState != currentState)
            {
                PreviousState = _currentState;
                _currentState = currentState;
                AddLogTrace($"state changed from {PreviousState} to {_currentState}");
                OnPropertyChanged(PROPERTY_NAME_CurrentState);
            }
        }

        public StatesEnum PreviousState
        {
            get { return _previousState; }
            private set
            {
                if (_previousState != value)
                {
                    _previousState = value;
                    OnPropertyChanged(PROPERTY_NAME_PreviousState);
                }
            }
        }
        #endregion

        #region Inheritable methods
        /// <summary>
        /// The parameters are ignored here. The subscription is made only when the constructor was
        /// told to register the handler, and Destroy removes it.
        /// </summary>
        public virtual void Init(AbstractParameters parameters = null)
        {
            AddLogTrace("Init() invoked");
            if (IsConnectionHandlerRegistered)
            {
                Installation.CommunicationManager.CommunicationChanged += OnBaseCommunicationChanged;
            }
        }

        public abstract void Start(AbstractParameters parameters = null);

        public abstract void Suspend(AbstractParameters parameters = null);

        public abstract void Resume(AbstractParameters parameters = null);

        /// <summary>
        /// Releases the subscription through Destroy unless IsReleaseResourcesOnStop has been
        /// cleared.
        /// </summary>
        public virtual void Stop(AbstractParameters parameters = null)
        {
            AddLogTrace("Stop() invoked");
            if (IsReleaseResourcesOnStop)
            {
                Destroy();
            }
        }

        protected bool IsReleaseResourcesOnStop { get; set; }
        protected void Destroy()
        {
            AddLogTrace("Destroy() invoked");
            if (IsConnectionHandlerRegistered)
            {
                Installation.CommunicationManager.CommunicationChanged -= OnBaseCommunicationChanged;
            }
        }
        /// <summary>
        /// Resolved from the singleton on each access rather than cached.
        /// </summary>
        protected Scheduler Scheduler
        {
            get { return Scheduler.GetInstance(); }
        }

        protected Installation.Installation Installation { get => FENTATIA.Model.Installation.Installation.GetInstance(); }

        protected Configurations.ConfigurationModel ConfigurationModel => Configurations.ConfigurationModel.Instance;

        /// <summary>
        /// True only when the timeout callback has run and the state is exactly Running or Waiting.
        /// A state that carries error or warning bits, such as Running combined with Error
        /// (0b_0100_0011), does not match.
        /// </summary>
        public bool IsInErrorOnTimeout()
        {
            return (CurrentState == StatesEnum.Running || CurrentState == StatesEnum.Waiting) && _timeoutElapsed;
        }

        #endregion

        #region Trace management

        protected InfoMessages Messages { get => _messages; set => _messages = value; }

        /// <summary>
        /// Shared by all state machines; traces are told apart by the Name prefix that AddLogTrace
        /// adds.
        /// </summary>
        protected static NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();

        public void AddInfoMessage(string message)
        {
            _messages.AddInfoMessage(message);
        }

        public void AddWarningMessage(string message)
        {
            _messages.AddInfoMessage(message);
        }

        public void AddErrorMessage(string message)
        {
            _messages.AddErrorMessage(message);
        }

        /// <summary>
        /// Adds each message in list order; InfoMessages drops blank messages and ones already
        /// queued.
        /// </summary>
        public void AddErrorMessages(System.Collections.Generic.IList<string> messages)
        {
            foreach (var message in messages)
            {
                AddErrorMessage(message);
            }
        }

        public void ResetMessages()
        {
            _messages.Reset();
        }

        public int GetMessageCount()
        {
            return _messages.Count;
        }

        /// <summary>
        /// Returns and removes only the oldest queued message. On an empty queue, Queue.Dequeue
        /// throws InvalidOperationException, so check GetMessageCount first.
        /// </summary>
        public string GetMessages()
        {
            return _messages.GetMessages();
        }

        /// <summary>
        /// Tests the Error bit. ErrorAborted (0b_0110_1001) also carries the Warning bit, so both
        /// IsError and IsWarning return true for it.
        /// </summary>
        public static bool IsError(StatesEnum state)
        {
            return (state & StatesEnum.Error) == StatesEnum.Error;
        }

        public static bool IsWarning(StatesEnum state)
        {
            return (state & StatesEnum.Warning) == StatesEnum.Warning;
        }
        #endregion
    }
}
