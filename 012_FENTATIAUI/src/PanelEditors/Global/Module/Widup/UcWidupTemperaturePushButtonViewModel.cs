/*
 * Edits the settings of a WidupTemperaturePushButton option through bindable properties: integer
 * codes for timing and blink choices, a RouterId and a double battery warning level, plus
 * code-to-label tables for the choice lists. OnLoad caches the option object. OnUndo copies its
 * stored values into the properties, OnDefault copies its defaults, OnCopyFrom copies another
 * panel's live properties, and OnSave writes the properties back to the option. Changing TimeSleep
 * asks the base to update visibility, and OnUpdateVisibility rebuilds RepeatList and
 * TimeSendAnalogList for the chosen sleep period. Every setter raises PropertyChanged only when
 * the value actually changes.
 */
using System.Collections.Generic;
using FENTATIA.EngUnit;
using FENTATIA.ObjectModel.OptionModels.Modules.Common;
using FENTATIA.ObjectModel.OptionModels.Modules.Widup;


namespace FENTATIA.UI.PanelEditors.Global.Module.Widup
{
    public class UcWidupTemperaturePushButtonViewModel : GlobalPanelBaseSinViewModel
    {
        /// <summary>
        /// Field initializers run before the constructor body, so both unit symbols are ready when
        /// the label tables below are built. Each label is a number, a space and the symbol, e.g.
        /// "5 " + sec.
        /// </summary>
        private readonly string sec = EngUnit.EngUnit.Instance.GetSymbol("EngTimeSec", false);
        private readonly string msec = EngUnit.EngUnit.Instance.GetSymbol("EngTimeSecMilli", false);
        /// <summary>
        /// Fills the five fixed choice tables, each keyed 0 to 7 by the stored option code.
        /// RepeatList and TimeSendAnalogList are not set here and stay null until
        /// OnUpdateVisibility assigns them.
        /// </summary>
        public UcWidupTemperaturePushButtonViewModel()
        {
            // Keys are TimeSleep codes. Codes 0 and 7 both read 60 s, which matches
            // OnUpdateVisibility, where 0, 7 and any out-of-range code share the 60 s tables.
            TimeSleepList = new Dictionary<int, string>
            {
                {0, "60 " + sec },
                {1, "5 " + sec},
                {2, "10 " + sec},
                {3, "20 " + sec},
                {4, "30 " + sec},
                {5, "40 " + sec},
                {6, "50 " + sec},
                {7, "60 " + sec},
            };
            // Keys are TimeoutConfig codes, rising in 50 ms steps from 50 ms at code 0 to 400 ms
            // at code 7.
            TimeoutConfigList = new Dictionary<int, string>
            {
                {0, "50 " + msec},
                {1, "100 " + msec},
                {2, "150 " + msec},
                {3, "200 " + msec},
                {4, "250 " + msec},
                {5, "300 " + msec},
                {6, "350 " + msec},
                {7, "400 " + msec},
            };
            // Keys are TimeSleepOn codes; codes 1 to 7 run 100, 200, 300, 400, 500 and 750 ms,
            // then 1 s.
            TimeSleepOnList = new Dictionary<int, string>
            {
                {0, "500 " + msec},
                {1, "100 " + msec},
                {2, "200 " + msec},
                {3, "300 " + msec},
                {4, "400 " + msec},
                {5, "500 " + msec},
                {6, "750 " + msec},
                {7, "1 " + sec},
            };
            // Keys are BlinkLinked codes; codes 1 to 7 run 50, 100, 150, 200, 300, 400 and 500 ms.
            BlinkLinkedList = new Dictionary<int, string>
            {
                {0, "100 " + msec},
                {1, "50 " + msec},
                {2, "100 " + msec},
                {3, "150 " + msec},
                {4, "200 " + msec},
                {5, "300 " + msec},
                {6, "400 " + msec},
                {7, "500 " + msec},
            };

            // Keyed by BlinkOrphan codes, with the same 50 to 500 ms scale at codes 1 to 7 as
            // BlinkLinkedList.
            BlinkOrphanList = new Dictionary<int, string>{

                {0, "500 " + msec},
                {1, "50 " + msec},
                {2, "100 " + msec},
                {3, "150 " + msec},
                {4, "200 " + msec},
                {5, "300 " + msec},
                {6, "400 " + msec},
                {7, "500 " + msec},
            };
        }
        /// <summary>
        /// Option being edited, cached by OnLoad. The as cast gives null when Option is absent or
        /// of another type, and then OnUndo, OnDefault and OnSave return without doing anything.
        /// </summary>
        private WidupTemperaturePushButton _opt;
        protected override void OnLoad()
        {
            _opt = Option as WidupTemperaturePushButton;
        }

