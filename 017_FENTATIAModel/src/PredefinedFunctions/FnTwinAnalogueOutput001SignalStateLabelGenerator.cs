/*
 * Supplies display labels for the twin analogue output function's state signal. Event states map
 * NoAction, Off and On to localized names and show any other value as a current-culture number.
 * The overload that receives the function shows the number directly, and tilt events get an empty
 * label. Level states map to NoAction, AutomationDisabled or NoLabel text.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Model.Options;
using IFunction = FENTATIA.Model.Interfaces.IFunction;

namespace FENTATIA.Model.PredefinedFunctions
{
    public class FnTwinAnalogueOutput001SignalStateLabelGenerator : FunctionSignalStateLabelGenerator
    {
        protected override string OnGetEventLabel(double state)
        {
            if (state == (double)FunctionSignalStateOptions.NoAction)
                return FunctionSignalStateOptions.NoAction.Localize();
            else if (state == (double)FunctionSignalStateOptions.Off)
                return FunctionSignalStateOptions.Off.Localize();
            else if (state == (double)FunctionSignalStateOptions.On)
                return FunctionSignalStateOptions.On.Localize();

            return state.ToString();
        }

        protected override string OnGetEventLabel(double state, IFunction iFun)
        {
            // Wraps iFun in FnTwinAnalogueOutput001 and returns state.ToString(), bypassing the
            // NoAction/Off/On mapping above, so 42.5 shows as its current-culture text.
            var fn = new FnTwinAnalogueOutput001(iFun);
            if (fn != null)
            {
                return state.ToString();
            }

            return OnGetEventLabel(state);
        }
        protected override string OnGetEventTiltLabel(double state)
        {

            return "";
        }

        protected override string OnGetLevelLabel(double state)
        {
            // NoAction and Off both yield the NoAction text, On yields AutomationDisabled, and
            // non-matching values such as 0.5 yield NoLabel.
            if (state == (double)FunctionSignalStateOptions.NoAction)
                return FunctionSignalStateOptions.NoAction.Localize();
            else if (state == (double)FunctionSignalStateOptions.Off)
                return FunctionSignalStateOptions.NoAction.Localize();
            else if (state == (double)FunctionSignalStateOptions.On)
                return FunctionSignalStateOptions.AutomationDisabled.Localize();

            return FunctionSignalStateOptions.NoLabel.Localize();

        }

    }

}
