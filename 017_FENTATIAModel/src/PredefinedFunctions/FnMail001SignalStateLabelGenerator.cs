/*
 * Turns the mail function's numeric signal states into localized labels, using plain ==
 * comparisons on exact values. An event of -1 means no action, 0 means off and any other value
 * means on. Levels map -1 and 0 to no action and 1 to disabled automation. Tilt labels are always
 * empty.
 */
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;

namespace FENTATIA.Model.PredefinedFunctions
{
    class FnMail001SignalStateLabelGenerator : FunctionSignalStateLabelGenerator
    {
        protected override string OnGetEventLabel(double state)
        {
            if (state == -1)
            {
                return FunctionSignalStateOptions.NoAction.Localize();
            }
            else if (state == 0)
            {
                return FunctionSignalStateOptions.LightOff.Localize();
            }
            else
            {
                return FunctionSignalStateOptions.LightOn.Localize();
            }
        }
        protected override string OnGetEventTiltLabel(double state)
        {
            return "";
        }

        /// <summary>
        /// Any level other than -1, 0 or 1, including fractions and NaN, falls through to NoLabel.
        /// </summary>
        protected override string OnGetLevelLabel(double state)
        {
            
            if (state == -1)
            {
                return FunctionSignalStateOptions.NoAction.Localize();
            }
            else if (state == 0)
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