        /// <summary>
        /// Reloads every property, RouterId included, from the stored option values, discarding
        /// unsaved edits. Each assignment goes through its setter, so only properties whose value
        /// differs raise PropertyChanged, and a changed TimeSleep also requests a visibility
        /// update.
        /// </summary>
        protected override void OnUndo()
        {
            if (_opt == null) return;
            RouterId = _opt.RouterId.Value;
            TimeSleep = _opt.TimeSleep.Value;
            TimeHearConfig = _opt.TimeHearConfig.Value;
            TimeoutConfig = _opt.TimeoutConfig.Value;
            TimeHeartbeat = _opt.TimeHeartbeat.Value;
            TimeOrphan = _opt.TimeOrphan.Value;
            TimePressed = _opt.TimePressed.Value;
            TimeSleepOn = _opt.TimeSleepOn.Value;
            BlinkLinked = _opt.BlinkLinked.Value;
            BlinkOrphan = _opt.BlinkOrphan.Value;
            OptionFlags = _opt.OptionFlags.Value;
            BatteryWarningLevel = _opt.BatteryWarningLevel.Value;
            TimeSendAnalog = _opt.TimeSendAnalog.Value;
        }

        /// <summary>
        /// Copies each setting's Default into the matching property. As in OnUndo, values pass
        /// through the setters, so a default TimeSleep that differs from the current one requests a
        /// visibility update.
        /// </summary>
        protected override void OnDefault()
        {
            if (_opt == null) return;

            TimeSleep = _opt.TimeSleep.Default;
            TimeHearConfig = _opt.TimeHearConfig.Default;
            TimeoutConfig = _opt.TimeoutConfig.Default;
            TimeHeartbeat = _opt.TimeHeartbeat.Default;
            TimeOrphan = _opt.TimeOrphan.Default;
            TimePressed = _opt.TimePressed.Default;
            TimeSleepOn = _opt.TimeSleepOn.Default;
            BlinkLinked = _opt.BlinkLinked.Default;
            BlinkOrphan = _opt.BlinkOrphan.Default;
            OptionFlags = _opt.OptionFlags.Default;
            BatteryWarningLevel = _opt.BatteryWarningLevel.Default;
            TimeSendAnalog = _opt.TimeSendAnalog.Default;
        }

        /// <summary>
        /// Takes values only when the other panel's view model is of this same type; any other view
        /// model leaves this one unchanged. It reads the source's live properties rather than its
        /// option, so edits the source has not saved are copied too. Nothing reaches _opt until
        /// OnSave runs.
        /// </summary>
        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
            if (gp.GetViewModel() is not UcWidupTemperaturePushButtonViewModel vm) return;

            TimeSleep = vm.TimeSleep;
            TimeHearConfig = vm.TimeHearConfig;
            TimeoutConfig = vm.TimeoutConfig;
            TimeHeartbeat = vm.TimeHeartbeat;
            TimeOrphan = vm.TimeOrphan;
            TimePressed = vm.TimePressed;
            TimeSleepOn = vm.TimeSleepOn;
            BlinkLinked = vm.BlinkLinked;
            BlinkOrphan = vm.BlinkOrphan;
            OptionFlags = vm.OptionFlags;
            BatteryWarningLevel = vm.BatteryWarningLevel;
            TimeSendAnalog = vm.TimeSendAnalog;
        }

