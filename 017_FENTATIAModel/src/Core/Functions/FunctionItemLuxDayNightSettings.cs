/*
 * Holds 28 integer range options named for day and night on and off times, delays, hysteresis and,
 * for each of the four transitions DayOn, DayOff, NightOn and NightOff, an automation-check
 * enable, a level, a color and an option value. The constructor obtains every option from
 * FactoryOption for the owning function and creates two empty dictionaries. Reset clears the base
 * state and then each option in turn. Each option is exposed through a property whose setter
 * replaces the option object and raises a change notification named after the property. Error
 * checking and copying from another item are empty overrides, so nothing here validates or
 * transfers these values.
 */
using System.Collections.Generic;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// Derives from FunctionItemValued and overrides its Reset, UpdateErrors and OnUpdateFrom; the
    /// option objects and the two dictionaries are the only state this class adds.
    /// </summary>
    [System.Serializable]
    public class FunctionItemLuxDayNightSettings : FunctionItemValued
    {
        /// <summary>
        /// Options for the on and off switching times, one pair for day and one for night; each
        /// field holds an OptionRangeValued&lt;int&gt; whose value and range live inside the option
        /// object rather than in this class.
        /// </summary>
        private OptionRangeValued<int> _dayTimeOn;
        private OptionRangeValued<int> _dayTimeOff;
        private OptionRangeValued<int> _nightTimeOn;
        private OptionRangeValued<int> _nightTimeOff;
        /// <summary>
        /// Delay options, one for each of the four transitions, in the order DayOn, DayOff,
        /// NightOn, NightOff.
        /// </summary>
        private OptionRangeValued<int> _dayOnDelay;
        private OptionRangeValued<int> _dayOffDelay;
        private OptionRangeValued<int> _nightOnDelay;
        private OptionRangeValued<int> _nightOffDelay;
        /// <summary>
        /// Per-transition block of four options, repeated below for DayOff, NightOn and NightOff in
        /// the same order: automation signal check enable, level set, color set and option value.
        /// </summary>
        private OptionRangeValued<int> _enableAutomationSignalCheckEsDayOn;
        private OptionRangeValued<int> _levelSetDayOn;
        private OptionRangeValued<int> _colorSetDayOn;
        private OptionRangeValued<int> _optionDayOn;
        private OptionRangeValued<int> _enableAutomationSignalCheckEsDayOff;
        private OptionRangeValued<int> _levelSetDayOff;
        private OptionRangeValued<int> _colorSetDayOff;
        private OptionRangeValued<int> _optionDayOff;
        private OptionRangeValued<int> _enableAutomationSignalCheckEsNightOn;
        private OptionRangeValued<int> _levelSetNightOn;
        private OptionRangeValued<int> _colorSetNightOn;
        private OptionRangeValued<int> _optionNightOn;
        private OptionRangeValued<int> _enableAutomationSignalCheckEsNightOff;
        private OptionRangeValued<int> _levelSetNightOff;
        private OptionRangeValued<int> _colorSetNightOff;
        private OptionRangeValued<int> _optionNightOff;
        /// <summary>
        /// Hysteresis options, one per transition, in the same DayOn, DayOff, NightOn, NightOff
        /// order as the delays.
        /// </summary>
        private OptionRangeValued<int> _dayOnHysteresis;
        private OptionRangeValued<int> _dayOffHysteresis;
        private OptionRangeValued<int> _nightOnHysteresis;
        private OptionRangeValued<int> _nightOffHysteresis;

        /// <summary>
        /// Runs the base constructor with the same arguments, then requests each of the 28 options
        /// from FactoryOption in the SingleRangeInt family for the owning function fun; no limits
        /// or starting values are set here.
        /// </summary>
        public FunctionItemLuxDayNightSettings(Interfaces.IFunction fun, int ordinalCounter, string name)
            : base(fun, ordinalCounter, name)
        {

            // The as cast gives null when the factory returns something other than
            // OptionRangeValued<int>; a field left null that way makes Reset throw a
            // NullReferenceException.
            _dayTimeOn = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _dayTimeOff = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _nightTimeOn = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _nightTimeOff = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _dayOnDelay = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _dayOffDelay = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _nightOnDelay = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _nightOffDelay = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _enableAutomationSignalCheckEsDayOn = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _levelSetDayOn = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _colorSetDayOn = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _optionDayOn = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _enableAutomationSignalCheckEsDayOff = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _levelSetDayOff = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _colorSetDayOff = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _optionDayOff = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _enableAutomationSignalCheckEsNightOn = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _levelSetNightOn = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _colorSetNightOn = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _optionNightOn = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _enableAutomationSignalCheckEsNightOff = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _levelSetNightOff = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _colorSetNightOff = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _optionNightOff = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _dayOnHysteresis = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _dayOffHysteresis = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _nightOnHysteresis = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _nightOffHysteresis = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;

            // Both dictionaries start empty, and nothing in this class adds entries; Reset leaves
            // them untouched, so their contents survive a reset.
            AvailableAutomations = new Dictionary<SmartLightEnableAutomationSet, string>();
            AvailableOptionsSet = new Dictionary<SmartLightOptionSet, string>();
        }

        /// <summary>
        /// Restores the base state first, then calls Reset on each of the 28 options in field
        /// order; a null option stops the sequence with an exception, leaving the options after it
        /// unreset.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            _dayTimeOn.Reset();
            _dayTimeOff.Reset();
            _nightTimeOn.Reset();
            _nightTimeOff.Reset();
            _dayOnDelay.Reset();
            _dayOffDelay.Reset();
            _nightOnDelay.Reset();
            _nightOffDelay.Reset();
            _enableAutomationSignalCheckEsDayOn.Reset();
            _levelSetDayOn.Reset();
            _colorSetDayOn.Reset();
            _optionDayOn.Reset();
            _enableAutomationSignalCheckEsDayOff.Reset();
            _levelSetDayOff.Reset();
            _colorSetDayOff.Reset();
            _optionDayOff.Reset();
            _enableAutomationSignalCheckEsNightOn.Reset();
            _levelSetNightOn.Reset();
            _colorSetNightOn.Reset();
            _optionNightOn.Reset();
            _enableAutomationSignalCheckEsNightOff.Reset();
            _levelSetNightOff.Reset();
            _colorSetNightOff.Reset();
            _optionNightOff.Reset();
            _dayOnHysteresis.Reset();
            _dayOffHysteresis.Reset();
            _nightOnHysteresis.Reset();
            _nightOffHysteresis.Reset();
        }

        /// <summary>
        /// Reports no errors: none of the range options is checked here, alone or against the
        /// others, so any combination of values is accepted by this item.
        /// </summary>
        public override void UpdateErrors() { }

        /// <summary>
        /// Empty, so updating this item from another FunctionItem copies none of the 28 options or
        /// the dictionaries through this hook.
        /// </summary>
        protected override void OnUpdateFrom(FunctionItem fi) { }

        /// <summary>
        /// Keyed by SmartLightEnableAutomationSet with a string per entry; the setter can replace
        /// the whole dictionary without any change notification, unlike the option properties
        /// below.
        /// </summary>
        public Dictionary<SmartLightEnableAutomationSet, string> AvailableAutomations { get; set; }

        /// <summary>
        /// Same shape as AvailableAutomations but keyed by SmartLightOptionSet; it can also be
        /// replaced without notification and is also kept across Reset.
        /// </summary>
        public Dictionary<SmartLightOptionSet, string> AvailableOptionsSet { get; set; }

        /// <summary>
        /// Every option property below follows this pattern: the getter hands out the live option
        /// object, so edits to its value go straight into this item, and the setter swaps in a
        /// different option object.
        /// </summary>
        public OptionRangeValued<int> DayTimeOn
        {
            get { return _dayTimeOn; }
            set
            {
                // Assigning the instance already held raises nothing; only a different object,
                // null included, is stored and announced. A stored null later makes Reset throw.
                if (_dayTimeOn != value)
                {
                    _dayTimeOn = value;
                    // This literal must be kept in step with the property name; a rename that
                    // misses it sends the notification under the old name.
                    OnPropertyChanged("DayTimeOn");
                }
            }
        }

        public OptionRangeValued<int> DayTimeOff
        {
            get { return _dayTimeOff; }
            set
            {
                if (_dayTimeOff != value)
                {
                    _dayTimeOff = value;
                    OnPropertyChanged("DayTimeOff");
                }
            }
        }

        public OptionRangeValued<int> NightTimeOn
        {
            get { return _nightTimeOn; }
            set
            {
                if (_nightTimeOn != value)
                {
                    _nightTimeOn = value;
                    OnPropertyChanged("NightTimeOn");
                }
            }
        }

        public OptionRangeValued<int> NightTimeOff
        {
            get { return _nightTimeOff; }
            set
            {
                if (_nightTimeOff != value)
                {
                    _nightTimeOff = value;
                    OnPropertyChanged("NightTimeOff");
                }
            }
        }

        /// <summary>
        /// The four delay properties use the same replace-and-notify setter; their units and limits
        /// are not defined anywhere in this class.
        /// </summary>
        public OptionRangeValued<int> DayOnDelay
        {
            get { return _dayOnDelay; }
            set
            {
                if (_dayOnDelay != value)
                {
                    _dayOnDelay = value;
                    OnPropertyChanged("DayOnDelay");
                }
            }
        }

        public OptionRangeValued<int> DayOffDelay
        {
            get { return _dayOffDelay; }
            set
            {
                if (_dayOffDelay != value)
                {
                    _dayOffDelay = value;
                    OnPropertyChanged("DayOffDelay");
                }
            }
        }

        public OptionRangeValued<int> NightOnDelay
        {
            get { return _nightOnDelay; }
            set
            {
                if (_nightOnDelay != value)
                {
                    _nightOnDelay = value;
                    OnPropertyChanged("NightOnDelay");
                }
            }
        }

        public OptionRangeValued<int> NightOffDelay
        {
            get { return _nightOffDelay; }
            set
            {
                if (_nightOffDelay != value)
                {
                    _nightOffDelay = value;
                    OnPropertyChanged("NightOffDelay");
                }
            }
        }


        /// <summary>
        /// From here the properties are grouped by setting kind, On before Off, while the fields
        /// and Reset group them by transition; each property still maps to the field of the same
        /// name.
        /// </summary>
        public OptionRangeValued<int> EnableAutomationSignalCheckEsDayOn
        {
            get { return _enableAutomationSignalCheckEsDayOn; }
            set
            {
                if (_enableAutomationSignalCheckEsDayOn != value)
                {
                    _enableAutomationSignalCheckEsDayOn = value;
                    OnPropertyChanged("EnableAutomationSignalCheckEsDayOn");
                }
            }
        }

        public OptionRangeValued<int> EnableAutomationSignalCheckEsDayOff
        {
            get { return _enableAutomationSignalCheckEsDayOff; }
            set
            {
                if (_enableAutomationSignalCheckEsDayOff != value)
                {
                    _enableAutomationSignalCheckEsDayOff = value;
                    OnPropertyChanged("EnableAutomationSignalCheckEsDayOff");
                }
            }
        }

        /// <summary>
        /// Level set options for the DayOn and DayOff transitions; the value range comes from the
        /// option object itself, so this class imposes no bounds.
        /// </summary>
        public OptionRangeValued<int> LevelSetDayOn
        {
            get { return _levelSetDayOn; }
            set
            {
                if (_levelSetDayOn != value)
                {
                    _levelSetDayOn = value;
                    OnPropertyChanged("LevelSetDayOn");
                }
            }
        }

        public OptionRangeValued<int> LevelSetDayOff
        {
            get { return _levelSetDayOff; }
            set
            {
                if (_levelSetDayOff != value)
                {
                    _levelSetDayOff = value;
                    OnPropertyChanged("LevelSetDayOff");
                }
            }
        }

        /// <summary>
        /// Color set options for the two day transitions; nothing here ties a color to the matching
        /// level, so each option is set on its own.
        /// </summary>
        public OptionRangeValued<int> ColorSetDayOn
        {
            get { return _colorSetDayOn; }
            set
            {
                if (_colorSetDayOn != value)
                {
                    _colorSetDayOn = value;
                    OnPropertyChanged("ColorSetDayOn");
                }
            }
        }

        public OptionRangeValued<int> ColorSetDayOff
        {
            get { return _colorSetDayOff; }
            set
            {
                if (_colorSetDayOff != value)
                {
                    _colorSetDayOff = value;
                    OnPropertyChanged("ColorSetDayOff");
                }
            }
        }

        /// <summary>
        /// Option values for the two day transitions; AvailableOptionsSet is a separate dictionary
        /// and is not consulted by these setters.
        /// </summary>
        public OptionRangeValued<int> OptionDayOn
        {
            get { return _optionDayOn; }
            set
            {
                if (_optionDayOn != value)
                {
                    _optionDayOn = value;
                    OnPropertyChanged("OptionDayOn");
                }
            }
        }

        public OptionRangeValued<int> OptionDayOff
        {
            get { return _optionDayOff; }
            set
            {
                if (_optionDayOff != value)
                {
                    _optionDayOff = value;
                    OnPropertyChanged("OptionDayOff");
                }
            }
        }


        /// <summary>
        /// Night counterparts of the day settings above, in the same enable, level, color and
        /// option order, with identical setter behaviour.
        /// </summary>
        public OptionRangeValued<int> EnableAutomationSignalCheckEsNightOn
        {
            get { return _enableAutomationSignalCheckEsNightOn; }
            set
            {
                if (_enableAutomationSignalCheckEsNightOn != value)
                {
                    _enableAutomationSignalCheckEsNightOn = value;
                    OnPropertyChanged("EnableAutomationSignalCheckEsNightOn");
                }
            }
        }

        public OptionRangeValued<int> EnableAutomationSignalCheckEsNightOff
        {
            get { return _enableAutomationSignalCheckEsNightOff; }
            set
            {
                if (_enableAutomationSignalCheckEsNightOff != value)
                {
                    _enableAutomationSignalCheckEsNightOff = value;
                    OnPropertyChanged("EnableAutomationSignalCheckEsNightOff");
                }
            }
        }

        public OptionRangeValued<int> LevelSetNightOn
        {
            get { return _levelSetNightOn; }
            set
            {
                if (_levelSetNightOn != value)
                {
                    _levelSetNightOn = value;
                    OnPropertyChanged("LevelSetNightOn");
                }
            }
        }

        public OptionRangeValued<int> LevelSetNightOff
        {
            get { return _levelSetNightOff; }
            set
            {
                if (_levelSetNightOff != value)
                {
                    _levelSetNightOff = value;
                    OnPropertyChanged("LevelSetNightOff");
                }
            }
        }

        public OptionRangeValued<int> ColorSetNightOn
        {
            get { return _colorSetNightOn; }
            set
            {
                if (_colorSetNightOn != value)
                {
                    _colorSetNightOn = value;
                    OnPropertyChanged("ColorSetNightOn");
                }
            }
        }

        public OptionRangeValued<int> ColorSetNightOff
        {
            get { return _colorSetNightOff; }
            set
            {
                if (_colorSetNightOff != value)
                {
                    _colorSetNightOff = value;
                    OnPropertyChanged("ColorSetNightOff");
                }
            }
        }

        public OptionRangeValued<int> OptionNightOn
        {
            get { return _optionNightOn; }
            set
            {
                if (_optionNightOn != value)
                {
                    _optionNightOn = value;
                    OnPropertyChanged("OptionNightOn");
                }
            }
        }

        public OptionRangeValued<int> OptionNightOff
        {
            get { return _optionNightOff; }
            set
            {
                if (_optionNightOff != value)
                {
                    _optionNightOff = value;
                    OnPropertyChanged("OptionNightOff");
                }
            }
        }

        /// <summary>
        /// Hysteresis options for the four transitions; as with the delays, nothing checks them
        /// against the time options, since UpdateErrors is empty.
        /// </summary>
        public OptionRangeValued<int> DayOnHysteresis
        {
            get { return _dayOnHysteresis; }
            set
            {
                if (_dayOnHysteresis != value)
                {
                    _dayOnHysteresis = value;
                    OnPropertyChanged("DayOnHysteresis");
                }
            }
        }

        public OptionRangeValued<int> DayOffHysteresis
        {
            get { return _dayOffHysteresis; }
            set
            {
                if (_dayOffHysteresis != value)
                {
                    _dayOffHysteresis = value;
                    OnPropertyChanged("DayOffHysteresis");
                }
            }
        }

        public OptionRangeValued<int> NightOnHysteresis
        {
            get { return _nightOnHysteresis; }
            set
            {
                if (_nightOnHysteresis != value)
                {
                    _nightOnHysteresis = value;
                    OnPropertyChanged("NightOnHysteresis");
                }
            }
        }

        /// <summary>
        /// Last of the 28 properties. A new option added to this class needs a field, a constructor
        /// line, a Reset line and a property like this one; otherwise Reset skips it or it stays
        /// null.
        /// </summary>
        public OptionRangeValued<int> NightOffHysteresis
        {
            get { return _nightOffHysteresis; }
            set
            {
                if (_nightOffHysteresis != value)
                {
                    _nightOffHysteresis = value;
                    OnPropertyChanged("NightOffHysteresis");
                }
            }
        }
    }
}
