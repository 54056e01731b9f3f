/*
 * Records which push-button event changes a temperature set point, as six independent flags: five
 * event flags plus AreLongVeryLongVisible. Each setter records its first value as the default
 * before the equality check and notifies only on a real change. Reset writes the defaults back
 * through the setters. No setter clears another flag, so nothing here stops several events from
 * being selected at once, and nothing is serialized as a tag.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// The event of a push button that changes a temperature set point: rising or falling edge, every
    /// change, long or very long press.
    /// The first value given to each setting is recorded as its default, and Reset puts it back.
    /// </summary>
    [Serializable]
    public class OptionSignalTempSetpointsPushConsumedMode : Option
    {
        private bool _isRising;
        /// <summary>
        /// Null marks a flag that was never assigned, so a first assignment of false is still kept
        /// as the default.
        /// </summary>
        private bool? _default_isRising;
        private bool _isFalling;
        private bool? _default_isFalling;
        private bool _isEveryChange;
        private bool? _default_isEveryChange;
        private bool _isLongPulse;
        private bool? _default_isLongPulse;
        private bool _isVeryLongPulse;
        private bool? _default_isVeryLongPulse;
        private bool _areLongVeryLongVisible;
        private bool? _default_areLongVeryLongVisible;

        public OptionSignalTempSetpointsPushConsumedMode() : base(OptionFamilies.Signal_SetpontPushConsumedMode) { }

        public OptionSignalTempSetpointsPushConsumedMode(IElement owner) : base(OptionFamilies.Signal_SetpontPushConsumedMode, owner) { }

        public bool IsRising
        {
            get { return _isRising; }
            set
            {
                // Capturing before the comparison matters: on a new object, IsRising = false
                // equals the field and would otherwise return before any default was recorded.
                if (!_default_isRising.HasValue)
                    _default_isRising = value;
                if (_isRising == value)
                    return;
                _isRising = value;
                OnPropertyChanged(nameof(IsRising));
            }
        }

        public bool IsFalling
        {
            get { return _isFalling; }
            set
            {
                if (!_default_isFalling.HasValue)
                    _default_isFalling = value;
                if (_isFalling == value)
                    return;
                _isFalling = value;
                OnPropertyChanged(nameof(IsFalling));
            }
        }

        public bool IsEveryChange
        {
            get { return _isEveryChange; }
            set
            {
                if (!_default_isEveryChange.HasValue)
                    _default_isEveryChange = value;
                if (_isEveryChange == value)
                    return;
                _isEveryChange = value;
                OnPropertyChanged(nameof(IsEveryChange));
            }
        }

        /// <summary>
        /// Long and very long pulse are plain flags like the edges; AreLongVeryLongVisible is kept
        /// separately, and setting it does not change them.
        /// </summary>
        public bool IsLongPulse
        {
            get { return _isLongPulse; }
            set
            {
                if (!_default_isLongPulse.HasValue)
                    _default_isLongPulse = value;
                if (_isLongPulse == value)
                    return;
                _isLongPulse = value;
                OnPropertyChanged(nameof(IsLongPulse));
            }
        }

        public bool IsVeryLongPulse
        {
            get { return _isVeryLongPulse; }
            set
            {
                if (!_default_isVeryLongPulse.HasValue)
                    _default_isVeryLongPulse = value;
                if (_isVeryLongPulse == value)
                    return;
                _isVeryLongPulse = value;
                OnPropertyChanged(nameof(IsVeryLongPulse));
            }
        }

        public bool AreLongVeryLongVisible
        {
            get { return _areLongVeryLongVisible; }
            set
            {
                // Example: a first assignment of true records true as the default and, since the
                // field starts false, raises one notification.
                if (!_default_areLongVeryLongVisible.HasValue)
                    _default_areLongVeryLongVisible = value;
                if (_areLongVeryLongVisible == value)
                    return;
                _areLongVeryLongVisible = value;
                OnPropertyChanged(nameof(AreLongVeryLongVisible));
            }
        }

        /// <summary>
        /// Flags that were never assigned are skipped and keep their value. Example: IsRising was
        /// first set to true and later to false; Reset sets it to true and raises one IsRising
        /// notification, while flags already at their default raise none.
        /// </summary>
        public override void Reset()
        {
            if (_default_isRising.HasValue)
                IsRising = _default_isRising.Value;
            if (_default_isFalling.HasValue)
                IsFalling = _default_isFalling.Value;
            if (_default_isEveryChange.HasValue)
                IsEveryChange = _default_isEveryChange.Value;
            if (_default_isLongPulse.HasValue)
                IsLongPulse = _default_isLongPulse.Value;
            if (_default_isVeryLongPulse.HasValue)
                IsVeryLongPulse = _default_isVeryLongPulse.Value;
            if (_default_areLongVeryLongVisible.HasValue)
                AreLongVeryLongVisible = _default_areLongVeryLongVisible.Value;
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