        /// <summary>
        /// RouterId is written here and read back only by OnUndo; OnDefault and OnCopyFrom leave
        /// it as it is.
        /// </summary>
        protected override void OnSave()
        {
            // With no loaded option there is nowhere to write, so the edits remain only in this
            // view model.
            if (_opt == null) return;
            _opt.RouterId.Value = RouterId;
            _opt.TimeSleep.Value = TimeSleep;
            _opt.TimeHearConfig.Value = TimeHearConfig;
            _opt.TimeoutConfig.Value = TimeoutConfig;
            _opt.TimeHeartbeat.Value = TimeHeartbeat;
            _opt.TimeOrphan.Value = TimeOrphan;
            _opt.TimePressed.Value = TimePressed;
            _opt.TimeSleepOn.Value = TimeSleepOn;
            _opt.BlinkLinked.Value = BlinkLinked;
            _opt.BlinkOrphan.Value = BlinkOrphan;
            _opt.OptionFlags.Value = OptionFlags;
            _opt.BatteryWarningLevel.Value = BatteryWarningLevel;
            _opt.TimeSendAnalog.Value = TimeSendAnalog;
        }

        private IDictionary<int, string> _timeSleepList;
        public IDictionary<int, string> TimeSleepList
        {
            get => _timeSleepList;
            set
            {
                // Equals on two dictionaries compares references, so assigning a new dictionary
                // with the same entries still raises PropertyChanged. The other list setters
                // follow the same rule.
                if (Equals(_timeSleepList, value)) return;
                _timeSleepList = value;             
                OnPropertyChanged(nameof(TimeSleepList));
            }
        }

        /// <summary>
        /// Assigned by OnUpdateVisibility with the table whose key 0 is labelled "disable".
        /// </summary>
        private IDictionary<int, string> _repeatList;

        public IDictionary<int, string> RepeatList
        {
            get => _repeatList;
            set
            {
                if (Equals(_repeatList, value)) return;
                _repeatList = value;
                OnPropertyChanged(nameof(RepeatList));
            }
        }

        private IDictionary<int, string> _timeoutConfigList;
        public IDictionary<int, string> TimeoutConfigList
        {
            get => _timeoutConfigList;
            set
            {
                if (Equals(_timeoutConfigList, value)) return;
                _timeoutConfigList = value;               
                OnPropertyChanged(nameof(TimeoutConfigList));
            }
        }

        private IDictionary<int, string> _timeSleepOnList;
        public IDictionary<int, string> TimeSleepOnList
        {
            get => _timeSleepOnList;
            set
            {
                if (Equals(_timeSleepOnList, value)) return;
                _timeSleepOnList = value;                
                OnPropertyChanged(nameof(TimeSleepOnList));
            }
        }

        private IDictionary<int, string> _blinkLinkedList;
        public IDictionary<int, string> BlinkLinkedList
        {
            get => _blinkLinkedList;
            set
            {
                if (Equals(_blinkLinkedList, value)) return;
                _blinkLinkedList = value;               
                OnPropertyChanged(nameof(BlinkLinkedList));
            }
        }

        private IDictionary<int, string> _blinkOrphanList;

