/*
 * Renders a counter function's numeric state as text: event labels print the number itself, tilt
 * events get an empty label, and level labels map -1 and 0 to no action, 1 to automation disabled,
 * and any other value to no label.
 */
namespace FENTATIA.Model.PredefinedFunctions
{
    using FENTATIA.Model.Common;
    using FENTATIA.Model.Extensions;

    public class FnCounter001SignalStateLabelGenerator : FunctionSignalStateLabelGenerator
    {
        protected override string OnGetEventLabel(double state)
        {
            // Formats with the current culture, so 2.5 may print as "2,5".
            return state.ToString();
        }

        protected override string OnGetEventTiltLabel(double state)
        {
            return string.Empty;
        }

        protected override string OnGetLevelLabel(double state)
        {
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
    }
}
