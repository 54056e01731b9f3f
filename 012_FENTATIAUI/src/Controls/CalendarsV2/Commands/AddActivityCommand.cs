/*
 * Lets the user add one calendar activity. Execute builds a pre-filled ActivityViewModel, then
 * opens a modal editor window chosen by the calendar's type flags. When the user confirms, the
 * edited values are copied into a new CalendarActivity that is appended to the view model's
 * ActivityList. GenerateActivityVm picks the activity type from the same six flags in a fixed
 * priority, and seeds dates, limits and light options from the owning function. Every
 * Manage*Window method follows the same sequence: build the window, ShowDialog, check IsConfirmed,
 * map fields, UpdateGraphics, add. The command listens to the view model's SelectedRowItem changes
 * only to raise CanExecuteChanged.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Helpers;
using ISignalProvider = FENTATIA.Model.Interfaces.ISignalProvider;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using Action = System.Action;
using FENTATIA.UI.Controls.CalendarsV2.ActivityWindows;
using FENTATIA.UI.Controls.CalendarsV2.ActivityWindows.ActivityCommand;
using FENTATIA.UI.Controls.CalendarsV2.ActivityWindows.ActivityCommandWithTilt;
using FENTATIA.UI.Controls.CalendarsV2.ActivityWindows.ActivityLevel;
using FENTATIA.UI.Controls.CalendarsV2.ActivityWindows.ActivityCarHeating;
using FENTATIA.UI.Controls.CalendarsV2.ActivityWindows.ActivityLightForDali;
using FENTATIA.UI.Controls.CalendarsV2.ActivityWindows.ActivityLightForDaliDisable;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.CalendarsV2.Commands
{
    /// <summary>
    /// WPF ICommand bound to the calendar view; it keeps no activity state of its own and writes
    /// only to the view model's ActivityList.
    /// </summary>
    public class AddActivityCommand : ICommand
    {
        #region fields

        /// <summary>
        /// The view model this command works on: the constructor subscribes to its PropertyChanged,
        /// Execute reads FiValuedCalendarV2 from it, and each editor method appends to its
        /// ActivityList.
        /// </summary>
        private readonly CalendarViewModel _calendarViewModel;

        /// <summary>
        /// Captured when the command is constructed: the application's dispatcher when a WPF
        /// Application exists, otherwise the dispatcher of the constructing thread;
        /// CanExecuteChanged is raised through it.
        /// </summary>
        private readonly System.Windows.Threading.Dispatcher _dispatcher = Application.Current != null
            ? Application.Current.Dispatcher
            : System.Windows.Threading.Dispatcher.CurrentDispatcher;

        #endregion

        #region prop

        /// <summary>
        /// Raised from the PropertyChanged handler whenever SelectedRowItem changes; WPF command
        /// sources respond by calling CanExecute again.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        #endregion

        #region method


        /// <summary>
        /// Depends only on having a view model, not on the selection, so the re-queries triggered
        /// by CanExecuteChanged return the same value for the life of the command.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return _calendarViewModel != null;
        }

        /// <summary>
        /// The subscription made here gives the view model a reference to this command's handler,
        /// tying the command's lifetime to the view model's.
        /// </summary>
        public AddActivityCommand(CalendarViewModel compileManagerViewModel)
        {
            _calendarViewModel = compileManagerViewModel;
            _calendarViewModel.PropertyChanged += _calendarViewModel_PropertyChanged;
        }

        /// <summary>
        /// Reacts only to the SelectedRowItem property name and ignores every other change; the
        /// event is raised through Dispatcher.InvokeIfRequired on the dispatcher captured at
        /// construction.
        /// </summary>
        private void _calendarViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedRowItem"))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null)
                    {
                        CanExecuteChanged(this, new EventArgs());
                    }
                });
            }
        }

        /// <summary>
        /// Seeds one ActivityViewModel, then tests each type flag with independent if statements
        /// rather than else-if. When several flags are true, the matching dialogs open one after
        /// another, all receiving the same acvm instance, and each confirmed dialog adds its own
        /// activity. When no flag is true, no dialog opens and nothing is added, although the
        /// seeded view model is still built.
        /// </summary>
        public void Execute(object parameter)
        {
            // Built before any flag check, so its ActivityType reflects only the highest-priority
            // true flag. For example, with LevelCalendar and StandardCalendar both true, acvm gets
            // LevelCalendar, and both the level and standard windows open with that type.
            var activityVm = GenerateActivityVm(_calendarViewModel.FiValuedCalendarV2);

            if (_calendarViewModel.FiValuedCalendarV2.LevelCalendar.CurrentValue)
            {
                ManageLevelWindow(_calendarViewModel.FiValuedCalendarV2, activityVm);
            }

            if (_calendarViewModel.FiValuedCalendarV2.StandardCalendar.CurrentValue)
            {
                ManageStandardWindow(_calendarViewModel.FiValuedCalendarV2, activityVm);
            }

            if (_calendarViewModel.FiValuedCalendarV2.OnlyForRoller.CurrentValue)
            {
                ManageTiltWindow(_calendarViewModel.FiValuedCalendarV2, activityVm);
            }

            if (_calendarViewModel.FiValuedCalendarV2.CarHeatingCalendar.CurrentValue)
            {
                ManageCarHeatingWindow(_calendarViewModel.FiValuedCalendarV2, activityVm);
            }

            if (_calendarViewModel.FiValuedCalendarV2.LightDali.CurrentValue)
            {
                ManageLightDaliWindow(_calendarViewModel.FiValuedCalendarV2, activityVm);
            }

            if (_calendarViewModel.FiValuedCalendarV2.LightDaliDisable.CurrentValue)
            {
                ManageLightDaliDisableWindow(_calendarViewModel.FiValuedCalendarV2, activityVm);
            }
        }

        /// <summary>
        /// Editor for DALI-disable activities. Unlike the four non-light editors, it calls
        /// StoreData before reading ActivityVm, copies the extra light fields (automation checks,
        /// colour, level and option for raise and fall), and leaves the window's DataContext set
        /// afterwards.
        /// </summary>
        private void ManageLightDaliDisableWindow(FunctionItemValuedCalendarV2 fiCalendar, ActivityViewModel acvm)
        {
            var activityLightDaliDisableWindow = new ActivityLightForDaliDisableWindow(fiCalendar, acvm);

            // ShowDialog blocks until the window closes, so IsConfirmed is read only after the
            // user has finished editing.
            activityLightDaliDisableWindow.ShowDialog();

            if (activityLightDaliDisableWindow.ActivityVm.IsConfirmed)
            {
                // Runs only on confirmation and before the CalendarActivity is built, so any
                // values it commits are in place when the properties are read below.
                activityLightDaliDisableWindow.StoreData();

                // Start* view-model values map to Raise* activity properties and Stop* values map
                // to Fall*. The Selected*Index values are copied unchanged into FallIndex,
                // RaiseIndex and SteadyIndex, so an index left at -1 is stored as -1.
                var calendarActivity = new CalendarActivity
                {
                    ActivityType = activityLightDaliDisableWindow.ActivityVm.ActType,
                    ActivityName = activityLightDaliDisableWindow.ActivityVm.ActivityName,
                    EndDay = activityLightDaliDisableWindow.ActivityVm.SelectedEndDay,
                    EndMonth = activityLightDaliDisableWindow.ActivityVm.SelectedEndMonth,
                    EndTime = activityLightDaliDisableWindow.ActivityVm.EndTime,
                    StartDay = activityLightDaliDisableWindow.ActivityVm.SelectedStartDay,
                    StartMonth = activityLightDaliDisableWindow.ActivityVm.SelectedStartMonth,
                    StartTime = activityLightDaliDisableWindow.ActivityVm.StartTime,
                    WeekDays = activityLightDaliDisableWindow.ActivityVm.WeekDays,
                    FallIndex = activityLightDaliDisableWindow.ActivityVm.SelectedFallIndex,
                    RaiseIndex = activityLightDaliDisableWindow.ActivityVm.SelectedRaiseIndex,
                    SteadyIndex = activityLightDaliDisableWindow.ActivityVm.SelectedSteadyIndex,
                    RaiseEnableAutomationSignalCheckEs = activityLightDaliDisableWindow.ActivityVm.StartEnableAutomationSignalCheckEs,
                    FallEnableAutomationSignalCheckEs = activityLightDaliDisableWindow.ActivityVm.StopEnableAutomationSignalCheckEs,
                    RaiseColorSet = activityLightDaliDisableWindow.ActivityVm.StartColorSet,
                    FallColorSet = activityLightDaliDisableWindow.ActivityVm.StopColorSet,
                    RaiseLevelSet = activityLightDaliDisableWindow.ActivityVm.StartLevelSet,
                    FallLevelSet = activityLightDaliDisableWindow.ActivityVm.StopLevelSet,
                    RaiseOption = activityLightDaliDisableWindow.ActivityVm.StartOption,
                    FallOption = activityLightDaliDisableWindow.ActivityVm.StopOption
                };

                // Called after every property is set, so it works from the final values, and
                // before the add, so the activity enters the list already updated.
                calendarActivity.UpdateGraphics();

                // Appends at the end of ActivityList without comparing against existing entries,
                // so confirming the same values twice yields two activities.
                _calendarViewModel.ActivityList.Add(calendarActivity);
            }
        }

        /// <summary>
        /// Same flow and field mapping as the DALI-disable editor, but using
        /// ActivityLightForDaliWindow; it also calls StoreData before reading values and does not
        /// clear DataContext.
        /// </summary>
        private void ManageLightDaliWindow(FunctionItemValuedCalendarV2 fiCalendar, ActivityViewModel acvm)
        {
            var activityLightDaliWindow = new ActivityLightForDaliWindow(fiCalendar, acvm);

            activityLightDaliWindow.ShowDialog();

            if (activityLightDaliWindow.ActivityVm.IsConfirmed)
            {
                activityLightDaliWindow.StoreData();

                var calendarActivity = new CalendarActivity
                {
                    ActivityType = activityLightDaliWindow.ActivityVm.ActType,
                    ActivityName = activityLightDaliWindow.ActivityVm.ActivityName,
                    EndDay = activityLightDaliWindow.ActivityVm.SelectedEndDay,
                    EndMonth = activityLightDaliWindow.ActivityVm.SelectedEndMonth,
                    EndTime = activityLightDaliWindow.ActivityVm.EndTime,
                    StartDay = activityLightDaliWindow.ActivityVm.SelectedStartDay,
                    StartMonth = activityLightDaliWindow.ActivityVm.SelectedStartMonth,
                    StartTime = activityLightDaliWindow.ActivityVm.StartTime,
                    WeekDays = activityLightDaliWindow.ActivityVm.WeekDays,
                    FallIndex = activityLightDaliWindow.ActivityVm.SelectedFallIndex,
                    RaiseIndex = activityLightDaliWindow.ActivityVm.SelectedRaiseIndex,
                    SteadyIndex = activityLightDaliWindow.ActivityVm.SelectedSteadyIndex,
                    RaiseEnableAutomationSignalCheckEs = activityLightDaliWindow.ActivityVm.StartEnableAutomationSignalCheckEs,
                    FallEnableAutomationSignalCheckEs = activityLightDaliWindow.ActivityVm.StopEnableAutomationSignalCheckEs,
                    RaiseColorSet = activityLightDaliWindow.ActivityVm.StartColorSet,
                    FallColorSet = activityLightDaliWindow.ActivityVm.StopColorSet,
                    RaiseLevelSet = activityLightDaliWindow.ActivityVm.StartLevelSet,
                    FallLevelSet = activityLightDaliWindow.ActivityVm.StopLevelSet,
                    RaiseOption = activityLightDaliWindow.ActivityVm.StartOption,
                    FallOption = activityLightDaliWindow.ActivityVm.StopOption
                };

                calendarActivity.UpdateGraphics();

                _calendarViewModel.ActivityList.Add(calendarActivity);
            }
        }

        /// <summary>
        /// Car-heating editor. It copies only the shared schedule fields (type, name, start and end
        /// day, month and time, weekdays and the three indices) and none of the light fields.
        /// </summary>
        private void ManageCarHeatingWindow(FunctionItemValuedCalendarV2 fiCalendar, ActivityViewModel acvm)
        {
            var activityCarHeatingWindow = new ActivityCarHeatingWindow(fiCalendar, acvm);
            activityCarHeatingWindow.ShowDialog();

            if (activityCarHeatingWindow.ActivityVm.IsConfirmed)
            {
                var calendarActivity = new CalendarActivity
                {
                    ActivityType = activityCarHeatingWindow.ActivityVm.ActType,
                    ActivityName = activityCarHeatingWindow.ActivityVm.ActivityName,
                    EndDay = activityCarHeatingWindow.ActivityVm.SelectedEndDay,
                    EndMonth = activityCarHeatingWindow.ActivityVm.SelectedEndMonth,
                    EndTime = activityCarHeatingWindow.ActivityVm.EndTime,
                    StartDay = activityCarHeatingWindow.ActivityVm.SelectedStartDay,
                    StartMonth = activityCarHeatingWindow.ActivityVm.SelectedStartMonth,
                    StartTime = activityCarHeatingWindow.ActivityVm.StartTime,
                    WeekDays = activityCarHeatingWindow.ActivityVm.WeekDays,
                    FallIndex = activityCarHeatingWindow.ActivityVm.SelectedFallIndex,
                    RaiseIndex = activityCarHeatingWindow.ActivityVm.SelectedRaiseIndex,
                    SteadyIndex = activityCarHeatingWindow.ActivityVm.SelectedSteadyIndex
                };

                calendarActivity.UpdateGraphics();

                _calendarViewModel.ActivityList.Add(calendarActivity);
            }
            // Cleared whether or not the user confirmed, and only after any activity has been
            // built from ActivityVm, so the values are read while the window still has its binding
            // source.
            activityCarHeatingWindow.DataContext = null;
        }

        /// <summary>
        /// Editor for roller calendars, selected by the OnlyForRoller flag; it uses the same
        /// sequence and mapping as the car-heating editor.
        /// </summary>
        private void ManageTiltWindow(FunctionItemValuedCalendarV2 fiCalendar, ActivityViewModel acvm)
        {
            var activityCommandWithTiltWindow = new ActivityCommandWithTiltWindow(fiCalendar, acvm);
            activityCommandWithTiltWindow.ShowDialog();

            if (activityCommandWithTiltWindow.ActivityVm.IsConfirmed)
            {
                var calendarActivity = new CalendarActivity
                {
                    ActivityType = activityCommandWithTiltWindow.ActivityVm.ActType,
                    ActivityName = activityCommandWithTiltWindow.ActivityVm.ActivityName,
                    EndDay = activityCommandWithTiltWindow.ActivityVm.SelectedEndDay,
                    EndMonth = activityCommandWithTiltWindow.ActivityVm.SelectedEndMonth,
                    EndTime = activityCommandWithTiltWindow.ActivityVm.EndTime,
                    StartDay = activityCommandWithTiltWindow.ActivityVm.SelectedStartDay,
                    StartMonth = activityCommandWithTiltWindow.ActivityVm.SelectedStartMonth,
                    StartTime = activityCommandWithTiltWindow.ActivityVm.StartTime,
                    WeekDays = activityCommandWithTiltWindow.ActivityVm.WeekDays,
                    FallIndex = activityCommandWithTiltWindow.ActivityVm.SelectedFallIndex,
                    RaiseIndex = activityCommandWithTiltWindow.ActivityVm.SelectedRaiseIndex,
                    SteadyIndex = activityCommandWithTiltWindow.ActivityVm.SelectedSteadyIndex
                };

                calendarActivity.UpdateGraphics();

                _calendarViewModel.ActivityList.Add(calendarActivity);
            }
            activityCommandWithTiltWindow.DataContext = null;
        }

        /// <summary>
        /// Editor for the standard calendar; it uses the same sequence and mapping as the
        /// car-heating editor.
        /// </summary>
        private void ManageStandardWindow(FunctionItemValuedCalendarV2 fiCalendar, ActivityViewModel acvm)
        {
            var activityCommandWindow = new ActivityCommandWindow(fiCalendar, acvm);
            activityCommandWindow.ShowDialog();

            if (activityCommandWindow.ActivityVm.IsConfirmed)
            {
                var calendarActivity = new CalendarActivity
                {
                    ActivityType = activityCommandWindow.ActivityVm.ActType,
                    ActivityName = activityCommandWindow.ActivityVm.ActivityName,
                    EndDay = activityCommandWindow.ActivityVm.SelectedEndDay,
                    EndMonth = activityCommandWindow.ActivityVm.SelectedEndMonth,
                    EndTime = activityCommandWindow.ActivityVm.EndTime,
                    StartDay = activityCommandWindow.ActivityVm.SelectedStartDay,
                    StartMonth = activityCommandWindow.ActivityVm.SelectedStartMonth,
                    StartTime = activityCommandWindow.ActivityVm.StartTime,
                    WeekDays = activityCommandWindow.ActivityVm.WeekDays,
                    FallIndex = activityCommandWindow.ActivityVm.SelectedFallIndex,
                    RaiseIndex = activityCommandWindow.ActivityVm.SelectedRaiseIndex,
                    SteadyIndex = activityCommandWindow.ActivityVm.SelectedSteadyIndex
                };

                calendarActivity.UpdateGraphics();

                _calendarViewModel.ActivityList.Add(calendarActivity);
            }
            activityCommandWindow.DataContext = null;
        }

        /// <summary>
        /// Editor for level calendars, opened first in Execute when LevelCalendar is set; it uses
        /// the same sequence and mapping as the car-heating editor.
        /// </summary>
        private void ManageLevelWindow(FunctionItemValuedCalendarV2 fiCalendar, ActivityViewModel acvm)
        {
            var activityLevelWindow = new ActivityLevelWindow(fiCalendar, acvm);
            activityLevelWindow.ShowDialog();

            if (activityLevelWindow.ActivityVm.IsConfirmed)
            {
                var calendarActivity = new CalendarActivity
                {
                    ActivityType = activityLevelWindow.ActivityVm.ActType,
                    ActivityName = activityLevelWindow.ActivityVm.ActivityName,
                    EndDay = activityLevelWindow.ActivityVm.SelectedEndDay,
                    EndMonth = activityLevelWindow.ActivityVm.SelectedEndMonth,
                    EndTime = activityLevelWindow.ActivityVm.EndTime,
                    StartDay = activityLevelWindow.ActivityVm.SelectedStartDay,
                    StartMonth = activityLevelWindow.ActivityVm.SelectedStartMonth,
                    StartTime = activityLevelWindow.ActivityVm.StartTime,
                    WeekDays = activityLevelWindow.ActivityVm.WeekDays,
                    FallIndex = activityLevelWindow.ActivityVm.SelectedFallIndex,
                    RaiseIndex = activityLevelWindow.ActivityVm.SelectedRaiseIndex,
                    SteadyIndex = activityLevelWindow.ActivityVm.SelectedSteadyIndex
                };

                calendarActivity.UpdateGraphics();
                _calendarViewModel.ActivityList.Add(calendarActivity);
            }

            activityLevelWindow.DataContext = null;
        }

        /// <summary>
        /// Creates the view model shared by whichever dialogs Execute opens. The type comes from
        /// the first true flag in the order Level, Standard, Roller, CarHeating, LightDali,
        /// LightDaliDisable, defaulting to Standard when none is set. The flags are read from
        /// _calendarViewModel while everything else comes from the parameter; Execute passes that
        /// same FiValuedCalendarV2 object, so the two agree.
        /// </summary>
        private ActivityViewModel GenerateActivityVm(FunctionItemValuedCalendarV2 functionItemValuedCalendarV2)
        {
            var activityType = ActivityType.Standard;

            if (_calendarViewModel.FiValuedCalendarV2.LevelCalendar.CurrentValue)
            {
                activityType = ActivityType.LevelCalendar;
            }
            else if (_calendarViewModel.FiValuedCalendarV2.StandardCalendar.CurrentValue)
            {
                activityType = ActivityType.Standard;
            }
            else if (_calendarViewModel.FiValuedCalendarV2.OnlyForRoller.CurrentValue)
            {
                activityType = ActivityType.RollerCalendar;
            }
            else if (_calendarViewModel.FiValuedCalendarV2.CarHeatingCalendar.CurrentValue)
            {
                activityType = ActivityType.CarHeatingCalendar;
            }
            else if (_calendarViewModel.FiValuedCalendarV2.LightDali.CurrentValue)
            {
                activityType = ActivityType.LightDaliCalendar;
            }
            else if (_calendarViewModel.FiValuedCalendarV2.LightDaliDisable.CurrentValue)
            {
                activityType = ActivityType.LightDaliDisableCalendar;
            }

            // isCreateMode is true because this command only ever creates new activities.
            var acvm = new ActivityViewModel(activityType, isCreateMode: true);

            // The tooltip image is shown only when the part number equals "FN__SCHEDULER002".
            acvm.TooltipImageVisibility = functionItemValuedCalendarV2.OwnerFunction.PartNumber == "FN__SCHEDULER002" ? Visibility.Visible : Visibility.Collapsed;

            // All three indices start at -1, a value that is not a valid list position, rather
            // than pointing at the first entry.
            acvm.SelectedFallIndex = -1;
            acvm.SelectedRaiseIndex = -1;
            acvm.SelectedSteadyIndex = -1;
            // The default schedule covers every weekday and months 1 to 12.
            acvm.WeekDays = DevExpress.XtraScheduler.WeekDays.EveryDay;
            acvm.SelectedStartMonth = 1;
            acvm.SelectedEndMonth = 12;
            // Called only after both months are assigned, so anything they derive from the month
            // uses 1 and 12 rather than earlier values.
            acvm.UpdateStartDayOnMonthChange();
            acvm.UpdateEndDayOnMonthChange();

            // Event and level bounds are taken from the owning function's StateOption, so the
            // dialogs work within that function's limits.
            acvm.ActivityEventMaxValue = functionItemValuedCalendarV2.OwnerFunction.StateOption.InfoEvent.MaxValue;
            acvm.ActivityEventMinValue = functionItemValuedCalendarV2.OwnerFunction.StateOption.InfoEvent.MinValue;
            acvm.ActivityLevelMaxValue = functionItemValuedCalendarV2.OwnerFunction.StateOption.InfoLevel.MaxValue;
            acvm.ActivityLevelMinValue = functionItemValuedCalendarV2.OwnerFunction.StateOption.InfoLevel.MinValue;

            // Only a PartNumber exactly equal to "FN__SmartLight" gets light automations and
            // option sets; string equality here is ordinal and case-sensitive.
            if (functionItemValuedCalendarV2.OwnerFunction.PartNumber == "FN__SmartLight")
            {
                // Both flags stay true on every path and are passed directly to
                // GetAvailableOptionSet.
                var exists16Memory = true;
                var hasColorSetAutomation = true;

                if (functionItemValuedCalendarV2.OwnerFunction != null)
                {
                    var lightDaliFunction =
                        functionItemValuedCalendarV2.OwnerFunction.GetAsPredefinedFunction() as
                            FENTATIA.Model.PredefinedFunctions.FnSmartLight;
                }

                // Both lists are requested for the ActivityCalendar step from the object returned
                // by LightDaliHelper.GetInstance().
                acvm.AvailableAutomations = LightDaliHelper.GetInstance().GetEnableAutomation(LightDaliHelper.FunctionStep.ActivityCalendar);
                acvm.AvailableOptionsSet = LightDaliHelper.GetInstance().GetAvailableOptionSet(LightDaliHelper.FunctionStep.ActivityCalendar, exists16Memory, hasColorSetAutomation);
            }
            else
            {
                // Other functions get empty dictionaries rather than null, so code reading
                // AvailableAutomations or AvailableOptionsSet can enumerate them without a null
                // check.
                acvm.AvailableAutomations = new System.Collections.Generic.Dictionary<SmartLightEnableAutomationSet, string>();
                acvm.AvailableOptionsSet = new System.Collections.Generic.Dictionary<SmartLightOptionSet, string>();
            }

            // The colour defaults 2000 and 3000 and the level defaults of -1 are assigned for
            // every function, including non-SmartLight ones. Only the two DALI editors copy them
            // into the CalendarActivity.
            acvm.StartColorSet = 2000;
            acvm.StopColorSet = 3000;
            acvm.StartLevelSet = -1;
            acvm.StopLevelSet = -1;

            return acvm;
        }

        #endregion
    }
}