        public IDictionary<int, string> BlinkOrphanList
        {
            get => _blinkOrphanList;
            set
            {
                if (Equals(_blinkOrphanList, value)) return;
                _blinkOrphanList = value;
                OnPropertyChanged(nameof(BlinkOrphanList));
            }
        }
        /// <summary>
        /// Assigned by OnUpdateVisibility; unlike RepeatList, key 0 shows the same period as key 1
        /// instead of a "disable" entry.
        /// </summary>
        private IDictionary<int, string> _timeSendAnalogList;
        public IDictionary<int, string> TimeSendAnalogList
        {
            get => _timeSendAnalogList;
            set
            {
                if (Equals(_timeSendAnalogList, value)) return;
                _timeSendAnalogList = value;               
                OnPropertyChanged(nameof(TimeSendAnalogList));
            }
        }
        private IDictionary<int, string> _powerTxList;
        public IDictionary<int, string> PowerTxList
        {
            get => _powerTxList;
            set
            {
                if (Equals(_powerTxList, value)) return;
                _powerTxList = value;              
                OnPropertyChanged(nameof(PowerTxList));
            }
        }
        /// <summary>
        /// Rebuilds the interval choices for the current TimeSleep code. Entry k reads k × the
        /// sleep period, e.g. sleep code 3 (20 s) gives 20, 40 … 140 s at keys 1 to 7.
        /// </summary>
        protected override void OnUpdateVisibility()
        {
            // Both tables are built fresh on every call, so assigning them always raises
            // PropertyChanged, even when the sleep code is unchanged.
            var opt = new Dictionary<int, string>();
            var repeat = new Dictionary<int, string>();
            
            // Codes 0 and 7, and any value outside 0 to 7, take the 60 s branch; codes 1 to 6 use
            // 5, 10, 20, 30, 40 and 50 s, the same periods TimeSleepList shows for them.
            switch (TimeSleep)
            {
                case 0:
                case 7:
                default:
                    // opt becomes RepeatList; its key 0 is labelled "disable" and keys 1 to 7 are
                    // multiples of the sleep period.
                    opt.Add(0, "disable");
                    opt.Add(1, "60 " + sec);
                    opt.Add(2, "120 " + sec);
                    opt.Add(3, "180 " + sec);
                    opt.Add(4, "240 " + sec);
                    opt.Add(5, "300 " + sec);
                    opt.Add(6, "360 " + sec);
                    opt.Add(7, "420 " + sec);

                    // repeat becomes TimeSendAnalogList; its key 0 repeats the key 1 period, e.g.
                    // 60 s at both keys in this branch.
                    repeat.Add(0, "60 " + sec);
                    repeat.Add(1, "60 " + sec);
                    repeat.Add(2, "120 " + sec);
                    repeat.Add(3, "180 " + sec);
                    repeat.Add(4, "240 " + sec);
                    repeat.Add(5, "300 " + sec);
                    repeat.Add(6, "360 " + sec);
                    repeat.Add(7, "420 " + sec);
                    break;
                case 1:
                    opt.Add(0, "disable");
                    opt.Add(1, "5 " + sec);
                    opt.Add(2, "10 " + sec);
                    opt.Add(3, "15 " + sec);
                    opt.Add(4, "20 " + sec);
                    opt.Add(5, "25 " + sec);
                    opt.Add(6, "30 " + sec);
                    opt.Add(7, "35 " + sec);

                    repeat.Add(0, "5 " + sec);
                    repeat.Add(1, "5 " + sec);
                    repeat.Add(2, "10 " + sec);
                    repeat.Add(3, "15 " + sec);
                    repeat.Add(4, "20 " + sec);
                    repeat.Add(5, "25 " + sec);
                    repeat.Add(6, "30 " + sec);
                    repeat.Add(7, "35 " + sec);
                    break;
                case 2:
                    opt.Add(0, "disable");
                    opt.Add(1, "10 " + sec);
                    opt.Add(2, "20 " + sec);
                    opt.Add(3, "30 " + sec);
                    opt.Add(4, "40 " + sec);
                    opt.Add(5, "50 " + sec);
                    opt.Add(6, "60 " + sec);
                    opt.Add(7, "70 " + sec);

                    repeat.Add(0, "10 " + sec);
                    repeat.Add(1, "10 " + sec);
                    repeat.Add(2, "20 " + sec);
                    repeat.Add(3, "30 " + sec);
                    repeat.Add(4, "40 " + sec);
                    repeat.Add(5, "50 " + sec);
                    repeat.Add(6, "60 " + sec);
                    repeat.Add(7, "70 " + sec);
                    break;
                case 3:
                    opt.Add(0, "disable");
                    opt.Add(1, "20 " + sec);
                    opt.Add(2, "40 " + sec);
                    opt.Add(3, "60 " + sec);
                    opt.Add(4, "80 " + sec);
                    opt.Add(5, "100 " + sec);
                    opt.Add(6, "120 " + sec);
                    opt.Add(7, "140 " + sec);

                    repeat.Add(0, "20 " + sec);
                    repeat.Add(1, "20 " + sec);
                    repeat.Add(2, "40 " + sec);
                    repeat.Add(3, "60 " + sec);
                    repeat.Add(4, "80 " + sec);
                    repeat.Add(5, "100 " + sec);
                    repeat.Add(6, "120 " + sec);
                    repeat.Add(7, "140 " + sec);
                    break;
                case 4:
                    opt.Add(0, "disable");
                    opt.Add(1, "30 " + sec);
                    opt.Add(2, "60 " + sec);
                    opt.Add(3, "90 " + sec);
                    opt.Add(4, "120 " + sec);
                    opt.Add(5, "150 " + sec);
                    opt.Add(6, "180 " + sec);
                    opt.Add(7, "210 " + sec);

                    repeat.Add(0, "30 " + sec);
                    repeat.Add(1, "30 " + sec);
                    repeat.Add(2, "60 " + sec);
                    repeat.Add(3, "90 " + sec);
                    repeat.Add(4, "120 " + sec);
                    repeat.Add(5, "150 " + sec);
                    repeat.Add(6, "180 " + sec);
                    repeat.Add(7, "210 " + sec);
                    break;
                case 5:
                    opt.Add(0, "disable");
                    opt.Add(1, "40 " + sec);
                    opt.Add(2, "80 " + sec);
                    opt.Add(3, "120 " + sec);
                    opt.Add(4, "160 " + sec);
                    opt.Add(5, "200 " + sec);
                    opt.Add(6, "240 " + sec);
                    opt.Add(7, "280 " + sec);

                    repeat.Add(0, "40 " + sec);
                    repeat.Add(1, "40 " + sec);
                    repeat.Add(2, "80 " + sec);
                    repeat.Add(3, "120 " + sec);
                    repeat.Add(4, "160 " + sec);
                    repeat.Add(5, "200 " + sec);
                    repeat.Add(6, "240 " + sec);
                    repeat.Add(7, "280 " + sec);
                    break;
                case 6:
                    opt.Add(0, "disable");
                    opt.Add(1, "50 " + sec);
                    opt.Add(2, "100 " + sec);
                    opt.Add(3, "150 " + sec);
                    opt.Add(4, "200 " + sec);
                    opt.Add(5, "250 " + sec);
                    opt.Add(6, "300 " + sec);
                    opt.Add(7, "350 " + sec);

                    repeat.Add(0, "50 " + sec);
                    repeat.Add(1, "50 " + sec);
                    repeat.Add(2, "100 " + sec);
                    repeat.Add(3, "150 " + sec);
                    repeat.Add(4, "200 " + sec);
                    repeat.Add(5, "250 " + sec);
                    repeat.Add(6, "300 " + sec);
                    repeat.Add(7, "350 " + sec);
                    break;
            }

            RepeatList = opt;

            TimeSendAnalogList = repeat;
        }
        private int _routerid;
        public int RouterId
        {
            get => _routerid;
            set
            {
                // All scalar setters follow this pattern: an equal value returns early, so
                // PropertyChanged fires only on a real change.
                if (_routerid == value) return;
                _routerid = value;              
                OnPropertyChanged(nameof(RouterId));
            }
        }

