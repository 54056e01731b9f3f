/*
 * Maps numeric states of the twin digital output function to display text. Event labels turn -1, 0
 * and 1 into the localized no-action, off and on texts and print any other value as a number.
 * Level labels turn -1 and 0 into no-action, 1 into automation-disabled and any other value into
 * the no-label text. Tilt labels are always empty.
 */
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;
using IFunction = FENTATIA.Model.Interfaces.IFunction;

namespace FENTATIA.Model.PredefinedFunctions
{
    public class FnTwinDigitalOutput001SignalStateLabelGenerator : FunctionSignalStateLabelGenerator
    {
        protected override string OnGetEventLabel(double state)
        {
            // Exact double comparison works here because -1, 0 and 1 are exactly representable; a
            // value such as 0.5 falls through and is printed with ToString.
            if (state == -1.0) //Automatic state
                return FunctionSignalStateOptions.NoAction.Localize();

            if (state == 0.0) //Off
                return FunctionSignalStateOptions.Off.Localize();

            if (state == 1.0)  // On
                return FunctionSignalStateOptions.On.Localize();
            else
                return state.ToString();
        }

        protected override string OnGetEventLabel(double state, IFunction iFun)
        {
            // When a function is supplied, the state is printed as its plain number and is not
            // mapped to the on/off texts.
            FnTwinDigitalOutput001 fn = new FnTwinDigitalOutput001(iFun);
            if (fn != null)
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

        protected override string OnGetLevelLabel(double state)
        {
            if (state == -1.0) //Automatic state
                return FunctionSignalStateOptions.NoAction.Localize();

            if (state == 0.0) //Off
                return FunctionSignalStateOptions.NoAction.Localize();

            if (state == 1.0) // On
                return FunctionSignalStateOptions.AutomationDisabled.Localize();
            else
                return FunctionSignalStateOptions.NoLabel.Localize();
        }
    }
}
