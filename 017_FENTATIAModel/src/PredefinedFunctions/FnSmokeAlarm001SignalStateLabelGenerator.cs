/*
 * Turns the smoke alarm function's numeric signal states into localized labels. The live label is
 * built from the alarm state carried in the live data. Event state -1 reads as no action, 0 as
 * alarm off, and every other value as alarm on. Level states reuse the common mapping, and tilt
 * events get an empty label.
 */
using FENTATIA.Extensions;
using FENTATIA.IO.LiveSignals.LiveSignalInfoObject;
using FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.PredefinedFunctions
{
    public class FnSmokeAlarm001SignalStateLabelGenerator : FunctionSignalStateLabelGenerator
    {
        protected override string OnGetEventLabel(double state)
        {
            if (state == -1)
                return FunctionSignalStateOptions.NoAction.Localize();
            if (state == 0)
                return FunctionSignalStateOptions.AlarmOff.Localize();
            // Every value other than -1 and 0, including 2 or 0.5, is labelled as the alarm being
            // on.
            return FunctionSignalStateOptions.AlarmOn.Localize();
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

            // Level values other than -1, 0 and 1 get NoLabel.
            return FunctionSignalStateOptions.NoLabel.Localize();
        }

        /// <summary>
        /// Builds the live label from the alarm state instead of from a numeric value.
        /// </summary>
        public override string GetLiveLabel(LiveSignalInfo_BaseFunction liveData)
        {
            // Live data of any other type leaves this empty string as the result.
            string txt = string.Empty;

            if (liveData is LiveSignalInfo_SmokeAlarmFunction newAlarmFn)
            {
                // The enum name is the fallback text for any alarm state not handled by the switch
                // below.
                txt = newAlarmFn.AddState_FunctionAlarmState.ToString();

                // Armed, active and disabled each replace the fallback with their localized text.
                switch (newAlarmFn.AddState_FunctionAlarmState)
                {
                    case LiveSignalInfo_SmokeAlarmFunction.AlarmState.Armed:
                        txt = FunctionSignalStateOptions.AlarmArmed.Localize();
                        break;
                    case LiveSignalInfo_SmokeAlarmFunction.AlarmState.Active:
                        txt = FunctionSignalStateOptions.AlarmActive.Localize();
                        break;
                    case LiveSignalInfo_SmokeAlarmFunction.AlarmState.Disabled:
                        txt = FunctionSignalStateOptions.AlarmDisabled.Localize();
                        break;
                    default:
                        break;
                }
            }

            return txt;
        }
    }
}
