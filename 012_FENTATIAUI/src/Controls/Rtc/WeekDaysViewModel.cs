/*
 * Holds a weekday selection in two forms kept in step: Selected, a list of boxed single-bit ints,
 * and WeekDays, their OR-ed mask. Setting a new Selected list recomputes WeekDays, and SetWeekDays
 * goes the other way, keeping only bits that are keys of WeekDaysList.
 */
using System.Collections.Generic;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;

namespace FENTATIA.UI.Controls.Rtc
{
    public class WeekDaysViewModel : BaseViewModel
    {
        private IList<object> _selected;

        public WeekDaysViewModel()
        {
            WeekDaysList = RtcHelper.GetWeekDaysMap();
        }
        public IList<object> Selected
        {
            get { return _selected; }
            set
            {
                // Reference comparison; assigning the same list again skips the recompute.
                if (_selected != value)
                {
                    _selected = value;
                    OnPropertyChanged("Selected");

                    // A null list gives 0 and duplicates add nothing. Example: {2, 8} gives 10.
                    int weekDays = 0;
                    if (_selected != null)
                    {
                        foreach (object data in _selected)
                        {
                            weekDays = weekDays | (int)data;
                        }
                    }

                    WeekDays = weekDays;
                }
            }
        }

        public void SetWeekDays(int weekDays)
        {
            WeekDays = weekDays;
            IList<object> list = new List<object>();
            for (int i = 0; i < 32; i++)
            {
                int bit = 1 << i;
                // Bits missing from WeekDaysList are dropped; because Selected then receives a new
                // list, WeekDays is recomputed from it. If 128 is not a key, input 129 ends as
                // list {1} and WeekDays 1.
                if ((weekDays & bit) != 0 && WeekDaysList.ContainsKey(bit))
                {
                    list.Add(bit);
                }
            }
            Selected = list;
        }

        private int _WeekDays;
        public int WeekDays
        {
            get { return _WeekDays; }
            set
            {
                if (_WeekDays == value)
                    return;
                _WeekDays = value;
                OnPropertyChanged("WeekDays");
            }
        }

        private IDictionary<int, string> _WeekDaysList;
        public IDictionary<int, string> WeekDaysList
        {
            get { return _WeekDaysList; }
            set
            {
                if (Equals(_WeekDaysList, value))
                    return;
                _WeekDaysList = value;
                OnPropertyChanged("WeekDaysList");
            }
        }
    }
}
