using System;
using System.Collections.Generic;
using System.Globalization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// An option holding one value. The first value assigned is recorded as the default, and
    /// Reset puts it back. MinValue and MaxValue are the bounds the editors offer; the value itself
    /// is stored as given.
    /// </summary>
    [Serializable]
    public class OptionSingleValued<T> : Option
    {
        private T _currentValue;
        private T _defaultValue;
        private bool _isDefaultSet;
        private T _maxValue;
        private T _minValue;

        public OptionSingleValued() : base(OptionFamilies.Undefined) { }

        public OptionSingleValued(IElement owner, OptionFamilies optFamily) : base(optFamily, owner) { }

        public T CurrentValue
        {
            get { return _currentValue; }
            set
            {
                if (!_isDefaultSet)
                {
                    _defaultValue = value;
                    _isDefaultSet = true;
                }

                if (EqualityComparer<T>.Default.Equals(_currentValue, value))
                    return;

                _currentValue = value;
                OnPropertyChanged(nameof(CurrentValue));
            }
        }

        /// <summary>
        /// The first value assigned to CurrentValue.
        /// </summary>
        public T DefaultValue => _defaultValue;

        public T MinValue
        {
            get { return _minValue; }
            set
            {
                if (EqualityComparer<T>.Default.Equals(_minValue, value))
                    return;
                _minValue = value;
                OnPropertyChanged(nameof(MinValue));
            }
        }

        public T MaxValue
        {
            get { return _maxValue; }
            set
            {
                if (EqualityComparer<T>.Default.Equals(_maxValue, value))
                    return;
                _maxValue = value;
                OnPropertyChanged(nameof(MaxValue));
            }
        }

        public override void Reset()
        {
            if (_isDefaultSet)
                CurrentValue = _defaultValue;
        }

        public override string GetAsTag()
        {
            return InternalSerializationHelper.GetAsTag(OptionFamily, Convert.ToString(CurrentValue, CultureInfo.InvariantCulture));
        }
    }
}
