/*
 * Formats labels for the math function's states. Events show the number itself, tilt labels are
 * always empty, and level states -1, 0 and 1 map to localized texts, with the no-label text for
 * any other value.
 */
#region

using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;

#endregion

namespace FENTATIA.Model.PredefinedFunctions
{
    public class FnMathAnalogue001SignalStateLabelGenerator : FunctionSignalStateLabelGenerator
    {
        #region Overrides of FunctionSignalStateLabelGenerator

        protected override string OnGetEventLabel(double state)
        {
            // N3 follows the current culture; under an English culture, 1234.5 shows as 1,234.500.
            return $"{state:N3}";
        }

        protected override string OnGetEventLabel(double state, IFunction iFun)
        {
            // When a function is supplied, the state is printed without fixed decimals, so 2.5
            // shows as 2.5.
            return state.ToString();
        }

        protected override string OnGetEventTiltLabel(double state)
        {
            return "";
        }

        protected override string OnGetLevelLabel(double state)
        {
            if (state == -1.0) return FunctionSignalStateOptions.NoAction.Localize();
            if (state == 0.0) return FunctionSignalStateOptions.NoAction.Localize();
            // Only exactly 1 gives automation-disabled. Both -1 and 0 give no-action.
            if (state == 1.0) return FunctionSignalStateOptions.AutomationDisabled.Localize();
            return FunctionSignalStateOptions.NoLabel.Localize();
        }

        #endregion Overrides of FunctionSignalStateLabelGenerator
    }
}
