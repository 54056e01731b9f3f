/*
 * Row view model for one calendar activity: index, enabled flag, description, mark, level and an
 * RtcViewModel holding the schedule. Each property raises PropertyChanged only when its value
 * changes. One constructor copies from an existing Activity and raises negative levels to 0. The
 * other builds a blank row with a placeholder Activity behind its schedule.
 */
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc.SpecificAsset;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Controls.Rtc;

namespace FENTATIA.UI.FunctionManagers.LocalCalendarLevel
{
    public class RowActivityViewModel : BaseViewModel
    {
        private int _idx;
        private bool _isEnabled;
        private int _paramId;
        private string _description;
        private int _isMarked;
        private int _level;
        private RtcViewModel _rtt;

        /// <summary>
        /// Copies the row from a model Activity. IsMarked always starts at 0, so marks are never
        /// restored from the model. ParamertId keeps its default of 0. A Level of -3 is stored as
        /// 0.
        /// </summary>
        public RowActivityViewModel(Activity act)
        {
            Index = act.Idx;
            Description = act.Description;
            IsEnabled = act.Enable;
            Description = act.Description;
            IsMarked = 0;
            Level = act.Level;
            if (Level < 0)
            {
                Level = 0;
            }
            Rtc = new RtcViewModel(act);
        }

        /// <summary>
        /// Builds the blank row used by Add and ReplicateActivity: enabled, empty description, and
        /// Index and ParamertId set to -1. The schedule is created from a new Activity rather than
        /// left null, so callers can assign Rtc fields right away.
        /// </summary>
        public RowActivityViewModel()
        {
            IsEnabled = true;
            ParamertId = -1;
            Index = -1;
            Description = "";
            IsMarked = 0;
            Level = 0;
            Activity activity = new Activity(-1, false, 0, 0, 0, 0, "", null, -1);
            Rtc = new RtcViewModel(activity);
        }

        /// <summary>
        /// LocalCalendarLevelViewModel renumbers this from 1 after a swap, and Save ignores it.
        /// </summary>
        public int Index
        {
            get { return _idx; }
            set
            {
                if (_idx == value)
                {
                    return;
                }
                _idx = value;
                OnPropertyChanged(nameof(Index));
            }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                if (_isEnabled == value)
                {
                    return;
                }
                _isEnabled = value;
                OnPropertyChanged(nameof(IsEnabled));
            }
        }

        public int ParamertId
        {
            get { return _paramId; }
            set
            {
                if (_paramId == value)
                {
                    return;
                }
                _paramId = value;
                OnPropertyChanged(nameof(ParamertId));
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                if (string.Equals(_description, value))
                {
                    return;
                }
                _description = value;
                OnPropertyChanged(nameof(Description));
            }
        }

        /// <summary>
        /// An int used as a flag: the calendar view model treats 1 as marked and 0 as unmarked.
        /// </summary>
        public int IsMarked
        {
            get
            {
                return _isMarked;
            }
            set
            {
                if (_isMarked == value)
                {
                    return;
                }
                _isMarked = value;
                OnPropertyChanged(nameof(IsMarked));
            }
        }

        /// <summary>
        /// The setter accepts any value. Only the Activity constructor raises negative levels to 0.
        /// </summary>
        public int Level
        {
            get { return _level; }
            set
            {
                if (_level == value)
                {
                    return;
                }
                _level = value;
                OnPropertyChanged(nameof(Level));
            }
        }

        /// <summary>
        /// Holds the time, days, months and week-day bits that are saved and pasted between rows.
        /// </summary>
        public RtcViewModel Rtc
        {
            get { return _rtt; }
            set
            {
                if (Equals(_rtt, value))
                {
                    return;
                }
                _rtt = value;
                OnPropertyChanged(nameof(Rtc));
            }
        }
    }
}
