/*
 * Holds the probe and range choices of a thermistor input module as four separate flags, each
 * paired with a nullable field that keeps the first value ever assigned to it. Every setter
 * records that default before comparing, so the first assignment is kept even when it matches the
 * current value. A change is reported through OnPropertyChanged only when the stored flag really
 * differs. Reset replays the kept defaults through the same setters, and GetAsTag returns an empty
 * string.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// The probe of a thermistor input module (Ni1000 or Pt1000) and its temperature range (-30..130 or
    /// -30..250 degrees).
    /// The first value given to each setting is recorded as its default, and Reset puts it back.
    /// </summary>
    [Serializable]
    public class OptionThermistorModule : Option
    {
        private bool _ni1000;
        /// <summary>
        /// Null until Ni1000 is first assigned, and never changed after that, so later assignments
        /// cannot move the value Reset restores; the other default fields follow the same rule.
        /// </summary>
        private bool? _default_ni1000;
        private bool _pt1000;
        private bool? _default_pt1000;
        private bool _temperatureRange30130;
        private bool? _default_temperatureRange30130;
        private bool _temperatureRange30250;
        private bool? _default_temperatureRange30250;

        public OptionThermistorModule() : base(OptionFamilies.Signal_ThermistorOptionCurve) { }

        public OptionThermistorModule(IElement owner) : base(OptionFamilies.Signal_ThermistorOptionCurve, owner) { }

        public bool Ni1000
        {
            get { return _ni1000; }
            set
            {
                // The default is recorded before the equality check: assigning false to a fresh
                // instance stores false as the default yet raises no notification, because the
                // field is already false.
                if (!_default_ni1000.HasValue)
                    _default_ni1000 = value;
                if (_ni1000 == value)
                    return;
                _ni1000 = value;
                OnPropertyChanged(nameof(Ni1000));
            }
        }

        public bool Pt1000
        {
            get { return _pt1000; }
            set
            {
                if (!_default_pt1000.HasValue)
                    _default_pt1000 = value;
                if (_pt1000 == value)
                    return;
                _pt1000 = value;
                OnPropertyChanged(nameof(Pt1000));
            }
        }

        public bool TemperatureRange30130
        {
            get { return _temperatureRange30130; }
            set
            {
                if (!_default_temperatureRange30130.HasValue)
                    _default_temperatureRange30130 = value;
                if (_temperatureRange30130 == value)
                    return;
                _temperatureRange30130 = value;
                OnPropertyChanged(nameof(TemperatureRange30130));
            }
        }

        public bool TemperatureRange30250
        {
            get { return _temperatureRange30250; }
            set
            {
                if (!_default_temperatureRange30250.HasValue)
                    _default_temperatureRange30250 = value;
                if (_temperatureRange30250 == value)
                    return;
                _temperatureRange30250 = value;
                OnPropertyChanged(nameof(TemperatureRange30250));
            }
        }

        /// <summary>
        /// Goes through the public setters, so only settings whose value differs from their default
        /// raise a notification, and a setting never assigned keeps whatever it holds. Example:
        /// Ni1000 set to true and then to false has the default true; Reset sets it to true again
        /// and notifies once.
        /// </summary>
        public override void Reset()
        {
            if (_default_ni1000.HasValue)
                Ni1000 = _default_ni1000.Value;
            if (_default_pt1000.HasValue)
                Pt1000 = _default_pt1000.Value;
            if (_default_temperatureRange30130.HasValue)
                TemperatureRange30130 = _default_temperatureRange30130.Value;
            if (_default_temperatureRange30250.HasValue)
                TemperatureRange30250 = _default_temperatureRange30250.Value;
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
