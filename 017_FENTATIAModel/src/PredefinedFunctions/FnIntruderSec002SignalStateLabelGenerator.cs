/*
 * Produces localized labels for a secondary intruder zone function by overriding the event, tilt,
 * level, live and live-command hooks of FunctionSignalStateLabelGenerator. Numeric states are
 * matched exactly, and unmatched values return the NoLabel option. Live commands are labelled with
 * text localized for the owning function's PartNumber.
 */
using System.Timers;
using FENTATIA.DataAccess.Models;
using FENTATIA.IO.LiveSignals;
using FENTATIA.Localization;
using FENTATIA.Localization.Interfaces;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;
using FENTATIA.ObjectModel;

namespace FENTATIA.Model.PredefinedFunctions
{
	public class FnIntruderSec002SignalStateLabelGenerator : FunctionSignalStateLabelGenerator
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
			// A level of 0 has no branch here and falls through to NoLabel, together with every
			// value other than -1 and 1.
			if (state == -1)
				return FunctionSignalStateOptions.NoAction.Localize();
			else if (state == 1)
				return FunctionSignalStateOptions.AutomationDisabled.Localize();
			return FunctionSignalStateOptions.NoLabel.Localize();
		}
		protected override string OnGetLiveLabel(double state)
		{
			// Live state 5 has no branch, so it yields NoLabel, as do 8 and any fractional value.
			if (state == -1)
				return FunctionSignalStateOptions.NoAction.Localize();
			else if (state == 0)
				return FunctionSignalStateOptions.AlarmZone_0_DeactivatedNoSensorActive.Localize();
			else if (state == 1)
				return FunctionSignalStateOptions.AlarmZone_1_DeactivatedWithSensorActive.Localize();
			else if (state == 2)
				return FunctionSignalStateOptions.AlarmZone_2_Arming.Localize();
			else if (state == 3)
				return FunctionSignalStateOptions.AlarmZone_3_Warning.Localize();
			else if (state == 4)
				return FunctionSignalStateOptions.AlarmZone_4_Armed.Localize();
			else if (state == 6)
				return FunctionSignalStateOptions.AlarmZone_6_Prealarm.Localize();
			else if (state == 7)
				return FunctionSignalStateOptions.AlarmZone_7_Alarm.Localize();
			return FunctionSignalStateOptions.NoLabel.Localize();
		}
		protected override string OnGetLiveCommandLabel(LiveCommand cmd)
		{
			string label = string.Empty;
			// TurnOn and TurnOff take the opposite localization entry: a TurnOn command gets the
			// TurnOff text, and a TurnOff command gets the TurnOn text.
			if (cmd.Command == Commands.TurnOn)
			{
				label = CommandsLocalization.TurnOff.Localize(cmd.OwnerFunction.PartNumber);
			}
			else if (cmd.Command == Commands.TurnOff)
			{
				label = CommandsLocalization.TurnOn.Localize(cmd.OwnerFunction.PartNumber);
			}
			else
			{
				// Any other command uses the localization carried on the command itself.
				label = cmd.CommandsLocalization.Localize(cmd.OwnerFunction.PartNumber);
			}
			return label;
		}
	}
}
