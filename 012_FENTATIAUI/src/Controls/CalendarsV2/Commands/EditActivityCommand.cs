/*
 * Edits the activity of the selected calendar row. The current row values are loaded into an
 * ActivityViewModel, and the modal activity dialog for each calendar flag set on
 * FiValuedCalendarV2 is opened. When a dialog is confirmed, its values are copied back onto
 * SelectedRowItem and onto the owner function's event and level limits. CanExecute depends only on
 * whether a row is selected, and CanExecuteChanged is re-raised whenever the calendar view model
 * reports a SelectedRowItem change. One view model instance is built per Execute and passed to
 * every dialog opened in that run, so several set flags mean several dialogs in a fixed order.
 */
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using DevExpress.Xpf.Grid;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.UI.Controls.CalendarsV2.ActivityWindows;
using FENTATIA.UI.Controls.CalendarsV2.ActivityWindows.ActivityCarHeating;
using FENTATIA.UI.Controls.CalendarsV2.ActivityWindows.ActivityCommand;
using FENTATIA.UI.Controls.CalendarsV2.ActivityWindows.ActivityCommandWithTilt;
using FENTATIA.UI.Controls.CalendarsV2.ActivityWindows.ActivityLevel;
using FENTATIA.UI.Controls.CalendarsV2.ActivityWindows.ActivityLightForDali;
using FENTATIA.UI.Controls.CalendarsV2.ActivityWindows.ActivityLightForDaliDisable;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.CalendarsV2.Commands
{
    /// <summary>
    /// WPF command bound to the calendar's edit action; it holds a reference to the calendar view
    /// model for its whole lifetime through the PropertyChanged subscription made in the
    /// constructor.
    /// </summary>
    public class EditActivityCommand : ICommand
    {
        #region FIELDS

        #region PROPERTIES

        /// <summary>
        /// Source of the selected row and of the valued calendar whose flags decide which dialog
        /// opens; every Manage method writes into its SelectedRowItem.
        /// </summary>
        private readonly CalendarViewModel _calendarViewModel;
        /// <summary>
        /// Dispatcher captured at construction, used to raise CanExecuteChanged; it is the
        /// application dispatcher when an Application exists, otherwise the dispatcher of the
        /// constructing thread.
        /// </summary>
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        /// <summary>
        /// Raised only from the PropertyChanged handler, and only for SelectedRowItem changes, so
        /// bound controls re-query CanExecute when the selection moves.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        #endregion //PROPERTIES

        #endregion //FIELDS

        #region PUBLIC METHODS

        /// <summary>
        /// Enabled exactly when there is a view model and it has a selected row; Execute and
        /// GenerateActivityVm read SelectedRowItem without checking it, so callers must respect
        /// this result.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (_calendarViewModel == null)
            {
                return false;
            }

            return _calendarViewModel.SelectedRowItem != null;
        }


        #endregion //PUBLIC METHODS

        #region CONSTRUCTOR

        /// <summary>
        /// The parameter is the CalendarViewModel the command edits; it is stored and subscribed to
        /// right away.
        /// </summary>
        public EditActivityCommand(CalendarViewModel compileManagerViewModel)
        {
            // Falling back to Dispatcher.CurrentDispatcher lets the command be built when
            // Application.Current is null, tying it to whichever thread runs this constructor.
            _dispatcher = System.Windows.Application.Current != null ? System.Windows.Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _calendarViewModel = compileManagerViewModel;
            // Subscribing here is what keeps CanExecute in step with the grid selection; without
            // it the edit button would keep its first enabled state.
            _calendarViewModel.PropertyChanged += _calendarViewModel_PropertyChanged;
        }

        /// <summary>
        /// Filters the view model's notifications down to the one property CanExecute depends on;
        /// other property changes are ignored.
        /// </summary>
        private void _calendarViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedRowItem"))
            {
                // The raise goes through the captured dispatcher via the InvokeIfRequired
                // extension, because PropertyChanged may fire on a thread other than the one that
                // owns the bound controls.
                Dispatcher.InvokeIfRequired(() =>
                {
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                });
            }
        }
        #endregion //CONSTRUCTOR

        #region OVERRIDE

        /// <summary>
        /// Requires a selected row. Each true flag opens its own dialog in this order: level,
        /// standard, tilt, car heating, DALI light, DALI light disable. With LevelCalendar and
        /// OnlyForRoller both true, the level dialog opens first and the tilt dialog second, both
        /// on the same acvm.
        /// </summary>
        public void Execute(object parameter)
        {
            // Built once before any dialog, so every dialog opened below starts from the row
            // values captured here. Its ActivityType comes from the last true flag in
            // GenerateActivityVm's order.
            ActivityViewModel acvm = GenerateActivityVm(_calendarViewModel.FiValuedCalendarV2);

            if (_calendarViewModel.FiValuedCalendarV2.LevelCalendar.CurrentValue)
            {
                ManageLevelWindow(_calendarViewModel.FiValuedCalendarV2, acvm);
            }

            if (_calendarViewModel.FiValuedCalendarV2.StandardCalendar.CurrentValue)
            {
                ManageStandardWindow(_calendarViewModel.FiValuedCalendarV2, acvm);
            }

            if (_calendarViewModel.FiValuedCalendarV2.OnlyForRoller.CurrentValue)
            {
                ManageTiltWindow(_calendarViewModel.FiValuedCalendarV2, acvm);
            }

            if (_calendarViewModel.FiValuedCalendarV2.CarHeatingCalendar.CurrentValue)
            {
                ManageCarHeatingWindow(_calendarViewModel.FiValuedCalendarV2, acvm);
            }

            if (_calendarViewModel.FiValuedCalendarV2.LightDali.CurrentValue)
            {
                ManageLightDaliWindow(_calendarViewModel.FiValuedCalendarV2, acvm);
            }

            if (_calendarViewModel.FiValuedCalendarV2.LightDaliDisable.CurrentValue)
            {
                ManageLightDaliDisableWindow(_calendarViewModel.FiValuedCalendarV2, acvm);
            }
        }

        /// <summary>
        /// Shows the car heating dialog modally and, only on confirmation, copies the common
        /// schedule fields and the event and level limits back; a cancelled dialog leaves the row
        /// and the function unchanged.
        /// </summary>
        private void ManageCarHeatingWindow(FunctionItemValuedCalendarV2 fiCalendar, ActivityViewModel acvm)
        {
            ActivityCarHeatingWindow acw = new ActivityCarHeatingWindow(fiCalendar, acvm);
            acw.ShowDialog();
            // Confirmation is read from the window's ActivityVm, while the values copied below are
            // read from acvm, the instance handed to the window's constructor.
            if (acw.ActivityVm.IsConfirmed)
            {
                // Row fields are written one by one from acvm: type, name, the fall, raise and
                // steady indices, week days, start and end month and day, and start and end time.
                _calendarViewModel.SelectedRowItem.ActivityType = acvm.ActType;
                _calendarViewModel.SelectedRowItem.ActivityName = acvm.ActivityName;
                _calendarViewModel.SelectedRowItem.FallIndex = acvm.SelectedFallIndex;
                _calendarViewModel.SelectedRowItem.RaiseIndex = acvm.SelectedRaiseIndex;
                _calendarViewModel.SelectedRowItem.SteadyIndex = acvm.SelectedSteadyIndex;
                _calendarViewModel.SelectedRowItem.WeekDays = acvm.WeekDays;
                _calendarViewModel.SelectedRowItem.StartMonth = acvm.SelectedStartMonth;
                _calendarViewModel.SelectedRowItem.EndMonth = acvm.SelectedEndMonth;
                _calendarViewModel.SelectedRowItem.StartDay = acvm.SelectedStartDay;
                _calendarViewModel.SelectedRowItem.EndDay = acvm.SelectedEndDay;
                _calendarViewModel.SelectedRowItem.StartTime = acvm.StartTime;
                _calendarViewModel.SelectedRowItem.EndTime = acvm.EndTime;
                // These limits live on the owner function's StateOption rather than on the row, so
                // confirming an edit for one row changes the event and level ranges shared by the
                // whole function.
                fiCalendar.OwnerFunction.StateOption.InfoEvent.MaxValue = acvm.ActivityEventMaxValue;
                fiCalendar.OwnerFunction.StateOption.InfoEvent.MinValue = acvm.ActivityEventMinValue;
                fiCalendar.OwnerFunction.StateOption.InfoLevel.MaxValue = acvm.ActivityLevelMaxValue;
                fiCalendar.OwnerFunction.StateOption.InfoLevel.MinValue = acvm.ActivityLevelMinValue;
                // Called after every field is assigned so the redraw sees the complete new
                // activity rather than a half-updated one.
                _calendarViewModel.SelectedRowItem.UpdateGraphics();
            }
            // Clearing DataContext after the modal dialog has closed detaches the window's
            // bindings from the view model.
            acw.DataContext = null;
        }

        /// <summary>
        /// Same flow as the car heating case, but with the tilt dialog used when the calendar is
        /// flagged OnlyForRoller; it copies the same set of fields on confirmation.
        /// </summary>
        private void ManageTiltWindow(FunctionItemValuedCalendarV2 fiCalendar, ActivityViewModel acvm)
        {
            ActivityCommandWithTiltWindow acw = new ActivityCommandWithTiltWindow(fiCalendar, acvm);
            acw.ShowDialog();
            if (acw.ActivityVm.IsConfirmed)
            {
                _calendarViewModel.SelectedRowItem.ActivityType = acvm.ActType;
                _calendarViewModel.SelectedRowItem.ActivityName = acvm.ActivityName;
                _calendarViewModel.SelectedRowItem.FallIndex = acvm.SelectedFallIndex;
                _calendarViewModel.SelectedRowItem.RaiseIndex = acvm.SelectedRaiseIndex;
                _calendarViewModel.SelectedRowItem.SteadyIndex = acvm.SelectedSteadyIndex;
                _calendarViewModel.SelectedRowItem.WeekDays = acvm.WeekDays;
                _calendarViewModel.SelectedRowItem.StartMonth = acvm.SelectedStartMonth;
                _calendarViewModel.SelectedRowItem.EndMonth = acvm.SelectedEndMonth;
                _calendarViewModel.SelectedRowItem.StartDay = acvm.SelectedStartDay;
                _calendarViewModel.SelectedRowItem.EndDay = acvm.SelectedEndDay;
                _calendarViewModel.SelectedRowItem.StartTime = acvm.StartTime;
                _calendarViewModel.SelectedRowItem.EndTime = acvm.EndTime;
                fiCalendar.OwnerFunction.StateOption.InfoEvent.MaxValue = acvm.ActivityEventMaxValue;
                fiCalendar.OwnerFunction.StateOption.InfoEvent.MinValue = acvm.ActivityEventMinValue;
                fiCalendar.OwnerFunction.StateOption.InfoLevel.MaxValue = acvm.ActivityLevelMaxValue;
                fiCalendar.OwnerFunction.StateOption.InfoLevel.MinValue = acvm.ActivityLevelMinValue;
                _calendarViewModel.SelectedRowItem.UpdateGraphics();
            }
            acw.DataContext = null;
        }

        /// <summary>
        /// DALI variant. Besides the common fields, it copies the start and stop automation, level,
        /// colour and option settings, mapping the view model's Start* values onto the row's Raise*
        /// properties and Stop* onto Fall*.
        /// </summary>
        private void ManageLightDaliDisableWindow(FunctionItemValuedCalendarV2 fiCalendar, ActivityViewModel acvm)
        {
            ActivityLightForDaliDisableWindow acw = new ActivityLightForDaliDisableWindow(fiCalendar, acvm);
            acw.ShowDialog();
            if (acw.ActivityVm.IsConfirmed)
            {
                // StoreData on the window runs before anything is read from acvm, so whatever it
                // writes is included in the copy that follows.
                acw.StoreData();
                _calendarViewModel.SelectedRowItem.ActivityType = acvm.ActType;
                _calendarViewModel.SelectedRowItem.ActivityName = acvm.ActivityName;
                _calendarViewModel.SelectedRowItem.FallIndex = acvm.SelectedFallIndex;
                _calendarViewModel.SelectedRowItem.RaiseIndex = acvm.SelectedRaiseIndex;
                _calendarViewModel.SelectedRowItem.SteadyIndex = acvm.SelectedSteadyIndex;
                // The Start to Raise and Stop to Fall pairing mirrors the load order in
                // GenerateActivityVm, so a dialog confirmed without changes writes back the same
                // values it was given.
                _calendarViewModel.SelectedRowItem.RaiseEnableAutomationSignalCheckEs = acvm.StartEnableAutomationSignalCheckEs;
                _calendarViewModel.SelectedRowItem.RaiseLevelSet = acvm.StartLevelSet;
                _calendarViewModel.SelectedRowItem.RaiseColorSet = acvm.StartColorSet;
                _calendarViewModel.SelectedRowItem.RaiseOption = acvm.StartOption;
                _calendarViewModel.SelectedRowItem.FallEnableAutomationSignalCheckEs = acvm.StopEnableAutomationSignalCheckEs;
                _calendarViewModel.SelectedRowItem.FallLevelSet = acvm.StopLevelSet;
                _calendarViewModel.SelectedRowItem.FallColorSet = acvm.StopColorSet;
                _calendarViewModel.SelectedRowItem.FallOption = acvm.StopOption;
                _calendarViewModel.SelectedRowItem.WeekDays = acvm.WeekDays;
                _calendarViewModel.SelectedRowItem.StartMonth = acvm.SelectedStartMonth;
                _calendarViewModel.SelectedRowItem.EndMonth = acvm.SelectedEndMonth;
                _calendarViewModel.SelectedRowItem.StartDay = acvm.SelectedStartDay;
                _calendarViewModel.SelectedRowItem.EndDay = acvm.SelectedEndDay;
                _calendarViewModel.SelectedRowItem.StartTime = acvm.StartTime;
                _calendarViewModel.SelectedRowItem.EndTime = acvm.EndTime;
                fiCalendar.OwnerFunction.StateOption.InfoEvent.MaxValue = acvm.ActivityEventMaxValue;
                fiCalendar.OwnerFunction.StateOption.InfoEvent.MinValue = acvm.ActivityEventMinValue;
                fiCalendar.OwnerFunction.StateOption.InfoLevel.MaxValue = acvm.ActivityLevelMaxValue;
                fiCalendar.OwnerFunction.StateOption.InfoLevel.MinValue = acvm.ActivityLevelMinValue;
                _calendarViewModel.SelectedRowItem.UpdateGraphics();
            }
        }

        /// <summary>
        /// Same as the DALI disable case but with the DALI light dialog: StoreData first, then the
        /// common fields, the Start/Raise and Stop/Fall settings and the function-wide limits, then
        /// a redraw.
        /// </summary>
        private void ManageLightDaliWindow(FunctionItemValuedCalendarV2 fiCalendar, ActivityViewModel acvm)
        {
            ActivityLightForDaliWindow acw = new ActivityLightForDaliWindow(fiCalendar, acvm);
            acw.ShowDialog();
            if (acw.ActivityVm.IsConfirmed)
            {
                acw.StoreData();
                _calendarViewModel.SelectedRowItem.ActivityType = acvm.ActType;
                _calendarViewModel.SelectedRowItem.ActivityName = acvm.ActivityName;
                _calendarViewModel.SelectedRowItem.FallIndex = acvm.SelectedFallIndex;
                _calendarViewModel.SelectedRowItem.RaiseIndex = acvm.SelectedRaiseIndex;
                _calendarViewModel.SelectedRowItem.SteadyIndex = acvm.SelectedSteadyIndex;
                _calendarViewModel.SelectedRowItem.RaiseEnableAutomationSignalCheckEs = acvm.StartEnableAutomationSignalCheckEs;
                _calendarViewModel.SelectedRowItem.RaiseLevelSet = acvm.StartLevelSet;
                _calendarViewModel.SelectedRowItem.RaiseColorSet = acvm.StartColorSet;
                _calendarViewModel.SelectedRowItem.RaiseOption = acvm.StartOption;
                _calendarViewModel.SelectedRowItem.FallEnableAutomationSignalCheckEs = acvm.StopEnableAutomationSignalCheckEs;
                _calendarViewModel.SelectedRowItem.FallLevelSet = acvm.StopLevelSet;
                _calendarViewModel.SelectedRowItem.FallColorSet = acvm.StopColorSet;
                _calendarViewModel.SelectedRowItem.FallOption = acvm.StopOption;
                _calendarViewModel.SelectedRowItem.WeekDays = acvm.WeekDays;
                _calendarViewModel.SelectedRowItem.StartMonth = acvm.SelectedStartMonth;
                _calendarViewModel.SelectedRowItem.EndMonth = acvm.SelectedEndMonth;
                _calendarViewModel.SelectedRowItem.StartDay = acvm.SelectedStartDay;
                _calendarViewModel.SelectedRowItem.EndDay = acvm.SelectedEndDay;
                _calendarViewModel.SelectedRowItem.StartTime = acvm.StartTime;
                _calendarViewModel.SelectedRowItem.EndTime = acvm.EndTime;
                fiCalendar.OwnerFunction.StateOption.InfoEvent.MaxValue = acvm.ActivityEventMaxValue;
                fiCalendar.OwnerFunction.StateOption.InfoEvent.MinValue = acvm.ActivityEventMinValue;
                fiCalendar.OwnerFunction.StateOption.InfoLevel.MaxValue = acvm.ActivityLevelMaxValue;
                fiCalendar.OwnerFunction.StateOption.InfoLevel.MinValue = acvm.ActivityLevelMinValue;
                _calendarViewModel.SelectedRowItem.UpdateGraphics();
            }

        }

        /// <summary>
        /// Dialog for calendars flagged StandardCalendar; on confirmation it copies the common
        /// schedule fields and the function-wide limits, then redraws the row.
        /// </summary>
        private void ManageStandardWindow(FunctionItemValuedCalendarV2 fiCalendar, ActivityViewModel acvm)
        {
            ActivityCommandWindow acw = new ActivityCommandWindow(fiCalendar, acvm);
            acw.ShowDialog();
            if (acw.ActivityVm.IsConfirmed)
            {
                _calendarViewModel.SelectedRowItem.ActivityType = acvm.ActType;
                _calendarViewModel.SelectedRowItem.ActivityName = acvm.ActivityName;
                _calendarViewModel.SelectedRowItem.FallIndex = acvm.SelectedFallIndex;
                _calendarViewModel.SelectedRowItem.RaiseIndex = acvm.SelectedRaiseIndex;
                _calendarViewModel.SelectedRowItem.SteadyIndex = acvm.SelectedSteadyIndex;
                _calendarViewModel.SelectedRowItem.WeekDays = acvm.WeekDays;
                _calendarViewModel.SelectedRowItem.StartMonth = acvm.SelectedStartMonth;
                _calendarViewModel.SelectedRowItem.EndMonth = acvm.SelectedEndMonth;
                _calendarViewModel.SelectedRowItem.StartDay = acvm.SelectedStartDay;
                _calendarViewModel.SelectedRowItem.EndDay = acvm.SelectedEndDay;
                _calendarViewModel.SelectedRowItem.StartTime = acvm.StartTime;
                _calendarViewModel.SelectedRowItem.EndTime = acvm.EndTime;
                fiCalendar.OwnerFunction.StateOption.InfoEvent.MaxValue = acvm.ActivityEventMaxValue;
                fiCalendar.OwnerFunction.StateOption.InfoEvent.MinValue = acvm.ActivityEventMinValue;
                fiCalendar.OwnerFunction.StateOption.InfoLevel.MaxValue = acvm.ActivityLevelMaxValue;
                fiCalendar.OwnerFunction.StateOption.InfoLevel.MinValue = acvm.ActivityLevelMinValue;
                _calendarViewModel.SelectedRowItem.UpdateGraphics();
            }
            acw.DataContext = null;
        }

        /// <summary>
        /// Dialog for calendars flagged LevelCalendar; it has the same copy-back set as the
        /// standard case.
        /// </summary>
        private void ManageLevelWindow(FunctionItemValuedCalendarV2 fiCalendar, ActivityViewModel acvm)
        {
            ActivityLevelWindow acw = new ActivityLevelWindow(fiCalendar, acvm);
            acw.ShowDialog();
            if (acw.ActivityVm.IsConfirmed)
            {
                _calendarViewModel.SelectedRowItem.ActivityType = acvm.ActType;
                _calendarViewModel.SelectedRowItem.ActivityName = acvm.ActivityName;
                _calendarViewModel.SelectedRowItem.FallIndex = acvm.SelectedFallIndex;
                _calendarViewModel.SelectedRowItem.RaiseIndex = acvm.SelectedRaiseIndex;
                _calendarViewModel.SelectedRowItem.SteadyIndex = acvm.SelectedSteadyIndex;
                _calendarViewModel.SelectedRowItem.WeekDays = acvm.WeekDays;
                _calendarViewModel.SelectedRowItem.StartMonth = acvm.SelectedStartMonth;
                _calendarViewModel.SelectedRowItem.EndMonth = acvm.SelectedEndMonth;
                _calendarViewModel.SelectedRowItem.StartDay = acvm.SelectedStartDay;
                _calendarViewModel.SelectedRowItem.EndDay = acvm.SelectedEndDay;
                _calendarViewModel.SelectedRowItem.StartTime = acvm.StartTime;
                _calendarViewModel.SelectedRowItem.EndTime = acvm.EndTime;
                fiCalendar.OwnerFunction.StateOption.InfoEvent.MaxValue = acvm.ActivityEventMaxValue;
                fiCalendar.OwnerFunction.StateOption.InfoEvent.MinValue = acvm.ActivityEventMinValue;
                fiCalendar.OwnerFunction.StateOption.InfoLevel.MaxValue = acvm.ActivityLevelMaxValue;
                fiCalendar.OwnerFunction.StateOption.InfoLevel.MinValue = acvm.ActivityLevelMinValue;
                _calendarViewModel.SelectedRowItem.UpdateGraphics();
            }
            acw.DataContext = null;
        }

        /// <summary>
        /// Builds the dialog view model from the selected row and the owner function's state
        /// limits; the ActivityType is chosen by checking the flags in a fixed order and keeping
        /// the last one that is true.
        /// </summary>
        private ActivityViewModel GenerateActivityVm(FunctionItemValuedCalendarV2 fiCalendar)
        {
            // Standard is the result when no flag is set. Each later true flag overrides earlier
            // ones: with LevelCalendar and LightDali both true, the type goes Standard, then
            // Level, then LightDali.
            ActivityType type = ActivityType.Standard;

            if (fiCalendar.LevelCalendar.CurrentValue)
            {
                type = ActivityType.Level;
            }

            if (fiCalendar.StandardCalendar.CurrentValue)
            {
                type = ActivityType.Standard;
            }

            if (fiCalendar.OnlyForRoller.CurrentValue)
            {
                type = ActivityType.Tilt;
            }

            if (fiCalendar.CarHeatingCalendar.CurrentValue)
            {
                type = ActivityType.CarHeatingControl;
            }

            if (fiCalendar.LightDali.CurrentValue)
            {
                type = ActivityType.LightDali;

            }

            // Checked last, so LightDaliDisable takes precedence over every other flag when it is
            // set.
            if (fiCalendar.LightDaliDisable.CurrentValue)
            {
                type = ActivityType.LightDaliDisable;
            }

            // The chosen type and the flag true are the only constructor inputs; the rest of the
            // state is assigned property by property below.
            ActivityViewModel acvm = new ActivityViewModel(type, true);
            acvm.ActivityName = _calendarViewModel.SelectedRowItem.ActivityName; ;
            // The tooltip image is shown only when the owner function's part number equals that
            // one literal; any other part number collapses it.
            acvm.TooltipImageVisibility = fiCalendar.OwnerFunction.PartNumber == "FN__SCHEDULER002" ? Visibility.Visible : Visibility.Collapsed;
            if (fiCalendar.OwnerFunction.PartNumber == "FN__SmartLight")
            {
                // Both flags stay true, so the option set below is always requested with colour
                // and level steps enabled.
                bool stepLevel = true;
                bool stepColour = true;
                if (fiCalendar.OwnerFunction != null)
                {
                    FENTATIA.Model.PredefinedFunctions.FnSmartLight smartLight = FENTATIA.Model.Helpers.PredefinedFunctionHelper.GetAsPredefinedFunction(fiCalendar.OwnerFunction) as FENTATIA.Model.PredefinedFunctions.FnSmartLight;
                }

                // Both collections come from the shared LightDaliHelper instance for
                // FunctionStep.ALL, so the SmartLight dialog offers every step's automations and
                // option sets.
                acvm.AvailableAutomations = FENTATIA.Model.Helpers.LightDaliHelper.GetInstance().GetEnableAutomation(LightDaliHelper.FunctionStep.ALL);
                acvm.AvailableOptionsSet = FENTATIA.Model.Helpers.LightDaliHelper.GetInstance().GetAvailableOptionSet(LightDaliHelper.FunctionStep.ALL, stepColour, stepLevel);

            }
            else

            {
                // Functions other than SmartLight get empty dictionaries, so the dialog receives
                // collections with no entries rather than null.
                acvm.AvailableAutomations = new Dictionary<SmartLightEnableAutomationSet, string>(); ;
                acvm.AvailableOptionsSet = new Dictionary<SmartLightOptionSet, string>();
            }
            // The row's Raise* and Fall* settings are loaded into the view model's Start* and
            // Stop* properties; the DALI copy-back reverses this mapping.
            acvm.SelectedFallIndex = _calendarViewModel.SelectedRowItem.FallIndex;
            acvm.SelectedRaiseIndex = _calendarViewModel.SelectedRowItem.RaiseIndex;
            acvm.SelectedSteadyIndex = _calendarViewModel.SelectedRowItem.SteadyIndex;
            acvm.StartEnableAutomationSignalCheckEs = _calendarViewModel.SelectedRowItem.RaiseEnableAutomationSignalCheckEs;
            acvm.StartLevelSet = _calendarViewModel.SelectedRowItem.RaiseLevelSet;
            acvm.StartColorSet = _calendarViewModel.SelectedRowItem.RaiseColorSet;
            acvm.StartOption = _calendarViewModel.SelectedRowItem.RaiseOption;

            acvm.StopEnableAutomationSignalCheckEs = _calendarViewModel.SelectedRowItem.FallEnableAutomationSignalCheckEs;
            acvm.StopLevelSet = _calendarViewModel.SelectedRowItem.FallLevelSet;
            acvm.StopColorSet = _calendarViewModel.SelectedRowItem.FallColorSet;
            acvm.StopOption = _calendarViewModel.SelectedRowItem.FallOption;

            acvm.WeekDays = _calendarViewModel.SelectedRowItem.WeekDays;

            // Both months are set before the day-update calls so those calls work from the row's
            // stored months.
            acvm.SelectedStartMonth = _calendarViewModel.SelectedRowItem.StartMonth;
            acvm.SelectedEndMonth = _calendarViewModel.SelectedRowItem.EndMonth;
            // These calls run after the months and before the days are assigned. Whatever they do
            // to the day selection is then overwritten by the row's stored StartDay and EndDay
            // rather than the other way round.
            acvm.UpdateStartDayOnMonthChange();
            acvm.UpdateEndDayOnMonthChange();
            acvm.SelectedStartDay = _calendarViewModel.SelectedRowItem.StartDay;
            acvm.SelectedEndDay = _calendarViewModel.SelectedRowItem.EndDay;
            acvm.StartTime = _calendarViewModel.SelectedRowItem.StartTime;
            acvm.EndTime = _calendarViewModel.SelectedRowItem.EndTime;
            // The limits are read from the calendar view model's own FiValuedCalendarV2, which is
            // the same object Execute passes in as fiCalendar. The Manage methods write them back
            // to the owner function on confirmation.
            acvm.ActivityEventMaxValue = _calendarViewModel.FiValuedCalendarV2.OwnerFunction.StateOption.InfoEvent.MaxValue;
            acvm.ActivityEventMinValue = _calendarViewModel.FiValuedCalendarV2.OwnerFunction.StateOption.InfoEvent.MinValue;
            acvm.ActivityLevelMaxValue = _calendarViewModel.FiValuedCalendarV2.OwnerFunction.StateOption.InfoLevel.MaxValue;
            acvm.ActivityLevelMinValue = _calendarViewModel.FiValuedCalendarV2.OwnerFunction.StateOption.InfoLevel.MinValue;

            // The caller shares this instance with every dialog it opens, and the Manage methods
            // read the edited values back from it.
            return acvm;
        }


        #endregion //OVERRIDE
    }
}
