using System;
using System.Globalization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// A single value chosen on a slider between RangeOneValueMinValue and RangeOneValueMaxValue
    /// (the editor moves in half steps). The first value assigned is the default that Reset puts
    /// back; like the other valued options, the value is stored as given and the bounds are what
    /// the editor offers. Copying a signal's options copies RangeOneValueCurrentValue only.
    /// </summary>
    [Serializable]
    public class OptionOneRangeValued : Option
    {
        private double _currentValue;
        private double _defaultValue;
        private bool _isDefaultSet;
        private double _minValue;
        private double _maxValue;

        public OptionOneRangeValued() : base(OptionFamilies.Undefined) { }

        public OptionOneRangeValued(IElement owner, OptionFamilies optFamily) : base(optFamily, owner) { }

        public OptionOneRangeValued(IElement owner, OptionFamilies optFamily, double minValue, double maxValue, double defaultValue)
            : base(optFamily, owner)
        {
            if (minValue > maxValue)
                throw new ArgumentException("The lowest value is above the highest", nameof(minValue));
            _minValue = minValue;
            _maxValue = maxValue;
            RangeOneValueCurrentValue = defaultValue;
        }

        public double RangeOneValueCurrentValue
        {
            get { return _currentValue; }
            set
            {
                if (!_isDefaultSet)
                {
                    _defaultValue = value;
                    _isDefaultSet = true;
                }

                if (_currentValue.Equals(value))
                    return;

                _currentValue = value;
                OnPropertyChanged(nameof(RangeOneValueCurrentValue));
            }
        }

        public double RangeOneValueMinValue
        {
            get { return _minValue; }
            set
            {
                if (_minValue.Equals(value))
                    return;
                _minValue = value;
                OnPropertyChanged(nameof(RangeOneValueMinValue));
            }
        }

        public double RangeOneValueMaxValue
        {
            get { return _maxValue; }
            set
            {
                if (_maxValue.Equals(value))
                    return;
                _maxValue = value;
                OnPropertyChanged(nameof(RangeOneValueMaxValue));
            }
        }

        /// <summary>
        /// Whether the current value lies within the slider's bounds.
        /// </summary>
        public bool IsInRange => _currentValue >= _minValue && _currentValue <= _maxValue;

        public override void Reset()
        {
            if (_isDefaultSet)
                RangeOneValueCurrentValue = _defaultValue;
        }

        public override string GetAsTag()
        {
            return InternalSerializationHelper.GetAsTag(OptionFamily, RangeOneValueCurrentValue.ToString(CultureInfo.InvariantCulture));
        }
    }
}
