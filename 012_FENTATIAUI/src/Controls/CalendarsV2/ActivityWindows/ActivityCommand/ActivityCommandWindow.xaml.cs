/*
 * Code-behind for a WPF window that edits one calendar activity's level, rise and fall values
 * through three spinners. The constructor takes the label generator from the calendar item's owner
 * function, sets the activity view model as data context and registers the window with the view
 * model's CloseOnDone. While a spinner value is changing, its label shows the generator's text for
 * the new value, unless the owner's part number is FN__SCHEDULER002. Once a value has changed, the
 * sketch control's selection flag and the matching tooltip content's Tag follow it.
 */
using System;
using System.Windows;
using FENTATIA.Extensions;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions;

namespace FENTATIA.UI.Controls.CalendarsV2.ActivityWindows.ActivityCommand
{
	/// <summary>
	/// Interaction logic for ActivityCommandWindow.xaml
	/// </summary>
	public partial class ActivityCommandWindow
	{
		public ActivityCommandWindow(FunctionItemValuedCalendarV2 calendarFunctionItem, ActivityViewModel activityCommandViewModel)
		{
			InitializeComponent();

			ActivityVm = activityCommandViewModel;
			CalendarFunctionItem = calendarFunctionItem;
			// Assigned before DataContext, so these fields are already set if binding the spinners
			// raises the change handlers that read them.
			LabelGenerator = calendarFunctionItem.OwnerFunction.StateLabel;
			DataContext = ActivityVm;
			ActivityVm.CloseOnDone(this);
			// Only the level tooltip is shown as a non-event table; rise and fall are both event
			// tables.
			tltContentLevel.IsEventTable = false;
			tltContentRaise.IsEventTable = true;
			tltContentFall.IsEventTable = true;
		}



		public ActivityViewModel ActivityVm { get; set; }

		private FunctionSignalStateLabelGenerator LabelGenerator { get; set; }
		private FunctionItemValuedCalendarV2 CalendarFunctionItem { get; set; }

		#region spinner edit value changed

		private void spinRaise_EditValueChanging(object sender, DevExpress.Xpf.Editors.EditValueChangingEventArgs e)
		{
			double val;
			// A null or non-numeric new value fails the parse and leaves the label as it was.
			if (CalendarFunctionItem.OwnerFunction.PartNumber != "FN__SCHEDULER002" && double.TryParse(Convert.ToString(e.NewValue), out val))
			{
				lblSelectedOnRaise.Content = LabelGenerator.GetEventLabel(val);
			}
		}

		private void spinFall_EditValueChanging(object sender, DevExpress.Xpf.Editors.EditValueChangingEventArgs e)
		{
			double val;
			if (CalendarFunctionItem.OwnerFunction.PartNumber != "FN__SCHEDULER002" && double.TryParse(Convert.ToString(e.NewValue), out val))
			{
				lblSelectedOnFall.Content = LabelGenerator.GetEventLabel(val);
			}
		}

		private void spinLevel_EditValueChanging(object sender, DevExpress.Xpf.Editors.EditValueChangingEventArgs e)
		{
			double val;
			if (CalendarFunctionItem.OwnerFunction.PartNumber != "FN__SCHEDULER002" && double.TryParse(Convert.ToString(e.NewValue), out val))
			{
				lblSelectedOnLevel.Content = LabelGenerator.GetLevelLabel(val);
			}
		}

		private void spinLevel_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
		{
			// Level 0 clears the enabled flag and level 1 or more sets it.
			calActSketch.IsEnabledSelected = (spinLevel.Value >= 1);
			tltContentLevel.Tag = spinLevel.Value;
		}

		private void spinRaise_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
		{
			// -1 clears the rise flag and 0 or more sets it; the Tag passes the same value to the
			// tooltip content.
			calActSketch.IsRiseSelected = spinRaise.Value > -1;
			tltContentRaise.Tag = spinRaise.Value;
		}

		private void spinFall_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
		{
			calActSketch.IsFallSelected = spinFall.Value > -1;
			tltContentFall.Tag = spinFall.Value;
		}
		#endregion

		#region validation rule
		private void OnEdtEndTimeValidate(object sender, DevExpress.Xpf.Editors.ValidationEventArgs e)
		{
		}
		#endregion
	}
}
