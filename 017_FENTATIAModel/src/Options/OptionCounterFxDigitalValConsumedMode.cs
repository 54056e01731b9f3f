using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// The values a digital signal linked to a counter sets on its rising and its falling edge.
    /// The first value given to each setting is recorded as its default, and Reset puts it back.
    /// </summary>
    [Serializable]
    public class OptionCounterFxDigitalValConsumedMode : Option
    {
        private double _riseValue;
        private double? _default_riseValue;
        private double _fallValue;
        private double? _default_fallValue;

        public OptionCounterFxDigitalValConsumedMode() : base(OptionFamilies.Signal_CounterWorkMode) { }

        public OptionCounterFxDigitalValConsumedMode(IElement owner) : base(OptionFamilies.Signal_CounterWorkMode, owner) { }

        public double RiseValue
        {
            get { return _riseValue; }
            set
            {
                if (!_default_riseValue.HasValue)
                    _default_riseValue = value;
                if (_riseValue == value)
                    return;
                _riseValue = value;
                OnPropertyChanged(nameof(RiseValue));
            }
        }

        public double FallValue
        {
            get { return _fallValue; }
            set
            {
                if (!_default_fallValue.HasValue)
                    _default_fallValue = value;
                if (_fallValue == value)
                    return;
                _fallValue = value;
                OnPropertyChanged(nameof(FallValue));
            }
        }

        public override void Reset()
        {
            if (_default_riseValue.HasValue)
                RiseValue = _default_riseValue.Value;
            if (_default_fallValue.HasValue)
                FallValue = _default_fallValue.Value;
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
