namespace FENTATIA.UI.Controls.ParameterEditors
{
    using Common;

    using Extensions;

    using Model.Common;
    using Model.Interfaces;
    using MeasureUnits = FENTATIA.Common.MeasureUnits;
    using FENTATIA.Extensions;


    /// <summary>
    ///     Defines the <see cref="BoundParameterIntViewModel" />
    /// </summary>
    /// <seealso cref="BaseViewModel" />
    public class BoundParameterIntViewModel : BaseViewModel
    {
        /// <summary>
        /// Defines the _uId.
        /// </summary>
        private int _uId;

        /// <summary>
        /// Defines the _parameterSystemName.
        /// </summary>
        private string _parameterSystemName;

        /// <summary>
        /// Defines the _provider.
        /// </summary>
        private IElement _provider;

        /// <summary>
        /// Defines the _eventStateLabelGetter.
        /// </summary>
        private GetLabelDelegate _eventStateLabelGetter;

        /// <summary>
        /// Defines the _editorType.
        /// </summary>
        private ParameterEditorTypes _editorType;

        /// <summary>
        /// Defines the _currentValue.
        /// </summary>
        private double _currentValue;

        /// <summary>
        /// Defines the _backGroundColor.
        /// </summary>
        private string _backGroundColor;

        /// <summary>
        /// Defines the _controllerCurrentValue.
        /// </summary>
        private double _controllerCurrentValue;

        /// <summary>
        /// Defines the _minValue.
        /// </summary>
        private double _minValue;

        /// <summary>
        /// Defines the _maxValue.
        /// </summary>
        private double _maxValue;

        /// <summary>
        /// Defines the _measureUnit.
        /// </summary>
        private MeasureUnits _measureUnit;

        /// <summary>
        /// Defines the _name.
        /// </summary>
        private string _name;

        /// <summary>
        /// Defines the _isFloat.
        /// </summary>
        private bool _isFloat;

        /// <summary>
        /// Defines the _increment.
        /// </summary>
        private double _increment;

        /// <summary>
        /// Defines the _isChanged.
        /// </summary>
        private bool _isChanged;

        /// <summary>
        /// Defines the _parameterValueEdited.
        /// </summary>
        private string _parameterValueEdited;

        /// <summary>
        /// Defines the Yellow.
        /// </summary>
        private static string Yellow = "Yellow";

        /// <summary>
        /// Defines the White.
        /// </summary>
        private static string White = "White";

        /// <summary>
        /// Initializes a new instance of the <see cref="BoundParameterIntViewModel" /> class.
        /// </summary>
        public BoundParameterIntViewModel()
        {
        }

        /// <summary>
        /// Gets or sets the UId.
        /// </summary>
        public int UId
        {
            get
            {
                return this._uId;
            }

            set
            {
                if (this._uId != value)
                {
                    this._uId = value;
                    // Metadata setters mark the row changed as well, so setting up a fresh
                    // instance leaves IsChanged true until the controller value arrives.
                    this.IsChanged = true;
                    this.OnPropertyChanged(nameof(this.UId));
                }
            }
        }

