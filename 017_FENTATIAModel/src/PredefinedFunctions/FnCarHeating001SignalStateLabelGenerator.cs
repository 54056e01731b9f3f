/*
 * Maps numeric signal states of a heating function to localized labels by overriding the hooks of
 * FunctionSignalStateLabelGenerator. The event and level overrides compare the double state
 * against exact values, and the tilt override returns an empty string.
 */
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
	public class FnCarHeating001SignalStateLabelGenerator : FunctionSignalStateLabelGenerator
	{
		protected override string OnGetEventLabel(double state)
		{
			// Any value other than -1 or 0 counts as heating on, including 2 or a fraction such as
			// 0.5.
			if (state == -1)
				return FunctionSignalStateOptions.NoAction.Localize();
			if (state == 0)
				return FunctionSignalStateOptions.Off.Localize();
			return FunctionSignalStateOptions.HeatOn.Localize();
		}
		protected override string OnGetEventTiltLabel(double state)
		{
			return "";
		}
		protected override string OnGetLevelLabel(double state)
		{
			// Only -1, 0 and 1 are matched here; any other level reaches NoLabel.
			if (state == -1)
				return FunctionSignalStateOptions.NoAction.Localize();
			else if (state == 0)
				return FunctionSignalStateOptions.Off.Localize();
			else if (state == 1)
				return FunctionSignalStateOptions.AutomationDisabled.Localize();
			return FunctionSignalStateOptions.NoLabel.Localize();
		}
	}
}
