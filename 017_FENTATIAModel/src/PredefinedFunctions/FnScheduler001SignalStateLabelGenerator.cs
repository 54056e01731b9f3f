/*
 * Turns a numeric signal state into the localized text shown for events and levels. A state of -1
 * reads as no action in both, and tilt events get no text.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;

namespace FENTATIA.Model.PredefinedFunctions
{
    /// <summary>
    /// Label generator for the scheduler function, with the event and level texts of its siblings.
    /// </summary>
    class FnScheduler001SignalStateLabelGenerator : FunctionSignalStateLabelGenerator
    {
        protected override string OnGetEventLabel(double state)
        {
            if (state == -1)
            {
                return FunctionSignalStateOptions.NoAction.Localize();
            }
            // Any state other than -1 and 0 counts as on, so 0.5 and 2 both read as the generic on
            // text.
            return state == 0 ? FunctionSignalStateOptions.GenericOff.Localize() : FunctionSignalStateOptions.GenericOn.Localize();
        }

        protected override string OnGetEventTiltLabel(double state)
        {
            return "";
        }

        protected override string OnGetLevelLabel(double state)
        {
            if (state == -1 || state == 0)
            {
                return FunctionSignalStateOptions.NoAction.Localize();
            }
            // Only exactly 1 gives the disabled automation text, so 2 or 0.5 fall through to
            // NoLabel.
            return state == 1 ? FunctionSignalStateOptions.AutomationDisabled.Localize() : FunctionSignalStateOptions.NoLabel.Localize();
        }
    }
}
