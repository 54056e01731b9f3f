/*
 * Hosts the calendar activity grid and moves data between a FunctionItemValuedCalendarV2 and its
 * CalendarViewModel. Bind converts each model activity into an editable row and only then makes
 * the view model the DataContext. Unbind writes the rows back through UpdateData before dropping
 * the model reference and the DataContext, so edits reach the model only when Unbind follows Bind.
 * Dispose empties both the row list and the model's activity list.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Options;
using FENTATIA.UI.Controls.CalendarsV2.ActivityWindows;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.CalendarsV2
{
    /// <summary>
    /// Lógica de interacción para FENTATIACalendarV2.xaml
    /// </summary>
    public partial class FENTATIACalendarV2 : UserControl
    {
        /// <summary>
        /// The view model is created once in the constructor and reused by every later Bind and
        /// Unbind, which change its contents but never replace it.
        /// </summary>
        public CalendarViewModel CaViewModel { get; set; }
        public FENTATIACalendarV2()
        {
            // Carga de los componentes visuales y asignación de propiedades para el control FENTATIACalendarV2.xaml
            InitializeComponent();

            // Carga del ViewModel de la grilla de actividades del calendario
            this.CaViewModel = new CalendarViewModel();
        }

        /// <summary>
        /// The argument must not be null, because its Activities are enumerated right after it is
        /// assigned. Each entry is cast to OptionCalendarActivityV2, so an entry of any other type
        /// throws InvalidCastException.
        /// </summary>
        internal void Bind(FunctionItemValuedCalendarV2 fiValueCalendarV2)
        {
            this.CaViewModel.FiValuedCalendarV2 = fiValueCalendarV2;
            // Clearing first stops rows left over from an earlier Bind from mixing with the new
            // ones.
            this.CaViewModel.ActivityList.Clear();

            foreach (OptionCalendarActivityV2 item in this.CaViewModel.FiValuedCalendarV2.Activities)
            {
                var activity = new CalendarActivity();
                activity.ActivityId = item.Id;
                activity.ActivityName = item.ActivityName;
                activity.StartMonth = item.StartMonth;
                activity.EndMonth = item.EndMonth;
                activity.StartDay = item.StartDay;
                activity.EndDay = item.EndDay;
                // The ints stored in the model are cast back to the DevExpress WeekDays enum and
                // the ActivityType enum, the reverse of the casts in UpdateData.
                activity.WeekDays = (DevExpress.XtraScheduler.WeekDays)item.WeekDaysNum;
                activity.StartTime = item.StartTime;
                activity.EndTime = item.EndTime;
                activity.ActivityType = (Model.Common.ActivityType)item.ActivityType;
                activity.RaiseIndex = item.Raise.CurrentValue;
                activity.FallIndex = item.Fall.CurrentValue;
                activity.SteadyIndex = item.Steady.CurrentValue;
                // The raise and fall options are read only for Tristate and Binary; for other
                // types the row keeps its own defaults.
                if (item.ActivityType == (int)Model.Common.ActivityType.Tristate)
                {
                    activity.RaiseEnableAutomationSignalCheckEs = item.RaiseEnableAutomationSignalCheckEs.CurrentValue;
                    activity.RaiseLevelSet = item.RaiseLevelSet.CurrentValue;
                    activity.RaiseColorSet = item.RaiseColorSet.CurrentValue;
                    activity.RaiseOption = item.RaiseOption.CurrentValue;
                    activity.FallEnableAutomationSignalCheckEs = item.FallEnableAutomationSignalCheckEs.CurrentValue;
                    activity.FallLevelSet = item.FallLevelSet.CurrentValue;
                    activity.FallColorSet = item.FallColorSet.CurrentValue;
                    activity.FallOption = item.FallOption.CurrentValue;
                }
                else if (item.ActivityType == (int)Model.Common.ActivityType.Binary)
                {
                    activity.RaiseEnableAutomationSignalCheckEs = item.RaiseEnableAutomationSignalCheckEs.CurrentValue;
                    activity.RaiseLevelSet = item.RaiseLevelSet.CurrentValue;
                    activity.RaiseColorSet = item.RaiseColorSet.CurrentValue;
                    activity.RaiseOption = item.RaiseOption.CurrentValue;
                    activity.FallEnableAutomationSignalCheckEs = item.FallEnableAutomationSignalCheckEs.CurrentValue;
                    activity.FallLevelSet = item.FallLevelSet.CurrentValue;
                    activity.FallColorSet = item.FallColorSet.CurrentValue;
                    activity.FallOption = item.FallOption.CurrentValue;
                }

                // Each row refreshes its graphics before it is added to the list the grid shows.
                activity.UpdateGraphics();
                this.CaViewModel.ActivityList.Add(activity);
            }

            // The DataContext is set last, after every row has been added.
            this.DataContext = this.CaViewModel;
        }
        internal void SetAddButton(bool fixedCalendarActivity)
        {
            // Hidden is used instead of Collapsed, so the add and delete buttons keep their layout
            // space; the edit button is not changed.
            this.btnAdd.Visibility = fixedCalendarActivity == true ? Visibility.Hidden : Visibility.Visible;
            this.btnDelete.Visibility = fixedCalendarActivity == true ? Visibility.Hidden : Visibility.Visible;
        }
        internal void Unbind()
        {
            // UpdateData must run before the reference is cleared, because it does nothing once
            // FiValuedCalendarV2 is null.
            this.CaViewModel.UpdateData();
            this.CaViewModel.FiValuedCalendarV2 = null;

            this.DataContext = null;
        }

        /// <summary>
        /// Clears the rows and also the model's Activities, so afterwards the bound function item
        /// holds no activities; the DataContext is left as it is.
        /// </summary>
        internal void Dispose()
        {
            this.CaViewModel?.ActivityList.Clear();

            if (this.CaViewModel != null && this.CaViewModel.FiValuedCalendarV2 != null)
            {
                this.CaViewModel.FiValuedCalendarV2.Activities.Clear();
            }
        }

    }
}
