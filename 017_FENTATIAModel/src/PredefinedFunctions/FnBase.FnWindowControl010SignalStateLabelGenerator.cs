/*
 * Turns numeric states of a window-control function into localized labels, one override per label
 * kind the FunctionSignalStateLabelGenerator base defines; states are compared with exact double
 * equality, so a value like 0.999 matches no case and takes each method's fallback.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Extensions;

namespace FENTATIA.Model.PredefinedFunctions
{
    public class FnWindowControl010SignalStateLabelGenerator : FunctionSignalStateLabelGenerator
    {
        protected override string OnGetEventLabel(double state)
        {
            if (state == 0.0)
            {
                return FunctionSignalStateOptions.Close.Localize();
            }
            if (state == 1.0)
            {
                return FunctionSignalStateOptions.Open.Localize();
            }
            return FunctionSignalStateOptions.NoAction.Localize();
        }

        /// <summary>
        /// Tilt events have no label here: every state returns an empty string.
        /// </summary>
        protected override string OnGetEventTiltLabel(double state)
        {
            return "";
        }

        /// <summary>
        /// States -1 and 0 both give NoAction, so the two cannot be told apart by label; 1 is
        /// AutomationDisabled and any other value, such as 2, is NoLabel.
        /// </summary>
        protected override string OnGetLevelLabel(double state)
        {
            if (state == -1.0)
            {
                return FunctionSignalStateOptions.NoAction.Localize();
            }
            if (state == 0.0)
            {
                return FunctionSignalStateOptions.NoAction.Localize();
            }
            if (state == 1.0)
            {
                return FunctionSignalStateOptions.AutomationDisabled.Localize();
            }
            return FunctionSignalStateOptions.NoLabel.Localize();
        }

        /// <summary>
        /// Codes 0 to 3 map to Off, Reverse, Opening and Closing; an unknown code such as 4 also
        /// reads Off, same as 0.
        /// </summary>
        protected override string OnGetLiveLabel(double state)
        {
            if (state == 0.0)
            {
                return FunctionSignalStateOptions.Off.Localize();
            }
            if (state == 1.0)
            {
                return FunctionSignalStateOptions.Reverse.Localize();
            }
            if (state == 2.0)
            {
                return FunctionSignalStateOptions.Opening.Localize();
            }
            if (state == 3.0)
            {
                return FunctionSignalStateOptions.Closing.Localize();
            }
            return FunctionSignalStateOptions.Off.Localize();
        }
    }
}
