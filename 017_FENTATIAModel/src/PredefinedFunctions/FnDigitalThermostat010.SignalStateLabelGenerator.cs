/*
 * Supplies the localized state labels that FnDigitalThermostat010 hands to its Function, using
 * on/off wording for event and live states and the same level mapping as the window-control
 * generator.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Extensions;

namespace FENTATIA.Model.PredefinedFunctions
{
    public class FnDigitalThermostat010SignalStateLabelGenerator : FunctionSignalStateLabelGenerator
    {
        /// <summary>
        /// Only -1 and 0 are matched exactly; every other value, e.g. 0.5 or -2, reads On.
        /// </summary>
        protected override string OnGetEventLabel(double state)
        {
            if (state == -1.0)
            {
                return FunctionSignalStateOptions.NoAction.Localize();
            }
            if (state == 0.0)
            {
                return FunctionSignalStateOptions.Off.Localize();
            }
            return FunctionSignalStateOptions.On.Localize();
        }

        protected override string OnGetEventTiltLabel(double state)
        {
            return "";
        }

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
        /// Live labels use a threshold instead: -1 and 0 read Off, while any positive value such as
        /// 0.2 reads On.
        /// </summary>
        protected override string OnGetLiveLabel(double state)
        {
            if (state <= 0.0)
            {
                return FunctionSignalStateOptions.Off.Localize();
            }

            return FunctionSignalStateOptions.On.Localize();
        }
    }
}
