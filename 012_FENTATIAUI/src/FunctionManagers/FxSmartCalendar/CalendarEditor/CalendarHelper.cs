/*
 * Static helpers that link a calendar activity row to its action panel. LoadCommand asks
 * LinkEditorHelper for a panel built from the row's function and stored command. PasteCommand
 * copies one row's panel into another. GetAction reads the command back, preferring the panel's
 * saved state over the stored command.
 */
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.UI.Helpers;
using FENTATIA.UI.PanelEditors.ActionPanels;
using FENTATIA.UI.PanelEditors.Link;

namespace FENTATIA.UI.FunctionManagers.FxSmartCalendar.CalendarEditor;

public static class CalendarHelper
{
	public static void LoadCommand(RtcActivityRow rvm, CalendarEditorViewModel vm)
	{
		if (vm == null || rvm?.Function == null)
		{
			return;
		}
		rvm.ActionPanel = LinkEditorHelper.LoadCommand(rvm.Function, rvm.CmdBase, null, false);
		// For an FxSmartLight function, the panel gets the calendar-specific part number instead
		// of the one LinkEditorHelper gave it.
		if (vm.Function.RawFunction.GetPartNumber() == "FxSmartLight")
		{
			rvm.ActionPanel.PartNumber = "FxSmartLightCalendar";
		}
	}

	public static void PasteCommand(RtcActivityRow source, RtcActivityRow dest)
	{
		if (source != null && dest != null)
		{
			dest.ActionPanel.CopyFrom(source.ActionPanel);
		}
	}

	public static BaseAction GetAction(RtcActivityRow rvm, CalendarEditorViewModel vm)
	{
		if (vm == null || rvm?.Function == null)
		{
			return null;
		}
		if (rvm.ActionPanel != null)
		{
			return rvm.ActionPanel.SaveAndGetCommand();
		}
		return rvm.CmdBase;
	}
}
