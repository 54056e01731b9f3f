/*
 * Edits the pulse, time, sensitivity and mode settings of a StandardPirPresence option through
 * properties that raise change notices. OnLoad extracts the option from the base class's Option.
 * OnUndo then copies the option's stored values and sensitivity bounds into the properties,
 * OnDefault copies its defaults, and OnSave stores the four editable values back. OnCopyFrom reads
 * those four values from another panel with this view model type and leaves the option unchanged.
 * While no StandardPirPresence has been loaded, undo, default and save are no-ops. The constructor
 * prepares fixed key-to-label tables for pulse, time and mode.
 */
using System.Collections.Generic;
using FENTATIA.Assets;
using FENTATIA.EngUnit;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Common;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.PanelEditors.Global.Signal.Generic
{
    public class UcStdPirPresenceViewModel : GlobalPanelBaseSignalViewModel
    {
        #region Private fields
        /// <summary>
        /// Filled only by OnLoad. It stays null for a missing or mismatched Option, and OnUndo,
        /// OnDefault and OnSave then return at once.
        /// </summary>
        private StandardPirPresence _opt;
        /// <summary>
        /// Label tables keyed by integer, built in the constructor and kept for the view model's
        /// lifetime unless replaced through the properties.
        /// </summary>
        private IDictionary<int, string> _pulseList;
        private IDictionary<int, string> _timeList;
        private IDictionary<int, string> _modeList;
        private int _pulse;
        private int _time;
        private int _sensitivity;
        private int _mode;
        /// <summary>
        /// Sensitivity bounds, updated from the option only in OnUndo and left alone by default,
        /// copy and save.
        /// </summary>
        private int _sensitivityMin;
        private int _sensitivityMax;
        /// <summary>
        /// Field initializers run first, so sec is set before the constructor builds the time
        /// labels.
        /// </summary>
        private readonly string sec = EngUnit.EngUnit.Instance.GetSymbol("EngTimeSec");
        private readonly string msec = EngUnit.EngUnit.Instance.GetSymbol("EngTimeSecMilli");
        #endregion

        /// <summary>
        /// Only the tables are built here; the edited values remain 0 until undo, default or copy
        /// sets them.
        /// </summary>
        public UcStdPirPresenceViewModel()
        {
            // The setter raises one PulseList notice; the Adds that follow do not notify, because
            // a Dictionary does not report changes.
            PulseList = new Dictionary<int, string>();
            // Keys 1 to 8 pair with the same digit as text, e.g. key 8 gives "8".
            PulseList.Add(1, ("1"));
            PulseList.Add(2, ("2"));
            PulseList.Add(3, ("3"));
            PulseList.Add(4, ("4"));
            PulseList.Add(5, ("5"));
            PulseList.Add(6, ("6"));
            PulseList.Add(7, ("7"));
            PulseList.Add(8, ("8"));

            TimeList = new Dictionary<int, string>();
            // Each label is the number, a space and the seconds symbol, e.g. key 7 gives "7 "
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
            // Key 0 is "A - " plus the SinglePulse text and key 1 is "B - " plus the DoublePulse
            // text; the (string) cast turns each localization key into text.
            ModeList.Add(0, "A - " + (string)Keys.PanelComboBox.SinglePulse);
            ModeList.Add(1, "B - " + (string)Keys.PanelComboBox.DoublePulse);
        }

        #region Override
        protected override void OnLoad()
        {
            // The as cast returns null instead of throwing on a type mismatch.
            _opt = Option as StandardPirPresence;
        }

        /// <summary>
        /// Reverts edits by reloading all properties, including both bounds, from the option's
        /// stored values.
        /// </summary>
        protected override void OnUndo()
        {
            if (_opt == null)
                return;
            // The setters fire a notice only for values that differ from the current ones.
            Pulse = _opt.Pulse.Value;
            Time = _opt.Time.Value;
            Sensitivity = _opt.Sensitivity.Value;
            SensitivityMin = _opt.Sensitivity.Min;
            SensitivityMax = _opt.Sensitivity.Max;
            Mode = _opt.Mode.Value;
        }

        /// <summary>
        /// Puts the four editable values back to the option's defaults; the bounds are not reset.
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
        /// If the source view model is null or another type, the pattern test is false and the
        /// method returns.
        /// </summary>
        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
            if (!(gp.GetViewModel() is UcStdPirPresenceViewModel vm))
            {
                return;
            }

            // Only the four editable values are copied; bounds and tables are untouched, and the
            // option waits for OnSave.
            Pulse = vm.Pulse;
            Time = vm.Time;
            Sensitivity = vm.Sensitivity;
            Mode = vm.Mode;
        }

        /// <summary>
        /// Stores the four editable values in the option; the bounds flow only from the option,
        /// never to it.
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
                // Reference comparison of dictionaries, so only a different instance replaces the
                // table and raises a notice.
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
                // Skips the assignment and the notice when the value is unchanged.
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
