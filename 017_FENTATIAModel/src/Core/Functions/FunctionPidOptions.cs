/*
 * Holds the settings of a PID function item: a PidWorkMode value and eleven double range options
 * covering setpoint, band, input offset, default, minimum and maximum output, sampling time, the
 * proportional, integral and derivative coefficients, and an integral limit. The constructor
 * fetches every option from FactoryOption with the SingleRangeDouble family and the owning
 * function, casting each one with as. Each setting is exposed through a property that stores the
 * new value or object and raises a change notification through the base class only when != reports
 * a difference. Reset clears the base state and then calls Reset on all eleven options in place;
 * the work mode keeps its value.
 */
using System.ServiceModel;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Utilities;
using System;
using System.Security.Policy;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// Marks the type for runtime serialization, so serializers that honour this attribute may
    /// write its fields, including the option objects.
    /// </summary>
    [Serializable]
    public class FunctionPidOptions : FunctionItemValued
    {
        /// <summary>
        /// Enum field; until assigned it holds default(PidWorkMode), the member with value 0.
        /// </summary>
        private PidWorkMode _pidWorkMode;
        /// <summary>
        /// The setpoint and band are separate options; no code here derives one from the other.
        /// </summary>
        private OptionRangeValued<double> _setpointValue;
        private OptionRangeValued<double> _band;
        private OptionRangeValued<double> _inputOffset;
        /// <summary>
        /// The default, minimum and maximum outputs are independent options, and nothing in this
        /// class checks that the minimum stays at or below the maximum or that the default lies
        /// between them.
        /// </summary>
        private OptionRangeValued<double> _defaultOut;
        private OptionRangeValued<double> _minOut;
        private OptionRangeValued<double> _maxOut;        
        /// <summary>
        /// Sampling time is a double option like the coefficients; its unit is not fixed in this
        /// class.
        /// </summary>
        private OptionRangeValued<double> _samplingTime;
        private OptionRangeValued<double> _proportionalCoefficient;
        private OptionRangeValued<double> _integralCoefficient;
        /// <summary>
        /// The integral limit sits apart from the integral coefficient; this class does not link
        /// their values.
        /// </summary>
        private OptionRangeValued<double> _limitInt;
        private OptionRangeValued<double> _derivativeCoefficient;

        protected override void OnUpdateFrom(FunctionItem fi)
        {
        }

        /// <summary>
        /// The base constructor runs first with function, ordinal and name, so base state exists
        /// before any option is requested.
        /// </summary>
        public FunctionPidOptions(Interfaces.IFunction fun, int ordinalCounter, string name) : base(fun, ordinalCounter, name)
        {
            // Every option is requested with the same family and function; because of the as cast,
            // a field is null instead of throwing if the factory returns a different type.
            _setpointValue = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, fun) as OptionRangeValued<double>;
            _band = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, fun) as OptionRangeValued<double>;
            _inputOffset = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, fun) as OptionRangeValued<double>;
            _defaultOut = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, fun) as OptionRangeValued<double>;
            _minOut = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, fun) as OptionRangeValued<double>;
            _maxOut = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, fun) as OptionRangeValued<double>;
            _samplingTime = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, fun) as OptionRangeValued<double>;
            _proportionalCoefficient = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, fun) as OptionRangeValued<double>;
            _integralCoefficient = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, fun) as OptionRangeValued<double>;
            _limitInt = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, fun) as OptionRangeValued<double>;
            _derivativeCoefficient = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, fun) as OptionRangeValued<double>;
        }

        #region Properties
        
        public PidWorkMode PidWorkMode
        {
            get { return _pidWorkMode; }
            set
            {
                // Enum compared by value: re-assigning the mode already set raises no event.
                if (_pidWorkMode != value)
                {
                    _pidWorkMode = value;
                    OnPropertyChanged(PropNameHelper.GetPropertyName(() => PidWorkMode));
                }
            }
        }
        public OptionRangeValued<double> SetpointValue
        {
            get { return _setpointValue; }
            set
            {
                // The option type's != decides whether to swap: a reference comparison unless that
                // type defines its own. Listeners on the old object are not told; only this item's
                // PropertyChanged fires.
                if (_setpointValue != value)
                {
                    _setpointValue = value;
                    OnPropertyChanged(PropNameHelper.GetPropertyName(() => SetpointValue));
                }
            }
        }
        public OptionRangeValued<double> Band
        {
            get { return _band; }
            set
            {
                if (_band != value)
                {
                    _band = value;
                    OnPropertyChanged(PropNameHelper.GetPropertyName(() => Band));
                }
            }
        }
        public OptionRangeValued<double> InputOffset
        {
            get { return _inputOffset; }
            set
            {
                if (_inputOffset != value)
                {
                    _inputOffset = value;
                    OnPropertyChanged(PropNameHelper.GetPropertyName(() => InputOffset));
                }
            }
        }
        public OptionRangeValued<double> DefaultOut
        {
            get { return _defaultOut; }
            set
            {
                if (_defaultOut != value)
                {
                    _defaultOut = value;
                    OnPropertyChanged(PropNameHelper.GetPropertyName(() => DefaultOut));
                }
            }
        }
        public OptionRangeValued<double> MinOut
        {
            get { return _minOut; }
            set
            {
                // Replacing MinOut does not touch MaxOut or DefaultOut; each bound view must react
                // to its own property name.
                if (_minOut != value)
                {
                    _minOut = value;
                    OnPropertyChanged(PropNameHelper.GetPropertyName(() => MinOut));
                }
            }
        }
        public OptionRangeValued<double> MaxOut
        {
            get { return _maxOut; }
            set
            {
                if (_maxOut != value)
                {
                    _maxOut = value;
                    OnPropertyChanged(PropNameHelper.GetPropertyName(() => MaxOut));
                }
            }
        }
        public OptionRangeValued<double> SamplingTime
        {
            get { return _samplingTime; }
            set
            {
                // Same swap-and-notify pattern; assigning the object already held raises nothing.
                if (_samplingTime != value)
                {
                    _samplingTime = value;
                    OnPropertyChanged(PropNameHelper.GetPropertyName(() => SamplingTime));
                }
            }
        }
        public OptionRangeValued<double> ProportionalCoefficient
        {
            get { return _proportionalCoefficient; }
            set
            {
                // The three coefficient properties and LimitInt behave alike; none of their
                // setters reads or adjusts the others.
                if (_proportionalCoefficient != value)
                {
                    _proportionalCoefficient = value;
                    OnPropertyChanged(PropNameHelper.GetPropertyName(() => ProportionalCoefficient));
                }
            }
        }
        public OptionRangeValued<double> IntegralCoefficient
        {
            get { return _integralCoefficient; }
            set
            {
                if (_integralCoefficient != value)
                {
                    _integralCoefficient = value;
                    OnPropertyChanged(PropNameHelper.GetPropertyName(() => IntegralCoefficient));
                }
            }
        }
        public OptionRangeValued<double> LimitInt
        {
            get { return _limitInt; }
            set
            {
                if (_limitInt != value)
                {
                    _limitInt = value;
                    OnPropertyChanged(PropNameHelper.GetPropertyName(() => LimitInt));
                }
            }
        }
        public OptionRangeValued<double> DerivativeCoefficient
        {
            get { return _derivativeCoefficient; }
            set
            {
                if (_derivativeCoefficient != value)
                {
                    _derivativeCoefficient = value;
                    OnPropertyChanged(PropNameHelper.GetPropertyName(() => DerivativeCoefficient));
                }
            }
        }
        
        #endregion

        public override void UpdateErrors()
        {
        }

        /// <summary>
        /// Calls base.Reset first, then each option's own Reset. The fields are not reassigned, so
        /// references held by views stay valid; PidWorkMode is not changed here.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            _setpointValue.Reset();
            _band.Reset();
            _inputOffset.Reset();
            _defaultOut.Reset();
            _minOut.Reset();
            _maxOut.Reset();
            _samplingTime.Reset();
            _integralCoefficient.Reset();
            _limitInt.Reset();
            _derivativeCoefficient.Reset();
            // The proportional coefficient is reset last; the other ten options are already reset
            // by this point.
            _proportionalCoefficient.Reset();
        }
    }
}
