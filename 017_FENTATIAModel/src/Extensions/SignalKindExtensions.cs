using FENTATIA.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Extensions
{
    /// <summary>
    /// Kinds of signal the slave maps size their registers by (counters: CounterExtensions).
    /// </summary>
    public static class SignalKindExtensions
    {
        /// <summary>
        /// A digital work mode has "_Digital" in its name.
        /// </summary>
        public static bool IsDigital(this ISignal signal)
        {
            return signal.CurrentWorkMode.ToString().Contains("_Digital");
        }

        /// <summary>
        /// A multi-state variable of a driver: its name starts with "multivar", as the driver
        /// import names them.
        /// </summary>
        public static bool IsMultiState(this ISignal signal)
        {
            return signal.AnalogInfo?.VarName?.StartsWith("multivar") == true;
        }

        /// <summary>
        /// Energy or power measured in a kilo unit (kWh, kW, kVA, kvar, kVAh, kvarh).
        /// </summary>
        public static bool IsEnergyOrPowerInKiloMeasureUnit(this ISignal signal)
        {
            switch (signal.MeasureUnit)
            {
                case MeasureUnits.Kwh:
                case MeasureUnits.H2O_Kwh:
                case MeasureUnits.KW:
                case MeasureUnits.KVA:
                case MeasureUnits.kVAR:
                case MeasureUnits.kVAh:
                case MeasureUnits.kVARh:
                    return true;
                default:
                    return false;
            }
        }
    }
}
