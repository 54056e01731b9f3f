/*
 * Turns Multigate signal states into localized on/off labels by overriding the event, tilt and
 * level hooks of FunctionSignalStateLabelGenerator. The event and level hooks compare exact state
 * values.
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
	public class FnMultigate001SignalStateLabelGenerator : FunctionSignalStateLabelGenerator
	{
		protected override string OnGetEventLabel(double state)
		{
			// Every event state except -1 and 0 collapses to the generic On label, so no value is
			// shown beyond on or off.
			if (state == -1)
				return FunctionSignalStateOptions.NoAction.Localize();
			if (state == 0)
				return FunctionSignalStateOptions.Off.Localize();
			return FunctionSignalStateOptions.On.Localize();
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
	}
}
