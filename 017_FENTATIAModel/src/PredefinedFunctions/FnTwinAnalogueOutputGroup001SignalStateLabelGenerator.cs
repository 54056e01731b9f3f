/*
 * Turns numeric signal states into display text for one function type: event labels show the
 * number, tilt labels are empty, and level labels map exact state values to localized option
 * names.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;


namespace FENTATIA.Model.PredefinedFunctions

{
    public class FnTwinAnalogueOutputGroup001SignalStateLabelGenerator : FunctionSignalStateLabelGenerator

    {
        /// <summary>
        /// Uses the current culture, so 1.5 may show as "1,5".
        /// </summary>
        protected override string OnGetEventLabel(double state)
        {
            return state.ToString();
        }

        protected override string OnGetEventLabel(double state, IFunction iFun)
        {
            FnTwinAnalogueOutputGroup001 fma = new FnTwinAnalogueOutputGroup001(iFun);

            if (fma != null)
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
        /// Uses exact double equality: -1 and 0 both give NoAction, 1 gives AutomationDisabled, and
        /// any other value, such as 2 or 0.5, gives NoLabel.
        /// </summary>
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
