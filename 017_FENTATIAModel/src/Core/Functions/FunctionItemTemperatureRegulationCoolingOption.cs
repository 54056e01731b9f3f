/*
 * Holds the option values of a cooling temperature-regulation function item: a normal temperature
 * range (min, max) with its setpoint, and a second range with its setpoint for energy-save mode.
 * The constructor gets all six options from FactoryOption for the owning function. Properties
 * expose each option object and raise a change notification only when a different object is
 * assigned. Reset clears the base state and then each option. The empty OnUpdateFrom and
 * UpdateErrors overrides add no copying or error checking for these options.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// CoolLimiterCommand function state item logic goes here.
    /// </summary>
    [Serializable]
    public class FunctionItemTemperatureRegulationCoolingOption : FunctionItemValued
    {
        /// <summary>
        /// All six fields are filled in the constructor and are read directly by Reset, which
        /// relies on none of them being null.
        /// </summary>
        private OptionRangeValued<double> _temperatureRangeMin;
        private OptionRangeValued<double> _temperatureRangeMax;
        private OptionRangeValued<double> _temperatureSetpoint;
        private OptionRangeValued<double> _energySaveTemperatureRangeMin;
        private OptionRangeValued<double> _energySaveTemperatureRangeMax;
        private OptionRangeValued<double> _energySaveTemperatureSetpoint;

        /// <summary>
        /// Empty override: updating from another FunctionItem leaves these six options untouched.
        /// </summary>
        protected override void OnUpdateFrom(FunctionItem fi)
        {
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="fun"></param>
        /// <param name="ordinalCounter"></param>
        /// <param name="name"></param>
        public FunctionItemTemperatureRegulationCoolingOption(Interfaces.IFunction fun, int ordinalCounter, string name) :
            base(fun, ordinalCounter, name)
        {
            // Each call asks the factory for a separate option of the SingleRangeDouble family, so
            // the six fields never share one object. The as cast leaves a field null if the
            // factory returns a different type.
            _temperatureRangeMin = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, fun) as OptionRangeValued<double>;
            _temperatureRangeMax = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, fun) as OptionRangeValued<double>;
            _temperatureSetpoint = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, fun) as OptionRangeValued<double>;
            _energySaveTemperatureRangeMin = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, fun) as OptionRangeValued<double>;
            _energySaveTemperatureRangeMax = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, fun) as OptionRangeValued<double>;
            _energySaveTemperatureSetpoint = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, fun) as OptionRangeValued<double>;
        }

        /// <summary>
        /// Empty override: no errors are derived from the range or setpoint values here.
        /// </summary>
        public override void UpdateErrors()
        {
        }

        public OptionRangeValued<double>  TemperatureRangeMin
        {
            get { return _temperatureRangeMin; }
            set
            {
                // The setter swaps the whole option object, not its value. Assigning the object
                // already held returns early without a notification.
                if (_temperatureRangeMin == value) return;

                _temperatureRangeMin = value;
                OnPropertyChanged("TemperatureRangeMin");
            }
        }


        public OptionRangeValued<double>  TemperatureRangeMax
        {
            get { return _temperatureRangeMax; }
            set
            {
                if (_temperatureRangeMax == value) return;
                _temperatureRangeMax = value;
                OnPropertyChanged("TemperatureRangeMax");
            }
        }


        public OptionRangeValued<double>  TemperatureSetpoint
        {
            get { return _temperatureSetpoint; }
            set
            {
                if (_temperatureSetpoint == value) return;
                _temperatureSetpoint = value;
                OnPropertyChanged("TemperatureSetpoint");
            }
        }


        public OptionRangeValued<double>  EnergySaveTemperatureRangeMin
        {
            get { return _energySaveTemperatureRangeMin; }
            set
            {
                if (_energySaveTemperatureRangeMin == value) return;
                _energySaveTemperatureRangeMin = value;
                OnPropertyChanged("EnergySaveTemperatureRangeMin");
            }
        }


        public OptionRangeValued<double>  EnergySaveTemperatureRangeMax
        {
            get { return _energySaveTemperatureRangeMax; }
            set
            {
                if (_energySaveTemperatureRangeMax == value) return;
                _energySaveTemperatureRangeMax = value;
                OnPropertyChanged("EnergySaveTemperatureRangeMax");
            }
        }


        public OptionRangeValued<double>  EnergySaveTemperatureSetpoint
        {
            get { return _energySaveTemperatureSetpoint; }
            set
            {
                if (_energySaveTemperatureSetpoint == value) return;
                _energySaveTemperatureSetpoint = value;
                OnPropertyChanged("EnergySaveTemperatureSetpoint");
            }
        }

        /// <summary>
        /// The base state is reset first, then each option returns to its own default. Reset reads
        /// the fields, so an option swapped in through a property setter is the one that gets
        /// reset.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            _temperatureRangeMin.Reset();
            _temperatureRangeMax.Reset();
            _temperatureSetpoint.Reset();
            _energySaveTemperatureRangeMin.Reset();
            _energySaveTemperatureRangeMax.Reset();
            _energySaveTemperatureSetpoint.Reset();
        }
    }
}
