/*
 * Edits the pulse, time, sensitivity and mode settings of a StandardPirAlarm option through
 * properties that raise change notices. OnLoad takes the option from the base class's Option.
 * After that, OnUndo copies its stored values and sensitivity bounds into the properties,
 * OnDefault copies its defaults, and OnSave writes the four editable values back. OnCopyFrom takes
 * the same four values from another panel's view model of this type and never touches the option.
 * If OnLoad has not found a StandardPirAlarm, undo, default and save do nothing. The constructor
 * builds fixed key-to-label tables for pulse, time and mode.
 */
using System.Collections.Generic;
using FENTATIA.Assets;
using FENTATIA.EngUnit;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Common;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.PanelEditors.Global.Signal.Generic
{
    public class UcStdPirAlarmViewModel : GlobalPanelBaseSignalViewModel
    {
        #region Private fields
        /// <summary>
        /// Set only by OnLoad. It stays null when Option is missing or of another type, and OnUndo,
        /// OnDefault and OnSave then return without change.
        /// </summary>
        private StandardPirAlarm _opt;
        /// <summary>
        /// Tables built once in the constructor, each pairing an integer key with its label text.
        /// </summary>
        private IDictionary<int, string> _pulseList;
        private IDictionary<int, string> _timeList;
        private IDictionary<int, string> _modeList;
        private int _pulse;
        private int _time;
        private int _sensitivity;
        private int _mode;
        /// <summary>
        /// Bounds for Sensitivity, read from the option only in OnUndo; default, copy and save
        /// leave them as they are.
        /// </summary>
        private int _sensitivityMin;
        private int _sensitivityMax;
        /// <summary>
        /// Field initializers run before the constructor body, so sec already holds the seconds
        /// symbol when the TimeList labels are built.
        /// </summary>
        private readonly string sec = EngUnit.EngUnit.Instance.GetSymbol("EngTimeSec");
        private readonly string msec = EngUnit.EngUnit.Instance.GetSymbol("EngTimeSecMilli");
        #endregion

        /// <summary>
        /// Fills the three tables only; Pulse, Time, Sensitivity and Mode stay 0 until OnUndo,
        /// OnDefault or OnCopyFrom sets them.
        /// </summary>
        public UcStdPirAlarmViewModel()
        {
            // Assigning through the property raises one PulseList notice. The Add calls after it
            // raise none, because a Dictionary does not report changes.
            PulseList = new Dictionary<int, string>();
            // Keys 1 to 8 carry labels of the same digits, e.g. key 5 gives "5".
            PulseList.Add(1, ("1"));
            PulseList.Add(2, ("2"));
            PulseList.Add(3, ("3"));
            PulseList.Add(4, ("4"));
            PulseList.Add(5, ("5"));
            PulseList.Add(6, ("6"));
            PulseList.Add(7, ("7"));
            PulseList.Add(8, ("8"));

            TimeList = new Dictionary<int, string>();
            // Each label is the number, a space and the seconds symbol, e.g. key 3 gives "3 "
            // followed by sec.
            TimeList.Add(1, "1 " + sec);
            TimeList.Add(2, "2 " + sec);
            TimeList.Add(3, "3 " + sec);
            TimeList.Add(4, "4 " + sec);
            TimeList.Add(5, "5 " + sec);
            TimeList.Add(6, "6 " + sec);
            TimeList.Add(7, "7 " + sec);
            TimeList.Add(8, "8 " + sec);
            TimeList.Add(9, "9 " + sec);
            TimeList.Add(10, "10 " + sec);

            ModeList = new Dictionary<int, string>();
            // Key 0 gives "A - " plus the SinglePulse text and key 1 gives "B - " plus the
            // DoublePulse text; the (string) cast turns each localization key into text.
            ModeList.Add(0, "A - " + (string)Keys.PanelComboBox.SinglePulse);
            ModeList.Add(1, "B - " + (string)Keys.PanelComboBox.DoublePulse);
        }

        #region Override
        protected override void OnLoad()
        {
            // The as cast yields null instead of throwing when Option is not a StandardPirAlarm.
            _opt = Option as StandardPirAlarm;
        }

        /// <summary>
        /// Discards edits by reloading every property, including both sensitivity bounds, from the
        /// option's stored values.
        /// </summary>
        protected override void OnUndo()
        {
            if (_opt == null)
                return;
            // Each setter raises a notice only when the value differs, so reloading an unchanged
            // value stays silent.
            Pulse = _opt.Pulse.Value;
            Time = _opt.Time.Value;
            Sensitivity = _opt.Sensitivity.Value;
            SensitivityMin = _opt.Sensitivity.Min;
            SensitivityMax = _opt.Sensitivity.Max;
            Mode = _opt.Mode.Value;
        }

        /// <summary>
        /// Resets the four editable values to the option's defaults; Min and Max keep whatever the
        /// last undo set.
        /// </summary>
        protected override void OnDefault()
        {
            if (_opt == null)
                return;
            Pulse = _opt.Pulse.Default;
            Time = _opt.Time.Default;
            Sensitivity = _opt.Sensitivity.Default;
            Mode = _opt.Mode.Default;
        }

        /// <summary>
        /// If the other panel's view model is null or of another type, the pattern test fails and
        /// nothing changes.
        /// </summary>
        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
            if (!(gp.GetViewModel() is UcStdPirAlarmViewModel vm))
            {
                return;
            }

            // Only the four editable values are copied; bounds and tables stay this panel's own,
            // and the option is not updated until OnSave.
            Pulse = vm.Pulse;
            Time = vm.Time;
            Sensitivity = vm.Sensitivity;
            Mode = vm.Mode;
        }

        /// <summary>
        /// Writes the four editable values into the option; Min and Max are read from it but never
        /// written back.
        /// </summary>
        protected override void OnSave()
        {
            if (_opt == null)
                return;
            _opt.Pulse.Value = Pulse;
            _opt.Time.Value = Time;
            _opt.Sensitivity.Value = Sensitivity;
            _opt.Mode.Value = Mode;
        }
        #endregion

        #region Public properties
        public IDictionary<int, string> PulseList
        {
            get => _pulseList;
            set
            {
                // Equals on two dictionaries compares references, so only a different instance
                // replaces the table and raises a notice.
                if (Equals(_pulseList, value))
                    return;
                _pulseList = value;
                OnPropertyChanged("PulseList");
            }
        }

        public IDictionary<int, string> TimeList
        {
            get => _timeList;
            set
            {
                if (Equals(_timeList, value))
                    return;
                _timeList = value;
                OnPropertyChanged("TimeList");
            }
        }

        public IDictionary<int, string> ModeList
        {
            get => _modeList;
            set
            {
                if (Equals(_modeList, value))
                    return;
                _modeList = value;
                OnPropertyChanged("ModeList");
            }
        }

        public int Pulse
        {
            get => _pulse;
            set
            {
                // An equal value returns early, so assigning the same number raises no change
                // notice.
                if (_pulse == value)
                    return;
                _pulse = value;
                OnPropertyChanged("Pulse");
            }
        }

        public int Time
        {
            get => _time;
            set
            {
                if (_time == value)
                    return;
                _time = value;
                OnPropertyChanged("Time");
            }
        }

        public int Sensitivity
        {
            get => _sensitivity;
            set
            {
                if (_sensitivity == value)
                    return;
                _sensitivity = value;
                OnPropertyChanged("Sensitivity");
            }
        }

        public int Mode
        {
            get => _mode;
            set
            {
                if (_mode == value)
                    return;
                _mode = value;
                OnPropertyChanged("Mode");
            }
        }

        /// <summary>
        /// Within this class, set only by OnUndo from the option's sensitivity minimum.
        /// </summary>
        public int SensitivityMin
        {
            get => _sensitivityMin;
            set
            {
                if (_sensitivityMin == value)
                    return;
                _sensitivityMin = value;
                OnPropertyChanged("SensitivityMin");
            }
        }

        public int SensitivityMax
        {
            get => _sensitivityMax;
            set
            {
                if (_sensitivityMax == value)
                    return;
                _sensitivityMax = value;
                OnPropertyChanged("SensitivityMax");
            }
        }
        #endregion
    }
}
