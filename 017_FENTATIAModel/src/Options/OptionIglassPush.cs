/*
 * Holds five glass push-button panel settings, three booleans and two doubles, as properties that
 * raise a change notification and remember their first assigned value. Each setter records the
 * default on first use, skips an unchanged value, and otherwise stores it and calls
 * OnPropertyChanged. Reset restores every recorded default through the setters, and GetAsTag
 * always yields an empty string.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// Settings of a glass push-button panel: buzzer and automatic buzzer, backlight timeout and
    /// backlight sensitivity window.
    /// The first value given to each setting is recorded as its default, and Reset puts it back.
    /// </summary>
    [Serializable]
    public class OptionIglassPush : Option
    {
        private bool _buzzerEnabled;
        /// <summary>
        /// Null until the first assignment to BuzzerEnabled; after that it holds that first value
        /// for good.
        /// </summary>
        private bool? _default_buzzerEnabled;
        private bool _enableAutoBuzzer;
        private bool? _default_enableAutoBuzzer;
        private double _timeoutBackLight;
        private double? _default_timeoutBackLight;
        private double _windowBackLightSensitivity;
        private double? _default_windowBackLightSensitivity;
        private bool _isBackLightSensitivityEnabled;
        private bool? _default_isBackLightSensitivityEnabled;

        public OptionIglassPush() : base(OptionFamilies.Module__IglassPush_Options) { }

        public OptionIglassPush(IElement owner) : base(OptionFamilies.Module__IglassPush_Options, owner) { }

        public bool BuzzerEnabled
        {
            get { return _buzzerEnabled; }
            set
            {
                if (!_default_buzzerEnabled.HasValue)
                    _default_buzzerEnabled = value;
                if (_buzzerEnabled == value)
                    return;
                _buzzerEnabled = value;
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

        /// <summary>
        /// A double compared with ==: 10 followed by 10.0 is skipped, while 10 followed by 10.01
        /// notifies.
        /// </summary>
        public double TimeoutBackLight
        {
            get { return _timeoutBackLight; }
            set
            {
                if (!_default_timeoutBackLight.HasValue)
                    _default_timeoutBackLight = value;
                if (_timeoutBackLight == value)
                    return;
                _timeoutBackLight = value;
                OnPropertyChanged(nameof(TimeoutBackLight));
            }
        }

        /// <summary>
        /// WindowBackLightSensitivity is stored even while IsBackLightSensitivityEnabled is false,
        /// because the setters do not consult each other.
        /// </summary>
        public double WindowBackLightSensitivity
        {
            get { return _windowBackLightSensitivity; }
            set
            {
                if (!_default_windowBackLightSensitivity.HasValue)
                    _default_windowBackLightSensitivity = value;
                if (_windowBackLightSensitivity == value)
                    return;
                _windowBackLightSensitivity = value;
                OnPropertyChanged(nameof(WindowBackLightSensitivity));
            }
        }

        /// <summary>
        /// On a new instance this flag is false, so a first assignment of false records that
        /// default silently, while a first true records true and notifies.
        /// </summary>
        public bool IsBackLightSensitivityEnabled
        {
            get { return _isBackLightSensitivityEnabled; }
            set
            {
                if (!_default_isBackLightSensitivityEnabled.HasValue)
                    _default_isBackLightSensitivityEnabled = value;
                if (_isBackLightSensitivityEnabled == value)
                    return;
                _isBackLightSensitivityEnabled = value;
                OnPropertyChanged(nameof(IsBackLightSensitivityEnabled));
            }
        }

        /// <summary>
        /// Example: TimeoutBackLight is first set to 10 and later to 25; Reset assigns 10 and
        /// notifies once. The sensitivity window, if never assigned, keeps its value because its
        /// default is still null.
        /// </summary>
        public override void Reset()
        {
            // Reading Value only after HasValue avoids the InvalidOperationException that a null
            // default would raise.
            if (_default_buzzerEnabled.HasValue)
                BuzzerEnabled = _default_buzzerEnabled.Value;
            if (_default_enableAutoBuzzer.HasValue)
                EnableAutoBuzzer = _default_enableAutoBuzzer.Value;
            if (_default_timeoutBackLight.HasValue)
                TimeoutBackLight = _default_timeoutBackLight.Value;
            if (_default_windowBackLightSensitivity.HasValue)
                WindowBackLightSensitivity = _default_windowBackLightSensitivity.Value;
            if (_default_isBackLightSensitivityEnabled.HasValue)
                IsBackLightSensitivityEnabled = _default_isBackLightSensitivityEnabled.Value;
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
