/*
 * Generates localized labels for window control signal states by overriding the event, tilt, level
 * and live hooks of FunctionSignalStateLabelGenerator. Event states describe an opening position
 * from 0 (fully closed) to 100 (fully open), with 101 and 102 as resets. Live states describe the
 * current movement.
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
	public class FnWindowControl001SignalStateLabelGenerator : FunctionSignalStateLabelGenerator
	{
		protected override string OnGetEventLabel(double state)
		{
			if (state == -1)
			{
				return FunctionSignalStateOptions.NoAction.Localize();
			}
			else if (state == 0)
			{
				return FunctionSignalStateOptions.FullyClosed.Localize();
			}
			else if ((state >= 1) && (state < 100))
			{
				// States from 1 up to below 100 are formatted into the SetPercentage text: 50
				// yields that text with 50 inserted, while 0.5 or 100.5 reach NoLabel.
				return string.Format(FunctionSignalStateOptions.SetPercentage.Localize(), state);
			}
			else if (state == 100)
			{
				return FunctionSignalStateOptions.FullyOpen.Localize();
			}
			else if (state == 101)
			{
				return FunctionSignalStateOptions.ResetOpen.Localize();
			}
			else if (state == 102)
			{
				return FunctionSignalStateOptions.ResetClose.Localize();
			}
			return FunctionSignalStateOptions.NoLabel.Localize();
		}
		protected override string OnGetEventTiltLabel(double state)
		{
			// This function defines no tilt labels, so the tilt hook returns an empty string.
			return "";
		}
		protected override string OnGetLevelLabel(double state)
		{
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
			// Live values 4 and 5 have no branch, so like fractions they give NoLabel, while zero
			// and negative values give Off.
			if (state <= 0)
				return FunctionSignalStateOptions.Off.Localize();
			else if (state == 1)
				return FunctionSignalStateOptions.Running.Localize();
			else if (state == 2)
				return FunctionSignalStateOptions.Opening.Localize();
			else if (state == 3)
				return FunctionSignalStateOptions.Closing.Localize();
			else if (state == 6)
				return FunctionSignalStateOptions.ResetOpen.Localize();
			else if (state == 7)
				return FunctionSignalStateOptions.ResetClose.Localize();
			return FunctionSignalStateOptions.NoLabel.Localize();
		}
	}
}
