/*
 * Bindable view model for one activity of a task. One constructor copies the name, descriptions,
 * state, index and user-input flag from a BaseActivity model; the other takes only a name and
 * leaves Model null. Every setter raises PropertyChanged only when its value changes. Setting
 * CurrentState also drives IsRotating, which is true only while the activity is Running or
 * Resumed.
 */
namespace FENTATIA.UI.Tasks
{
    using System;
    using System.ComponentModel;

    using FENTATIA.Model.Tasks;

    public abstract class BaseActivityViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Writes the field directly, so no PropertyChanged is raised and Model stays null. Code
        /// that reads Model must allow for an instance built this way.
        /// </summary>
        public BaseActivityViewModel(string name)
        {
            this._name = name;
        }

        /// <summary>
        /// ToolTipDescription and MainDescription both start from the model's MainDescription and
        /// can be set independently later. Values are copied once, so later changes to the model
        /// are not picked up by this constructor.
        /// </summary>
        public BaseActivityViewModel(BaseActivity activity)
        {
            this.Model = activity;
            this.Name = this.Model.Name;
            this.ToolTipDescription = this.MainDescription = this.Model.MainDescription;
            this.SubDescription = this.Model.SubDescription;
            this.CurrentState = this.Model.CurrentState;
            this.Index = this.Model.Index;
            this.IsWaitingForUserInput = this.Model.IsWaitingForUserInput;
        }

        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.OnPropertyChanged(e.PropertyName);
        }

        private bool? _isWaitingForUserInput;

        public bool? IsWaitingForUserInput
        {
            get { return _isWaitingForUserInput; }
            set
            {
                // Nullable.Equals treats two nulls as equal and null as different from false, so
                // moving from null to false still notifies.
                if (Nullable.Equals(_isWaitingForUserInput, value))
                {
                    return;
                }

                if (_isWaitingForUserInput != value)
                {
                    _isWaitingForUserInput = value;
                    this.OnPropertyChanged("IsWaitingForUserInput");
                }
            }
        }

        #region Model

        private BaseActivity _model;

        protected BaseActivity Model
        {
            get { return _model; }
            // Uses the model's own Equals; with reference equality, only a different instance
            // raises Model.
            set
            {
                if (Equals(_model, value))
                {
                    return;
                }

                _model = value;
                this.OnPropertyChanged("Model");
            }
        }

        #endregion Model

        #region CurrentState

        protected StatesEnum _currentState;

        public StatesEnum CurrentState
        {
            get => _currentState;
            set
            {
                if (_currentState != value)
                {
                    this._currentState = value;
                    // IsRotating is announced together with CurrentState; its flag is set from the
                    // new state just below.
                    this.OnPropertyChanged("IsRotating");
                    this.OnPropertyChanged("CurrentState");

                    // Example: going from Running to Suspended sets IsRotating to false. Going
                    // from Running to Resumed leaves it true, and its setter returns early without
                    // a second event.
                    if (this._currentState == StatesEnum.Running ||
                        this._currentState == StatesEnum.Resumed)
                    {
                        this.IsRotating = true;
                    }
                    else
                    {
                        this.IsRotating = false;
                    }
                }
            }
        }

        #endregion CurrentState

        #region Index

        protected int _index;

        public int Index
        {
            get => _index;
            set
            {
                if (_index != value)
                {
                    _index = value;
                    this.OnPropertyChanged("Index");
                }
            }
        }

        #endregion Index

        #region Name

        protected string _name;

        public string Name
        {
            get => _name;
            // Private setter, so after construction the name cannot be changed from outside this
            // class.
            private set
            {
                if (_name != value)
                {
                    _name = value;
                    this.OnPropertyChanged("Name");
                }
            }
        }

        #endregion Name

        #region Description

        protected string _mainDescription;

        public string MainDescription
        {
            get => _mainDescription;
            set
            {
                // The != operator on strings compares by value, so reassigning equal text does not
                // notify.
                if (_mainDescription != value)
                {
                    _mainDescription = value;
                    this.OnPropertyChanged("MainDescription");
                }
            }
        }

        protected string _subDescription;

        public string SubDescription
        {
            get => _subDescription;
            set
            {
                if (_subDescription != value)
                {
                    _subDescription = value;
                    this.OnPropertyChanged("SubDescription");
                }
            }
        }

        protected string _toolTipDescription;

        public string ToolTipDescription
        {
            get => _toolTipDescription;
            set
            {
                if (_toolTipDescription != value)
                {
                    _toolTipDescription = value;
                    this.OnPropertyChanged("ToolTipDescription");
                }
            }
        }

        #endregion Description

        #region Percentage

        protected int _percentage;

        /// <summary>
        /// Percentage has no range check; any int is stored and announced.
        /// </summary>
        public int Percentage
        {
            get => _percentage;
            set
            {
                if (_percentage != value)
                {
                    _percentage = value;
                    this.OnPropertyChanged("Percentage");
                }
            }
        }

        #endregion Percentage

        #region IsRotating

        protected bool _isRotating;

        public bool IsRotating
        {
            get
            {
                return this._isRotating;
            }
            set
            {
                if (this._isRotating == value)
                {
                    return;
                }

                this._isRotating = value;
                this.OnPropertyChanged("IsRotating");
            }
        }

        #endregion IsRotating

        #region INotifyProperty implementation

        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// CallerMemberName fills in the calling member's name when no argument is given, but every
        /// call in this class passes an explicit name.
        /// </summary>
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            var propertyChanged = this.PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion INotifyProperty implementation
    }
}
