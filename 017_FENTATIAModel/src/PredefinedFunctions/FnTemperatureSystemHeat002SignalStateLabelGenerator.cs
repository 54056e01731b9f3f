/*
 * Maps a numeric signal state of the system heat function to a localized label, with one override
 * per signal kind: event, event tilt, level and live.
 */
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;

namespace FENTATIA.Model.PredefinedFunctions
{

    public class FnTemperatureSystemHeat002SignalStateLabelGenerator : FunctionSignalStateLabelGenerator
    {
        protected override string OnGetEventLabel(double state)
        {
            // Only -1 and 0 match exactly, so any other value, such as 0.5 or 2, falls through to
            // heat activation.
            if (state == -1) return FunctionSignalStateOptions.NoAction.Localize();
            else if (state == 0) return FunctionSignalStateOptions.HeatDeactivation.Localize();
            return FunctionSignalStateOptions.HeatActivation.Localize();
        }

        protected override string OnGetEventTiltLabel(double state)
        {
            return "";
        }

        protected override string OnGetLevelLabel(double state)
        {
            // Both -1 and 0 give no action and 1 gives automation disabled, while any other value
            // gets the no-label option.
            if (state == -1) return FunctionSignalStateOptions.NoAction.Localize();
            else if (state == 0) return FunctionSignalStateOptions.NoAction.Localize();
            else if (state == 1) return FunctionSignalStateOptions.AutomationDisabled.Localize();
            return FunctionSignalStateOptions.NoLabel.Localize();
        }

        protected override string OnGetLiveLabel(double state)
        {
            // Any state at or below zero, -1 included, reads as off.
            if (state <= 0) return FunctionSignalStateOptions.Off.Localize();
            else return FunctionSignalStateOptions.On.Localize();
        }
    }

}
