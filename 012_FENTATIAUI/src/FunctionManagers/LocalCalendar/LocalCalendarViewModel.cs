using FENTATIA.Model.Core.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc.SpecificAsset;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.FunctionManagers.LocalCalendar
{
    /// <summary>
    /// One row of a function's local calendar: a calendar row that also keeps the action its
    /// activity runs.
    /// </summary>
    public class RowActivityViewModel : LocalCalendarLevel.RowActivityViewModel
    {
        private BaseAction _action;

        public RowActivityViewModel(Activity act) : base(act)
        {
            Action = act.Action;
        }

        public BaseAction Action
        {
            get { return _action; }
            set
            {
                if (Equals(_action, value))
                {
                    return;
                }
                _action = value;
                OnPropertyChanged(nameof(Action));
            }
        }
    }

    /// <summary>
    /// View model of a function's local calendar grid. Rows are edited here and written back to
    /// the RtcActivities only when Save is called.
    /// </summary>
    public class LocalCalendarViewModel : BaseViewModel
    {
        private RtcActivities _activities;
        private FnBase _function;
        private AsyncObservableCollection<RowActivityViewModel> _rtcActivities;
        private RowActivityViewModel _currentActivity;

        public LocalCalendarViewModel(RtcActivities rtc, FnBase fun)
        {
            Activities = rtc;
            Function = fun;
            RtcActivities = new AsyncObservableCollection<RowActivityViewModel>();
            Reload();
        }

        public RtcActivities Activities
        {
            get { return _activities; }
            set
            {
                if (Equals(_activities, value))
                {
                    return;
                }
                _activities = value;
                OnPropertyChanged(nameof(Activities));
            }
        }

        public FnBase Function
        {
            get { return _function; }
            set
            {
                if (Equals(_function, value))
                {
                    return;
                }
                _function = value;
                OnPropertyChanged(nameof(Function));
            }
        }

        public AsyncObservableCollection<RowActivityViewModel> RtcActivities
        {
            get { return _rtcActivities; }
            set
            {
                if (Equals(_rtcActivities, value))
                {
                    return;
                }
                _rtcActivities = value;
                OnPropertyChanged(nameof(RtcActivities));
            }
        }

        public RowActivityViewModel CurrentActivity
        {
            get { return _currentActivity; }
            set
            {
                if (Equals(_currentActivity, value))
                {
                    return;
                }
                _currentActivity = value;
                OnPropertyChanged(nameof(CurrentActivity));
            }
        }

        /// <summary>
        /// Rebuilds every row from the model; with no activities or function the rows stay as they were.
        /// </summary>
        public void Reload()
        {
            if (Activities == null || Function == null)
            {
                return;
            }
            RtcActivities.Clear();
            foreach (Activity act in Activities.Acts.RtcList)
            {
                RtcActivities.Add(new RowActivityViewModel(act));
            }
        }

        /// <summary>
        /// Replaces the model list with the rows in their current order, numbered from 0, each with
        /// its action.
        /// </summary>
        public void Save()
        {
            if (Activities == null || Function == null)
            {
                return;
            }
            Activities.StartUp.Value = true;
            Activities.Acts.RtcList.Clear();
            int idx = 0;
            foreach (RowActivityViewModel row in RtcActivities)
            {
                Activities.AddToActivities(idx++, row.IsEnabled, row.Rtc.DayTime,
                    row.Rtc.DaysBits, row.Rtc.MonthsBits, row.Rtc.WeekDaysBits, row.Description, row.Action, row.Level);
            }
        }

        /// <summary>
        /// Exchanges the current row with the drop target, then numbers the rows from 1 in display order.
        /// </summary>
        public void MoveSteps(RowActivityViewModel dest)
        {
            RowActivityViewModel src = CurrentActivity;
            if (src == null || dest == null || src.Index == dest.Index)
            {
                return;
            }
            int srcIdx = RtcActivities.IndexOf(src);
            int dstIdx = RtcActivities.IndexOf(dest);
            RtcActivities[dstIdx] = src;
            RtcActivities[srcIdx] = dest;
            int idx = 1;
            foreach (RowActivityViewModel item in RtcActivities)
            {
                item.Index = idx++;
            }
        }
    }
}
