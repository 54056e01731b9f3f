/*
 * Turns numeric values of the timer's status signal into display labels: event values become no
 * action, off or on; level values become no action, automation disabled or no label; tilt values
 * always give an empty label.
 */
using System;
using Newtonsoft.Json;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.Model.PredefinedFunctions
{
    public class FnTimer001SignalStateLabelGenerator : FunctionSignalStateLabelGenerator
    {
        protected override String OnGetEventLabel(Double state)
        {
            // State values are compared exactly: -1 gives no action, 0 gives off, and any other
            // value, including 1 or an out-of-range 2, falls through to on.
            if (state == -1)
            {
                return FunctionSignalStateOptions.NoAction.Localize();
            }

            if (state == 0)
            {
                return Keys.Function.Timer.Delay.StateOff;
            }

            return Keys.Function.Timer.Delay.StateOn;
        }

        protected override String OnGetEventTiltLabel(Double state)
        {
            // Returns an empty label for every state value.
            return "";
        }

        protected override String OnGetLevelLabel(Double state)
        {
            // Both -1 and 0 give no action and 1 gives automation disabled; any other value, e.g.
            // 0.5, gets NoLabel.
            if (state == -1)
            {
                return FunctionSignalStateOptions.NoAction.Localize();
            }

            if (state == 0)
            {
                return FunctionSignalStateOptions.NoAction.Localize();
            }
            else if (state == 1)
            {
                return FunctionSignalStateOptions.AutomationDisabled.Localize();
            }

            return FunctionSignalStateOptions.NoLabel.Localize();
        }
    }
}
