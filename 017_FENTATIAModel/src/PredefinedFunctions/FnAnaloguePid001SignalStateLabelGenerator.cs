/*
 * Turns a numeric function state into a localized label. Event states -1, 0 and 1 each get their
 * own label, tilt labels are always empty, and level states -1 and 0 share the no-action label.
 */
#region

using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;

#endregion

namespace FENTATIA.Model.PredefinedFunctions
{
    public class FnAnaloguePid001SignalStateLabelGenerator : FunctionSignalStateLabelGenerator
    {
        protected override string OnGetEventLabel(double state)
        {
            // -1.0	No tilt configured
            // 0.0	Disabled
            // 1.0	Working Pid
            // 2.0	Analogue in error

            if (state == -1.0) return FunctionSignalStateOptions.NoAction.Localize ();
            if (state == 0.0) return FunctionSignalStateOptions.Disable.Localize ();
            if (state == 1.0) return FunctionSignalStateOptions.PidRunning.Localize ();
            // Any value other than exactly -1, 0 or 1 lands here, because the checks test exact
            // equality; for example 2.0 or 0.5 both give the analogue-input-error label.
            return FunctionSignalStateOptions.AnalogueInputError.Localize ();
        }

        protected override string OnGetEventTiltLabel(double state)
        {
            return "";
        }

        protected override string OnGetLevelLabel(double state)
        {
            if (state == -1.0) return FunctionSignalStateOptions.NoAction.Localize ();
            if (state == 0.0) return FunctionSignalStateOptions.NoAction.Localize ();
            // A level state of 1 gives the automation-disabled label. Every other value above,
            // including 2, falls through to the no-label text.
            if (state == 1.0) return FunctionSignalStateOptions.AutomationDisabled.Localize ();
            return FunctionSignalStateOptions.NoLabel.Localize ();
        }
    }
}
