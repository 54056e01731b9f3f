/*
 * Shows a calendar editor for a valued calendar function item on a wizard step, and points the
 * header at the wizard view model while the step is visible. The constructor that takes an item
 * chains to the basic constructor, which runs InitializeComponent. It then stores the
 * fixed-activity flag and the item, and registers the item with the page. Showing the step
 * configures and binds the calendar control, and hiding it unbinds the control. When the advanced
 * section is hidden, fixed mode rewrites every activity to the same all-year, all-day,
 * every-weekday defaults; otherwise the activity list is cleared and the item is reset.
 */
using System;

using FENTATIA.UI.Core.Wizards;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core;
using FENTATIA.UI.Controls;
using DevExpress.Xpf.Editors;
using System.Globalization;
using FENTATIA.UI.Controls.CalendarsV2;
using DevExpress.XtraScheduler;
using FENTATIA.UI.Controls.CalendarsV2.ActivityWindows;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;

namespace FENTATIA.UI.Wizards.SharedSteps
{
    /// <summary>
    /// Interaction logic for CalendarV2.xaml
    /// </summary>
    public partial class CalendarV2 : WizardStepPage
    {

        /// <summary>
        /// The chained call passes its arguments in the other constructor's order (isCollapsable
        /// first), so the controls already exist before the flag and the item are stored.
        /// </summary>
        public CalendarV2(FunctionItemValuedCalendarV2 rtcLowPriority,  BaseKey header = null,
            bool isCollapsable = true, bool fixedCalendarActivity = false)
            : this(isCollapsable, header)
        {
            FixedCalendarActivity = fixedCalendarActivity;
            FiValueCalendarV2 = rtcLowPriority;

            // Registers the same instance that OnBeforeShow binds and that OnBeforeAdvancedHide
            // resets.
            AddFunctionItem(FiValueCalendarV2);
        }

        public CalendarV2(bool isCollapsable = true, BaseKey header = null)
        {
            InitializeComponent();

            // Without a header the step name is a plain "Calendar" key, and the empty
            // OnLocalizePage never replaces it.
            UIStepName = header ?? new BaseStringKey("Calendar");

            IsCollapsable = isCollapsable;
            // Collapsible steps start collapsed; a step that is not collapsible leaves IsCollapsed
            // at its base default.
            if (IsCollapsable) IsCollapsed = true;
        }

        #region Properties
        /// <summary>
        /// True keeps activities and normalizes them on advanced hide instead of clearing them; it
        /// also configures the add button.
        /// </summary>
        private bool FixedCalendarActivity
        { get; set; }

        private FunctionItemValuedCalendarV2 FiValueCalendarV2
        { get; set; }

        #endregion

        #region Localization
        protected override void OnLocalizePage()
        {
        }
        #endregion Localization

        #region Methods

        protected override void OnBeforeShow()
        {

            // Configures the add button from the fixed flag before the item is bound.
            uwpCalendarV2.SetAddButton(FixedCalendarActivity);

            uwpHeader.DataContext = IWizardViewModel;
            // With the parameterless constructor the item was never set, so null is passed here.
            uwpCalendarV2.Bind(FiValueCalendarV2);
        }

        protected override void OnBeforeHide()
        {
            uwpHeader.DataContext = null;
            uwpCalendarV2.Unbind();
        }

        public override void OnBeforeAdvancedHide()
        {
            if (FixedCalendarActivity)
            {
                if (uwpCalendarV2 != null && uwpCalendarV2.CaViewModel != null)
                {
                    // Numbering starts at 1 and is appended with no separator, so three activities
                    // are named with the localized label followed by 1, 2 and 3.
                    var i = 1;
                    foreach (CalendarActivity calendarActivity in uwpCalendarV2.CaViewModel.ActivityList)
                    {
                        //Nome
                        calendarActivity.ActivityName = ModelLabels.Activity.Localize() + i.ToString();
                        // Data
                        calendarActivity.StartDay = 1;
                        // Days 1 to 31 together with months 1 to 12 make each activity span the
                        // whole year.
                        calendarActivity.EndDay = 31;
                        //Mese Inizio
                        calendarActivity.StartMonth = 1;
                        calendarActivity.EndMonth = 12;
                        //Orario Inizio
                        calendarActivity.StartTime = new TimeSpan(0, 0, 0);
                        // The time window runs from 00:00 to 23:59.
                        calendarActivity.EndTime = new TimeSpan(23, 59, 00);
                        //Giorno della settimana
                        calendarActivity.WeekDays = (((((WeekDays.Monday | WeekDays.Tuesday) | WeekDays.Wednesday) | WeekDays.Thursday) | WeekDays.Friday) | WeekDays.Saturday) | WeekDays.Sunday;
                        //ColorSet
                        calendarActivity.RaiseColorSet = -1;
                        // Color and level sets are set to -1, and options and automation check
                        // flags to 0, identically for every activity.
                        calendarActivity.FallColorSet = -1;
                        //Option
                        calendarActivity.RaiseOption = 0;
                        calendarActivity.FallOption = 0;
                        //LevelSet
                        calendarActivity.RaiseLevelSet = -1;
                        calendarActivity.FallLevelSet = -1;
                        //RaiseEnableAutomationSignalCheckEs
                        calendarActivity.RaiseEnableAutomationSignalCheckEs = 0;
                        calendarActivity.FallEnableAutomationSignalCheckEs = 0;
                        i++;
                    }
                }
            }
            else
            {
                if (uwpCalendarV2 != null && uwpCalendarV2.CaViewModel != null)
                {
                    // The visible list is emptied before the item itself is reset.
                    uwpCalendarV2.CaViewModel.ActivityList.Clear();
                }
                FiValueCalendarV2.Reset();
            }
        }

        protected override void OnDispose()
        {
            base.OnDispose();
            uwpHeader.DataContext = null;
            // Runs after the base disposal, dropping the header context and every binding on both
            // controls.
            BindingOperations.ClearAllBindings(uwpCalendarV2);
            BindingOperations.ClearAllBindings(uwpHeader);
        }

        #endregion
    }
}
