/*
 * Code-behind for a WPF window that edits a light activity's start and stop settings. The
 * constructor sets the activity view model as data context, registers the window with its
 * CloseOnDone, and fills the start and stop option controls from the view model's available
 * options and current choices. While the start or stop level spinner is changing, its label shows
 * the generator's text and the sketch's rise or fall flag follows the value. StoreData copies the
 * option controls back into the view model and then clears the data context, so it belongs after
 * editing is finished.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Localization;

namespace FENTATIA.UI.Controls.CalendarsV2.ActivityWindows.ActivityLightForDali
{
	/// <summary>
	/// Interaction logic for ActivityLightForDaliWindow.xaml
	/// </summary>
	public partial class ActivityLightForDaliWindow
	{
		public ActivityLightForDaliWindow(FunctionItemValuedCalendarV2 calendarFunctionItem, ActivityViewModel activityViewModel)
		{
			InitializeComponent();

			ActivityVm = activityViewModel;
			CalendarFunctionItem = calendarFunctionItem;
			LabelGenerator = calendarFunctionItem.OwnerFunction.StateLabel;
			DataContext = ActivityVm;
			ActivityVm.CloseOnDone(this);
			// Each option control receives the full set of choices and the view model's current
			// choice for its side.
			OptStartOption.SetupData(activityViewModel.AvailableOptionsSet, activityViewModel.StartOption);
			OptStopOption.SetupData(activityViewModel.AvailableOptionsSet, activityViewModel.StopOption);

			// The Changing handlers fire only on later edits, so the labels for the initial
			// spinner values are filled here.
			lblStartLevelSetText.Content = LabelGenerator.GetEventLabel(Convert.ToDouble(spinStartLevelSet.Value));
			lblStopLevelSetText.Content = LabelGenerator.GetEventLabel(Convert.ToDouble(spinStopLevelSet.Value));

			SetColorVisibility();
		}

		private void SetColorVisibility()
		{
			if (CalendarFunctionItem != null)
			{
				var item = PredefinedFunctionHelper.GetAsPredefinedFunction(CalendarFunctionItem.OwnerFunction);
				var fnSmartLight = item as FnSmartLight;
			}
		}

		public ActivityViewModel ActivityVm { get; set; }

		private FunctionSignalStateLabelGenerator LabelGenerator { get; set; }
		private FunctionItemValuedCalendarV2 CalendarFunctionItem { get; set; }

		#region validation rule
		private void OnEdtEndTimeValidate(object sender, DevExpress.Xpf.Editors.ValidationEventArgs e)
		{
		}

		private void spinStartLevelSet_EditValueChanging(object sender, DevExpress.Xpf.Editors.EditValueChangingEventArgs e)
		{
			// Events from anything other than a SpinEdit are ignored.
			if (!(sender is DevExpress.Xpf.Editors.SpinEdit)) return;
			double val;
			// A value that fails the parse returns before the label or the sketch is touched.
			if (!double.TryParse(Convert.ToString(e.NewValue), out val)) return;

			lblStartLevelSetText.Content = LabelGenerator.GetEventLabel(Convert.ToDouble(e.NewValue));
			// -1 clears the rise flag and 0 or more sets it; the stop handler below does the same
			// for fall.
			calActSketch.IsRiseSelected = Convert.ToDouble(e.NewValue) > -1;
		}

		private void spinStopLevelSet_EditValueChanging(object sender, DevExpress.Xpf.Editors.EditValueChangingEventArgs e)
		{
			if (!(sender is DevExpress.Xpf.Editors.SpinEdit)) return;
			double val;
			if (!double.TryParse(Convert.ToString(e.NewValue), out val)) return;

			lblStopLevelSetText.Content = LabelGenerator.GetEventLabel(Convert.ToDouble(e.NewValue));
			calActSketch.IsFallSelected = Convert.ToDouble(e.NewValue) > -1;
		}

		private void spinLevel_EditValueChanging(object sender, DevExpress.Xpf.Editors.EditValueChangingEventArgs e)
		{
			double val;
			// The level label is updated only when the owner's part number is not FN__SCHEDULER002
			// and the new value parses as a number.
			if (CalendarFunctionItem.OwnerFunction.PartNumber != "FN__SCHEDULER002" && double.TryParse(Convert.ToString(e.NewValue), out val))
			{
				lblSelectedOnLevel.Content = LabelGenerator.GetLevelLabel(val);
			}
		}

		private void spinLevel_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
		{
			// Level 0 clears the enabled flag and level 1 or more sets it.
			calActSketch.IsEnabledSelected = (spinLevel.Value >= 1);
		}

		/// <summary>
		/// Stores the view's new data into the view model.
		/// </summary>
		internal void StoreData()
		{
			// The option values are read before the data context is cleared, because clearing it
			// detaches the bindings and later edits no longer reach the view model.
			ActivityVm.StartOption = OptStartOption.SaveData();
			ActivityVm.StopOption = OptStopOption.SaveData();
			DataContext = null;
		}
		#endregion
	}
}
