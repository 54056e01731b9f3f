/*
 * Holds the editable state of one program step for binding: its stored parameter id, ordinal,
 * name, on time, delay-off, enabled flag and the ids of the elements it contains. Every setter
 * returns early on an equal value, so change notifications fire only on real changes. The element
 * list is filled either entry by entry or wholesale through AddElementsToStep, which replaces its
 * contents. The step's add-elements command is built around this instance.
 */
namespace FENTATIA.UI.Wizards.Functions.Program.ProgramSteps
{
    using System.Collections.Generic;

    using FENTATIA.UI.Common;
    using FENTATIA.UI.Controls;
    using FENTATIA.UI.Wizards.Functions.Program.ProgramStep;

    /// <summary>
    /// ViewModel for a program step.
    /// </summary>
    public class StepViewModel : BaseViewModel
    {
        #region *** Fields ***

        /// <summary>
        /// The maximum number of elements contained in a step.
        /// </summary>
        public const int MAXELEMENTS = 50;

        /// <summary>
        /// Both constructors leave this at zero. ViewHelper's save looks up the model step by this
        /// id and, when none matches, creates one and writes the new id back here.
        /// </summary>
        private int _parameterId;

        private int _ordinal;

        private string _name;

        private int _timeOn;

        private int _delayOff;

        private bool _enabled;

        /// <summary>
        /// Collection of ElementViewModel.
        /// </summary>
        private AsyncObservableCollection<ElementViewModel> _elements;

        /// <summary>
        /// The add elements to step command.
        /// </summary>
        private AddStepElementsCommand _addStepElementsCommand;

        /// <summary>
        /// Upper bound for the delay-off picker, expressed as a time of day. ViewHelper sets it to
        /// midnight of the current day plus the model's maximum delay-off in seconds.
        /// </summary>
        private System.DateTime _delayOffMaxValue;

        #endregion

        #region *** Constructors ***

        /// <summary>
        /// Both constructors run this one, so every instance starts with an empty, non-null
        /// Elements collection and a command bound to itself.
        /// </summary>
        public StepViewModel()
        {
            Elements = new AsyncObservableCollection<ElementViewModel>();
            AddStepElements = new AddStepElementsCommand(this);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StepViewModel"/> class.
        /// </summary>
        /// <param name="fnViewModel">Function view model.</param>
        public StepViewModel(FnViewModel fnViewModel)
            : this()
        {
            // Seeds a new step's timings from the function-wide defaults held by the function view
            // model. The remaining fields keep their type defaults: a null name, ordinal zero,
            // disabled.
            DelayOff = fnViewModel.StepDelayOff;
            TimeOn = fnViewModel.StepTimeOn;
        }

        #endregion

        #region *** Properties ***

        public int ParameterId
        {
            get
            {
                return _parameterId;
            }

            set
            {
                if (_parameterId == value)
                {
                    return;
                }

                _parameterId = value;
                OnPropertyChanged();
            }
        }

        public int Ordinal
        {
            get
            {
                return _ordinal;
            }

            set
            {
                if (_ordinal == value)
                {
                    return;
                }

                _ordinal = value;
                OnPropertyChanged();
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                // The ordinal comparison is case-sensitive, so a change of letter case alone still
                // raises a notification.
                if (string.Equals(_name, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _name = value;
                OnPropertyChanged();
            }
        }

        public int TimeOn
        {
            get
            {
                return _timeOn;
            }

            set
            {
                if (_timeOn == value)
                {
                    return;
                }

                _timeOn = value;
                OnPropertyChanged();
            }
        }

        public int DelayOff
        {
            get
            {
                return _delayOff;
            }

            set
            {
                if (_delayOff == value)
                {
                    return;
                }

                _delayOff = value;
                OnPropertyChanged();
            }
        }

        public bool Enabled
        {
            get
            {
                return _enabled;
            }

            set
            {
                if (_enabled == value)
                {
                    return;
                }

                _enabled = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the list of ElementViewModel.
        /// </summary>
        public AsyncObservableCollection<ElementViewModel> Elements
        {
            get
            {
                return _elements;
            }

            set
            {
                // Equals here is object.Equals. Assigning the same instance, or null when the
                // field is already null, raises nothing.
                if (Equals(_elements, value))
                {
                    return;
                }

                _elements = value;
                OnPropertyChanged("Elements");
            }
        }

        /// <summary>
        /// Gets or sets the add elements to step command.
        /// </summary>
        public AddStepElementsCommand AddStepElements
        {
            get
            {
                return _addStepElementsCommand;
            }

            set
            {
                if (Equals(_addStepElementsCommand, value))
                {
                    return;
                }

                _addStepElementsCommand = value;
                OnPropertyChanged("AddStepElements");
            }
        }

        public System.DateTime DelayOffMaxValue
        {
            get
            {
                return _delayOffMaxValue;
            }
            set
            {
                // Only a different date-time value is stored and notified; setting the same value
                // again is ignored.
                if (System.DateTime.Equals(_delayOffMaxValue, value))
                {
                    return;
                }

                _delayOffMaxValue = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region *** Methods ***

        /// <summary>
        /// The add elements to step.
        /// </summary>
        /// <param name="elementsId">
        /// The element ids.
        /// </param>
        internal void AddElementsToStep(IList<int> elementsId)
        {
            // Clearing first makes this a replacement rather than an append. An empty list leaves
            // the step with no elements, and duplicate ids produce duplicate entries because
            // nothing filters them.
            Elements.Clear();
            foreach (var eleId in elementsId)
            {
                var eleVm = new ElementViewModel();
                eleVm.Id = eleId;
                Elements.Add(eleVm);
            }
        }

        #endregion
    }
}
