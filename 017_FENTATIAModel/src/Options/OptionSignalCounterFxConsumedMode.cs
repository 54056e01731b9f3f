/*
 * Keeps ten counter settings: which edges or presses are counted, the value added for each rising
 * edge, short press and very long press, and two flags, IsPushButtonSignal and ShowValuesToSet.
 * Each setter records the first value it receives as the default before comparing it with the
 * current one, then raises OnPropertyChanged only if the value differs. No setter touches another
 * setting, so nothing in this class keeps the edge choices consistent with each other or with
 * IsPushButtonSignal. Nothing is written as a tag, and Reset restores the recorded defaults one by
 * one.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// How a signal linked to a counter function counts: on the rising edge, the falling edge or every
    /// change (a switch), or on a short or very long press (a push button), and the value added for
    /// each.
    /// The first value given to each setting is recorded as its default, and Reset puts it back.
    /// </summary>
    [Serializable]
    public class OptionSignalCounterFxConsumedMode : Option
    {
        private bool _isRisingEnabled;
        /// <summary>
        /// Each setting has a nullable twin; null means the setting was never assigned, so false
        /// and 0 can still be recorded as defaults.
        /// </summary>
        private bool? _default_isRisingEnabled;
        private bool _isFallingEnabled;
        private bool? _default_isFallingEnabled;
        private bool _isEveryChangeEnabled;
        private bool? _default_isEveryChangeEnabled;
        private bool _isShortEnabled;
        private bool? _default_isShortEnabled;
        private bool _isVeryLongEnabled;
        private bool? _default_isVeryLongEnabled;
        private double _risingValue;
        private double? _default_risingValue;
        private double _shortValue;
        private double? _default_shortValue;
        private double _veryLongValue;
        private double? _default_veryLongValue;
        private bool _isPushButtonSignal;
        private bool? _default_isPushButtonSignal;
        private bool _showValuesToSet;
        private bool? _default_showValuesToSet;

        public OptionSignalCounterFxConsumedMode() : base(OptionFamilies.Signal_CounterFxConsumedMode) { }

        public OptionSignalCounterFxConsumedMode(IElement owner) : base(OptionFamilies.Signal_CounterFxConsumedMode, owner) { }

        /// <summary>
        /// The enable flags are independent booleans, so several edges can be enabled at once, and
        /// none of the setters forces a choice between them.
        /// </summary>
        public bool IsRisingEnabled
        {
            get { return _isRisingEnabled; }
            set
            {
                // Example: on a new object, the first assignment IsRisingEnabled = false records
                // false as the default and raises nothing, since the field is already false. A
                // later true raises one notification, and Reset sets false again with one more.
                if (!_default_isRisingEnabled.HasValue)
                    _default_isRisingEnabled = value;
                if (_isRisingEnabled == value)
                    return;
                _isRisingEnabled = value;
                OnPropertyChanged(nameof(IsRisingEnabled));
            }
        }

        public bool IsFallingEnabled
        {
            get { return _isFallingEnabled; }
            set
            {
                if (!_default_isFallingEnabled.HasValue)
                    _default_isFallingEnabled = value;
                if (_isFallingEnabled == value)
                    return;
                _isFallingEnabled = value;
                OnPropertyChanged(nameof(IsFallingEnabled));
            }
        }

        public bool IsEveryChangeEnabled
        {
            get { return _isEveryChangeEnabled; }
            set
            {
                if (!_default_isEveryChangeEnabled.HasValue)
                    _default_isEveryChangeEnabled = value;
                if (_isEveryChangeEnabled == value)
                    return;
                _isEveryChangeEnabled = value;
                OnPropertyChanged(nameof(IsEveryChangeEnabled));
            }
        }

        public bool IsShortEnabled
        {
            get { return _isShortEnabled; }
            set
            {
                if (!_default_isShortEnabled.HasValue)
                    _default_isShortEnabled = value;
                if (_isShortEnabled == value)
                    return;
                _isShortEnabled = value;
                OnPropertyChanged(nameof(IsShortEnabled));
            }
        }

        public bool IsVeryLongEnabled
        {
            get { return _isVeryLongEnabled; }
            set
            {
                if (!_default_isVeryLongEnabled.HasValue)
                    _default_isVeryLongEnabled = value;
                if (_isVeryLongEnabled == value)
                    return;
                _isVeryLongEnabled = value;
                OnPropertyChanged(nameof(IsVeryLongEnabled));
            }
        }

        /// <summary>
        /// No range is checked, so a negative or zero value is stored as given.
        /// </summary>
        public double RisingValue
        {
            get { return _risingValue; }
            set
            {
                // The default is taken from the first assignment even when it is 0, the field's
                // initial value.
                if (!_default_risingValue.HasValue)
                    _default_risingValue = value;
                // Doubles are compared exactly, so a value that differs only in its last digit
                // counts as a change and is notified.
                if (_risingValue == value)
                    return;
                _risingValue = value;
                OnPropertyChanged(nameof(RisingValue));
            }
        }

        /// <summary>
        /// Follows the same rules as RisingValue: any double is accepted, and the first one becomes
        /// the default.
        /// </summary>
        public double ShortValue
        {
            get { return _shortValue; }
            set
            {
                if (!_default_shortValue.HasValue)
                    _default_shortValue = value;
                if (_shortValue == value)
                    return;
                _shortValue = value;
                OnPropertyChanged(nameof(ShortValue));
            }
        }

        public double VeryLongValue
        {
            get { return _veryLongValue; }
            set
            {
                if (!_default_veryLongValue.HasValue)
                    _default_veryLongValue = value;
                if (_veryLongValue == value)
                    return;
                _veryLongValue = value;
                OnPropertyChanged(nameof(VeryLongValue));
            }
        }

        public bool IsPushButtonSignal
        {
            get { return _isPushButtonSignal; }
            set
            {
                // Like the other settings, this flag only records and notifies; it does not change
                // the enabled events or the values.
                if (!_default_isPushButtonSignal.HasValue)
                    _default_isPushButtonSignal = value;
                if (_isPushButtonSignal == value)
                    return;
                _isPushButtonSignal = value;
                OnPropertyChanged(nameof(IsPushButtonSignal));
            }
        }

        public bool ShowValuesToSet
        {
            get { return _showValuesToSet; }
            set
            {
                if (!_default_showValuesToSet.HasValue)
                    _default_showValuesToSet = value;
                if (_showValuesToSet == value)
                    return;
                _showValuesToSet = value;
                OnPropertyChanged(nameof(ShowValuesToSet));
            }
        }

        /// <summary>
        /// Settings are restored in declaration order, so listeners receive their notifications in
        /// that order. A setting that was never assigned keeps its current value. Every default
        /// restored here already has a value, so the setters called here never replace a recorded
        /// default.
        /// </summary>
        public override void Reset()
        {
            if (_default_isRisingEnabled.HasValue)
                IsRisingEnabled = _default_isRisingEnabled.Value;
            if (_default_isFallingEnabled.HasValue)
                IsFallingEnabled = _default_isFallingEnabled.Value;
            if (_default_isEveryChangeEnabled.HasValue)
                IsEveryChangeEnabled = _default_isEveryChangeEnabled.Value;
            if (_default_isShortEnabled.HasValue)
                IsShortEnabled = _default_isShortEnabled.Value;
            if (_default_isVeryLongEnabled.HasValue)
                IsVeryLongEnabled = _default_isVeryLongEnabled.Value;
            if (_default_risingValue.HasValue)
                RisingValue = _default_risingValue.Value;
            if (_default_shortValue.HasValue)
                ShortValue = _default_shortValue.Value;
            if (_default_veryLongValue.HasValue)
                VeryLongValue = _default_veryLongValue.Value;
            if (_default_isPushButtonSignal.HasValue)
                IsPushButtonSignal = _default_isPushButtonSignal.Value;
            if (_default_showValuesToSet.HasValue)
                ShowValuesToSet = _default_showValuesToSet.Value;
        }

        /// <summary>
        /// The settings are saved in their own section, not as a tag.
        /// </summary>
        public override string GetAsTag()
        {
            return string.Empty;
        }
    }
}
