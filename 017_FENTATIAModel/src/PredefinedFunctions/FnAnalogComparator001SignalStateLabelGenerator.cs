/*
 * Turns the analog comparator's numeric signal states into localized text labels. Without a
 * function, event states -1, 0 and 1 read as no action, off and on. With a function, the state is
 * instead matched against the current values of the comparator's two range outputs. Level states
 * -1 and 0 both read as no action and 1 as automation disabled, and tilt events get an empty
 * label.
 */
using FENTATIA.Extensions;
using FENTATIA.IO.LiveSignals.LiveSignalInfoObject;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.PredefinedFunctions
{
    public class FnAnalogComparator001SignalStateLabelGenerator : FunctionSignalStateLabelGenerator
    {
        protected override string OnGetEventLabel(double state)
        {
            if (state == -1)
                return FunctionSignalStateOptions.NoAction.Localize();
            if (state == 0)
                return FunctionSignalStateOptions.Off.Localize();
            if (state == 1)
                return FunctionSignalStateOptions.On.Localize();
            
            // Any other event value is shown as its plain number in the current culture's format,
            // so 2.5 appears as "2.5".
            return state.ToString();
        }

        protected override string OnGetEventLabel(double state, IFunction iFun)
        {
            // The given function is wrapped so that its range outputs can be read, and the labels
            // follow whatever values those outputs currently hold.
            var fnAnalogComparatorLogic = new FnAnalogComparator001(iFun);
            if(fnAnalogComparatorLogic != null)
            {
                // RangeOne is tested first, so if both ranges hold the same value the state is
                // labelled Off.
                if (state == fnAnalogComparatorLogic.Outputs.RangeOne.CurrentValue)
                    return FunctionSignalStateOptions.Off.Localize();

                if (state == fnAnalogComparatorLogic.Outputs.RangeTwo.CurrentValue)
                    return FunctionSignalStateOptions.On.Localize();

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
            if (state == -1)
                return FunctionSignalStateOptions.NoAction.Localize();
            if (state == 0)
                return FunctionSignalStateOptions.NoAction.Localize();
            if (state == 1)
                return FunctionSignalStateOptions.AutomationDisabled.Localize();

            // Any other level, such as 2 or 0.5, gets the NoLabel text.
            return FunctionSignalStateOptions.NoLabel.Localize();
        }
    }
}