        private int _timeSleep;
        public int TimeSleep
        {
            get => _timeSleep;
            set
            {
                // An unchanged code returns here, before both the notification and the visibility
                // update.
                if (_timeSleep == value) return;
                _timeSleep = value;
                OnPropertyChanged(nameof(TimeSleep));

                // Runs after PropertyChanged for TimeSleep, so the dependent choice tables can
                // follow the new sleep code.
                UpdateVisibility();
            }
        }

        private int _timeHearConfig;
        public int TimeHearConfig
        {
            get => _timeHearConfig;
            set
            {
                if (_timeHearConfig == value) return;
                _timeHearConfig = value;               
                OnPropertyChanged(nameof(TimeHearConfig));
            }
        }

        private int _timeoutConfig;
        public int TimeoutConfig
        {
            get => _timeoutConfig;
            set
            {
                if (_timeoutConfig == value) return;
                _timeoutConfig = value;               
                OnPropertyChanged(nameof(TimeoutConfig));
            }
        }

        private int _timeHeartbeat;
        public int TimeHeartbeat
        {
            get => _timeHeartbeat;
            set
            {
                if (_timeHeartbeat == value) return;
                _timeHeartbeat = value;              
                OnPropertyChanged(nameof(TimeHeartbeat));
            }
        }

