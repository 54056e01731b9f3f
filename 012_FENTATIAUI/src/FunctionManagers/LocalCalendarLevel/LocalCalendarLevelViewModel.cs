/*
 * View model for editing a function's list of calendar activities. Reload wraps each model
 * activity in a RowActivityViewModel, and Save writes the rows back in their current order. Panel
 * buttons send a command string through PanelCmd to LocalCalendarCommand, which adds, deletes,
 * marks, replicates or pastes rows. A paste copies the single marked row's schedule, level, or
 * both into every selected row. The visibility flags are recomputed after each command and each
 * selection change until Unbind detaches the selection handler.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;
using FENTATIA.Assets;
using FENTATIA.Model.Core.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnCalendar;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc.SpecificAsset;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using Cmd = FENTATIA.Localization.Keys.Rtc.Cmd;

namespace FENTATIA.UI.FunctionManagers.LocalCalendarLevel
{
    public class LocalCalendarLevelViewModel : BaseViewModel
    {
        /// <summary>
        /// This is the model that rows are loaded from and saved to. Reload and Save do nothing
        /// while this or _function is null.
        /// </summary>
        private RtcActivities _activities;
        private FnBase _function;
        /// <summary>
        /// Holds the grid rows in display order. Their position in this list, not their Index,
        /// decides the order used by Save.
        /// </summary>
        private AsyncObservableCollection<RowActivityViewModel> _rtcActivities;
        private RowActivityViewModel _currentActivity;
        /// <summary>
        /// Holds the rows selected in the grid. Every change to this collection recomputes the
        /// visibility flags.
        /// </summary>
        private ObservableCollection<RowActivityViewModel> _selectedRtcActivities;
        private PanelCommand _panelCmd;
        private IDictionary<int, string> _cmdList;

        /// <summary>
        /// Both collections are created before Reload runs. Reload fills RtcActivities and reads
        /// SelectedRtcActivities while updating the flags. If rtc or fun is null, the list stays
        /// empty.
        /// </summary>
        public LocalCalendarLevelViewModel(RtcActivities rtc, FnBase fun)
        {
            Activities = rtc;
            Function = fun;
            RtcActivities = new AsyncObservableCollection<RowActivityViewModel>();
            SelectedRtcActivities = new ObservableCollection<RowActivityViewModel>();
            // This subscription stays in place until Unbind is called.
            SelectedRtcActivities.CollectionChanged += SelectedRtcActivities_CollectionChanged;
            PanelCmd = new PanelCommand(this);
            CmdList = CalendarEnum.GetCalendarLevelActionList();
            Reload();
        }

        /// <summary>
        /// Like every property in this class, assigning an equal value raises no PropertyChanged.
        /// </summary>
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

        public ObservableCollection<RowActivityViewModel> SelectedRtcActivities
        {
            get { return _selectedRtcActivities; }
            set
            {
                if (Equals(_selectedRtcActivities, value))
                {
                    return;
                }
                _selectedRtcActivities = value;
                OnPropertyChanged(nameof(SelectedRtcActivities));
            }
        }

        public PanelCommand PanelCmd
        {
            get { return _panelCmd; }
            set
            {
                if (Equals(_panelCmd, value))
                {
                    return;
                }
                _panelCmd = value;
                OnPropertyChanged(nameof(PanelCmd));
            }
        }

        public IDictionary<int, string> CmdList
        {
            get { return _cmdList; }
            set
            {
                if (Equals(_cmdList, value))
                {
                    return;
                }
                _cmdList = value;
                OnPropertyChanged(nameof(CmdList));
            }
        }

        /// <summary>
        /// Rebuilds all rows from Activities.Acts.RtcList in list order and discards unsaved edits.
        /// Rows built from the model start unmarked, so any mark is lost.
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
                RowActivityViewModel row = new RowActivityViewModel(act);
                RtcActivities.Add(row);
            }
            UpdateLocalCalendarVisibility();
        }

        /// <summary>
        /// Clears the model list and re-adds each row in grid order with consecutive indexes
        /// starting at 0. For three rows, the model receives indexes 0, 1 and 2, whatever the rows'
        /// own Index values are.
        /// </summary>
        public void Save()
        {
            if (Activities == null || Function == null)
            {
                return;
            }
            // StartUp is set to true on every save that passes the null guard.
            Activities.StartUp.Value = true;
            Activities.Acts.RtcList.Clear();
            int idx = 0;
            foreach (RowActivityViewModel row in RtcActivities)
            {
                Activities.AddToActivities(idx++, row.IsEnabled, row.Rtc.DayTime,
                    row.Rtc.DaysBits, row.Rtc.MonthsBits, row.Rtc.WeekDaysBits, row.Description, null, row.Level);
            }
        }

        /// <summary>
        /// Removes the handler added in the constructor, so the selection collection no longer
        /// holds a reference to this instance.
        /// </summary>
        public void Unbind()
        {
            SelectedRtcActivities.CollectionChanged -= SelectedRtcActivities_CollectionChanged;
        }

        /// <summary>
        /// Handles the string forwarded by PanelCommand. A null or empty string returns at once.
        /// Any other string, including an unknown one, still refreshes the visibility flags
        /// afterward.
        /// </summary>
        public void LocalCalendarCommand(string cmd)
        {
            if (string.IsNullOrEmpty(cmd))
            {
                return;
            }
            switch (cmd)
            {
                case "Add":
                    // The new row is appended at the end with the blank defaults: enabled, empty
                    // description and Index -1.
                    RowActivityViewModel row = new RowActivityViewModel();
                    RtcActivities.Add(row);
                    break;
                case "DeleteSelected":
                    // The loop iterates over a copy of the selection taken before any row is
                    // removed.
                    foreach (RowActivityViewModel item in SelectedRtcActivities.ToList())
                    {
                        RtcActivities.Remove(item);
                    }
                    break;
                case "DeleteRow":
                    if (CurrentActivity == null)
                    {
                        break;
                    }
                    RtcActivities.Remove(CurrentActivity);
                    break;
                // Clears every existing mark before marking the current row, so exactly one row is
                // marked afterward. Without a current row, nothing changes.
                case "ApplyMark":
                    if (CurrentActivity == null)
                    {
                        break;
                    }
                    foreach (RowActivityViewModel item in RtcActivities.Where(o => o.IsMarked == 1))
                    {
                        item.IsMarked = 0;
                    }
                    CurrentActivity.IsMarked = 1;
                    break;
                case "RemoveMark":
                    foreach (RowActivityViewModel item in RtcActivities.Where(o => o.IsMarked == 1))
                    {
                        item.IsMarked = 0;
                    }
                    break;
                case "ReplicateActivity":
                    ReplicateActivity();
                    break;
                // Paste codes are bit flags. 1 copies the schedule, 2 copies Level, and 3 sets
                // both bits.
                case "PasteAll":
                    Paste(3);
                    break;
                case "PasteDayTime":
                    Paste(1);
                    break;
                case "PasteAction":
                    Paste(2);
                    break;
            }
            UpdateLocalCalendarVisibility();
        }

        /// <summary>
        /// Appends a new row with the marked row's time, week days, days, months and Level. The
        /// description, enabled state and Index keep the blank defaults. Without a marked row,
        /// nothing is added.
        /// </summary>
        private void ReplicateActivity()
        {
            RowActivityViewModel currentActivity = RtcActivities.FirstOrDefault(o => o.IsMarked == 1);
            if (currentActivity == null)
            {
                return;
            }
            RowActivityViewModel newRow = new RowActivityViewModel();
            RtcActivities.Add(newRow);
            newRow.Rtc.DayTime = currentActivity.Rtc.DayTime;
            newRow.Rtc.WeekDaysBits = currentActivity.Rtc.WeekDaysBits;
            newRow.Rtc.DaysBits = currentActivity.Rtc.DaysBits;
            newRow.Rtc.MonthsBits = currentActivity.Rtc.MonthsBits;
            newRow.Level = currentActivity.Level;
        }

        /// <summary>
        /// Copies values from the marked row into each selected row. If the marked row is itself
        /// selected, it is assigned its own values. Example: type 2 gives 2&amp;1 = 0, so the
        /// schedule is left alone, and 2&amp;2 = 2, so Level is copied.
        /// </summary>
        private void Paste(int type)
        {
            RowActivityViewModel markedRow = RtcActivities.FirstOrDefault(o => o.IsMarked == 1);
            if (markedRow == null)
            {
                return;
            }
            foreach (RowActivityViewModel selectedCopyRow in SelectedRtcActivities)
            {
                if ((type & 1) > 0)
                {
                    selectedCopyRow.Rtc.DayTime = markedRow.Rtc.DayTime;
                    selectedCopyRow.Rtc.WeekDaysBits = markedRow.Rtc.WeekDaysBits;
                    selectedCopyRow.Rtc.DaysBits = markedRow.Rtc.DaysBits;
                    selectedCopyRow.Rtc.MonthsBits = markedRow.Rtc.MonthsBits;
                }
                if ((type & 2) > 0)
                {
                    selectedCopyRow.Level = markedRow.Level;
                }
            }
        }

        /// <summary>
        /// True while at least one row is selected. UpdateLocalCalendarVisibility sets it.
        /// </summary>
        private bool _isSelected;
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected == value)
                {
                    return;
                }
                _isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
            }
        }

        /// <summary>
        /// Shows whether pasting makes sense: a row is marked and the selection holds at least one
        /// other row.
        /// </summary>
        private bool _pasteIsVisible;
        public bool PasteIsVisible
        {
            get { return _pasteIsVisible; }
            set
            {
                if (_pasteIsVisible == value)
                {
                    return;
                }
                _pasteIsVisible = value;
                OnPropertyChanged(nameof(PasteIsVisible));
            }
        }

        /// <summary>
        /// True while some row has IsMarked equal to 1.
        /// </summary>
        private bool _markIsVisible;
        public bool MarkIsVisible
        {
            get { return _markIsVisible; }
            set
            {
                if (_markIsVisible == value)
                {
                    return;
                }
                _markIsVisible = value;
                OnPropertyChanged(nameof(MarkIsVisible));
            }
        }

        private void SelectedRtcActivities_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateLocalCalendarVisibility();
        }

        /// <summary>
        /// Recomputes all three flags from scratch. They are reset first so that the early returns
        /// leave PasteIsVisible false. Example: with row 2 marked, selecting only row 2 hides
        /// paste, while selecting rows 2 and 4 shows it.
        /// </summary>
        private void UpdateLocalCalendarVisibility()
        {
            MarkIsVisible = false;
            PasteIsVisible = false;
            IsSelected = false;

            RowActivityViewModel markedRow = RtcActivities.FirstOrDefault(o => o.IsMarked == 1);
            MarkIsVisible = markedRow != null;

            IsSelected = SelectedRtcActivities.Any();

            if (!IsSelected || !MarkIsVisible)
            {
                return;
            }
            // The single selected row is compared with the marked row by its position in the list.
            if (SelectedRtcActivities.Count == 1 && RtcActivities.IndexOf(SelectedRtcActivities[0]) == RtcActivities.IndexOf(markedRow))
            {
                return;
            }
            PasteIsVisible = true;
        }

        /// <summary>
        /// The source is whichever row is current, so a drop swaps the current row with the target.
        /// </summary>
        public void MoveSteps(RowActivityViewModel dest)
        {
            SwapSteps(CurrentActivity, dest);
        }

        /// <summary>
        /// Exchanges two rows rather than shifting the rows between them. Dropping row 1 onto row 4
        /// of five gives the order 4, 2, 3, 1, 5. Every Index is then renumbered from 1 in list
        /// order.
        /// </summary>
        private void SwapSteps(RowActivityViewModel src, RowActivityViewModel dst)
        {
            if (src == null || dst == null)
            {
                return;
            }
            // Rows with equal Index values are left in place, for example two new rows that both
            // still have Index -1.
            if (src.Index == dst.Index)
            {
                return;
            }
            int srcIdx = RtcActivities.IndexOf(src);
            int dstIdx = RtcActivities.IndexOf(dst);
            RowActivityViewModel temp = RtcActivities[dstIdx];
            RtcActivities[dstIdx] = RtcActivities[srcIdx];
            RtcActivities[srcIdx] = temp;
            int idx = 1;
            foreach (RowActivityViewModel item in RtcActivities)
            {
                item.Index = idx++;
            }
        }

        /// <summary>
        /// Brushes for rows involved in copying, looked up by color name in the shared resources.
        /// </summary>
        public SolidColorBrush ColorRowForCopyBackground => ResourceLoader.Images.CustomColor.GetColor("CalmetoGreen");
        public SolidColorBrush ColorRowForCopyForeground => ResourceLoader.Images.CustomColor.GetColor("CalmetoWhite");

        /// <summary>
        /// These captions for the command buttons are read from the Rtc command localization keys
        /// when the instance is created. Each setter notifies only when the value changes under
        /// ordinal comparison.
        /// </summary>
        private string _cmdAdd = (string)Cmd.Add;
        public string CmdAdd
        {
            get { return _cmdAdd; }
            set
            {
                if (string.Equals(_cmdAdd, value, StringComparison.Ordinal))
                {
                    return;
                }
                _cmdAdd = value;
                OnPropertyChanged(nameof(CmdAdd));
            }
        }

        private string _cmdMarkRow = (string)Cmd.MarkRow;
        public string CmdMarkRow
        {
            get { return _cmdMarkRow; }
            set
            {
                if (string.Equals(_cmdMarkRow, value, StringComparison.Ordinal))
                {
                    return;
                }
                _cmdMarkRow = value;
                OnPropertyChanged(nameof(CmdMarkRow));
            }
        }

        private string _cmdRemoveMark = (string)Cmd.RemoveMark;
        public string CmdRemoveMark
        {
            get { return _cmdRemoveMark; }
            set
            {
                if (string.Equals(_cmdRemoveMark, value, StringComparison.Ordinal))
                {
                    return;
                }
                _cmdRemoveMark = value;
                OnPropertyChanged(nameof(CmdRemoveMark));
            }
        }

        private string _cmdReplicate = (string)Cmd.Replicate;
        public string CmdReplicate
        {
            get { return _cmdReplicate; }
            set
            {
                if (string.Equals(_cmdReplicate, value, StringComparison.Ordinal))
                {
                    return;
                }
                _cmdReplicate = value;
                OnPropertyChanged(nameof(CmdReplicate));
            }
        }

        private string _cmdPasteAll = (string)Cmd.PasteAll;
        public string CmdPasteAll
        {
            get { return _cmdPasteAll; }
            set
            {
                if (string.Equals(_cmdPasteAll, value, StringComparison.Ordinal))
                {
                    return;
                }
                _cmdPasteAll = value;
                OnPropertyChanged(nameof(CmdPasteAll));
            }
        }

        private string _cmdPasteDayTime = (string)Cmd.PasteDayTime;
        public string CmdPasteDayTime
        {
            get { return _cmdPasteDayTime; }
            set
            {
                if (string.Equals(_cmdPasteDayTime, value, StringComparison.Ordinal))
                {
                    return;
                }
                _cmdPasteDayTime = value;
                OnPropertyChanged(nameof(CmdPasteDayTime));
            }
        }

        private string _cmdPasteAction = (string)Cmd.PasteAction;
        public string CmdPasteAction
        {
            get { return _cmdPasteAction; }
            set
            {
                if (string.Equals(_cmdPasteAction, value, StringComparison.Ordinal))
                {
                    return;
                }
                _cmdPasteAction = value;
                OnPropertyChanged(nameof(CmdPasteAction));
            }
        }

        private string _cmdDeleteSelected = (string)Cmd.DeleteSelected;
        public string CmdDeleteSelected
        {
            get { return _cmdDeleteSelected; }
            set
            {
                if (string.Equals(_cmdDeleteSelected, value, StringComparison.Ordinal))
                {
                    return;
                }
                _cmdDeleteSelected = value;
                OnPropertyChanged(nameof(CmdDeleteSelected));
            }
        }

    }

    /// <summary>
    /// One command object serves every panel button. The command parameter must be a string naming
    /// the action, because the cast in Execute throws for any other type. CanExecute always returns
    /// true, and nothing in this class raises CanExecuteChanged.
    /// </summary>
    public class PanelCommand: ICommand
    {
        private readonly LocalCalendarLevelViewModel _vm;
        public event EventHandler CanExecuteChanged;
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public PanelCommand(LocalCalendarLevelViewModel fnViewModel)
        {
            _vm = fnViewModel;
        }

        public void Execute(object parameter)
        {
            _vm.LocalCalendarCommand((string)parameter);
        }
    }
}
