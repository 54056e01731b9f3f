/*
 * Converts light function signal states into localized labels by overriding the event, tilt and
 * level hooks of FunctionSignalStateLabelGenerator. The event and level hooks match the double
 * state against exact values.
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

// Resharper disable once CheckNamespace
namespace FENTATIA.Model.PredefinedFunctions
{
	public class FnLight002SignalStateLabelGenerator : FunctionSignalStateLabelGenerator
	{
		protected override string OnGetEventLabel(double state)
		{
			// Any state other than -1 or 0, for example 1 or 0.5, is labelled light on.
			if (state == -1)
				return FunctionSignalStateOptions.NoAction.Localize();
			if (state == 0)
				return FunctionSignalStateOptions.LightOff.Localize();
			return FunctionSignalStateOptions.LightOn.Localize();
		}
		protected override string OnGetEventTiltLabel(double state)
		{
			return "";
		}
		protected override string OnGetLevelLabel(double state)
		{
			// Level state 0 gives NoAction rather than an off label; values other than -1, 0 and 1
			// give NoLabel.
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
