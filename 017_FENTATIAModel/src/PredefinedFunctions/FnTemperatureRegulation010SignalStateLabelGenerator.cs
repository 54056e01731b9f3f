/*
 * Turns a numeric signal state into a localized label for a temperature regulation function,
 * through the label hooks it overrides from FunctionSignalStateLabelGenerator. Event and
 * event-tilt states get no label at all. Level and live states are checked against a few exact
 * values, and any other value gets the NoLabel text.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;

namespace FENTATIA.Model.PredefinedFunctions
{
    public class FnTemperatureRegulation010SignalStateLabelGenerator : FunctionSignalStateLabelGenerator
    {
        /// <summary>
        /// Every state value gives an empty string here, including values the other methods do
        /// label.
        /// </summary>
        protected override string OnGetEventLabel(double state)
        {
            return string.Empty;
        }

        protected override string OnGetEventTiltLabel(double state)
        {
            return "";
        }
        
        protected override string OnGetLevelLabel(double state)
        {
            // The comparisons are exact, so both -1 and 0 give NoAction, while a value such as 0.5
            // gets NoLabel.
            if (state == -1)
            {
                return FunctionSignalStateOptions.NoAction.Localize();
            }

            if (state == 0)
            {
                return FunctionSignalStateOptions.NoAction.Localize();
            }

            if (state == 1)
            {
                return FunctionSignalStateOptions.AutomationDisabled.Localize();
            }

            return FunctionSignalStateOptions.NoLabel.Localize();
        }

        protected override string OnGetLiveLabel(double state)
        {
            // Anything at or below zero, such as -3 or -0.5, counts as Off. Values between whole
            // numbers, such as 1.5, get NoLabel.
            if (state <= 0)
            {
                return FunctionSignalStateOptions.Off.Localize();
            }

            if (state == 1)
            {
                return FunctionSignalStateOptions.HeatOn.Localize();
            }

            if (state == 2)
            {
                return FunctionSignalStateOptions.CoolOn.Localize();
            }

            if (state == 3)
            {
                return FunctionSignalStateOptions.HeatAndCool.Localize();
            }

            return FunctionSignalStateOptions.NoLabel.Localize();
        }
    }
}
