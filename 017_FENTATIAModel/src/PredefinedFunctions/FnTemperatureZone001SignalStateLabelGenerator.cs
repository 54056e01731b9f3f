/*
 * Maps a numeric signal state of a temperature zone function to a localized label, with one
 * override per signal kind; event states select off or one of three levels, and live states report
 * heating, cooling or both.
 */
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;

namespace FENTATIA.Model.PredefinedFunctions
{

    public class FnTemperatureZone001SignalStateLabelGenerator : FunctionSignalStateLabelGenerator
    {
        protected override string OnGetEventLabel(double state)
        {
            // Exact matches are checked in order, so any value other than -1, 0, 1 or 2, such as 5
            // or 1.5, is labelled T3.
            if (state == -1) return FunctionSignalStateOptions.NoAction.Localize();
            else if (state == 0) return FunctionSignalStateOptions.Off.Localize();
            else if (state == 1) return FunctionSignalStateOptions.T1.Localize();
            else if (state == 2) return FunctionSignalStateOptions.T2.Localize();
            return FunctionSignalStateOptions.T3.Localize();
        }

        protected override string OnGetEventTiltLabel(double state)
        {
            // Tilt events always get an empty label here.
            return "";
        }

        protected override string OnGetLevelLabel(double state)
        {
            if (state == -1) return FunctionSignalStateOptions.NoAction.Localize();
            else if (state == 0) return FunctionSignalStateOptions.NoAction.Localize();
            else if (state == 1) return FunctionSignalStateOptions.AutomationDisabled.Localize();
            return FunctionSignalStateOptions.NoLabel.Localize();
        }

        protected override string OnGetLiveLabel(double state)
        {
            // Negative states also read as off, and positive values other than 1, 2 or 3 reach the
            // no-label option at the end.
            if (state <= 0) return FunctionSignalStateOptions.Off.Localize();
            else if (state == 1) return FunctionSignalStateOptions.HeatOn.Localize();
            else if (state == 2) return FunctionSignalStateOptions.CoolOn.Localize();
            else if (state == 3) return FunctionSignalStateOptions.HeatAndCool.Localize();

            return FunctionSignalStateOptions.NoLabel.Localize();
        }
    }

}
