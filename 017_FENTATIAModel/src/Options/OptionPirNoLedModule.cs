/*
 * Holds the settings of a PIR module without LEDs and is the base for the coloured-LED modules,
 * which pass their own family value to the family constructor. Three parallel groups, presence,
 * movement and alarm, each have A and B flags plus pulse-count, window and threshold numbers.
 * Three intensity flags each pair with an enable flag. Every numeric and intensity setter records
 * the first value it ever receives as that setting's default, and Reset later writes those
 * captured defaults back through the same setters. Values set by the constructor go straight into
 * fields and are not captured.
 */
namespace FENTATIA.Model.Options
{
    using FENTATIA.Model.Common;

    [System.Serializable]
    public class OptionPirNoLedModule : Option
    {
        #region property private fields
        private int _PresencePirPulses;

        private int _PresenceWindow;

        private bool _alarmA;

        private bool _alarmB;

        private int _alarmPirPulses;

        private int _alarmThreshold;

        private int _alarmWindow;

        /// <summary>
        /// The constructor never sets this, so it starts false; it has no captured default and
        /// Reset leaves it alone.
        /// </summary>
        private bool _isAlarmOptionEnabled;

        private bool _movementA;

        private bool _movementB;

        private int _movmentPirPulses;

        private int _movmentThreshold;

        private int _movmentWindow;

        private bool _presenceA;

        private bool _presenceB;

        private int _presenceThreshold;
        #endregion property private fields

        #region property private fields for reset

        // This fields are taking the values from the provided yml.
        // These values are used if the user activate the ResetFlag X2
        // In the constructor they are not defined and will stay null
        // In the YML the value is available and will be used to update the setting to this default value if the ResetFlay X2 is activated.
        private int? _default_PresencePirPulses;

        private int? _default_PresenceWindow;

        private int? _default_alarmPirPulses;

        private int? _default_alarmThreshold;

        private int? _default_alarmWindow;

        /// <summary>
        /// The intensity defaults are nullable bools, so null means nothing has been captured yet,
        /// which is different from a captured false.
        /// </summary>
        private bool? _default_autoIntensity;

        private bool? _default_highIntensity;

        private bool? _default_lowIntensity;

        private int? _default_movmentPirPulses;

        private int? _default_movmentThreshold;

        private int? _default_movmentWindow;

        private int? _default_presenceThreshold;
        #endregion property private fields for reset

        /// <summary>
        /// All three intensity flags start false because the constructor sets none of them.
        /// </summary>
        private bool _autoIntensity;

        private bool _highIntensity;

        /// <summary>
        /// The Is...Enabled flags have no captured defaults and are outside Reset.
        /// </summary>
        private bool _isAutoIntensityEnabled;

        private bool _isHighIntensityEnabled;

        private bool _isLowIntensityEnabled;

        private bool _lowIntensity;

        #region constructor

        /// <summary>
        /// The subclasses reach this constructor with their own family value, and the parameterless
        /// constructor reaches it with Module_Pir_NoLed. It writes fields, not properties, so no
        /// notification fires and every default field stays null.
        /// </summary>
        public OptionPirNoLedModule(OptionFamilies family)
            : base(family)
        {
            // Presence starts with flag A, 1 pulse, window 10 and threshold 10. Movement starts
            // with flag A, 1 pulse, window 2 and threshold 50. Alarm starts with flag B, 3 pulses,
            // window 10 and threshold 70. PresenceB, MovementB and AlarmA keep the bool default
            // false.
            _presenceA = true;
            _PresencePirPulses = 1;

            _PresenceWindow = 10;

            _presenceThreshold = 10;

            _movementA = true;

            _movmentPirPulses = 1;

            _movmentWindow = 2;

            _movmentThreshold = 50;

            _alarmB = true;

            _alarmPirPulses = 3;

            _alarmWindow = 10;

            _alarmThreshold = 70;
        }

        /// <summary>
        /// Fixes the family to Module_Pir_NoLed and otherwise uses the family constructor's initial
        /// values.
        /// </summary>
        public OptionPirNoLedModule()
            : this(OptionFamilies.Module_Pir_NoLed)
        {
        }

        #endregion constructor

        /// <summary>
        /// A plain auto-property with no notification and no captured default. Nothing here sets
        /// it, so it starts null, and Reset does not touch it.
        /// </summary>
        public string PartNumberOfThisModule { get; set; }

        #region public integer properties
        public int PresencePirPulses
        {
            get
            {
                return _PresencePirPulses;
            }

            set
            {
                // Only the first write through this setter fixes the default; later writes leave
                // it alone. The capture runs before the equality check, so a write equal to the
                // current value is still captured. Example: writes of 1, 4 and 6 leave the default
                // at 1, and Reset then sets the value back from 6 to 1.
                _default_PresencePirPulses = _default_PresencePirPulses ?? value;
                // Only a changed value is stored and announced, so writing the current value
                // raises nothing.
                if (_PresencePirPulses != value)
                {
                    _PresencePirPulses = value;
                    OnPropertyChanged("PresencePirPulses");
                }
            }
        }
        #endregion public integer properties