        /// <summary>
        /// Gets or sets the ParameterSystemName.
        /// </summary>
        public string ParameterSystemName
        {
            get
            {
                return this._parameterSystemName;
            }

            set
            {
                if (string.Equals(this._parameterSystemName, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                this._parameterSystemName = value;
                this.IsChanged = true;
                this.OnPropertyChanged(nameof(this.ParameterSystemName));
            }
        }

        /// <summary>
        /// Gets or sets the Provider.
        /// </summary>
        public IElement Provider
        {
            get
            {
                return this._provider;
            }

            set
            {
                if (Equals(this._provider, value))
                {
                    return;
                }

                this._provider = value;
                this.IsChanged = true;
                this.OnPropertyChanged(nameof(this.Provider));
            }
        }

        /// <summary>
        /// Gets or sets the EventStateLabelGetter.
        /// </summary>
        public GetLabelDelegate EventStateLabelGetter
        {
            get
            {
                return this._eventStateLabelGetter;
            }

            set
            {
                if (Equals(this._eventStateLabelGetter, value))
                {
                    return;
                }

                this._eventStateLabelGetter = value;
                this.IsChanged = true;
                this.OnPropertyChanged(nameof(this.EventStateLabelGetter));
            }
        }

        /// <summary>
        /// Gets or sets the EditorType.
        /// </summary>
        public ParameterEditorTypes EditorType
        {
            get
            {
                return this._editorType;
            }

            set
            {
                if (this._editorType == value)
                {
                    return;
                }

                this._editorType = value;
                this.IsChanged = true;
                this.OnPropertyChanged(nameof(this.EditorType));
            }
        }

        /// <summary>
        /// Gets or sets the CurrentValue.
        /// </summary>
        public double CurrentValue
        {
            get
            {
                return this._currentValue;
            }

            set
            {
                if (this._currentValue != value)
                {
                    this._currentValue = value;
                    this.IsChanged = true;
                    // A user edit paints the row yellow to mark a pending change. The
                    // BackGroundColor setter sets IsChanged again, which is harmless.
                    this.BackGroundColor = BoundParameterIntViewModel.Yellow;
                    this.OnPropertyChanged(nameof(this.CurrentValue));
                    // Raised by literal name even though the IsChanged setter has already notified
                    // it when the flag changed, so bindings receive it twice.
                    this.OnPropertyChanged("IsChanged");
                    this.OnPropertyChanged(nameof(this.CurrentValueAsText));
                }
            }
        }

        /// <summary>
        /// Gets or sets the BackGroundColor.
        /// </summary>
        public string BackGroundColor
        {
            get
            {
                return this._backGroundColor;
            }

            set
            {
                if (this._backGroundColor != value)
                {
                    this._backGroundColor = value;
                    this.IsChanged = true;
                    this.OnPropertyChanged(nameof(this.BackGroundColor));
                }
            }
        }

        /// <summary>
        /// Gets the CurrentValueAsText.
        /// </summary>
        public string CurrentValueAsText
        {
            // Shows the edited value and the controller value with the unit, for example "21 °C /
            // 20 °C" when the unit symbol is °C. MeasureUnit and both values raise this property.
            get { return this.CurrentValue + " " + this.MeasureUnit.LocalizeSymbol() + " / " + this.ControllerCurrentValue + " " + this.MeasureUnit.LocalizeSymbol(); }
        }

        /// <summary>
        /// Gets or sets the ControllerCurrentValue.
        /// </summary>
        public double ControllerCurrentValue
        {
            get
            {
                return this._controllerCurrentValue;
            }

            set
            {
                if (this._controllerCurrentValue != value)
                {
                    this._controllerCurrentValue = value;
                    this.IsChanged = true;
                    this.OnPropertyChanged(nameof(this.CurrentValueAsText));
                    this.OnPropertyChanged(nameof(this.ControllerCurrentValue));
                }
            }
        }

        /// <summary>
        /// The UpdateCurrentValueByController.
        /// </summary>
        /// <param name="newControllerValue">The newControllerValue<see cref="double"/>.</param>
        public void UpdateCurrentValueByController(double newControllerValue)
        {
            // _currentValue is written directly so the CurrentValue setter does not run, which
            // would turn the row yellow and set IsChanged again.
            this.ControllerCurrentValue = this._currentValue = newControllerValue;
            this.OnPropertyChanged(nameof(this.CurrentValue));
            // White must be set before IsChanged is cleared, because the BackGroundColor setter
            // sets IsChanged to true.
            this.BackGroundColor = BoundParameterIntViewModel.White;
            // This is the only place that clears IsChanged, so the reset must stay last.
            this.IsChanged = false;
        }

        /// <summary>
        /// Gets or sets the MinValue.
        /// </summary>
        public double MinValue
        {
            get
            {
                return this._minValue;
            }

            set
            {
                if (this._minValue != value)
                {
                    this._minValue = value;
                    this.IsChanged = true;
                    this.OnPropertyChanged(nameof(this.MinValue));
                }
            }
        }

        /// <summary>
        /// Gets or sets the MaxValue.
        /// </summary>
        public double MaxValue
        {
            get
            {
                return this._maxValue;
            }

            set
            {
                if (this._maxValue != value)
                {
                    this._maxValue = value;
                    this.IsChanged = true;
                    this.OnPropertyChanged(nameof(this.MaxValue));
                }
            }
        }

        /// <summary>
        /// Gets or sets the MeasureUnit.
        /// </summary>
        public MeasureUnits MeasureUnit
        {
            get
            {
                return this._measureUnit;
            }

            set
            {
                if (this._measureUnit != value)
                {
                    this._measureUnit = value;
                    this.IsChanged = true;
                    this.OnPropertyChanged(nameof(this.CurrentValueAsText));
                    this.OnPropertyChanged(nameof(this.MeasureUnit));
                }
            }
        }

        /// <summary>
        /// Gets or sets the Name.
        /// </summary>
        public string Name
        {
            get
            {
                return this._name;
            }

            set
            {
                if (this._name != value)
                {
                    this._name = value;
                    this.IsChanged = true;
                    this.OnPropertyChanged(nameof(this.Name));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsFloat.
        /// </summary>
        public bool IsFloat
        {
            get
            {
                return this._isFloat;
            }

            set
            {
                if (this._isFloat != value)
                {
                    this._isFloat = value;
                    this.IsChanged = true;
                    this.OnPropertyChanged(nameof(this.IsFloat));
                }
            }
        }

        /// <summary>
        /// Gets or sets the Increment.
        /// </summary>
        public double Increment
        {
            get
            {
                return this._increment;
            }

            set
            {
                if (this._increment != value)
                {
                    this._increment = value;
                    this.IsChanged = true;
                    this.OnPropertyChanged(nameof(this.Increment));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsChanged.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                return this._isChanged;
            }

            set
            {
                if (this._isChanged != value)
                {
                    this._isChanged = value;
                    this.OnPropertyChanged(nameof(this.IsChanged));
                }
            }
        }

        /// <summary>
        /// Gets or sets the ParameterValueEdited.
        /// </summary>
        public string ParameterValueEdited
        {
            get
            {
                return this._parameterValueEdited;
            }

            set
            {
                if (this._parameterValueEdited != value)
                {
                    this._parameterValueEdited = value;
                    this.IsChanged = true;
                    this.OnPropertyChanged(nameof(this.ParameterValueEdited));
                }
            }
        }
    }
}
