/*
 * Holds the editable settings of one glass temperature display module as properties, each backed
 * by a current field and a nullable field that captures the first value ever assigned. Every
 * setter follows the same steps: fill the nullable field if it is still empty, return early when
 * the new value equals the current one, otherwise store it and call the base class's
 * OnPropertyChanged with the property name. Reset walks the settings in declaration order and
 * writes each captured value back through its setter, so notifications fire only for settings that
 * actually move. GetAsTag adds nothing to tag output.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// Settings of a glass temperature display panel: buzzer, the display keys (weight, set value change,
    /// function LED), automatic switching off of backlight, display and LEDs, backlight timeout, setpoint
    /// range, and which settings the editor shows.
    /// The first value given to each setting is recorded as its default, and Reset puts it back.
    /// </summary>
    [Serializable]
    public class OptionIglassTemdis : Option
    {
        /// <summary>
        /// Every setting is a pair: the live value and a nullable twin that stays null until the
        /// property is first assigned. A null twin is how Reset knows to leave that setting alone,
        /// keeping whatever value it has.
        /// </summary>
        private bool _buzzerEnabled;
        /// <summary>
        /// Filled once, by the first BuzzerEnabled assignment, and never overwritten afterwards;
        /// Reset's own write finds it already set.
        /// </summary>
        private bool? _default_buzzerEnabled;
        private bool _enableAutoBuzzer;
        private bool? _default_enableAutoBuzzer;
        private bool _buzzerSliderEnabled;
        private bool? _default_buzzerSliderEnabled;
        /// <summary>
        /// BuzzerSliderEnabledIsVisible and WindowBacklightSensitivityIsVisible are captured and
        /// restored exactly like the value settings, so Reset can change them too.
        /// </summary>
        private bool _buzzerSliderEnabledIsVisible;
        private bool? _default_buzzerSliderEnabledIsVisible;
        private bool _weight;
        private bool? _default_weight;
        private bool _changeSetValue;
        private bool? _default_changeSetValue;
        private bool _fxStatusOnOffLed;
        private bool? _default_fxStatusOnOffLed;
        private bool _enableBacklightAutoOff;
        private bool? _default_enableBacklightAutoOff;
        private bool _enableDisplayAutoOff;
        private bool? _default_enableDisplayAutoOff;
        private bool _enableLedFunctionAutoOff;
        private bool? _default_enableLedFunctionAutoOff;
        private bool _enableLedUserAutoOff;
        private bool? _default_enableLedUserAutoOff;
        private bool _setBacklightOnOff;
        private bool? _default_setBacklightOnOff;
        /// <summary>
        /// No unit or range is enforced for TimeoutBackLight; any double, zero and negative ones
        /// included, is stored as given.
        /// </summary>
        private double _timeoutBackLight;
        private double? _default_timeoutBackLight;
        /// <summary>
        /// MaxSetpointValue and MinSetpointValue are stored independently; nothing here checks that
        /// the minimum stays below the maximum.
        /// </summary>
        private double _maxSetpointValue;
        private double? _default_maxSetpointValue;
        private double _minSetpointValue;
        private double? _default_minSetpointValue;
        private bool _windowBacklightSensitivityIsVisible;
        private bool? _default_windowBacklightSensitivityIsVisible;

        /// <summary>
        /// Both constructors tag the option with the same option family; the second also passes the
        /// owning element to the base class.
        /// </summary>
        public OptionIglassTemdis() : base(OptionFamilies.Module__IglassTemdis_Options) { }

        public OptionIglassTemdis(IElement owner) : base(OptionFamilies.Module__IglassTemdis_Options, owner) { }

        public bool BuzzerEnabled
        {
            get { return _buzzerEnabled; }
            set
            {
                // The default is captured before the equality test, so a first assignment that
                // matches the field still records it. Example: on a new object the field is false;
                // assigning false records default false and returns with no notification;
                // assigning true then raises one, and Reset writes false back, raising another.
                if (!_default_buzzerEnabled.HasValue)
                    _default_buzzerEnabled = value;
                // Returning on equal values keeps repeated writes, including Reset's writes to
                // settings already at their default, from raising a notification.
                if (_buzzerEnabled == value)
                    return;
                _buzzerEnabled = value;
                // The field is written before the notification, so a handler that reads
                // BuzzerEnabled gets the new value.
                OnPropertyChanged(nameof(BuzzerEnabled));
            }
        }

        public bool EnableAutoBuzzer
        {
            get { return _enableAutoBuzzer; }
            set
            {
                if (!_default_enableAutoBuzzer.HasValue)
                    _default_enableAutoBuzzer = value;
                if (_enableAutoBuzzer == value)
                    return;
                _enableAutoBuzzer = value;
                OnPropertyChanged(nameof(EnableAutoBuzzer));
            }
        }

        public bool BuzzerSliderEnabled
        {
            get { return _buzzerSliderEnabled; }
            set
            {
                if (!_default_buzzerSliderEnabled.HasValue)
                    _default_buzzerSliderEnabled = value;
                if (_buzzerSliderEnabled == value)
                    return;
                _buzzerSliderEnabled = value;
                OnPropertyChanged(nameof(BuzzerSliderEnabled));
            }
        }

        public bool BuzzerSliderEnabledIsVisible
        {
            get { return _buzzerSliderEnabledIsVisible; }
            set
            {
                if (!_default_buzzerSliderEnabledIsVisible.HasValue)
                    _default_buzzerSliderEnabledIsVisible = value;
                if (_buzzerSliderEnabledIsVisible == value)
                    return;
                _buzzerSliderEnabledIsVisible = value;
                OnPropertyChanged(nameof(BuzzerSliderEnabledIsVisible));
            }
        }

        public bool Weight
        {
            get { return _weight; }
            set
            {
                if (!_default_weight.HasValue)
                    _default_weight = value;
                if (_weight == value)
                    return;
                _weight = value;
                OnPropertyChanged(nameof(Weight));
            }
        }

        public bool ChangeSetValue
        {
            get { return _changeSetValue; }
            set
            {
                if (!_default_changeSetValue.HasValue)
                    _default_changeSetValue = value;
                if (_changeSetValue == value)
                    return;
                _changeSetValue = value;
                OnPropertyChanged(nameof(ChangeSetValue));
            }
        }

        public bool FxStatusOnOffLed
        {
            get { return _fxStatusOnOffLed; }
            set
            {
                if (!_default_fxStatusOnOffLed.HasValue)
                    _default_fxStatusOnOffLed = value;
                if (_fxStatusOnOffLed == value)
                    return;
                _fxStatusOnOffLed = value;
                OnPropertyChanged(nameof(FxStatusOnOffLed));
            }
        }

        public bool EnableBacklightAutoOff
        {
            get { return _enableBacklightAutoOff; }
            set
            {
                if (!_default_enableBacklightAutoOff.HasValue)
                    _default_enableBacklightAutoOff = value;
                if (_enableBacklightAutoOff == value)
                    return;
                _enableBacklightAutoOff = value;
                OnPropertyChanged(nameof(EnableBacklightAutoOff));
            }
        }

        public bool EnableDisplayAutoOff
        {
            get { return _enableDisplayAutoOff; }
            set
            {
                if (!_default_enableDisplayAutoOff.HasValue)
                    _default_enableDisplayAutoOff = value;
                if (_enableDisplayAutoOff == value)
                    return;
                _enableDisplayAutoOff = value;
                OnPropertyChanged(nameof(EnableDisplayAutoOff));
            }
        }

        public bool EnableLedFunctionAutoOff
        {
            get { return _enableLedFunctionAutoOff; }
            set
            {
                if (!_default_enableLedFunctionAutoOff.HasValue)
                    _default_enableLedFunctionAutoOff = value;
                if (_enableLedFunctionAutoOff == value)
                    return;
                _enableLedFunctionAutoOff = value;
                OnPropertyChanged(nameof(EnableLedFunctionAutoOff));
            }
        }

        public bool EnableLedUserAutoOff
        {
            get { return _enableLedUserAutoOff; }
            set
            {
                if (!_default_enableLedUserAutoOff.HasValue)
                    _default_enableLedUserAutoOff = value;
                if (_enableLedUserAutoOff == value)
                    return;
                _enableLedUserAutoOff = value;
                OnPropertyChanged(nameof(EnableLedUserAutoOff));
            }
        }

        public bool SetBacklightOnOff
        {
            get { return _setBacklightOnOff; }
            set
            {
                if (!_default_setBacklightOnOff.HasValue)
                    _default_setBacklightOnOff = value;
                if (_setBacklightOnOff == value)
                    return;
                _setBacklightOnOff = value;
                OnPropertyChanged(nameof(SetBacklightOnOff));
            }
        }

        public double TimeoutBackLight
        {
            get { return _timeoutBackLight; }
            set
            {
                // Whatever double comes first becomes the default, even NaN, in which case Reset
                // writes NaN back.
                if (!_default_timeoutBackLight.HasValue)
                    _default_timeoutBackLight = value;
                // Doubles are compared with exact ==, so 30 followed by 30.000001 counts as a
                // change. NaN never equals itself, so assigning NaN raises the notification on
                // every write, even when the field already holds NaN.
                if (_timeoutBackLight == value)
                    return;
                _timeoutBackLight = value;
                OnPropertyChanged(nameof(TimeoutBackLight));
            }
        }

        public double MaxSetpointValue
        {
            get { return _maxSetpointValue; }
            set
            {
                if (!_default_maxSetpointValue.HasValue)
                    _default_maxSetpointValue = value;
                if (_maxSetpointValue == value)
                    return;
                _maxSetpointValue = value;
                OnPropertyChanged(nameof(MaxSetpointValue));
            }
        }

        public double MinSetpointValue
        {
            get { return _minSetpointValue; }
            set
            {
                if (!_default_minSetpointValue.HasValue)
                    _default_minSetpointValue = value;
                if (_minSetpointValue == value)
                    return;
                _minSetpointValue = value;
                OnPropertyChanged(nameof(MinSetpointValue));
            }
        }

        public bool WindowBacklightSensitivityIsVisible
        {
            get { return _windowBacklightSensitivityIsVisible; }
            set
            {
                if (!_default_windowBacklightSensitivityIsVisible.HasValue)
                    _default_windowBacklightSensitivityIsVisible = value;
                if (_windowBacklightSensitivityIsVisible == value)
                    return;
                _windowBacklightSensitivityIsVisible = value;
                OnPropertyChanged(nameof(WindowBacklightSensitivityIsVisible));
            }
        }

        /// <summary>
        /// Writes through the public setters rather than the fields, so settings already at their
        /// default stay silent and each changed one raises its own notification. Settings never
        /// assigned are skipped and keep their current value.
        /// </summary>
        public override void Reset()
        {
            if (_default_buzzerEnabled.HasValue)
                BuzzerEnabled = _default_buzzerEnabled.Value;
            if (_default_enableAutoBuzzer.HasValue)
                EnableAutoBuzzer = _default_enableAutoBuzzer.Value;
            if (_default_buzzerSliderEnabled.HasValue)
                BuzzerSliderEnabled = _default_buzzerSliderEnabled.Value;
            // BuzzerSliderEnabled is restored before its IsVisible flag, so a handler on the
            // slider flag still reads the current visibility.
            if (_default_buzzerSliderEnabledIsVisible.HasValue)
                BuzzerSliderEnabledIsVisible = _default_buzzerSliderEnabledIsVisible.Value;
            if (_default_weight.HasValue)
                Weight = _default_weight.Value;
            if (_default_changeSetValue.HasValue)
                ChangeSetValue = _default_changeSetValue.Value;
            if (_default_fxStatusOnOffLed.HasValue)
                FxStatusOnOffLed = _default_fxStatusOnOffLed.Value;
            // The three auto off flags and the backlight switch are restored before
            // TimeoutBackLight, so handlers on those flags still read the current timeout.
            // Example: with defaults EnableBacklightAutoOff true and TimeoutBackLight 10, and
            // current values false and 60, the EnableBacklightAutoOff notification fires while the
            // timeout still reads 60.
            if (_default_enableBacklightAutoOff.HasValue)
                EnableBacklightAutoOff = _default_enableBacklightAutoOff.Value;
            if (_default_enableDisplayAutoOff.HasValue)
                EnableDisplayAutoOff = _default_enableDisplayAutoOff.Value;
            if (_default_enableLedFunctionAutoOff.HasValue)
                EnableLedFunctionAutoOff = _default_enableLedFunctionAutoOff.Value;
            if (_default_enableLedUserAutoOff.HasValue)
                EnableLedUserAutoOff = _default_enableLedUserAutoOff.Value;
            if (_default_setBacklightOnOff.HasValue)
                SetBacklightOnOff = _default_setBacklightOnOff.Value;
            if (_default_timeoutBackLight.HasValue)
                TimeoutBackLight = _default_timeoutBackLight.Value;
            // Max is restored before min, so between the two writes the object can hold the
            // restored maximum beside the current minimum, e.g. a restored max of 30 next to a
            // current min of 32.
            if (_default_maxSetpointValue.HasValue)
                MaxSetpointValue = _default_maxSetpointValue.Value;
            if (_default_minSetpointValue.HasValue)
                MinSetpointValue = _default_minSetpointValue.Value;
            // Restored last, so a handler on WindowBacklightSensitivityIsVisible sees every other
            // setting already at its default.
            if (_default_windowBacklightSensitivityIsVisible.HasValue)
                WindowBacklightSensitivityIsVisible = _default_windowBacklightSensitivityIsVisible.Value;
        }

        /// <summary>
        /// The settings are saved in their own section, not as a tag.
        /// </summary>
        public override string GetAsTag()
        {
            // Always an empty string, never null, whatever the settings hold.
            return string.Empty;
        }
    }
}
