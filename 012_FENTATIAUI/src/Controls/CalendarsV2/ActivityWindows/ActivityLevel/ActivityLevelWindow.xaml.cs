/*
 * Lets the user pick a single steady level for an activity, with the sketch's level mark following
 * the level spin. The mark is shown when the window opens, cleared when the spin loses focus and
 * shown again when it regains focus. While a value is being typed, it is turned into a state label
 * through the owning function's label generator.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using FENTATIA.Events;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;

namespace FENTATIA.UI.Controls.CalendarsV2.ActivityWindows.ActivityLevel
{
    public partial class ActivityLevelWindow : DXWindow
    {
        private bool _isInit;

        public ActivityLevelWindow(FunctionItemValuedCalendarV2 calendarFunctionItem,
            ActivityViewModel activityCommandViewModel)
        {
            InitializeComponent();

            ActivityVm = activityCommandViewModel;
            CalendarFunctionItem = calendarFunctionItem;
            LabelGenerator = calendarFunctionItem.OwnerFunction.StateLabel;

            DataContext = ActivityVm;
            ActivityVm.CloseOnDone(this);

            // Each opening forces the steady index to 1, replacing whatever value the view model
            // held before.
            ActivityVm.SelectedSteadyIndex = 1;
            // activity level is first enabled
            calActSketch.IsLevelSelected = true;

            _isInit = false;
        }


        public ActivityViewModel ActivityVm { get; set; }

        private FunctionSignalStateLabelGenerator LabelGenerator { get; set; }

        private FunctionItemValuedCalendarV2 CalendarFunctionItem { get; set; }

        private void spinLevel_GotFocus(object sender, RoutedEventArgs e)
        {
            calActSketch.IsLevelSelected = true;
        }

        /// <summary>
        /// Shows the state label of the level being typed, as the command window does for its steady level.
        /// </summary>
        private void spinLevel_EditValueChanging(object sender, EditValueChangingEventArgs e)
        {
            // The value is parsed with the current culture; text that does not parse leaves the
            // previous label in place.
            if (double.TryParse(System.Convert.ToString(e.NewValue), out double val))
                lblSelectedLevel.Content = LabelGenerator.GetLevelLabel(val);
        }

        private void spinLevel_LostFocus(object sender, RoutedEventArgs e)
        {
            // Clears the mark that the constructor and GotFocus set, so the level mark is shown
            // only while the spin has focus.
            calActSketch.IsLevelSelected = false;
        }

        private void OnEdtEndTimeValidate(object sender, ValidationEventArgs e)
        {
        }
    }
}
