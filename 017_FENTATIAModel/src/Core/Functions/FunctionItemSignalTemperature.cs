/*
 * Models a temperature signal as a set of option objects: high and low thresholds with an action
 * for each, a delay, a hysteresis, an antifreeze value and an always-active flag. The constructor
 * builds them, mostly from the owning function and an OptionFamilies value. Each option is exposed
 * through a property whose setter swaps in a whole new option object. The setter raises a change
 * notification only when != reports the new object as different. Reset first clears the inherited
 * signal state, then calls Reset on the existing option objects, so anything bound to them keeps
 * the same instances.
 */
using System.ServiceModel;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Utilities;
using System.Security.Policy;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// Represents a Temperature sensor.
    /// </summary>
    public class FunctionItemSignalTemperature : FunctionItemSignal
    {
        #region Variables

        /// <summary>
        /// Bool option of the SingleValuedBool family; like the others it is replaced only as a
        /// whole object through its property.
        /// </summary>
        private OptionSingleValued<bool> _sysFunAlwaysActive;
        private OptionRangeValued<double> _highTemperatureThreshold;
        private OptionRangeValued<double> _lowTemperatureThreshold;
        private OptionRangeValued<double> _antifreeze;
        private OptionRangeValued<int> _delay;
        /// <summary>
        /// The two actions are integer range options (SingleRangeInt), not enums, so any int the
        /// option accepts can be stored.
        /// </summary>
        private OptionRangeValued<int> _lowTemperatureAction;
        private OptionRangeValued<int> _highTemperatureAction;
        /// <summary>
        /// Hysteresis is a double range option, held apart from both thresholds; nothing in this
        /// class combines it with them.
        /// </summary>
        private OptionRangeValued<double> _hysteresis;

        #endregion

        #region Constructors

        /// <summary>
        /// The base signal constructor runs first. Each option then receives the same function; the
        /// family chooses int, double or bool handling.
        /// </summary>
        public FunctionItemSignalTemperature(Interfaces.IFunction fun, int ordinalCounter, string name) : base(fun, ordinalCounter, name)
        {
            this._delay = new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeInt);
            this._highTemperatureThreshold = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            this._highTemperatureAction = new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeInt );
            this._lowTemperatureThreshold = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            this._lowTemperatureAction = new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeInt);
            // Unlike the other options, this one is built with the parameterless constructor, so
            // it is given neither the function nor a family.
            this._antifreeze = new OptionRangeValued<double>();
            this._hysteresis = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            this._sysFunAlwaysActive = new OptionSingleValued<bool>( fun, OptionFamilies.SingleValuedBool);
        }

        #endregion

        /// <summary>
        /// Resets the base state first, then the options one by one through their own Reset. The
        /// fields are not reassigned, so references held elsewhere stay valid.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            this._delay.Reset();
            this._highTemperatureThreshold.Reset();
            this._highTemperatureAction.Reset();
            this._lowTemperatureThreshold.Reset();
            this._lowTemperatureAction.Reset();
            this._sysFunAlwaysActive.Reset();
            this._hysteresis.Reset();
        }

        #region Properties

        public OptionSingleValued<bool> SysFunAlwaysActive
        {
            get { return _sysFunAlwaysActive; }
            set
            {
                // != here is the operator of the option type: a reference comparison unless that
                // type defines its own. Whoever held the old object keeps it; only listeners on
                // this item's PropertyChanged learn of the swap.
                if (_sysFunAlwaysActive != value)
                {
                    _sysFunAlwaysActive = value;
                    OnPropertyChanged(PropNameHelper.GetPropertyName(() => SysFunAlwaysActive));
                }
            }
        }

        public OptionRangeValued<double> HighTemperatureThreshold
        {
            get { return _highTemperatureThreshold; }
            set
            {
                if (_highTemperatureThreshold != value)
                {
                    _highTemperatureThreshold = value;
                    OnPropertyChanged(PropNameHelper.GetPropertyName(() => HighTemperatureThreshold));
                }
            }
        }

        public OptionRangeValued<double> LowTemperatureThreshold
        {
            get { return _lowTemperatureThreshold; }
            set
            {
                if (_lowTemperatureThreshold != value)
                {
                    _lowTemperatureThreshold = value;
                    OnPropertyChanged(PropNameHelper.GetPropertyName(() => LowTemperatureThreshold));
                }
            }
        }

        public OptionRangeValued<double> Antifreeze
        {
            get { return _antifreeze; }
            set
            {
                if (_antifreeze != value)
                {
                    _antifreeze = value;
                    OnPropertyChanged(PropNameHelper.GetPropertyName(() => Antifreeze));
                }
            }
        }

        /// <summary>
        /// Delay holds an int range option, so it takes whole numbers only; no unit is fixed in
        /// this class.
        /// </summary>
        public OptionRangeValued<int> Delay
        {
            get { return _delay; }
            set
            {
                if (_delay != value)
                {
                    _delay = value;
                    OnPropertyChanged(PropNameHelper.GetPropertyName(() => Delay));
                }
            }
        }

        public OptionRangeValued<int> LowTemperatureAction
        {
            get { return _lowTemperatureAction; }
            set
            {
                if (_lowTemperatureAction != value)
                {
                    _lowTemperatureAction = value;
                    OnPropertyChanged(PropNameHelper.GetPropertyName(() => LowTemperatureAction));
                }
            }
        }

        public OptionRangeValued<int> HighTemperatureAction
        {
            get { return _highTemperatureAction; }
            set
            {
                if (_highTemperatureAction != value)
                {
                    _highTemperatureAction = value;
                    OnPropertyChanged(PropNameHelper.GetPropertyName(() => HighTemperatureAction));
                }
            }
        }

        public OptionRangeValued<double> Hysteresis
        {
            get { return _hysteresis; }
            set
            {
                // Same swap-and-notify pattern as the other option properties; assigning the
                // object already held raises nothing.
                if (_hysteresis != value)
                {
                    _hysteresis = value;
                    OnPropertyChanged(PropNameHelper.GetPropertyName(() => Hysteresis));
                }
            }
        }

        #endregion
    }
}
