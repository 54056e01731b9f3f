using System;
using System.Collections.Generic;
using System.Globalization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// An option whose value is chosen within MinValue..MaxValue: the range editors offer that
    /// span, and the wizards check the value against it. The first value assigned is recorded as
    /// the default and Reset puts it back.
    /// </summary>
    [Serializable]
    public class OptionRangeValued<T> : Option, IParameterRangeValued<T>
    {
        private T _currentValue;
        private T _defaultValue;
        private bool _isDefaultSet;
        private T _maxValue;
        private T _minValue;

        public OptionRangeValued() : base(OptionFamilies.Undefined) { }

        public OptionRangeValued(IElement owner, OptionFamilies optFamily) : base(optFamily, owner) { }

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
        /// Gives the label of an event value (a select editor shows it), from the owner function's state labels.
        /// </summary>
        [field: NonSerialized]
        public GetLabelDelegate EventStateLabelGetter { get; set; }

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

        /// <summary>
        /// The value read back from the controller in live mode, and the fixed choices (with their
        /// labels) a select editor offers when UseOptions is set, as the parameter interface has them.
        /// </summary>
        public T RunningValue { get; set; }

        public bool UseOptions { get; set; }

        public IDictionary<T, string> AvailableOptions { get; set; }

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
