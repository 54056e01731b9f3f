/*
 * Turns the light function's numeric signal states into localized labels. Event state -1 reads as
 * no action and 0 as light off. States 1 to 5 name a scenery, 6 to 9 read as no action, and 10 to
 * 100 show a percentage. Anything else gets NoLabel. Level states use the same three-way mapping
 * as the other function generators, and live values are shown as whole percentages.
 */
using FENTATIA.Common;
using FENTATIA.Extensions;
using FENTATIA.IO.LiveSignals.LiveSignalInfoObject;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.PredefinedFunctions
{
    public class FnLight004SignalStateLabelGenerator : FunctionSignalStateLabelGenerator
    {
        protected override string OnGetEventLabel(double state)
        {
            if (state == -1)
                return FunctionSignalStateOptions.NoAction.Localize();
            if (state == 0)
                return FunctionSignalStateOptions.LightOff.Localize();

            // The state is passed as the format argument, so 3 is inserted into the SetScenery
            // text. Exact equality means that a fractional value such as 2.5 skips every branch
            // and ends up as NoLabel.
            if (state == 1 || state == 2 || state == 3 || state == 4 || state == 5)
                return string.Format(FunctionSignalStateOptions.SetScenery.Localize(), state);
            if (state == 6|| state == 7 || state == 8 || state == 9)
                return FunctionSignalStateOptions.NoAction.Localize();
            // Both ends are inclusive, and fractional values like 55.5 are also labelled as
            // percentages.
            if (state >= 10 && state <=100)
            {
                return string.Format(FunctionSignalStateOptions.SetPercentage.Localize(), state);
            }

            return FunctionSignalStateOptions.NoLabel.Localize();
        }

        protected override string OnGetEventTiltLabel(double state)
        {
            return "";
        }

        protected override string OnGetLevelLabel(double state)
        {
            if (state == -1)
                return FunctionSignalStateOptions.NoAction.Localize();
            if (state == 0)
                return FunctionSignalStateOptions.NoAction.Localize();
            if (state == 1)
                return FunctionSignalStateOptions.AutomationDisabled.Localize();

            return FunctionSignalStateOptions.NoLabel.Localize();
        }

        /// <summary>
        /// A state option is labelled directly by its own localized text.
        /// </summary>
        protected override string OnGetLabel(FunctionSignalStateOptions stateOpt)
        {
            return stateOpt.Localize();
        }

        protected override string OnGetLiveLabel(double state)
	    {
            // The "0." format drops the decimals and rounds, so 42.6 becomes "43" followed by the
            // localized percent symbol.
            return state.ToString("0.") + MeasureUnits.Percentage.LocalizeSymbol();
	    }

    }
}
