
/*
 * Adds temperature settings to a signal function item: over and under thresholds, a hysteresis and
 * a delay as range options, four TemperatureActions choices and a boolean ShowTSystem flag. The
 * thresholds, hysteresis, delay and flag come from FactoryOption. The four action options are
 * constructed directly for the owning function in the SingleValuedAction family. Every property
 * exposes the live option and raises a notification only when a different instance is assigned.
 * Reset resets the base item and then all nine options.
 */
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    public class FunctionItemSignalTemperatureSystem : FunctionItemSignal
    {
        #region Private Fields

        /// <summary>
        /// The thresholds and hysteresis are double ranges. The delay is an int range, so it holds
        /// whole numbers only.
        /// </summary>
        private OptionRangeValued<double> _overThreshold;
        private OptionRangeValued<double> _underThreshold;
        private OptionRangeValued<double> _hysteresis;
        private OptionRangeValued<int> _delay;
        /// <summary>
        /// Four action options, one for each combination of over/under with heat/cool, each holding
        /// a TemperatureActions value.
        /// </summary>
        private OptionSingleValued<TemperatureActions> _overHeatAction;
        private OptionSingleValued<TemperatureActions> _underHeatAction;
        private OptionSingleValued<TemperatureActions> _overCoolAction;
        private OptionSingleValued<TemperatureActions> _underCoolAction;
        private OptionSingleValued<bool> _showTSystem;

        #endregion Private Fields

        #region Public Constructors

        public FunctionItemSignalTemperatureSystem(Interfaces.IFunction fun, int ordinalCounter, string name) : base(fun, ordinalCounter, name)
        {

            // The as casts give null rather than an exception if the factory returns a different
            // option type.
            _overThreshold = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, fun) as OptionRangeValued<double>;
            _underThreshold = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, fun) as OptionRangeValued<double>;
            _hysteresis = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, fun) as OptionRangeValued<double>;
            _delay = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;

            // Action options are built with new rather than the factory, passing the function and
            // the SingleValuedAction family.
            _overHeatAction = new OptionSingleValued<TemperatureActions>(fun, OptionFamilies.SingleValuedAction);
            _overCoolAction = new OptionSingleValued<TemperatureActions>(fun, OptionFamilies.SingleValuedAction);
            _underHeatAction = new OptionSingleValued<TemperatureActions>(fun, OptionFamilies.SingleValuedAction);
            _underCoolAction = new OptionSingleValued<TemperatureActions>(fun, OptionFamilies.SingleValuedAction);
            // The display flag comes from the factory for the SingleValuedBool family, like the
            // flags in the other items.
            _showTSystem = FactoryOption.GetOption(OptionFamilies.SingleValuedBool, fun) as OptionSingleValued<bool>;
        }

        #endregion Public Constructors

        #region Public Properties

        public OptionRangeValued<double> OverThreshold
        {
            get
            {
                return _overThreshold;
            }
            set
            {
                if (_overThreshold != value)
                {
                    _overThreshold = value;
                    OnPropertyChanged(nameof(OverThreshold));
                }
            }
        }

        public OptionRangeValued<double> UnderThreshold
        {
            get
            {
                return _underThreshold;
            }
            set
            {
                if (_underThreshold != value)
                {
                    _underThreshold = value;
                    OnPropertyChanged(nameof(UnderThreshold));
                }
            }
        }

        /// <summary>
        /// The hysteresis is its own range option, and nothing in this class ties its value to
        /// either threshold.
        /// </summary>
        public OptionRangeValued<double> Hysteresis
        {
            get
            {
                return _hysteresis;
            }
            set
            {
                if (_hysteresis != value)
                {
                    _hysteresis = value;
                    OnPropertyChanged(nameof(Hysteresis));
                }
            }
        }
        /// <summary>
        /// An int range, unlike the three double ranges above, and obtained from the SingleRangeInt
        /// family.
        /// </summary>
        public OptionRangeValued<int> Delay
        {
            get
            {
                return _delay;
            }
            set
            {
                if (_delay != value)
                {
                    _delay = value;
                    OnPropertyChanged(nameof(Delay));
                }
            }
        }

        /// <summary>
        /// Replacing an action option swaps the whole object. The new one is what Reset later
        /// resets.
        /// </summary>
        public OptionSingleValued<TemperatureActions> OverHeatAction
        {
            get
            {
                return _overHeatAction;
            }
            set
            {
                if (_overHeatAction != value)
                {
                    _overHeatAction = value;
                    OnPropertyChanged(nameof(OverHeatAction));
                }
            }
        }

        public OptionSingleValued<TemperatureActions> UnderHeatAction
        {
            get
            {
                return _underHeatAction;
            }
            set
            {
                if (_underHeatAction != value)
                {
                    _underHeatAction = value;
                    OnPropertyChanged(nameof(UnderHeatAction));
                }
            }
        }

        public OptionSingleValued<TemperatureActions> OverCoolAction
        {
            get
            {
                return _overCoolAction;
            }
            set
            {
                if (_overCoolAction != value)
                {
                    _overCoolAction = value;
                    OnPropertyChanged(nameof(OverCoolAction));
                }
            }
        }

        public OptionSingleValued<TemperatureActions> UnderCoolAction
        {
            get
            {
                return _underCoolAction;
            }
            set
            {
                if (_underCoolAction != value)
                {
                    _underCoolAction = value;
                    OnPropertyChanged(nameof(UnderCoolAction));
                }
            }
        }

        /// <summary>
        /// Exposed and reset like the other eight options, though it holds a bool rather than a
        /// threshold or action.
        /// </summary>
        public OptionSingleValued<bool> ShowTSystem
        {
            get
            {
                return _showTSystem;
            }
            set
            {
                if (_showTSystem != value)
                {
                    _showTSystem = value;
                    OnPropertyChanged(nameof(ShowTSystem));
                }
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Resets the base first and then every option field. A null stored through a setter would
        /// make this throw NullReferenceException.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            _overThreshold.Reset();
            _underThreshold.Reset();
            _hysteresis.Reset();
            _delay.Reset();
            _overHeatAction.Reset();
            _overCoolAction.Reset();
            _underHeatAction.Reset();
            _underCoolAction.Reset();
            _showTSystem.Reset();
        }

        #endregion Public Methods
    }
}
