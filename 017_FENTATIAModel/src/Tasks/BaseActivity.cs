/*
 * A single step of a task, exposing an index, descriptions, a completion percentage and a
 * waiting-for-input flag, each raising PropertyChanged on change. Its lifecycle methods only move
 * CurrentState between Created, Running, Waiting and Terminated. It has no timeout task and does
 * not forward communication events. BaseTask links activities to itself through ParentTask and
 * reads their states to derive its own.
 */
using System;
using System.Linq.Expressions;

namespace FENTATIA.Model.Tasks
{
    public abstract class BaseActivity : AbstractStateMachine
    {
        #region Constants

        public const string NotifyPropertyName_Index = "Index";
        public const string NotifyPropertyName_MainDescription = "MainDescription";
        public const string NotifyPropertyName_SubDescription = "SubDescription";
        public const string NotifyPropertyName_Percentage = "Percentage";

        #endregion

        #region Fields

        /// <summary>
        /// Starts as null, a third value distinct from true and false.
        /// </summary>
        bool? _isWaitingForUserInput;

        #endregion

        #region Ctors

        /// <summary>
        /// Uses the base default constructor, so no timeout task exists, and the name given here
        /// replaces the base's "ASM[]". Clearing _handleConnectionData means communication events,
        /// if subscribed, are not forwarded.
        /// </summary>
        public BaseActivity(string name)
        {
            _handleConnectionData = false;
            Name = name;
            _isWaitingForUserInput = null;
        }

        /// <summary>
        /// Left empty because the default base constructor registers no timeout task, so the
        /// scheduler never calls this.
        /// </summary>
        protected override void OnSchedulerElapsed()
        {
        }
        #endregion

        #region Properties
        public bool? IsWaitingForUserInput
        {
            get { return _isWaitingForUserInput; }
            set
            {
                if (_isWaitingForUserInput != value)
                {
                    _isWaitingForUserInput = value;
                    OnPropertyChanged(nameof(IsWaitingForUserInput));
                }
            }
        }

        int _index;

        public int Index
        {
            get => _index;
            set { if (_index != value) { _index = value; OnPropertyChanged(NotifyPropertyName_Index); } }
        }

        string _mainDescription;

        public string MainDescription
        {
            get => _mainDescription;
            set { if (_mainDescription != value) { _mainDescription = value; OnPropertyChanged(NotifyPropertyName_MainDescription); } }
        }

        string _subDescription;
        public string SubDescription
        {
            get => _subDescription;
            set { if (_subDescription != value) { _subDescription = value; OnPropertyChanged(NotifyPropertyName_SubDescription); } }
        }

        int _percentage;
        public int Percentage
        {
            get => _percentage;
            set { if (_percentage != value) { _percentage = value; OnPropertyChanged(NotifyPropertyName_Percentage); } }
        }

        public BaseTask ParentTask { get; set; }
        #endregion

        #region Inherited Methods
        /// <summary>
        /// Percentage goes back to 0 and the state goes back to Created; Index and the descriptions
        /// are kept.
        /// </summary>
        public override void Reset()
        {
            Percentage = 0;
            CurrentState = StatesEnum.Created;
        }

        protected override void OnCommunicationChanged(object sender, IO.CommunicationManagerEventArgs e)
        {
        }
        /// <summary>
        /// The parameters are not passed on to the base Init. The subscription there depends on the
        /// constructor flag, which is true for the default base constructor.
        /// </summary>
        public override void Init(AbstractParameters parameters = null)
        {
            base.Init();
            CurrentState = StatesEnum.Created;
        }

        public override void Start(AbstractParameters parameters = null)
        {
            CurrentState = StatesEnum.Running;
        }

        public override void Suspend(AbstractParameters parameters = null)
        {
            CurrentState = StatesEnum.Waiting;
        }

        public override void Resume(AbstractParameters parameters = null)
        {
            CurrentState = StatesEnum.Running;
        }

        /// <summary>
        /// The base Stop runs first and unsubscribes from communication events; only then does the
        /// state become Terminated, so listeners see Terminated last.
        /// </summary>
        public override void Stop(AbstractParameters parameters = null)
        {
            base.Stop();
            CurrentState = StatesEnum.Terminated;
        }
        #endregion
    }
}
