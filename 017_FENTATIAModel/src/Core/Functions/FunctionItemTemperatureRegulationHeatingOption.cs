/*
 * Holds the option values of a heating temperature-regulation function item. It has a normal range
 * and setpoint, an energy-save range and setpoint, an antifreeze temperature, a heat-output
 * percentage used on sensor failure, and two on/off flags for antifreeze and heat safety. The
 * seven double ranges come from FactoryOption. The integer range and both booleans are built
 * directly with their constructors. Each option is exposed through a property that notifies only
 * when a different object is assigned. Reset clears the base state and then all ten options. The
 * OnUpdateFrom and UpdateErrors overrides are empty.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// AntifreezeHeat function state item logic goes here.
    /// </summary>
    [Serializable]
    public class FunctionItemTemperatureRegulationHeatingOption : FunctionItemValued
    {
        private OptionRangeValued<double> _temperatureRangeMin;
        private OptionRangeValued<double> _temperatureRangeMax;
        private OptionRangeValued<double> _temperatureSetpoint;
        private OptionRangeValued<double> _energySaveTemperatureRangeMin;
        private OptionRangeValued<double> _energySaveTemperatureRangeMax;
        private OptionRangeValued<double> _energySaveTemperatureSetpoint;
        /// <summary>
        /// Temperature option with the same double-range family as the setpoints. It is reset
        /// together with them.
        /// </summary>
        private OptionRangeValued<double> _antifreezeTemperature;
        /// <summary>
        /// Integer range rather than double, so the percentage is held as whole numbers.
        /// </summary>
        private OptionRangeValued<int> _heatOutputPercentageOnSensorFail;
        /// <summary>
        /// The two boolean flags are single-valued options, not ranges. Reset still returns them to
        /// their defaults like the ranges.
        /// </summary>
        private OptionSingleValued<bool> _isAntifreeze;
        private OptionSingleValued<bool> _isHeatSafety;

        /// <summary>
        /// Empty override: none of the ten options are copied from another FunctionItem.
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
        public FunctionItemTemperatureRegulationHeatingOption(Interfaces.IFunction fun, int ordinalCounter, string name) :
            base(fun, ordinalCounter, name)
        {

            // Each factory call yields its own SingleRangeDouble option for this function. A
            // result of another type becomes null through the as cast, and Reset would then fail
            // on that field.
            _temperatureRangeMin = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, fun) as OptionRangeValued<double>;
            _temperatureRangeMax = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, fun) as OptionRangeValued<double>;
            _temperatureSetpoint = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, fun) as OptionRangeValued<double>;
            _energySaveTemperatureRangeMin = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, fun) as OptionRangeValued<double>;
            _energySaveTemperatureRangeMax = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, fun) as OptionRangeValued<double>;
            _energySaveTemperatureSetpoint = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, fun) as OptionRangeValued<double>;
            _antifreezeTemperature = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, fun) as OptionRangeValued<double>;
            // Built with the constructor, not the factory, passing the function and the
            // SingleRangeInt family directly.
            _heatOutputPercentageOnSensorFail = new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeInt);
            _isAntifreeze = new OptionSingleValued<bool>(fun, OptionFamilies.SingleValuedBool);
            // Like the line above, this flag is a separate instance from the antifreeze flag, so
            // the two can hold different values.
            _isHeatSafety  = new OptionSingleValued<bool>(fun, OptionFamilies.SingleValuedBool);
        }

        /// <summary>
        /// Empty override: no error state is derived from these options.
        /// </summary>
        public override void UpdateErrors()
        {
        }

        public OptionRangeValued<double>  TemperatureRangeMin
        {
            get { return _temperatureRangeMin; }
            set
            {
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


        public OptionRangeValued<double>  AntifreezeTemperature
        {
            get { return _antifreezeTemperature; }
            set
            {
                // The check compares option objects. Changing the value inside the current option
                // does not raise this property's notification.
                if (_antifreezeTemperature == value) return;
                _antifreezeTemperature = value;
                OnPropertyChanged("AntifreezeTemperature");
            }
        }


        public OptionRangeValued<int>  HeatOutputPercentageOnSensorFail
        {
            get { return _heatOutputPercentageOnSensorFail; }
            set
            {
                // Replacing this option notifies under the name
                // "HeatOutputPercentageOnSensorFail". Binding code must use that exact string.
                if (_heatOutputPercentageOnSensorFail == value) return;
                _heatOutputPercentageOnSensorFail = value;
                OnPropertyChanged("HeatOutputPercentageOnSensorFail");
            }
        }


        public OptionSingleValued<bool>  IsAntifreeze
        {
            get { return _isAntifreeze; }
            set
            {
                if (_isAntifreeze == value) return;
                _isAntifreeze = value;
                OnPropertyChanged("IsAntifreeze");
            }
        }


        public OptionSingleValued<bool>  IsHeatSafety
        {
            get { return _isHeatSafety; }
            set
            {
                if (_isHeatSafety == value) return;
                _isHeatSafety = value;
                OnPropertyChanged("IsHeatSafety");
            }
        }

        /// <summary>
        /// Base state first, then all ten options in field order. Every field must be non-null
        /// here, including any object set through a property.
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
            _antifreezeTemperature.Reset();
            _heatOutputPercentageOnSensorFail.Reset();
            _isAntifreeze.Reset();
            _isHeatSafety.Reset();
        }
    }
}
