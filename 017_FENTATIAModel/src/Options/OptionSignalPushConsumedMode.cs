/*
 * Describes how a signal's push input is consumed through several groups of flags, each with a
 * localized label. Event flags cover on, off, toggle, level and every change. Press-length flags
 * cover short, short rise, long and very long, and two more switch energy save and automation
 * disabling. Every setter notifies only on a real change and keeps its first received value as a
 * default, which Reset writes back through the same setters. IsEvent and the three
 * energy-save/automation getters are combined from several stored flags, so a stored true can read
 * as false. UpdateElementForShortPulseDisabled reads the owning signal's other options and may
 * switch a long press to very long.
 */
using System;
using System.Xml.Serialization;
using FENTATIA.DataAccess;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.IO;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// Signal consuming.Process to define how consuming a signal
    /// </summary>
    [Serializable]
    public class OptionSignalPushConsumedMode : Option
    {
        #region constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="OptionSignalPushConsumedMode" /> class.
        /// </summary>
        public OptionSignalPushConsumedMode() : base(OptionFamilies.Signal_PushConsumedMode)
        {
        }

        /// <summary>
        /// Only the base is initialized here, so every flag starts false, every label starts null
        /// and no default is captured.
        /// </summary>
        public OptionSignalPushConsumedMode(IElement owner) : base(OptionFamilies.Signal_PushConsumedMode, owner)
        {
        }

        /// <summary>
        /// A call with no arguments binds to the parameterless constructor above, not to this one,
        /// because C# prefers the candidate that needs no default arguments. This body runs only
        /// when the bool is passed or when the Modes constructor chains here. Fields are written
        /// directly, so nothing is notified and no _default_ value is captured; the first setter
        /// call after construction decides what Reset will restore.
        /// </summary>
        public OptionSignalPushConsumedMode(bool isEventOnOffEnabled = true) : base(OptionFamilies.Signal_PushConsumedMode)
        {
            _isEventOff = false;
            _isEventOffLabel = ModelLabels.EventOff.Localize();

            _isEventOn = false;
            _isEventOnLabel = ModelLabels.EventOn.Localize();

            _isLevel = false;
            _isLevelLabel = ModelLabels.Level.Localize();

            // Toggle and Short are the only flags that start true. _isEveryChange is not assigned,
            // so it keeps its field default of false.
            _isToggle = true;
            _isToggleLabel = ModelLabels.EventToggle.Localize();

            _isShort = true;
            _isShortLabel = ModelLabels.Short.Localize();

            _isShortRise = false;
            _isShortRiseLabel = ModelLabels.ShortRise.Localize();

            _isLong = false;
            _isLongLabel = ModelLabels.Long.Localize();

            _isVeryLong = false;
            _isVeryLongLabel = ModelLabels.VeryLong.Localize();

            _isEnergySaveReloadEnabled = false;
            _isEnergySaveReloadEnabledLabel = ModelLabels.EnergySave.Localize();

            _isAutomationDisableEnabled = false;
            _isAutomationDisableEnabledLabel = ModelLabels.EnableStopAutomations.Localize();

            // This enables the short/long/very long choice; it is the same value the Modes
            // constructor's enableShortLongVeryLong parameter replaces.
            _isShortLongVeryLongEnabled = true;

            _isEventOnOffEnabled = isEventOnOffEnabled;

            
        }

        /// <summary>
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="isEventOnOffEnabled"></param>
        /// <param name="enableShortLongVeryLong"></param>
        public OptionSignalPushConsumedMode(Modes mode, bool isEventOnOffEnabled = true,
            bool enableShortLongVeryLong = true) : this(isEventOnOffEnabled)
        {
            //defaults
            _isEventOff = false;
            // The chained constructor has already run, so these writes replace its values. Most
            // notably, Toggle goes back to false, leaving the switch below to pick the one event
            // flag that is on.
            _isEventOn = false;
            _isLevel = false;
            _isToggle = false;
            _isLong = false;
            _isShort = true;
            _isShortRise = false;
            _isEveryChange = false;
            _isVeryLong = false;
            _isEnergySaveReloadEnabled = false;
            _isAutomationDisableEnabled = false;
            // This is the only flag here taken from an argument; it replaces the true written by
            // the chained constructor.
            _isShortLongVeryLongEnabled = enableShortLongVeryLong;


            // Modes.EventOn sets only _isEventOn, so IsEvent reads true. Modes.Level sets only
            // _isLevel, so IsEvent reads false and the energy-save and automation getters read
            // false as well. An integer cast to Modes outside 0–3 matches no case and leaves all
            // four flags false.
            switch (mode)
            {
                case Modes.EventOn:
                    _isEventOn = true;
                    break;
                case Modes.EventOff:
                    _isEventOff = true;
                    break;
                case Modes.EventToggle:
                    _isToggle = true;
                    break;
                case Modes.Level:
                    _isLevel = true;
                    break;
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// Picks the single event flag the Modes constructor turns on. The numbers are set
        /// explicitly, so reordering the members keeps each value.
        /// </summary>
        public enum Modes
        {
            EventOn = 0,
            EventOff = 1,
            EventToggle = 2,
            Level = 3
        }
        #endregion

       

        #region private fields
        private bool _hideEveryChangeForSignals;
        /// <summary>
        /// Localized texts shown beside each flag. They have no default tracking, and Reset leaves
        /// them as they are.
        /// </summary>
        private string _isAutomationDisableEnabledLabel;
        private string _isEnergySaveReloadEnabledLabel;
        private string _isEventOffLabel;
        private string _isEventOnLabel;
        private string _isLevelLabel;
        private string _isLongLabel;
        private string _isShortLabel;
        private string _isShortRiseLabel;
        private string _isToggleLabel;
        private string _isVeryLongLabel;
        private bool _hideWorkModeForSignals;

        /// <summary>
        /// Raw stored flags. Three of them reach callers only through gated getters, so read these
        /// fields directly when the stored value itself is needed.
        /// </summary>
        private bool _isAutomationDisableEnabled;
        private bool _isEnergySaveAndDisableAutomatisEnabled;
        private bool _isEnergySaveReloadEnabled;
        private bool _isEventOff;
        private bool _isEventOn;
        private bool _isEventOnOffEnabled;
        private bool _isEveryChange;
        private bool _isLevel;
        private bool _isLong;
        private bool _isShort;
        private bool _isShortLongVeryLongEnabled;
        private bool _isShortRise;
        private bool _isToggle;
        private bool _isVeryLong;

        /// <summary>
        /// Each nullable default stays null until its property's setter first runs, then keeps that
        /// first value. A null default makes Reset skip that property.
        /// </summary>
        private bool? _default_hideEveryChangeForSignals;

        private bool? _default_hideWorkModeForSignals;
        private bool? _default_isAutomationDisableEnabled;
        private bool? _default_isEnergySaveAndDisableAutomatisEnabled;
        private bool? _default_isEnergySaveReloadEnabled;
        private bool? _default_isEventOff;

        private bool? _default_isEventOn;
        private bool? _default_isEventOnOffEnabled;
        private bool? _default_isEveryChange;
        private bool? _default_isLevel;
        private bool? _default_isLong;
        private bool? _default_isShort;
        private bool? _default_isShortLongVeryLongEnabled;
        private bool? _default_isShortRise;
        private bool? _default_isToggle;
        private bool? _default_isVeryLong;

        #endregion

        #region public properties

        #region is 'xXXX"
        [XmlIgnore]
        public bool IsEventOn
        {
            set
            {
                // The first assignment becomes the default even when it equals the current field.
                // For example, assigning false to a freshly built instance captures false without
                // raising any notification.
                if (_default_isEventOn == null) _default_isEventOn = value;

                if (_isEventOn != value)
                {
                    _isEventOn = value;
                    OnPropertyChanged("IsEventOn");
                    // IsEvent is computed partly from this flag, so listeners bound to IsEvent are
                    // told as well.
                    OnPropertyChanged("IsEvent");
                }
            }
            get { return _isEventOn; }
        }

        [XmlIgnore]
        public string IsEventOnLabel
        {
            set
            {
                if (_isEventOnLabel != value)
                {
                    _isEventOnLabel = value;
                    OnPropertyChanged("IsEventOnLabel");
                }
            }
            get { return _isEventOnLabel; }
        }   

        [XmlIgnore]
        public bool IsEventOff
        {
            set
            {
                // Same first-set capture as IsEventOn; this flag also feeds IsEvent.
                if (_default_isEventOff == null) _default_isEventOff = value;
                if (_isEventOff != value)
                {
                    _isEventOff = value;
                    OnPropertyChanged("IsEventOff");
                    OnPropertyChanged("IsEvent");
                }
            }
            get { return _isEventOff; }
        }

        [XmlIgnore]
        public string IsEventOffLabel
        {
            set
            {
                if (_isEventOffLabel != value)
                {
                    _isEventOffLabel = value;
                    OnPropertyChanged("IsEventOffLabel");
                }
            }
            get { return _isEventOffLabel; }
        }

        [XmlIgnore]
        public bool IsToggle
        {
            set
            {
                // Toggle is the third and last flag that IsEvent reads.
                if (_default_isToggle == null) _default_isToggle = value;
                if (_isToggle != value)
                {
                    _isToggle = value;
                    OnPropertyChanged("IsToggle");
                    OnPropertyChanged("IsEvent");
                }
            }
            get { return _isToggle; }
        }

        [XmlIgnore]
        public string IsToggleLabel
        {
            set
            {
                if (_isToggleLabel != value)
                {
                    _isToggleLabel = value;
                }
            }
            get { return _isToggleLabel; }
        }

        [XmlIgnore]
        public bool IsEveryChange
        {
            set
            {
                // EveryChange is stored and notified like the event flags, but IsEvent does not
                // read it.
                if (_default_isEveryChange == null) _default_isEveryChange = value;
                if (_isEveryChange != value)
                {
                    _isEveryChange = value;
                    OnPropertyChanged("IsEveryChange");
                    OnPropertyChanged("IsEvent");
                }
            }
            get { return _isEveryChange; }
        }

        [XmlIgnore]
        public bool IsLevel
        {
            set
            {
                // Level is set by Modes.Level, and IsEvent does not count it.
                if (_default_isLevel == null) _default_isLevel = value;
                if (_isLevel != value)
                {
                    _isLevel = value;
                    OnPropertyChanged("IsLevel");
                    OnPropertyChanged("IsEvent");
                }
            }
            get { return _isLevel; }
        }

        [XmlIgnore]
        public string IsLevelLabel
        {
            set
            {
                if (_isLevelLabel != value)
                {
                    _isLevelLabel = value;
                    OnPropertyChanged("IsLevelLabel");
                }
            }
            get { return _isLevelLabel; }
        }
        

        [XmlIgnore]
        public bool IsShort
        {
            set
            {
                // IsShort is part of the IsEnergySaveAndDisableAutomatisEnabled condition, so
                // clearing it makes that getter and the two getters built on it read false.
                if (_default_isShort == null) _default_isShort = value;
                if (_isShort != value)
                {
                    _isShort = value;
                    OnPropertyChanged("IsShort");
                }
            }
            get
            {
                return _isShort;
            }
        }

        [XmlIgnore]
        public bool IsShortRise
        {
            set
            {
                // Short rise is stored on its own; no getter in this class combines it with
                // another flag.
                if (_default_isShortRise == null) _default_isShortRise = value;
                if (_isShortRise != value)
                {
                    _isShortRise = value;
                    OnPropertyChanged("IsShortRise");
                }
            }
            get { return _isShortRise; }
        }


        [XmlIgnore]
        public string IsShortLabel
        {
            set
            {
                if (_isShortLabel != value)
                {
                    _isShortLabel = value;
                    OnPropertyChanged("IsShortLabel");
                }
            }
            get
            {
                return _isShortLabel;
            }
        }

        [XmlIgnore]
        public string IsShortRiseLabel
        {
            set
            {
                if (_isShortRiseLabel != value)
                {
                    _isShortRiseLabel = value;
                    OnPropertyChanged("IsShortRiseLabel");
                }
            }
            get
            {
                return _isShortRiseLabel;
            }
        }

        [XmlIgnore]
        public bool IsLong
        {
            set
            {
                // UpdateElementForShortPulseDisabled may set this to false, and IsVeryLong to
                // true, in the same step.
                if (_default_isLong == null) _default_isLong = value;
                if (_isLong != value)
                {
                    _isLong = value;
                    OnPropertyChanged("IsLong");
                }
            }
            get { return _isLong; }
        }

        [XmlIgnore]
        public string IsLongLabel
        {
            set
            {
                if (_isLongLabel != value)
                {
                    _isLongLabel = value;
                    OnPropertyChanged("IsLongLabel");
                }
            }
            get { return _isLongLabel; }
        }

        [XmlIgnore]
        public bool IsVeryLong
        {
            set
            {
                if (_default_isVeryLong == null) _default_isVeryLong = value;
                if (_isVeryLong != value)
                {
                    _isVeryLong = value;
                    OnPropertyChanged("IsVeryLong");
                }
            }
            get
            {
                return _isVeryLong;
            }
        }

        [XmlIgnore]
        public string IsVeryLongLabel
        {
            set
            {
                if (_isVeryLongLabel != value)
                {
                    _isVeryLongLabel = value;
                    OnPropertyChanged("IsVeryLongLabel");
                }
            }
            get { return _isVeryLongLabel; }
        }

        [XmlIgnore]
        public bool IsEnergySaveReloadEnabled
        {
            set
            {
                // The setter compares against the raw field, not the gated getter. Assigning true
                // while the gate is closed stores true and notifies, but the getter still reads
                // false until the gate opens.
                if (_default_isEnergySaveReloadEnabled == null) _default_isEnergySaveReloadEnabled = value;
                if (_isEnergySaveReloadEnabled != value)
                {
                    _isEnergySaveReloadEnabled = value;
                    OnPropertyChanged("IsEnergySaveReloadEnabled");
                }
            }
            get
            {
                // Reads true only when this stored flag and IsEnergySaveAndDisableAutomatisEnabled
                // are both true. For example, a stored true in Level mode reads false because
                // IsEvent is false.
                return _isEnergySaveReloadEnabled && IsEnergySaveAndDisableAutomatisEnabled;
            }
        }        

        [XmlIgnore]
        public string IsEnergySaveReloadEnabledLabel
        {
            set
            {
                if (_isEnergySaveReloadEnabledLabel != value)
                {
                    _isEnergySaveReloadEnabledLabel = value;
                    OnPropertyChanged("IsEnergySaveReloadEnabledLabel");
                }
            }
            get { return _isEnergySaveReloadEnabledLabel; }
        }

        [XmlIgnore]
        public bool IsAutomationDisableEnabled
        {
            set
            {
                // Like IsEnergySaveReloadEnabled, the captured default and the equality check use
                // the raw stored flag.
                if (_default_isAutomationDisableEnabled == null) _default_isAutomationDisableEnabled = value;
                if (_isAutomationDisableEnabled != value)
                {
                    _isAutomationDisableEnabled = value;
                    OnPropertyChanged("IsAutomationDisableEnabled");
                }
            }
            // Gated the same way as IsEnergySaveReloadEnabled.
            get { return _isAutomationDisableEnabled && IsEnergySaveAndDisableAutomatisEnabled; }
        }

        [XmlIgnore]
        public string IsAutomationDisableEnabledLabel
        {
            set
            {
                if (_isAutomationDisableEnabledLabel != value)
                {
                    _isAutomationDisableEnabledLabel = value;
                    OnPropertyChanged("IsAutomationDisableEnabledLabel");
                }
            }
            get { return _isAutomationDisableEnabledLabel; }
        }

        [XmlIgnore]
        public bool IsEnergySaveAndDisableAutomatisEnabled
        {
            set
            {
                // The stored value is kept even while an event mode or short press is missing; it
                // takes effect once both are true.
                if (_default_isEnergySaveAndDisableAutomatisEnabled == null) _default_isEnergySaveAndDisableAutomatisEnabled = value;
                if (_isEnergySaveAndDisableAutomatisEnabled != value)
                {
                    _isEnergySaveAndDisableAutomatisEnabled = value;
                    OnPropertyChanged("IsEnergySaveAndDisableAutomatisEnabled");
                }
            }
            get
            {
                // This is the base of the gate. The stored flag, an event mode (on, off or toggle)
                // and a short press must all be true. For example, stored true with IsToggle true
                // and IsShort false reads false, and so do both getters that depend on this one.
                return _isEnergySaveAndDisableAutomatisEnabled && IsEvent && _isShort;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether HideWorkModeForSignals mode.
        /// </summary>
        public bool HideWorkModeForSignals
        {
            // This property has no XmlIgnore, so XmlSerializer writes it.
            // HideEveryChangeForSignals is the only other public read-write property of this class
            // it writes.
            get { return _hideWorkModeForSignals; }
            set
            {
                if (_default_hideWorkModeForSignals == null) _default_hideWorkModeForSignals = value;

                if (_hideWorkModeForSignals != value)
                {
                    _hideWorkModeForSignals = value;
                    OnPropertyChanged("HideWorkModeForSignals");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether HideEveryChangeForSignals mode.
        /// </summary>
        public bool HideEveryChangeForSignals
        {
            // Serialized like HideWorkModeForSignals, and restored by Reset through its captured
            // default.
            get { return _hideEveryChangeForSignals; }
            set
            {
                if (_default_hideEveryChangeForSignals == null) _default_hideEveryChangeForSignals = value;

                if (_hideEveryChangeForSignals != value)
                {
                    _hideEveryChangeForSignals = value;
                    OnPropertyChanged("HideEveryChangeForSignals");
                }
            }
        }

        [XmlIgnore]
        public bool IsShortLongVeryLongEnabled
        {
            set
            {
                // The bool constructors write this field directly, so its default is whatever is
                // first assigned afterwards.
                if (_default_isShortLongVeryLongEnabled == null) _default_isShortLongVeryLongEnabled = value;
                if (_isShortLongVeryLongEnabled != value)
                {
                    _isShortLongVeryLongEnabled = value;
                    OnPropertyChanged("IsShortLongVeryLongEnabled");
                }
            }
            get { return _isShortLongVeryLongEnabled; }
        }

        [XmlIgnore]
        public bool IsEvent
        {
            // Only on, off and toggle count as events. A signal in Level or EveryChange mode alone
            // gives false. This getter stores nothing, so it has no default and Reset does not
            // touch it.
            get { return _isEventOff || _isEventOn || _isToggle; }
        }

        [XmlIgnore]
        public bool IsEventOnOffEnabled
        {
            set
            {
                // The constructors write the field directly, so the default comes from the first
                // setter call, not from the constructor argument.
                if (_default_isEventOnOffEnabled == null) _default_isEventOnOffEnabled = value;
                if (_isEventOnOffEnabled != value)
                {
                    _isEventOnOffEnabled = value;
                    OnPropertyChanged("IsEventOnOffEnabled");
                }
            }
            get { return _isEventOnOffEnabled; }
        }

        #endregion
        #endregion

        #region XSD serialization
        /// <summary>
        /// This option contributes no tag text.
        /// </summary>
        public override string GetAsTag()
        {
            return string.Empty;
        }

        /// <summary>
        /// Restores only properties whose setter has run at least once; labels and flags written
        /// only by constructors keep their current values. Each restore goes through the setter, so
        /// notifications fire only for values that differ. The captured defaults stay as they are,
        /// because they are no longer null.
        /// </summary>
        public override void Reset()
        {
            if (_default_isEventOn != null) IsEventOn = (bool)_default_isEventOn;
            if (_default_isEventOff != null) IsEventOff = (bool)_default_isEventOff;
            if (_default_isToggle != null) IsToggle = (bool)_default_isToggle;
            if (_default_isLevel != null) IsLevel = (bool)_default_isLevel;
            if (_default_isEveryChange != null) IsEveryChange = (bool)_default_isEveryChange;
            if (_default_isShort != null) IsShort = (bool)_default_isShort;
            if (_default_isShortRise != null) IsShortRise = (bool)_default_isShortRise;
            if (_default_isLong != null) IsLong = (bool)_default_isLong;
            if (_default_isVeryLong != null) IsVeryLong = (bool)_default_isVeryLong;
            // These three are restored from their raw stored defaults. What their getters read
            // afterwards still depends on the event and short flags restored above.
            if (_default_isAutomationDisableEnabled != null) IsAutomationDisableEnabled = (bool)_default_isAutomationDisableEnabled;
            if (_default_isEnergySaveReloadEnabled != null) IsEnergySaveReloadEnabled = (bool)_default_isEnergySaveReloadEnabled;
            if (_default_isEnergySaveAndDisableAutomatisEnabled != null) IsEnergySaveAndDisableAutomatisEnabled = (bool)_default_isEnergySaveAndDisableAutomatisEnabled;
            if (_default_hideWorkModeForSignals != null) HideWorkModeForSignals = (bool)_default_hideWorkModeForSignals;
            if (_default_isShortLongVeryLongEnabled != null) IsShortLongVeryLongEnabled = (bool)_default_isShortLongVeryLongEnabled;
            if (_default_isEventOnOffEnabled != null) IsEventOnOffEnabled = (bool)_default_isEventOnOffEnabled;
            if (_default_hideEveryChangeForSignals != null) HideEveryChangeForSignals = (bool)_default_hideEveryChangeForSignals;


        }
        #endregion
        #region internal operations
        /// <summary>
        /// Acts only when the owner is a signal in push-button work mode; a null or non-signal
        /// owner returns with nothing changed. It scans the signal's options for its current work
        /// mode. For a long-two-click-activation option, if IsLong is set and the option's second
        /// value is below 4, the press switches from long to very long. A second value of 3.5 gives
        /// IsLong false and IsVeryLong true, while 4.0 leaves both unchanged. Once IsLong is false,
        /// later matching options change nothing.
        /// </summary>
        internal void UpdateElementForShortPulseDisabled()
        {
            if (Owner is ISignal)
            {
                
                var signal = (Owner as ISignal);
                if (signal.CurrentWorkMode == SignalModalities.In_Real_Digital_PushButton)
                {
                    foreach(var option in signal.OptionsForCurrentWorkMode)
                    {
                        // The option is read as OptionTwoRangeValued<double>, so the compared
                        // number is its Two range's current value.
                        if ((option.OptionFamily == OptionFamilies.Signal_LongTwoClickActivation) && 
                            ((option as OptionTwoRangeValued<double>).Two.CurrentValue < 4d && (IsLong)))
                        {
                            IsLong = false;
                            IsVeryLong = true;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