        #region public boolean properties
        /// <summary>
        /// The A/B flags of all three groups have no captured defaults, so Reset never restores
        /// them.
        /// </summary>
        public bool MovementA
        {
            get
            {
                return _movementA;
            }

            set
            {
                if (_movementA != value)
                {
                    _movementA = value;
                    OnPropertyChanged("MovementA");
                }
            }
        }

        public bool MovementB
        {
            get
            {
                return _movementB;
            }

            set
            {
                if (_movementB != value)
                {
                    _movementB = value;
                    OnPropertyChanged("MovementB");
                }
            }
        }

        public bool PresenceA
        {
            get
            {
                return _presenceA;
            }

            set
            {
                if (_presenceA != value)
                {
                    _presenceA = value;
                    OnPropertyChanged("PresenceA");
                }
            }
        }

        public bool PresenceB
        {
            get
            {
                return _presenceB;
            }

            set
            {
                if (_presenceB != value)
                {
                    _presenceB = value;
                    OnPropertyChanged("PresenceB");
                }
            }
        }

        public bool AlarmA
        {
            get
            {
                return _alarmA;
            }

            set
            {
                if (_alarmA != value)
                {
                    _alarmA = value;
                    OnPropertyChanged("AlarmA");
                }
            }
        }

        public bool AlarmB
        {
            get
            {
                return _alarmB;
            }

            set
            {
                if (_alarmB != value)
                {
                    _alarmB = value;
                    OnPropertyChanged("AlarmB");
                }
            }
        }

        public int PresenceWindow
        {
            get
            {
                return _PresenceWindow;
            }

            set
            {
                // If PresenceWindow is first written as 15 and then as 20, the default stays 15,
                // even though the constructor started it at 10.
                _default_PresenceWindow = _default_PresenceWindow ?? value;
                if (_PresenceWindow != value)
                {
                    _PresenceWindow = value;
                    OnPropertyChanged("PresenceWindow");
                }
            }
        }

        public int PresenceThreshold
        {
            get
            {
                return _presenceThreshold;
            }

            set
            {
                // The threshold follows the same first-write capture as the other numeric values.
                _default_presenceThreshold = _default_presenceThreshold ?? value;
                if (_presenceThreshold != value)
                {
                    _presenceThreshold = value;
                    OnPropertyChanged("PresenceThreshold");
                }
            }
        }

        public int MovmentPirPulses
        {
            get
            {
                return _movmentPirPulses;
            }

            set
            {
                // The movement group captures its pulse count, window and threshold separately, so
                // a setting that was never written has no default while the others may have one.
                _default_movmentPirPulses = _default_movmentPirPulses ?? value;
                if (_movmentPirPulses != value)
                {
                    _movmentPirPulses = value;
                    OnPropertyChanged("MovmentPirPulses");
                }
            }
        }

        public int MovmentWindow
        {
            get
            {
                return _movmentWindow;
            }

            set
            {
                _default_movmentWindow = _default_movmentWindow ?? value;
                if (_movmentWindow != value)
                {
                    _movmentWindow = value;
                    OnPropertyChanged("MovmentWindow");
                }
            }
        }

        public int MovmentThreshold
        {
            get
            {
                return _movmentThreshold;
            }

            set
            {
                _default_movmentThreshold = _default_movmentThreshold ?? value;
                if (_movmentThreshold != value)
                {
                    _movmentThreshold = value;
                    OnPropertyChanged("MovmentThreshold");
                }
            }
        }

        public int AlarmPirPulses
        {
            get
            {
                return _alarmPirPulses;
            }

            set
            {
                // The alarm numbers are captured like the others and are restored by Reset even
                // when IsAlarmOptionEnabled is false, because Reset does not check that flag.
                _default_alarmPirPulses = _default_alarmPirPulses ?? value;
                if (_alarmPirPulses != value)
                {
                    _alarmPirPulses = value;
                    OnPropertyChanged("AlarmPirPulses");
                }
            }
        }

        public int AlarmWindow
        {
            get
            {
                return _alarmWindow;
            }

            set
            {
                _default_alarmWindow = _default_alarmWindow ?? value;
                if (_alarmWindow != value)
                {
                    _alarmWindow = value;
                    OnPropertyChanged("AlarmWindow");
                }
            }
        }

        public int AlarmThreshold
        {
            get
            {
                return _alarmThreshold;
            }

            set
            {
                _default_alarmThreshold = _default_alarmThreshold ?? value;
                if (_alarmThreshold != value)
                {
                    _alarmThreshold = value;
                    OnPropertyChanged("AlarmThreshold");
                }
            }
        }

