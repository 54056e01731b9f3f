/*
 * Translates the double-valued signal states of a main intruder alarm function into localized
 * labels by overriding the event, tilt, level and live hooks of FunctionSignalStateLabelGenerator.
 * Event states tell arming from disarming, level states only flag disabled automation, and live
 * states 0 to 8 name the alarm stage. The event, level and live hooks match exact values and fall
 * back to the NoLabel option, while the tilt hook returns an empty string.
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

namespace FENTATIA.Model.PredefinedFunctions
{
	public class FnIntruderMain001SignalStateLabelGenerator : FunctionSignalStateLabelGenerator
	{
		protected override string OnGetEventLabel(double state)
		{
			if (state == -1)
				return FunctionSignalStateOptions.NoAction.Localize();
			if (state == 0)
				return FunctionSignalStateOptions.EventDisarming.Localize();
			if (state == 1)
				return FunctionSignalStateOptions.EventArming.Localize();
			return FunctionSignalStateOptions.NoLabel.Localize();
		}
		protected override string OnGetEventTiltLabel(double state)
		{
			return "";
		}
		protected override string OnGetLevelLabel(double state)
		{
			// Both -1 and 0 yield NoAction, so a level of 0 is never shown as Off.
			if (state == -1 || state == 0)
				return FunctionSignalStateOptions.NoAction.Localize();
			else if (state == 1)
				return FunctionSignalStateOptions.AutomationDisabled.Localize();
			return FunctionSignalStateOptions.NoLabel.Localize();
		}
		protected override string OnGetLiveLabel(double state)
		{
			// Live states form a contiguous range from 0 through 8; a fractional value such as
			// 2.5, or anything above 8, matches no branch and reaches NoLabel.
			if (state == -1)
				return FunctionSignalStateOptions.NoAction.Localize();
			else if (state == 0)
				return FunctionSignalStateOptions.AlarmMain_0_DeactivatedNoSensorActive.Localize();
			else if (state == 1)
				return FunctionSignalStateOptions.AlarmMain_1_DeactivatedWithSensorActive.Localize();
			else if (state == 2)
				return FunctionSignalStateOptions.AlarmMain_2_Arming.Localize();
			else if (state == 3)
				return FunctionSignalStateOptions.AlarmMain_3_AllArmed.Localize();
			else if (state == 4)
				return FunctionSignalStateOptions.AlarmMain_4_Armed.Localize();
			else if (state == 5)
				return FunctionSignalStateOptions.AlarmMain_5_Warning.Localize();
			else if (state == 6)
				return FunctionSignalStateOptions.AlarmMain_6_Prealarm.Localize();
			else if (state == 7)
				return FunctionSignalStateOptions.AlarmMain_7_Alarm.Localize();
			else if (state == 8)
				return FunctionSignalStateOptions.AlarmMain_8_Acknowledgment.Localize();
			return FunctionSignalStateOptions.NoLabel.Localize();
		}
	}
}
