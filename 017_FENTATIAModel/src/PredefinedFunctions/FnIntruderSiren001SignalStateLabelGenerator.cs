/*
 * Labels the signal states of an intruder siren function with localized text by overriding the
 * event, tilt and level hooks of FunctionSignalStateLabelGenerator.
 */
using System.Timers;
using FENTATIA.DataAccess.Models;
using FENTATIA.IO.LiveSignals;
using FENTATIA.Localization.Interfaces;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.ObjectModel;

namespace FENTATIA.Model.PredefinedFunctions
{
	public class FnIntruderSiren001SignalStateLabelGenerator : FunctionSignalStateLabelGenerator
	{
		protected override string OnGetEventLabel(double state)
		{
			// Every state except -1 and 0 is labelled as siren on, including fractions.
			if (state == -1)
				return FunctionSignalStateOptions.NoAction.Localize();
			if (state == 0)
				return FunctionSignalStateOptions.SirenOff.Localize();
			return FunctionSignalStateOptions.SirenOn.Localize();
		}
		protected override string OnGetEventTiltLabel(double state)
		{
			return "";
		}
		protected override string OnGetLevelLabel(double state)
		{
			// Level states -1 and 0 share NoAction, and only an exact 1 reports disabled
			// automation.
			if (state == -1)
				return FunctionSignalStateOptions.NoAction.Localize();
			else if (state == 0)
				return FunctionSignalStateOptions.NoAction.Localize();
			else if (state == 1)
				return FunctionSignalStateOptions.AutomationDisabled.Localize();
			return FunctionSignalStateOptions.NoLabel.Localize();
		}
	}
}
