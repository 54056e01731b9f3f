using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// The outdoor temperature sensor of a car heating function, with the temperature limits and
    /// the long and short heating times the function chooses between, and the temperature used
    /// while the bus is faulty.
    /// </summary>
    [Serializable]
    public class FunctionItemSignalCarHeatingTemperature : FunctionItemSignal
    {
        #region Constructors

        public FunctionItemSignalCarHeatingTemperature(Interfaces.IFunction fun, int ordinalCounter, string name) : base(fun, ordinalCounter, name)
        {
            TemperatureHigh = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            TemperatureLow = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            TimeLong = new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeInt);
            TimeShort = new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeInt);
            TemperatureFailState = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
        }

        #endregion

        public override void Reset()
        {
            base.Reset();
            TemperatureHigh.Reset();
            TemperatureLow.Reset();
            TimeLong.Reset();
            TimeShort.Reset();
            TemperatureFailState.Reset();
        }

        #region Properties

        /// <summary>
        /// Above this temperature the heating runs for the short time.
        /// </summary>
        public OptionRangeValued<double> TemperatureHigh { get; }

        /// <summary>
        /// Below this temperature the heating runs for the long time.
        /// </summary>
        public OptionRangeValued<double> TemperatureLow { get; }

        /// <summary>
        /// Heating time in minutes at low temperature.
        /// </summary>
        public OptionRangeValued<int> TimeLong { get; }

        /// <summary>
        /// Heating time in minutes at high temperature.
        /// </summary>
        public OptionRangeValued<int> TimeShort { get; }

        /// <summary>
        /// Temperature the function assumes while the bus is faulty.
        /// </summary>
        public OptionRangeValued<double> TemperatureFailState { get; }

        #endregion
    }
}
