/*
 * Labels water alarm signal states with localized text. Numeric event and level hooks map exact
 * states, while GetLiveLabel is overridden to read the alarm state from structured live data
 * instead of a single number. The live data is cast to the smoke alarm live-signal type, and its
 * AlarmState value selects the label.
 */
using System.Timers;
using FENTATIA.DataAccess.Models;
using FENTATIA.IO.LiveSignals;
using FENTATIA.Localization;
using FENTATIA.Localization.Interfaces;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.ObjectModel;
using LiveSignalInfoObject = FENTATIA.IO.LiveSignals.LiveSignalInfoObject;

// Resharper disable once CheckNamespace
namespace FENTATIA.Model.PredefinedFunctions
{
	public class FnWaterAlarm001SignalStateLabelGenerator : FunctionSignalStateLabelGenerator
	{
		protected override string OnGetEventLabel(double state)
		{
			if (state == -1)
				return FunctionSignalStateOptions.NoAction.Localize();
			if (state == 0)
				return FunctionSignalStateOptions.AlarmOff.Localize();
			return FunctionSignalStateOptions.AlarmOn.Localize();
		}
		protected override string OnGetEventTiltLabel(double state)
		{
			return "";
		}
		protected override string OnGetLevelLabel(double state)
		{
			// Level 0 maps to NoAction, the same as -1.
			if (state == -1)
				return FunctionSignalStateOptions.NoAction.Localize();
			else if (state == 0)
				return FunctionSignalStateOptions.NoAction.Localize();
			else if (state == 1)
				return FunctionSignalStateOptions.AutomationDisabled.Localize();
			return FunctionSignalStateOptions.NoLabel.Localize();
		}
        public override string GetLiveLabel(LiveSignalInfoObject.LiveSignalInfo_BaseFunction liveData)
        {
            // Callers must pass a LiveSignalInfo_SmokeAlarmFunction instance; any other type
            // becomes null through the as cast, and the next line throws when it reads the state.
            var LiveData = liveData as LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_SmokeAlarmFunction;

            // The enum value's name from ToString is the default label, kept for any AlarmState
            // that the switch below does not handle.
            var strLabel = LiveData.AddState_FunctionAlarmState.ToString();

            // Only the armed, active and disabled states are replaced with localized text.
            switch (LiveData.AddState_FunctionAlarmState)
            {
                                    case LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_SmokeAlarmFunction.AlarmState.SmokeAlarmArmed:
                                        strLabel = FunctionSignalStateOptions.AlarmArmed.Localize();
                                        break;
                                    case LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_SmokeAlarmFunction.AlarmState.SmokeAlarmActive:
                                        strLabel = FunctionSignalStateOptions.AlarmActive.Localize();
                                        break;
                                    case LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_SmokeAlarmFunction.AlarmState.SmokeAlarmDisabled:
                                        strLabel = FunctionSignalStateOptions.AlarmDisabled.Localize();
                                        break;
            }
            return strLabel;
        }
	}
}
