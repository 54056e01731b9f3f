/*
 * Holds boolean flags that pick which signal changes (rising, falling, every change, long or very
 * long pulses) the consumed-hour-counting reset responds to. The option belongs to a fixed option
 * family and is attached to an owning element. Each setter stores its value and raises a change
 * notification only when the value actually differs, so assigning the same value again stays
 * silent. One flag controls visibility: when long and very long pulses are shown, the every-change
 * choice is hidden, and the other way round.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    [Serializable]
    public class OptionSignalHourCountingResetConsumedMode : Option
    {
        private bool _areLongVeryLongVisible;
        private bool _isEveryChange;
        private bool _isFalling;
        private bool _isLongPulse;
        private bool _isRising;
        private bool _isVeryLongPulse;

        public OptionSignalHourCountingResetConsumedMode() : base(OptionFamilies.Signal_HourCountingResetConsumedMode)
        {
        }

        public OptionSignalHourCountingResetConsumedMode(IElement owner) : base(OptionFamilies.Signal_HourCountingResetConsumedMode,
            owner)
        {
        }

        /// <summary>
        /// For a call that passes only an owner, C# overload resolution chooses the one-parameter
        /// constructor. So this constructor runs only when the flag is passed explicitly; in every
        /// other case the visibility flag starts false and every-change is visible.
        /// </summary>
        public OptionSignalHourCountingResetConsumedMode(IElement owner, bool isEventOnOffEnabled = true) :
            base(OptionFamilies.Signal_HourCountingResetConsumedMode, owner)
        {
            _areLongVeryLongVisible = isEventOnOffEnabled;
        }

        public bool IsRising
        {
            get => _isRising;
            set
            {
                // Skipping unchanged values keeps listeners from receiving notifications for no
                // real change.
                if (_isRising != value)
                {
                    _isRising = value;
                    OnPropertyChanged(nameof(IsRising), null);
                }
            }
        }

        public bool IsFalling
        {
            get => _isFalling;
            set
            {
                if (_isFalling != value)
                {
                    _isFalling = value;
                    OnPropertyChanged(nameof(IsFalling), null);
                }
            }
        }

        public bool IsEveryChange
        {
            get => _isEveryChange;
            set
            {
                if (_isEveryChange != value)
                {
                    _isEveryChange = value;
                    OnPropertyChanged(nameof(IsEveryChange), null);
                }
            }
        }

        public bool IsLongPulse
        {
            get => _isLongPulse;
            set
            {
                if (_isLongPulse != value)
                {
                    _isLongPulse = value;
                    OnPropertyChanged(nameof(IsLongPulse), null);
                }
            }
        }

        public bool IsVeryLongPulse
        {
            get => _isVeryLongPulse;
            set
            {
                if (_isVeryLongPulse != value)
                {
                    _isVeryLongPulse = value;
                    OnPropertyChanged(nameof(IsVeryLongPulse), null);
                }
            }
        }

        public bool AreLongVeryLongVisible
        {
            get => _areLongVeryLongVisible;
            set
            {
                if (_areLongVeryLongVisible != value)
                {
                    _areLongVeryLongVisible = value;
                    OnPropertyChanged(nameof(AreLongVeryLongVisible), null);
                    // IsEveryChangeVisible is computed from this field and has no setter, so its
                    // notification must be raised here, or bindings to it would keep a stale
                    // value.
                    OnPropertyChanged(nameof(IsEveryChangeVisible), null);
                }
            }
        }

        /// <summary>
        /// Passing true to the constructor hides every-change; passing false, or using the other
        /// constructors, shows it.
        /// </summary>
        public bool IsEveryChangeVisible => !_areLongVeryLongVisible;

        public override string GetAsTag()
        {
            return string.Empty;
        }

        public override void Reset()
        {
        }
    }
}
