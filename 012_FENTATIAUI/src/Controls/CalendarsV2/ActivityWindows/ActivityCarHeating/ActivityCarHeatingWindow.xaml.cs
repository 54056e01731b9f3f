/*
 * Code-behind for a calendar activity window. The constructor first builds the XAML controls, then
 * keeps the calendar function item and its owner function's state label generator, makes the given
 * activity view model the DataContext and passes the window to the view model's CloseOnDone.
 */
using System.Windows;
using DevExpress.Xpf.Editors;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions;

namespace FENTATIA.UI.Controls.CalendarsV2.ActivityWindows.ActivityCarHeating
{
    /// <summary>
    ///     Logica di interazione per ActivityCarHeatingWindow.xaml
    /// </summary>
    public partial class ActivityCarHeatingWindow
    {
        #region Properties

        public ActivityViewModel ActivityVm { get; set; }

        private FunctionSignalStateLabelGenerator LabelGenerator { get; set; }
        private FunctionItemValuedCalendarV2 CalendarFunctionItem { get; set; }


        #endregion Properties

        #region Construction

        public ActivityCarHeatingWindow(FunctionItemValuedCalendarV2 calendarFunctionItem, ActivityViewModel activityCommandViewModel)
        {
            InitializeComponent();

            ActivityVm = activityCommandViewModel;
            CalendarFunctionItem = calendarFunctionItem;
            LabelGenerator = calendarFunctionItem.OwnerFunction.StateLabel;
            // DataContext is set after InitializeComponent, so the bindings declared in XAML read
            // and write this view model.
            DataContext = ActivityVm;
            ActivityVm.CloseOnDone(this);
        }

        #endregion Construction
        #region Event Handlers

        private void OnEdtEndTimeValidate(object sender, ValidationEventArgs e)
        {

        }
        #endregion Event Handlers
    }
}
