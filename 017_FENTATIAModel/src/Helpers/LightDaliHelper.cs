using System.Collections.Generic;
using System.Linq;
using FENTATIA.ObjectModel.Extensions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;

namespace FENTATIA.Model.Helpers
{
    /// <summary>
    /// The option and automation choices a smart light (DALI) step offers, with their labels.
    /// </summary>
    public class LightDaliHelper
    {
        public enum FunctionStep
        {
            Undefined,
            ALL,
            ActivityCalendar,
            Scene,
            SetScene,
            TimerScene,
            RPresence,
            EnergySave,
            Sequence,
            TraskBar
        }

        private static LightDaliHelper _instance;

        public static LightDaliHelper GetInstance()
        {
            return _instance ?? (_instance = new LightDaliHelper());
        }

        /// <summary>
        /// A sequence step offers the DALI sequence options (memorization only with memory), every
        /// other step the action options (the auto colour ones only with colour).
        /// </summary>
        public Dictionary<SmartLightOptionSet, string> GetAvailableOptionSet(FunctionStep step, bool withMemory, bool withColour)
        {
            IEnumerable<SmartLightOptionSet> options;
            if (step == FunctionStep.Sequence)
            {
                options = new[] { SmartLightOptionSet.CurvePropagation, SmartLightOptionSet.AddDelayBeforeLighting, SmartLightOptionSet.AddDelayAfterLighting,
                    SmartLightOptionSet.FadingEffect, SmartLightOptionSet.BlinkingEffect, SmartLightOptionSet.BypassEffect, SmartLightOptionSet.Memorization };
                if (!withMemory)
                {
                    options = options.Where(o => o != SmartLightOptionSet.Memorization);
                }
            }
            else
            {
                var mask = new SmartLightActionConfigurationInfo().OptionSetMask;
                if (!withColour)
                {
                    mask &= ~(SmartLightOptionSet.Option7_ToggleAutoColourMode | SmartLightOptionSet.Option8_SetAutoColourMode
                              | SmartLightOptionSet.Option9_ResetAutoColourMode | SmartLightOptionSet.Option10_StartReturnToAutoColourModeTimer);
                }
                options = Enumerable.Range(0, 10).Select(bit => (SmartLightOptionSet)(1 << bit)).Where(o => mask.HasFlag(o));
            }
            return options.ToDictionary(o => o, o => o.Localize());
        }

        /// <summary>
        /// The automations a step can enable or disable: those of the default action mask.
        /// </summary>
        public Dictionary<SmartLightEnableAutomationSet, string> GetEnableAutomation(FunctionStep step)
        {
            var mask = new SmartLightActionConfigurationInfo().EnableAutomationSetMask;
            return Enumerable.Range(0, 12).Select(bit => (SmartLightEnableAutomationSet)(1 << bit)).Where(e => mask.HasFlag(e))
                .ToDictionary(e => e, e => e.Localize());
        }
    }
}
