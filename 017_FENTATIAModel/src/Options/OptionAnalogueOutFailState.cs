using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// The values the two analogue outputs of a module take when the bus fails.
    /// The first value given to each setting is recorded as its default, and Reset puts it back.
    /// </summary>
    [Serializable]
    public class OptionAnalogueOutFailState : Option
    {
        private double _failStateCh1;
        private double? _default_failStateCh1;
        private double _failStateCh2;
        private double? _default_failStateCh2;

        public OptionAnalogueOutFailState() : base(OptionFamilies.Module_Analogue_Out_FailState) { }

        public OptionAnalogueOutFailState(IElement owner) : base(OptionFamilies.Module_Analogue_Out_FailState, owner) { }

        public double FailStateCh1
        {
            get { return _failStateCh1; }
            set
            {
                if (!_default_failStateCh1.HasValue)
                    _default_failStateCh1 = value;
                if (_failStateCh1 == value)
                    return;
                _failStateCh1 = value;
                OnPropertyChanged(nameof(FailStateCh1));
            }
        }

        public double FailStateCh2
        {
            get { return _failStateCh2; }
            set
            {
                if (!_default_failStateCh2.HasValue)
                    _default_failStateCh2 = value;
                if (_failStateCh2 == value)
                    return;
                _failStateCh2 = value;
                OnPropertyChanged(nameof(FailStateCh2));
            }
        }

        public override void Reset()
        {
            if (_default_failStateCh1.HasValue)
                FailStateCh1 = _default_failStateCh1.Value;
            if (_default_failStateCh2.HasValue)
                FailStateCh2 = _default_failStateCh2.Value;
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
