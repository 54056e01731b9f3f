/*
 * Turns dimmer state values into localized labels: event values become off or a set percentage,
 * level values become NoAction or AutomationDisabled. The live label shows the current state as a
 * whole-number percentage.
 */
using System;
using FENTATIA.Extensions;
using FENTATIA.IO.LiveSignals.LiveSignalInfoObject;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;

namespace FENTATIA.Model.PredefinedFunctions
{
    public class FnDimmerSequenceLabelGenerator : FunctionSignalStateLabelGenerator
    {
        protected override string OnGetEventLabel(double state)
        {
            if (state == -1)
                return FunctionSignalStateOptions.NoAction.Localize();
            else if (state == 0)
                return FunctionSignalStateOptions.LightOff.Localize();
            else if (state > 0 && state <= 9)
                return string.Format(FunctionSignalStateOptions.SetPercentage.Localize(), Math.Ceiling(10D));
            else if (state > 9 && state <= 100)
                return string.Format(FunctionSignalStateOptions.SetPercentage.Localize(), state);

            return FunctionSignalStateOptions.NoLabel.Localize();
        }
        protected override string OnGetEventTiltLabel(double state)
        {
            return string.Empty;
        }
        protected override string OnGetLevelLabel(double state)
        {
            if (state == -1)
                return FunctionSignalStateOptions.NoAction.Localize();
            if (state == 1)
                return FunctionSignalStateOptions.AutomationDisabled.Localize();
            return FunctionSignalStateOptions.NoLabel.Localize();
        }
        protected override string OnGetLabel(FunctionSignalStateOptions stateOpt)
        {
            return stateOpt.Localize();
        }
        public override string GetLiveLabel(FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfo_BaseFunction liveData)
        {
            // The "0." format rounds the live state to a whole number with no decimals, so 42.6 is
            // shown as 43 followed by the percentage symbol.
            return liveData.LiveObjectState.ToString("0.") + FENTATIA.Common.MeasureUnits.Percentage.LocalizeSymbol();
        }
    }
}
