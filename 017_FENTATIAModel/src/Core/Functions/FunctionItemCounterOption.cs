/*
 * Holds the settings of a counter function item: two boolean flags, five double range options and
 * a measure unit. The range options are built directly for the owning function in the
 * SingleRangeDouble family. Both flags come from FactoryOption for the SingleValuedBool family.
 * Properties return the live option objects and notify only when a different instance or unit is
 * assigned. Reset calls the base and then Reset on the range options and on IsRolloverEnabled.
 */
using System;

using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Extensions;

namespace FENTATIA.Model.Core.Functions
{
    [Serializable]
    public class FunctionItemCounterOption : FunctionItemValued
    {
        #region Private Fields

        private OptionSingleValued<bool> _onlyPositiveDifferences;
        private OptionSingleValued<bool> _isRolloverEnabled;
        private OptionRangeValued<double> _defaultValue;
        private OptionRangeValued<double> _minValue;
        private OptionRangeValued<double> _maxValue;
        private OptionRangeValued<double> _dmdTime;
        private OptionRangeValued<double> _feedbackThreshold;
        /// <summary>
        /// Stored as a plain MeasureUnits value rather than an option object. It keeps the type's
        /// default until the property is assigned.
        /// </summary>
        private MeasureUnits _measureUnitType;

        /// <summary>
        /// Empty hook: updating from another FunctionItem copies none of the counter settings.
        /// </summary>
        protected override void OnUpdateFrom(FunctionItem fi)
        {
        }

        #endregion Private Fields

        #region Public Constructors

        public FunctionItemCounterOption(Interfaces.IFunction fun, int ordinalCounter, string name) : base(fun, ordinalCounter, name)
        {
            // Range options are constructed with the owning function and the SingleRangeDouble
            // family, not taken from FactoryOption like the two flags below.
            _defaultValue = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            _minValue = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            _maxValue = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            _dmdTime = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            _feedbackThreshold = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);

            // The factory result is cast with as, which yields null instead of throwing if the
            // returned option is not an OptionSingleValued<bool>.
            _isRolloverEnabled = FactoryOption.GetOption(OptionFamilies.SingleValuedBool, fun) as OptionSingleValued<bool>;
            // This is a second, separate GetOption call, so the two flags are distinct instances
            // only if the factory returns a new option on each call.
            _onlyPositiveDifferences = FactoryOption.GetOption(OptionFamilies.SingleValuedBool, fun) as OptionSingleValued<bool>;
        }
        #endregion Public Constructors

        #region Public Methods
        /// <summary>
        /// Empty: the counter adds no error checks of its own.
        /// </summary>
        public override void UpdateErrors()
        {

        }

        #endregion Public Methods

        #region Public Properties
        public OptionSingleValued<bool> OnlyPositiveDifferences
        {
            get
            {
                return _onlyPositiveDifferences;
            }
            set
            {
                if(_onlyPositiveDifferences != value)
                {
                    _onlyPositiveDifferences = value;
                    OnPropertyChanged(nameof(OnlyPositiveDifferences));
                }
            }
        }

        public OptionSingleValued<bool> IsRolloverEnabled
        {
            get
            {
                return _isRolloverEnabled;
            }
            set
            {
                if(_isRolloverEnabled != value)
                {
                    _isRolloverEnabled = value;
                    OnPropertyChanged(nameof(IsRolloverEnabled));
                }
            }
        }

        /// <summary>
        /// Setting a value inside the option goes through the option itself. This setter runs only
        /// when a whole option object is assigned, and it notifies only if that object differs.
        /// </summary>
        public OptionRangeValued<double> DefaultValue
        {
            get
            {
                return _defaultValue;
            }
            set
            {
                if(_defaultValue != value)
                {
                    _defaultValue = value;
                    OnPropertyChanged(nameof(DefaultValue));
                }
            }
        }

        public OptionRangeValued<double> MinValue
        {
            get
            {
                return _minValue;
            }
            set
            {
                if(_minValue != value)
                {
                    _minValue = value;
                    OnPropertyChanged(nameof(MinValue));
                }
            }
        }

        public  OptionRangeValued<double> MaxValue
        {
            get
            {
                return _maxValue;
            }
            set
            {
                if(_maxValue != value)
                {
                    _maxValue = value;
                    OnPropertyChanged(nameof(MaxValue));
                }
            }
        }

        public OptionRangeValued<double> DmdTime
        {
            get
            {
                return _dmdTime;
            }
            set
            {
                if(_dmdTime != value)
                {
                    _dmdTime = value;
                    OnPropertyChanged(nameof(DmdTime));
                }
            }
        }

        public OptionRangeValued<double> FeedbackThreshold
        {
            get
            {
                return _feedbackThreshold;
            }
            set
            {
                if (_feedbackThreshold != value)
                {
                    _feedbackThreshold = value;
                    OnPropertyChanged(nameof(FeedbackThreshold));
                }
            }
        }

        /// <summary>
        /// Compared with != before storing, so assigning the unit already held raises no
        /// notification.
        /// </summary>
        public MeasureUnits MeasureUnitType
        {
            get
            {
                return _measureUnitType;
            }
            set
            {
                if(_measureUnitType != value)
                {
                    _measureUnitType = value;
                    OnPropertyChanged(nameof(MeasureUnitType));
                }
            }
        }

        #endregion Public Properties

        #region Public Methods
        /// <summary>
        /// Calls the base first and then resets through the properties, so any option instance
        /// assigned through a setter is the one reset.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            FeedbackThreshold.Reset();
            DmdTime.Reset();
            MaxValue.Reset();
            MinValue.Reset();
            DefaultValue.Reset();
            IsRolloverEnabled.Reset();
        }

        #endregion Public Methods
    }
}