        public bool IsAlarmOptionEnabled
        {
            get
            {
                return _isAlarmOptionEnabled;
            }

            set
            {
                if (_isAlarmOptionEnabled != value)
                {
                    _isAlarmOptionEnabled = value;
                    OnPropertyChanged("IsAlarmOptionEnabled");
                }
            }
        }

        /// <summary>
        /// An enable flag and the value it pairs with are independent: setting
        /// IsAutoIntensityEnabled does not change AutoIntensity, and neither setter reads the
        /// other.
        /// </summary>
        public bool IsAutoIntensityEnabled
        {
            get
            {
                return _isAutoIntensityEnabled;
            }

            set
            {
                if (_isAutoIntensityEnabled != value)
                {
                    _isAutoIntensityEnabled = value;
                    OnPropertyChanged("IsAutoIntensityEnabled");
                }
            }
        }

        public bool AutoIntensity
        {
            get
            {
                return _autoIntensity;
            }

            set
            {
                // A captured false still counts as a default, because HasValue is true after the
                // first write of either true or false.
                _default_autoIntensity = _default_autoIntensity ?? value;
                if (_autoIntensity != value)
                {
                    _autoIntensity = value;
                    OnPropertyChanged("AutoIntensity");
                }
            }
        }

        public bool IsLowIntensityEnabled
        {
            get
            {
                return _isLowIntensityEnabled;
            }

            set
            {
                if (_isLowIntensityEnabled != value)
                {
                    _isLowIntensityEnabled = value;
                    OnPropertyChanged("IsLowIntensityEnabled");
                }
            }
        }

        public bool LowIntensity
        {
            get
            {
                return _lowIntensity;
            }

            set
            {
                _default_lowIntensity = _default_lowIntensity ?? value;
                if (_lowIntensity != value)
                {
                    _lowIntensity = value;
                    OnPropertyChanged("LowIntensity");
                }
            }
        }

        public bool IsHighIntensityEnabled
        {
            get
            {
                return _isHighIntensityEnabled;
            }

            set
            {
                if (_isHighIntensityEnabled != value)
                {
                    _isHighIntensityEnabled = value;
                    OnPropertyChanged("IsHighIntensityEnabled");
                }
            }
        }

        public bool HighIntensity
        {
            get
            {
                return _highIntensity;
            }

            set
            {
                _default_highIntensity = _default_highIntensity ?? value;
                if (_highIntensity != value)
                {
                    _highIntensity = value;
                    OnPropertyChanged("HighIntensity");
                }
            }
        }
        #endregion public boolean properties

        #region public methods
        /// <summary>
        /// Returns an empty string, and each LED subclass overrides it again with the same result.
        /// </summary>
        public override string GetAsTag()
        {
            return string.Empty;
        }

        /// <summary>
        /// Restores every numeric and intensity setting that has a captured default by assigning
        /// through its public setter, so a restored value that differs raises the usual
        /// notification. A setting never written through its setter keeps its current value. The
        /// setter's capture step does not move the default here, because the default already has a
        /// value and ?? keeps it.
        /// </summary>
        public override void Reset()
        {
            // Example: the constructor sets 1 and the setter is never called, so the value is
            // still 1 after Reset; if the setter got 2 and then 5, Reset sets 2.
            if (_default_PresencePirPulses.HasValue)
            {
                PresencePirPulses = _default_PresencePirPulses.Value;
            }

            if (_default_PresenceWindow.HasValue)
            {
                PresenceWindow = _default_PresenceWindow.Value;
            }

            if (_default_presenceThreshold.HasValue)
            {
                PresenceThreshold = _default_presenceThreshold.Value;
            }

            if (_default_movmentPirPulses.HasValue)
            {
                MovmentPirPulses = _default_movmentPirPulses.Value;
            }

            if (_default_movmentWindow.HasValue)
            {
                MovmentWindow = _default_movmentWindow.Value;
            }

            if (_default_movmentThreshold.HasValue)
            {
                MovmentThreshold = _default_movmentThreshold.Value;
            }

            if (_default_alarmPirPulses.HasValue)
            {
                AlarmPirPulses = _default_alarmPirPulses.Value;
            }

            if (_default_alarmWindow.HasValue)
            {
                AlarmWindow = _default_alarmWindow.Value;
            }

            if (_default_alarmThreshold.HasValue)
            {
                AlarmThreshold = _default_alarmThreshold.Value;
            }

            // The intensity flags are restored one by one with no cross-check, so after Reset more
            // than one can be true if their captured defaults were.
            if (_default_autoIntensity.HasValue)
            {
                AutoIntensity = _default_autoIntensity.Value;
            }

            if (_default_highIntensity.HasValue)
            {
                HighIntensity = _default_highIntensity.Value;
            }

            if (_default_lowIntensity.HasValue)
            {
                LowIntensity = _default_lowIntensity.Value;
            }
        }
        #endregion public methods
    }
}
