/*
 * Stores the three LED intensity choices of a module as separate flags, each paired with a
 * nullable field that captures its first assigned value. A setter records that value if none is
 * held yet, returns when nothing changes, and otherwise stores the flag and calls
 * OnPropertyChanged with its name.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// Intensity of a module's LEDs: low, high or automatic.
    /// The first value given to each setting is recorded as its default, and Reset puts it back.
    /// </summary>
    [Serializable]
    public class OptionLedIntensityModule : Option
    {
        private bool _lowIntensity;
        private bool? _default_lowIntensity;
        private bool _highIntensity;
        private bool? _default_highIntensity;
        private bool _autoIntensity;
        private bool? _default_autoIntensity;

        /// <summary>
        /// Both constructors use the same option family; only the second passes an owner to the
        /// base class.
        /// </summary>
        public OptionLedIntensityModule() : base(OptionFamilies.Module_Led_Intensity) { }

        public OptionLedIntensityModule(IElement owner) : base(OptionFamilies.Module_Led_Intensity, owner) { }

        /// <summary>
        /// The flags are independent: setting one never clears another, so nothing here keeps
        /// exactly one of them true.
        /// </summary>
        public bool LowIntensity
        {
            get { return _lowIntensity; }
            set
            {
                if (!_default_lowIntensity.HasValue)
                    _default_lowIntensity = value;
                if (_lowIntensity == value)
                    return;
                _lowIntensity = value;
                OnPropertyChanged(nameof(LowIntensity));
            }
        }

        public bool HighIntensity
        {
            get { return _highIntensity; }
            set
            {
                if (!_default_highIntensity.HasValue)
                    _default_highIntensity = value;
                if (_highIntensity == value)
                    return;
                _highIntensity = value;
                OnPropertyChanged(nameof(HighIntensity));
            }
        }

        public bool AutoIntensity
        {
            get { return _autoIntensity; }
            set
            {
                if (!_default_autoIntensity.HasValue)
                    _default_autoIntensity = value;
                if (_autoIntensity == value)
                    return;
                _autoIntensity = value;
                OnPropertyChanged(nameof(AutoIntensity));
            }
        }

        /// <summary>
        /// Flags are restored one at a time, low, high, auto. Example: current low false and high
        /// true, defaults low true and high false; after the first write both are true until the
        /// second clears high, and each write raises its own notification.
        /// </summary>
        public override void Reset()
        {
            if (_default_lowIntensity.HasValue)
                LowIntensity = _default_lowIntensity.Value;
            if (_default_highIntensity.HasValue)
                HighIntensity = _default_highIntensity.Value;
            if (_default_autoIntensity.HasValue)
                AutoIntensity = _default_autoIntensity.Value;
        }

        /// <summary>
        /// The settings are saved in their own section, not as a tag.
        /// </summary>
        public override string GetAsTag()
        {
            // Returns an empty string, never null.
            return string.Empty;
        }
    }
}
