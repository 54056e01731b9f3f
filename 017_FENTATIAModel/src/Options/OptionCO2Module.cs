/*
 * Keeps six module settings as properties that raise a change notification and remember the first
 * value each one is given. Every setter runs the same three steps: record the value as default if
 * none is stored yet, return early if it equals the current field, and otherwise store it and call
 * OnPropertyChanged with the property name. Reset writes each recorded default back through its
 * setter, so only settings that actually differ notify, and settings never assigned keep their
 * value. GetAsTag always returns an empty string.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// Settings of a CO2 sensor module: the thresholds (ppm) at which its indicator turns from green to
    /// yellow and from yellow to red, the display backlight timeout (s), and which reading the home
    /// screen shows (temperature, humidity or CO2).
    /// The first value given to each setting is recorded as its default, and Reset puts it back.
    /// </summary>
    [Serializable]
    public class OptionCO2Module : Option
    {
        private int _greenToYellowThreshold;
        /// <summary>
        /// Null means no value has been assigned yet; once set it never changes again, because only
        /// the setter writes it and only while it is null.
        /// </summary>
        private int? _default_greenToYellowThreshold;
        private int _yellowToRedThreshold;
        private int? _default_yellowToRedThreshold;
        private int _backLightTimeout;
        private int? _default_backLightTimeout;
        private bool _homeTemperature;
        private bool? _default_homeTemperature;
        private bool _homeHumidity;
        private bool? _default_homeHumidity;
        private bool _homeCO2;
        private bool? _default_homeCO2;

        public OptionCO2Module() : base(OptionFamilies.Module_CO2) { }

        public OptionCO2Module(IElement owner) : base(OptionFamilies.Module_CO2, owner) { }

        public int GreenToYellowThreshold
        {
            get { return _greenToYellowThreshold; }
            set
            {
                // The default is recorded before the equality check, so a first assignment equal
                // to the field's start value still counts: assigning 0 to a new instance records
                // default 0 and raises no event.
                if (!_default_greenToYellowThreshold.HasValue)
                    _default_greenToYellowThreshold = value;
                // Skipping equal values keeps bindings from being notified when nothing changed.
                if (_greenToYellowThreshold == value)
                    return;
                _greenToYellowThreshold = value;
                // nameof keeps the notified name in step with the property if it is renamed.
                OnPropertyChanged(nameof(GreenToYellowThreshold));
            }
        }

        public int YellowToRedThreshold
        {
            get { return _yellowToRedThreshold; }
            set
            {
                if (!_default_yellowToRedThreshold.HasValue)
                    _default_yellowToRedThreshold = value;
                if (_yellowToRedThreshold == value)
                    return;
                _yellowToRedThreshold = value;
                OnPropertyChanged(nameof(YellowToRedThreshold));
            }
        }

        public int BackLightTimeout
        {
            get { return _backLightTimeout; }
            set
            {
                if (!_default_backLightTimeout.HasValue)
                    _default_backLightTimeout = value;
                if (_backLightTimeout == value)
                    return;
                _backLightTimeout = value;
                OnPropertyChanged(nameof(BackLightTimeout));
            }
        }

        public bool HomeTemperature
        {
            get { return _homeTemperature; }
            set
            {
                if (!_default_homeTemperature.HasValue)
                    _default_homeTemperature = value;
                if (_homeTemperature == value)
                    return;
                _homeTemperature = value;
                OnPropertyChanged(nameof(HomeTemperature));
            }
        }

        public bool HomeHumidity
        {
            get { return _homeHumidity; }
            set
            {
                if (!_default_homeHumidity.HasValue)
                    _default_homeHumidity = value;
                if (_homeHumidity == value)
                    return;
                _homeHumidity = value;
                OnPropertyChanged(nameof(HomeHumidity));
            }
        }

        public bool HomeCO2
        {
            get { return _homeCO2; }
            set
            {
                if (!_default_homeCO2.HasValue)
                    _default_homeCO2 = value;
                if (_homeCO2 == value)
                    return;
                _homeCO2 = value;
                OnPropertyChanged(nameof(HomeCO2));
            }
        }

        /// <summary>
        /// Example: a first assignment of 800 records default 800, and setting 1000 later changes
        /// the value; Reset then assigns 800, which differs, so one notification is raised. The
        /// defaults themselves stay, so calling Reset twice gives the same result.
        /// </summary>
        public override void Reset()
        {
            // Settings are restored in declaration order, each with its own notification, so a
            // listener may see up to six events from one Reset.
            if (_default_greenToYellowThreshold.HasValue)
                GreenToYellowThreshold = _default_greenToYellowThreshold.Value;
            if (_default_yellowToRedThreshold.HasValue)
                YellowToRedThreshold = _default_yellowToRedThreshold.Value;
            if (_default_backLightTimeout.HasValue)
                BackLightTimeout = _default_backLightTimeout.Value;
            if (_default_homeTemperature.HasValue)
                HomeTemperature = _default_homeTemperature.Value;
            if (_default_homeHumidity.HasValue)
                HomeHumidity = _default_homeHumidity.Value;
            if (_default_homeCO2.HasValue)
                HomeCO2 = _default_homeCO2.Value;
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
