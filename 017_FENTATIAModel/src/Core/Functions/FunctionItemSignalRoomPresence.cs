/*
 * Holds the options of a room-presence signal item: four integer range options for the on case,
 * four matching ones for the off case, and two lookup dictionaries keyed by automation-set and
 * option-set values. The constructor fills all eight options from the option factory and creates
 * both dictionaries empty. Callers fill or replace the dictionaries through their properties.
 * Reset restores the base signal and the eight options but leaves the dictionaries as they are.
 */
using System;
using System.Collections.Generic;

using FENTATIA.Model.Common;
using FENTATIA.Model.Exceptions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;

using FENTATIA.ObjectModel;
using FENTATIA.Localization;
using NLog;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.DataAccess;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// Marks the type for runtime serialization, so its fields, both dictionaries included, form
    /// part of the serialized state.
    /// </summary>
    [Serializable]
    public class FunctionItemSignalRoomPresence : FunctionItemSignal
    {
        /// <summary>
        /// Map each SmartLightEnableAutomationSet or SmartLightOptionSet value to a string. Nothing
        /// in this type adds entries, so they stay empty until a caller fills them.
        /// </summary>
        private Dictionary<SmartLightEnableAutomationSet, string> _availableAutomations;
        private Dictionary<SmartLightOptionSet, string> _availableOptionsSet;

        /// <summary>
        /// The on and off sets mirror each other: automation check, level, color and option, with
        /// one field each per case.
        /// </summary>
        private OptionRangeValued<int> _enableAutomationSignalCheckEsOn;
        private OptionRangeValued<int> _levelSetOn;
        private OptionRangeValued<int> _colorSetOn;
        private OptionRangeValued<int> _optionOn;
        private OptionRangeValued<int> _enableAutomationSignalCheckEsOff;
        private OptionRangeValued<int> _levelSetOff;
        private OptionRangeValued<int> _colorSetOff;
        private OptionRangeValued<int> _optionOff;

        /// <summary>
        /// The base constructor runs first. The on set and then the off set are each built in the
        /// same field order, and every option gets its own SingleRangeInt factory call.
        /// </summary>
        public FunctionItemSignalRoomPresence(Interfaces.IFunction fun, int ordinalCounter, string name) : base(fun, ordinalCounter, name)
        {
            // The as cast yields null rather than throwing if the factory returns another type, so
            // the family must stay SingleRangeInt for these fields.
            _enableAutomationSignalCheckEsOn = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _levelSetOn = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _colorSetOn = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _optionOn = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _enableAutomationSignalCheckEsOff = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _levelSetOff = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _colorSetOff = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _optionOff = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;

            // configure dictionaries
            _availableAutomations = new Dictionary<SmartLightEnableAutomationSet, string>();
            // Both dictionaries start empty rather than null, so the getters never return null
            // until a caller assigns null through a setter.
            _availableOptionsSet = new Dictionary<SmartLightOptionSet, string>();
        }

        /// <summary>
        /// Only the base state and the eight options are restored. Dictionary entries survive a
        /// reset because neither dictionary is touched here.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            _enableAutomationSignalCheckEsOn.Reset();
            _levelSetOn.Reset();
            _colorSetOn.Reset();
            _optionOn.Reset();
            _enableAutomationSignalCheckEsOff.Reset();
            _levelSetOff.Reset();
            _colorSetOff.Reset();
            _optionOff.Reset();
        }

        #region Properties

        /// <summary>
        /// The setter swaps the whole dictionary without calling OnPropertyChanged, unlike the
        /// option properties, so listeners are not told of the change. It also accepts null.
        /// </summary>
        public Dictionary<SmartLightEnableAutomationSet, string> AvailableAutomations
        {
            get { return _availableAutomations; }
            set { _availableAutomations = value; }
        }

        public Dictionary<SmartLightOptionSet, string> AvailableOptionsSet
        {
            get { return _availableOptionsSet; }
            set { _availableOptionsSet = value; }
        }

        /// <summary>
        /// The option properties store a new object and notify only when it compares unequal to the
        /// current one, so re-assigning the same object raises no event.
        /// </summary>
        public OptionRangeValued<int> EnableAutomationSignalCheckEsOn
        {
            get { return _enableAutomationSignalCheckEsOn; }
            set
            {
                if (_enableAutomationSignalCheckEsOn != value)
                {
                    _enableAutomationSignalCheckEsOn = value;
                    OnPropertyChanged("EnableAutomationSignalCheckEsOn");
                }
            }
        }

        public OptionRangeValued<int> EnableAutomationSignalCheckEsOff
        {
            get { return _enableAutomationSignalCheckEsOff; }
            set
            {
                if (_enableAutomationSignalCheckEsOff != value)
                {
                    _enableAutomationSignalCheckEsOff = value;
                    OnPropertyChanged("EnableAutomationSignalCheckEsOff");
                }
            }
        }

        public OptionRangeValued<int> LevelSetOn
        {
            get { return _levelSetOn; }
            set
            {
                if (_levelSetOn != value)
                {
                    _levelSetOn = value;
                    OnPropertyChanged("LevelSetOn");
                }
            }
        }

        public OptionRangeValued<int> LevelSetOff
        {
            get { return _levelSetOff; }
            set
            {
                if (_levelSetOff != value)
                {
                    _levelSetOff = value;
                    OnPropertyChanged("LevelSetOff");
                }
            }
        }

        public OptionRangeValued<int> ColorSetOn
        {
            get { return _colorSetOn; }
            set
            {
                if (_colorSetOn != value)
                {
                    _colorSetOn = value;
                    OnPropertyChanged("ColorSetOn");
                }
            }
        }

        public OptionRangeValued<int> ColorSetOff
        {
            get { return _colorSetOff; }
            set
            {
                if (_colorSetOff != value)
                {
                    _colorSetOff = value;
                    OnPropertyChanged("ColorSetOff");
                }
            }
        }

        public OptionRangeValued<int> OptionOn
        {
            get { return _optionOn; }
            set
            {
                if (_optionOn != value)
                {
                    _optionOn = value;
                    OnPropertyChanged("OptionOn");
                }
            }
        }

        public OptionRangeValued<int> OptionOff
        {
            get { return _optionOff; }
            set
            {
                if (_optionOff != value)
                {
                    _optionOff = value;
                    OnPropertyChanged("OptionOff");
                }
            }
        }

        #endregion

    }
}
