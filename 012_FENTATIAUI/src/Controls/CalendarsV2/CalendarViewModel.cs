/*
 * Holds the state behind the calendar activity grid: localized column and button captions, an
 * observable list of editable activity rows, the add, edit and delete commands, the selected row
 * and the function item the rows belong to. Each property setter compares the new value with the
 * current one and raises a change notification only when they differ, so assigning the same value
 * again leaves bindings untouched. The rows are filled from outside, and UpdateData copies them
 * back into the function item's Activities, rebuilding that list from scratch. UpdateData has an
 * effect only while FiValuedCalendarV2 is set.
 */
using System.Collections.ObjectModel;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Options;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.CalendarsV2.ActivityWindows;
using FENTATIA.UI.Controls.CalendarsV2.Commands;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.CalendarsV2
{
    public class CalendarViewModel : BaseViewModel
    {
        #region Properties
        /// <summary>
        /// The column header captions are assigned once, from the constructor, through Localize.
        /// </summary>
        private string _headerActivityName;
        public string HeaderActivityName
        {
            get => _headerActivityName;
            set
            {
                if (string.Equals(_headerActivityName, value))
                    return;
                _headerActivityName = value;
                OnPropertyChanged("HeaderActivityName");
            }
        }


        private string _headerStartActivity;
        public string HeaderStartActivity
        {
            get => _headerStartActivity;
            set
            {
                if (string.Equals(_headerStartActivity, value))
                    return;
                _headerStartActivity = value;
                OnPropertyChanged("HeaderStartActivity");
            }
        }


        private string _headerEndActivity;
        public string HeaderEndActivity
        {
            get => _headerEndActivity;
            set
            {
                if (string.Equals(_headerEndActivity, value))
                    return;
                _headerEndActivity = value;
                OnPropertyChanged("HeaderEndActivity");
            }
        }


        private string _headerStartTime;
        public string HeaderStartTime
        {
            get => _headerStartTime;
            set
            {
                if (string.Equals(_headerStartTime, value))
                    return;
                _headerStartTime = value;
                OnPropertyChanged("HeaderStartTime");
            }
        }


        private string _headerEndTime;
        public string HeaderEndTime
        {
            get => _headerEndTime;
            set
            {
                if (string.Equals(_headerEndTime, value))
                    return;
                _headerEndTime = value;
                OnPropertyChanged("HeaderEndTime");
            }
        }


        private string _headerWeekDays;
        public string HeaderWeekDays
        {
            get => _headerWeekDays;
            set
            {
                if (string.Equals(_headerWeekDays, value))
                    return;
                _headerWeekDays = value;
                OnPropertyChanged("HeaderWeekDays");
            }
        }


        private string _headerActions;
        public string HeaderActions
        {
            get => _headerActions;
            set
            {
                if (string.Equals(_headerActions, value))
                    return;
                _headerActions = value;
                OnPropertyChanged("HeaderActions");
            }
        }


        /// <summary>
        /// The add, delete and edit button captions are filled in the same pass as the headers.
        /// </summary>
        private string _txtAdd;
        public string TxtAdd
        {
            get => _txtAdd;
            set
            {
                if (string.Equals(_txtAdd, value))
                    return;
                _txtAdd = value;
                OnPropertyChanged("TxtAdd");
            }
        }


        private string _txtRemove;
        public string TxtRemove
        {
            get => _txtRemove;
            set
            {
                if (string.Equals(_txtRemove, value))
                    return;
                _txtRemove = value;
                OnPropertyChanged("TxtRemove");
            }
        }


        private string _txtEdit;
        public string TxtEdit
        {
            get => _txtEdit;
            set
            {
                if (string.Equals(_txtEdit, value))
                    return;
                _txtEdit = value;
                OnPropertyChanged("TxtEdit");
            }
        }


        /// <summary>
        /// The grid rows. The constructor creates this collection, and the calendar control's Bind
        /// and Dispose clear and refill it in place rather than assigning a new one, so the grid
        /// stays bound to the same instance.
        /// </summary>
        private ObservableCollection<CalendarActivity> _activityList;
        public ObservableCollection<CalendarActivity> ActivityList
        {
            get => _activityList;
            set
            {
                if (Equals(_activityList, value))
                    return;
                _activityList = value;
                OnPropertyChanged("ActivityList");
            }
        }


        private AddActivityCommand _addActivity;
        public AddActivityCommand AddActivity
        {
            get => _addActivity;
            set
            {
                if (Equals(_addActivity, value))
                    return;
                _addActivity = value;
                OnPropertyChanged("AddActivity");
            }
        }


        private EditActivityCommand _editActivity;
        public EditActivityCommand EditActivity
        {
            get => _editActivity;
            set
            {
                if (Equals(_editActivity, value))
                    return;
                _editActivity = value;
                OnPropertyChanged("EditActivity");
            }
        }


        private DeleteActivityCommand _deleteActivity;
        public DeleteActivityCommand DeleteActivity
        {
            get => _deleteActivity;
            set
            {
                if (Equals(_deleteActivity, value))
                    return;
                _deleteActivity = value;
                OnPropertyChanged("DeleteActivity");
            }
        }

        /// <summary>
        /// This is the model the rows are read from and written back to. Null means no calendar is
        /// bound, and UpdateData then does nothing.
        /// </summary>
        private FunctionItemValuedCalendarV2 _fiValuedCalendarV2;
        public FunctionItemValuedCalendarV2 FiValuedCalendarV2
        {
            get => _fiValuedCalendarV2;
            set
            {
                if (Equals(_fiValuedCalendarV2, value))
                    return;
                _fiValuedCalendarV2 = value;
                OnPropertyChanged("FiValuedCalendarV2");
            }
        }

        /// <summary>
        /// The row currently selected in the grid; a notification is raised only when the new value
        /// compares unequal to the old one with !=.
        /// </summary>
        private CalendarActivity _selectedRowItem;
        public CalendarActivity SelectedRowItem
        {
            get => _selectedRowItem;
            set
            {
                if (_selectedRowItem != value)
                {
                    _selectedRowItem = value;
                    OnPropertyChanged(nameof(SelectedRowItem));
                }
            }
        }

        #endregion
        #region Constructor
        /// <summary>
        /// Starts with an empty row list, builds the three commands, each given this view model
        /// instance, and fills the captions last.
        /// </summary>
        public CalendarViewModel()
        {
            ActivityList = new ObservableCollection<CalendarActivity>();
            AddActivity = new AddActivityCommand(this);
            EditActivity = new EditActivityCommand(this);
            DeleteActivity = new DeleteActivityCommand(this);

            // This call resolves to the private instance method below, because C# chooses an
            // instance method over an extension method with the same name.
            this.Localize();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Each UILabels entry is passed through the Localize extension; note that the Delete label
        /// is what feeds TxtRemove.
        /// </summary>
        private void Localize()
        {
            HeaderActivityName = UILabels.ActivityName.Localize();
            HeaderStartActivity = UILabels.From.Localize();
            HeaderEndActivity = UILabels.To.Localize();
            HeaderStartTime = UILabels.Start.Localize();
            HeaderEndTime = UILabels.Stop.Localize();
            HeaderWeekDays = UILabels.WeekDays.Localize();
            HeaderActions = UILabels.Actions.Localize();
            TxtAdd = UILabels.Add.Localize();
            TxtRemove = UILabels.Delete.Localize();
            TxtEdit = UILabels.Edit.Localize();
        }
        #endregion
        /// <summary>
        /// Rewrites FiValuedCalendarV2.Activities from ActivityList: the old entries are removed,
        /// and each row becomes a new OptionCalendarActivityV2 built with the function item, so the
        /// model list follows the row order. For example, two rows, one Tristate and one of another
        /// type, produce two entries, and only the first receives the raise and fall settings.
        /// </summary>
        internal void UpdateData()
        {
            if (this.FiValuedCalendarV2 != null)
            {
                // Clearing first makes rows deleted in the grid disappear from the model, and an
                // empty ActivityList leaves Activities empty.
                this.FiValuedCalendarV2.Activities.Clear();

                foreach (var item in this.ActivityList)
                {
                    OptionCalendarActivityV2 calendarActivity = new OptionCalendarActivityV2(this.FiValuedCalendarV2);

                    calendarActivity.ActivityName = item.ActivityName;
                    calendarActivity.StartMonth = item.StartMonth;
                    calendarActivity.EndMonth = item.EndMonth;
                    calendarActivity.StartDay = item.StartDay;
                    calendarActivity.EndDay = item.EndDay;
                    // WeekDays and ActivityType are enums on the row but plain ints on the model,
                    // so they are cast here and cast back in the calendar control's Bind.
                    calendarActivity.WeekDaysNum = (int)item.WeekDays;
                    calendarActivity.StartTime = item.StartTime;
                    calendarActivity.EndTime = item.EndTime;
                    calendarActivity.ActivityType = (int)item.ActivityType;
                    // The raise, fall and steady indexes are copied whatever the activity type is.
                    calendarActivity.Raise.CurrentValue = item.RaiseIndex;
                    calendarActivity.Fall.CurrentValue = item.FallIndex;
                    calendarActivity.Steady.CurrentValue = item.SteadyIndex;
                    // The eight raise and fall options are copied for Tristate and Binary alike;
                    // for any other type they keep whatever value the new model object starts
                    // with.
                    if (item.ActivityType == Model.Common.ActivityType.Tristate)
                    {
                        calendarActivity.RaiseEnableAutomationSignalCheckEs.CurrentValue = item.RaiseEnableAutomationSignalCheckEs;
                        calendarActivity.RaiseLevelSet.CurrentValue = item.RaiseLevelSet;
                        calendarActivity.RaiseColorSet.CurrentValue = item.RaiseColorSet;
                        calendarActivity.RaiseOption.CurrentValue = item.RaiseOption;
                        calendarActivity.FallEnableAutomationSignalCheckEs.CurrentValue = item.FallEnableAutomationSignalCheckEs;
                        calendarActivity.FallLevelSet.CurrentValue = item.FallLevelSet;
                        calendarActivity.FallColorSet.CurrentValue = item.FallColorSet;
                        calendarActivity.FallOption.CurrentValue = item.FallOption;
                    }
                    else if (item.ActivityType == Model.Common.ActivityType.Binary)
                    {
                        calendarActivity.RaiseEnableAutomationSignalCheckEs.CurrentValue = item.RaiseEnableAutomationSignalCheckEs;
                        calendarActivity.RaiseLevelSet.CurrentValue = item.RaiseLevelSet;
                        calendarActivity.RaiseColorSet.CurrentValue = item.RaiseColorSet;
                        calendarActivity.RaiseOption.CurrentValue = item.RaiseOption;
                        calendarActivity.FallEnableAutomationSignalCheckEs.CurrentValue = item.FallEnableAutomationSignalCheckEs;
                        calendarActivity.FallLevelSet.CurrentValue = item.FallLevelSet;
                        calendarActivity.FallColorSet.CurrentValue = item.FallColorSet;
                        calendarActivity.FallOption.CurrentValue = item.FallOption;
                    }
                    // The row's ActivityId is not copied over, and the entry added here is always
                    // a new object.
                    this.FiValuedCalendarV2.Activities.Add(calendarActivity);
                }
            }
        }
    }
}
