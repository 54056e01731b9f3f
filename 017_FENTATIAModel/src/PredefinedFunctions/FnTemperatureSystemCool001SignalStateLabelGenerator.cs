/*
 * Turns cooling system signal states into localized labels by overriding the event, tilt, level
 * and live hooks of FunctionSignalStateLabelGenerator.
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
	public class FnTemperatureSystemCool001SignalStateLabelGenerator : FunctionSignalStateLabelGenerator
	{
		protected override string OnGetEventLabel(double state)
		{
			// States other than -1 and 0, for example 1 or 2.5, report cool activation.
			if (state == -1)
				return FunctionSignalStateOptions.NoAction.Localize();
			if (state == 0)
				return FunctionSignalStateOptions.CoolDeactivation.Localize();
			return FunctionSignalStateOptions.CoolActivation.Localize();
		}
		protected override string OnGetEventTiltLabel(double state)
		{
			return "";
		}
		protected override string OnGetLevelLabel(double state)
		{
			// Level 0 is shown as NoAction, and values other than -1, 0 and 1 give NoLabel.
			if (state == -1)
				return FunctionSignalStateOptions.NoAction.Localize();
			else if (state == 0)
				return FunctionSignalStateOptions.NoAction.Localize();
			else if (state == 1)
				return FunctionSignalStateOptions.AutomationDisabled.Localize();
			return FunctionSignalStateOptions.NoLabel.Localize();
		}
		protected override string OnGetLiveLabel(double state)
		{
			// Live values reduce to two labels: zero or below, including -1, is Off, and anything
			// positive, such as 0.1, is On.
			if (state <= 0)
				return FunctionSignalStateOptions.Off.Localize();
			return FunctionSignalStateOptions.On.Localize();
		}
	}
}
