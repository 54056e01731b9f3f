using System;
using System.Collections.Generic;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// Up to six related values in one option (for example the minimum and maximum levels of a
    /// 0-10 V dimmer output), each with its own range and default. The labels are the option's
    /// DisplayName .. DisplayNameSix; IsSixOptionVisible tells whether the sixth is shown.
    /// </summary>
    [Serializable]
    public class OptionSixRangeValued<T> : Option
    {
        public OptionSixRangeValued() : base(OptionFamilies.Undefined)
        {
            Init();
        }

        public OptionSixRangeValued(IElement owner, OptionFamilies optFamily) : base(optFamily, owner)
        {
            Init();
        }

        private void Init()
        {
            One = new OptionRangeInfo();
            Two = new OptionRangeInfo();
            Tree = new OptionRangeInfo();
            Four = new OptionRangeInfo();
            Five = new OptionRangeInfo();
            Six = new OptionRangeInfo();
        }

        public OptionRangeInfo One { get; private set; }
        public OptionRangeInfo Two { get; private set; }
        public OptionRangeInfo Tree { get; private set; }
        public OptionRangeInfo Four { get; private set; }
        public OptionRangeInfo Five { get; private set; }
        public OptionRangeInfo Six { get; private set; }

        public override void Reset()
        {
            One.Reset();
            Two.Reset();
            Tree.Reset();
            Four.Reset();
            Five.Reset();
            Six.Reset();
        }

        public override string GetAsTag()
        {
            return InternalSerializationHelper.GetAsTag(OptionFamily, One.CurrentValue.ToString()) +
                   InternalSerializationHelper.GetAsTag(OptionFamily, Two.CurrentValue.ToString()) +
                   InternalSerializationHelper.GetAsTag(OptionFamily, Tree.CurrentValue.ToString()) +
                   InternalSerializationHelper.GetAsTag(OptionFamily, Four.CurrentValue.ToString()) +
                   InternalSerializationHelper.GetAsTag(OptionFamily, Five.CurrentValue.ToString()) +
                   InternalSerializationHelper.GetAsTag(OptionFamily, Six.CurrentValue.ToString());
        }

        /// <summary>
        /// One of the six values: the first value assigned is its default, restored by Reset.
        /// </summary>
        [Serializable]
        public class OptionRangeInfo : IResettable
        {
            private T _currentValue;
            private T _defaultValue;
            private bool _isDefaultSet;

            public T MinValue { get; set; }
            public T MaxValue { get; set; }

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
                    _currentValue = value;
                }
            }

            public void Reset()
            {
                if (_isDefaultSet)
                    _currentValue = _defaultValue;
            }
        }
    }
}
