/*
 * Converts state values of a twin digital output group function into display text. Event states
 * -1, 0, 1 and 2 map to localized labels and any other value to its number. Level states map -1
 * and 0 to no action, 1 to automation disabled and anything else to a no-label text. Tilt events
 * always get an empty label.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.PredefinedFunctions
{
    public class FnTwinDigitalOutputGroup001SignalStateLabelGenerator : FunctionSignalStateLabelGenerator
    {
        /// <summary>
        /// Exact double comparisons select the label. For example, 2 gives Disable, while 3 or 0.5
        /// fall through to state.ToString().
        /// </summary>
        protected override string OnGetEventLabel(double state)
        {
            if (state == -1)
                return FunctionSignalStateOptions.NoAction.Localize();

            if (state == 0)
                return FunctionSignalStateOptions.Off.Localize();

            if (state == 1)
                return FunctionSignalStateOptions.On.Localize();

            if (state == 2)
                return FunctionSignalStateOptions.Disable.Localize();

            return state.ToString();
        }

        /// <summary>
        /// A new wrapper around iFun is built on each call, and the result is the state's plain
        /// numeric text rather than a localized label.
        /// </summary>
        protected override string OnGetEventLabel(double state, IFunction iFun)
        {
            var f = new FnTwinDigitalOutputGroup001(iFun);
            if (f != null)
            {
                return state.ToString();
            }
            else
            {
                return OnGetEventLabel(state);
            }
        }
        protected override string OnGetEventTiltLabel(double state)
        {
            return "";
        }

        /// <summary>
        /// Both -1 and 0 produce the NoAction label, so the two levels cannot be told apart by
        /// their text.
        /// </summary>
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
    }
}
