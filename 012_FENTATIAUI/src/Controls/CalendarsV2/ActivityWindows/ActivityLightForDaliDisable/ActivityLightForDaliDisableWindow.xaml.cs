/*
 * Code-behind for a calendar activity window that edits start and stop settings held in an
 * ActivityViewModel. The constructor makes the view model the DataContext and loads four option
 * controls from the view model's collections and current values. It then fills the start and stop
 * level labels from the spin editors' values. While the user edits a level, the spin handlers
 * refresh the matching label and the rise or fall mark on the sketch. StoreData copies the option
 * controls back into the view model and then clears the DataContext.
 */
using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using FENTATIA.Model;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Common;
using FENTATIA.Model.PredefinedFunctions;
using TimeSpan = System.TimeSpan;

namespace FENTATIA.UI.Controls.CalendarsV2.ActivityWindows.ActivityLightForDaliDisable
{
    /// <summary>
    ///     Logica di interazione per ActivityLightForDaliDisableWindow.xaml
    /// </summary>
    public partial class ActivityLightForDaliDisableWindow
    {
        #region Properties

        public ActivityViewModel ActivityVm { get; set; }

        /// <summary>
        /// Taken from the owner function's StateLabel, it turns a numeric level into the text shown
        /// next to each spin editor.
        /// </summary>
        private FunctionSignalStateLabelGenerator LabelGenerator { get; set; }
        private FunctionItemValuedCalendarV2 CalendarFunctionItem { get; set; }


        #endregion Properties

        #region Construction

        public ActivityLightForDaliDisableWindow(FunctionItemValuedCalendarV2 calendarFunctionItem, ActivityViewModel activityViewModel)
        {
            InitializeComponent();

            ActivityVm = activityViewModel;
            CalendarFunctionItem = calendarFunctionItem;
            LabelGenerator = calendarFunctionItem.OwnerFunction.StateLabel;
            DataContext = ActivityVm;
            ActivityVm.CloseOnDone(this);

            // Initialize control
            OptStartEnableAutomationSignalCheckEsDayOn.SetupData(activityViewModel.AvailableAutomations, activityViewModel.StartEnableAutomationSignalCheckEs);
            OptStopEnableAutomationSignalCheckEsDayOn.SetupData(activityViewModel.AvailableAutomations, activityViewModel.StopEnableAutomationSignalCheckEs);
            // Start and stop options share the same AvailableOptionsSet, but each control gets its
            // own current selection, which StoreData reads back.
            OptStartOption.SetupData(activityViewModel.AvailableOptionsSet, activityViewModel.StartOption);
            OptStopOption.SetupData(activityViewModel.AvailableOptionsSet, activityViewModel.StopOption);

            // The labels are filled once here from the spin values as bound at construction; later
            // changes reach the labels only through the EditValueChanging handlers.
            lblStartLevelSetText.Content = LabelGenerator.GetEventLabel(Convert.ToDouble(spinStartLevelSet.Value));
            lblStopLevelSetText.Content = LabelGenerator.GetEventLabel(Convert.ToDouble(spinStopLevelSet.Value));
            SetColorVisibility();
        }

        #endregion Construction
        #region Event Handlers

        private void OnEdtEndTimeValidate(object sender, ValidationEventArgs e)
        {

        }
        #endregion Event Handlers

        private void spinStartLevelSet_EditValueChanging(object sender, EditValueChangingEventArgs e)
        {
            if (!(sender is SpinEdit))
                return;
            // NewValue is turned into text and parsed first, so a null or non-numeric value
            // returns early and leaves the label and sketch as they were.
            if (!double.TryParse(Convert.ToString(e.NewValue), out double newVal))
                return;

            lblStartLevelSetText.Content = LabelGenerator.GetEventLabel(Convert.ToDouble(e.NewValue));
            // Any level above -1 marks the rise as selected: 0 gives true, while -1 or below gives
            // false.
            calActSketch.IsRiseSelected = Convert.ToDouble(e.NewValue) > -1;
        }

        private void spinStopLevelSet_EditValueChanging(object sender, EditValueChangingEventArgs e)
        {
            if (!(sender is SpinEdit))
                return;
            if (!double.TryParse(Convert.ToString(e.NewValue), out double newVal))
                return;

            // This mirrors the start handler for the stop side, using the stop label and the fall
            // mark.
            lblStopLevelSetText.Content = LabelGenerator.GetEventLabel(Convert.ToDouble(e.NewValue));
            calActSketch.IsFallSelected = Convert.ToDouble(e.NewValue) > -1;
        }

        private void SetColorVisibility()
        {
            if (CalendarFunctionItem != null && CalendarFunctionItem.OwnerFunction.GetAsPredefinedFunction() is FnSmartLight)
            {

            }
        }

        /// <summary>
        /// This is the reverse of the SetupData calls in the constructor: each option control's
        /// SaveData result goes back into the matching view model property. Afterwards, clearing
        /// the DataContext detaches the window's bindings from the view model.
        /// </summary>
        internal void StoreData()
        {
            ActivityVm.StartEnableAutomationSignalCheckEs = OptStartEnableAutomationSignalCheckEsDayOn.SaveData();
            ActivityVm.StopEnableAutomationSignalCheckEs = OptStopEnableAutomationSignalCheckEsDayOn.SaveData();
            ActivityVm.StartOption = OptStartOption.SaveData();
            ActivityVm.StopOption = OptStopOption.SaveData();
            DataContext = null;
        }
    }
}
