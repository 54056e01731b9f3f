/*
 * Adds rain sensor settings to a signal function item: one boolean option and four integer range
 * options, all obtained from FactoryOption for the owning function. Properties return the live
 * option objects and notify only when a different instance is assigned. Reset resets the base item
 * and then the four range options.
 */
using System;


using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    [Serializable]
    public class FunctionItemSignalRainSensor : FunctionItemSignal
    {
        #region Private Fields

        /// <summary>
        /// The flag comes from the SingleValuedBool family, and the four ranges below come from
        /// SingleRangeInt.
        /// </summary>
        private OptionSingleValued<bool> _overwriteOtherAutomations;
        private OptionRangeValued<int> _startRainingPosition;
        private OptionRangeValued<int> _stopRainingPosition;
        private OptionRangeValued<int> _delayOn;
        private OptionRangeValued<int> _delayOff;

        #endregion Private Fields

        #region Public Constructors

        public FunctionItemSignalRainSensor(Interfaces.IFunction fun, int ordinalCounter, string name) : base(fun, ordinalCounter, name)
        {

            // Each result is cast with as, so a field is null if the factory hands back an option
            // of another type.
            _overwriteOtherAutomations = FactoryOption.GetOption(OptionFamilies.SingleValuedBool, fun) as OptionSingleValued<bool>;
            _startRainingPosition = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _stopRainingPosition = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _delayOn = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _delayOff = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// Assigning an option equal to the current one by != raises nothing. A different instance
        /// replaces the factory-built one and notifies under OverwriteOtherAutomations.
        /// </summary>
        public OptionSingleValued<bool> OverwriteOtherAutomations
        {
            get
            {
                return _overwriteOtherAutomations;
            }
            set
            {
                if (_overwriteOtherAutomations != value)
                {
                    _overwriteOtherAutomations = value;
                    OnPropertyChanged(nameof(OverwriteOtherAutomations));
                }
            }
        }

        /// <summary>
        /// StartRainingPosition and StopRainingPosition are separate range objects, and the code
        /// sets no relation between their values.
        /// </summary>
        public OptionRangeValued<int> StartRainingPosition
        {
            get
            {
                return _startRainingPosition;
            }
            set
            {
                if (_startRainingPosition != value)
                {
                    _startRainingPosition = value;
                    OnPropertyChanged(nameof(StartRainingPosition));
                }
            }
        }

        public OptionRangeValued<int> StopRainingPosition
        {
            get
            {
                return _stopRainingPosition;
            }
            set
            {
                if (_stopRainingPosition != value)
                {
                    _stopRainingPosition = value;
                    OnPropertyChanged(nameof(StopRainingPosition));
                }
            }
        }

        /// <summary>
        /// DelayOn and DelayOff are independent int ranges, so changing one leaves the other as it
        /// was.
        /// </summary>
        public OptionRangeValued<int> DelayOn
        {
            get
            {
                return _delayOn;
            }
            set
            {
                if (_delayOn != value)
                {
                    _delayOn = value;
                    OnPropertyChanged(nameof(DelayOn));
                }
            }
        }

        public OptionRangeValued<int> DelayOff
        {
            get
            {
                return _delayOff;
            }
            set
            {
                if (_delayOff != value)
                {
                    _delayOff = value;
                    OnPropertyChanged(nameof(DelayOff));
                }
            }
        }
        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Resets the base first, then the delays and the two positions. They are read through the
        /// fields, so swapped-in instances are the ones reset.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            _delayOn.Reset();
            _delayOff.Reset();
            _stopRainingPosition.Reset();
            _startRainingPosition.Reset();
        }

        #endregion Public Methods
    }
}