        private int _timeOrphan;
        public int TimeOrphan
        {
            get => _timeOrphan;
            set
            {
                if (_timeOrphan == value) return;
                _timeOrphan = value;              
                OnPropertyChanged(nameof(TimeOrphan));
            }
        }

        private int _timePressed;
        public int TimePressed
        {
            get => _timePressed;
            set
            {
                if (_timePressed == value) return;
                _timePressed = value;               
                OnPropertyChanged(nameof(TimePressed));
            }
        }

        private int _timeSleepOn;
        public int TimeSleepOn
        {
            get => _timeSleepOn;
            set
            {
                if (_timeSleepOn == value) return;
                _timeSleepOn = value;               
                OnPropertyChanged(nameof(TimeSleepOn));
            }
        }

        private int _blinkLinked;
        public int BlinkLinked
        {
            get => _blinkLinked;
            set
            {
                if (_blinkLinked == value) return;
                _blinkLinked = value;                
                OnPropertyChanged(nameof(BlinkLinked));
            }
        }

        private int _blinkOrphan;
        public int BlinkOrphan
        {
            get => _blinkOrphan;
            set
            {
                if (_blinkOrphan == value) return;
                _blinkOrphan = value;               
                OnPropertyChanged(nameof(BlinkOrphan));
            }
        }

        /// <summary>
        /// Held, saved and copied as one int; this view model does not split it into separate
        /// flags.
        /// </summary>
        private int _optionFlags;
        public int OptionFlags
        {
            get { return _optionFlags; }
            set
            {
                if (_optionFlags == value) return;
                _optionFlags = value;              
                OnPropertyChanged(nameof(OptionFlags));
            }
        }

        /// <summary>
        /// The only property held as a double; its setter uses exact equality, so any difference in
        /// value, however small, raises PropertyChanged.
        /// </summary>
        private double _batteryWarningLevel;

        public double BatteryWarningLevel
        {
            get => _batteryWarningLevel;
            set
            {
                if (_batteryWarningLevel == value) return;
                _batteryWarningLevel = value;              
                OnPropertyChanged(nameof(BatteryWarningLevel));
            }
        }


        /// <summary>
        /// Code chosen from TimeSendAnalogList. OnUpdateVisibility replaces that list when the
        /// sleep code changes but leaves this stored code as it is.
        /// </summary>
        private int _timeSendAnalog;

        public int TimeSendAnalog
        {
            get => _timeSendAnalog;
            set
            {
                if (_timeSendAnalog == value) return;
                _timeSendAnalog = value;
                OnPropertyChanged(nameof(TimeSendAnalog));
            }
        }       
    }
}
