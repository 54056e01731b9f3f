/*
 * Keeps a current value and its lower and upper bounds as doubles, each raising a change
 * notification when it changes and remembering its first assigned value for Reset. The three
 * setters are independent: none compares CurrentValue with MinValue or MaxValue, so nothing here
 * keeps the value within the bounds.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// A decimal value of a linked signal, edited with a spin box within MinValue..MaxValue.
    /// The first value given to each setting is recorded as its default, and Reset puts it back.
    /// </summary>
    [Serializable]
    public class OptionDoubleSingleValueOnSpinEdit : Option
    {
        private double _currentValue;
        private double? _default_currentValue;
        private double _minValue;
        private double? _default_minValue;
        private double _maxValue;
        private double? _default_maxValue;

        public OptionDoubleSingleValueOnSpinEdit() : base(OptionFamilies.Signal_OptionDoubleSingleValueOnSpinEdit) { }

        public OptionDoubleSingleValueOnSpinEdit(IElement owner) : base(OptionFamilies.Signal_OptionDoubleSingleValueOnSpinEdit, owner) { }

        public double CurrentValue
        {
            get { return _currentValue; }
            set
            {
                // The default is recorded before the equality check, so a first CurrentValue of 0
                // on a new instance becomes the default without notifying.
                if (!_default_currentValue.HasValue)
                    _default_currentValue = value;
                if (_currentValue == value)
                    return;
                _currentValue = value;
                OnPropertyChanged(nameof(CurrentValue));
            }
        }

        public double MinValue
        {
            get { return _minValue; }
            set
            {
                if (!_default_minValue.HasValue)
                    _default_minValue = value;
                if (_minValue == value)
                    return;
                _minValue = value;
                OnPropertyChanged(nameof(MinValue));
            }
        }

        public double MaxValue
        {
            get { return _maxValue; }
            set
            {
                if (!_default_maxValue.HasValue)
                    _default_maxValue = value;
                if (_maxValue == value)
                    return;
                _maxValue = value;
                OnPropertyChanged(nameof(MaxValue));
            }
        }

        /// <summary>
        /// CurrentValue is restored before MinValue and MaxValue, so listeners may briefly see it
        /// against bounds that are not yet restored. For example, with defaults 5 in 0..10 and a
        /// current state of 50 in 0..100, the state passes through 5 in 0..100.
        /// </summary>
        public override void Reset()
        {
            if (_default_currentValue.HasValue)
                CurrentValue = _default_currentValue.Value;
            if (_default_minValue.HasValue)
                MinValue = _default_minValue.Value;
            if (_default_maxValue.HasValue)
                MaxValue = _default_maxValue.Value;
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
