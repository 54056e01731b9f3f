/*
 * Holds the option values of a DALI dimmer function item that has two timed parts. The A/night
 * part and the B/day part each have an automation-signal check, a level, a colour and an option
 * value, and a shared delay time span sits beside them. The constructor gets all nine integer
 * range options from FactoryOption and creates two empty lookup dictionaries, for automation
 * choices and for option sets with their labels. Properties expose each option and notify only
 * when a different object is assigned. Reset clears the base state and the eight A and B options.
 */
using System;
using System.Collections.Generic;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// the function states definition and behaviour depending on the Action selected by the user
    /// </summary>
    [Serializable]
    public class FunctionItemValuedTimeSpanForDimmerDali : FunctionItemValued
    {
        /// <summary>
        /// The four A fields and the four B fields mirror each other one for one. A change to one
        /// group usually needs the same change in the other, including in the constructor and
        /// Reset.
        /// </summary>
        private OptionRangeValued<int>  _enableAutomationSignalCheckEsANight;
        private OptionRangeValued<int>  _levelSetANight;
        private OptionRangeValued<int>  _colorSetANight;
        private OptionRangeValued<int>  _optionANight;
        private OptionRangeValued<int>  _enableAutomationSignalCheckEsBDay;
        private OptionRangeValued<int>  _levelSetBDay;
        private OptionRangeValued<int>  _colorSetBDay;
        private OptionRangeValued<int>  _optionBDay;
        /// <summary>
        /// Delay shared by both parts. It is created with the others but is not among the options
        /// cleared in Reset.
        /// </summary>
        private OptionRangeValued<int>  _delayTimeSpan;

        /// <summary>
        /// Both dictionaries start empty and have plain auto-property setters. Replacing a whole
        /// dictionary raises no change notification, unlike the option properties.
        /// </summary>
        public Dictionary<SmartLightEnableAutomationSet, string>   AvailableAutomations { get; set; }
        public Dictionary<SmartLightOptionSet, string>  AvailableOptionsSet { get; set; }
        public OptionRangeValued<int> DelayTimeSpan
        {
            get { return _delayTimeSpan; }
            set
            {
                // Comparison is on the option object. Changing its current value does not reach
                // this notification.
                if (_delayTimeSpan == value) return;
                _delayTimeSpan = value;
                OnPropertyChanged("DelayTimeSpan");
            }
        }

        /// <summary>
        /// Property names passed to OnPropertyChanged must match these property names exactly for
        /// bindings to refresh.
        /// </summary>
        public OptionRangeValued<int>  EnableAutomationSignalCheckEsANight
        {
            get { return _enableAutomationSignalCheckEsANight; }
            set
            {
                if (_enableAutomationSignalCheckEsANight == value) return;
                _enableAutomationSignalCheckEsANight = value;
                OnPropertyChanged("EnableAutomationSignalCheckEsANight");
            }
        }
        public OptionRangeValued<int>  LevelSetANight
        {
            get { return _levelSetANight; }
            set
            {
                if (_levelSetANight == value) return;
                _levelSetANight = value;
                OnPropertyChanged("LevelSetANight");
            }
        }
        public OptionRangeValued<int>  ColorSetANight
        {
            get { return _colorSetANight; }
            set
            {
                if (_colorSetANight == value) return;
                _colorSetANight = value;
                OnPropertyChanged("ColorSetANight");
            }
        }
        public OptionRangeValued<int>  OptionANight
        {
            get { return _optionANight; }
            set
            {
                if (_optionANight == value) return;
                _optionANight = value;
                OnPropertyChanged("OptionANight");
            }
        }
        public OptionRangeValued<int>  EnableAutomationSignalCheckEsBDay
        {
            get { return _enableAutomationSignalCheckEsBDay; }
            set
            {
                if (_enableAutomationSignalCheckEsBDay == value) return;
                _enableAutomationSignalCheckEsBDay = value;
                OnPropertyChanged("EnableAutomationSignalCheckEsBDay");
            }
        }
        public OptionRangeValued<int>  LevelSetBDay
        {
            get { return _levelSetBDay; }
            set
            {
                if (_levelSetBDay == value) return;
                _levelSetBDay = value;
                OnPropertyChanged("LevelSetBDay");
            }
        }
        public OptionRangeValued<int>  ColorSetBDay
        {
            get { return _colorSetBDay; }
            set
            {
                if (_colorSetBDay == value) return;
                _colorSetBDay = value;
                OnPropertyChanged("ColorSetBDay");
            }
        }

        public OptionRangeValued<int>  OptionBDay
        {
            get { return _optionBDay; }
            set
            {
                if (_optionBDay == value) return;
                _optionBDay = value;
                OnPropertyChanged("OptionBDay");
            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="fun"></param>
        /// <param name="ordinalCounter"></param>
        /// <param name="name"></param>
        public FunctionItemValuedTimeSpanForDimmerDali(Interfaces.IFunction fun, int ordinalCounter, string name) :
            base(fun, ordinalCounter, name)
        {
            // Every option here, the delay included, comes from the SingleRangeInt family as its
            // own factory instance. A non-matching factory result becomes null through the as
            // cast.
            _delayTimeSpan = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;

            _enableAutomationSignalCheckEsANight = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _levelSetANight = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _colorSetANight = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _optionANight = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;

            _enableAutomationSignalCheckEsBDay = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _levelSetBDay = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _colorSetBDay = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _optionBDay = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;

            // No code in this class fills these dictionaries, so they stay empty until a caller
            // adds entries or assigns new ones.
            AvailableAutomations = new Dictionary<SmartLightEnableAutomationSet, string>(); 
            AvailableOptionsSet = new Dictionary<SmartLightOptionSet, string>(); 
        }

        /// <summary>
        /// Base first, then the A group and the B group in the same order as the fields. Each of
        /// these eight fields must be non-null.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            _enableAutomationSignalCheckEsANight.Reset();
            _levelSetANight.Reset();
            _colorSetANight.Reset();
            _optionANight.Reset();

            _enableAutomationSignalCheckEsBDay.Reset();
            _levelSetBDay.Reset();
            _colorSetBDay.Reset();
            _optionBDay.Reset();

        }

        /// <summary>
        /// Empty override: no error checking on level, colour or option values.
        /// </summary>
        public override void UpdateErrors()
        {
        }

        /// <summary>
        /// Empty override: nothing is copied from another FunctionItem.
        /// </summary>
        protected override void OnUpdateFrom(FunctionItem fi)
        {
        }
    }
}
