using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// Whether a light switch module uses only two of its signals.
    /// The first value given to each setting is recorded as its default, and Reset puts it back.
    /// </summary>
    [Serializable]
    public class OptionModuleLightSwitchSgnNumber : Option
    {
        private bool _useOnlyTwoSignals;
        private bool? _default_useOnlyTwoSignals;

        public OptionModuleLightSwitchSgnNumber() : base(OptionFamilies.Module__LightSwitch_Sgn_Numbers) { }

        public OptionModuleLightSwitchSgnNumber(IElement owner) : base(OptionFamilies.Module__LightSwitch_Sgn_Numbers, owner) { }

        public bool UseOnlyTwoSignals
        {
            get { return _useOnlyTwoSignals; }
            set
            {
                if (!_default_useOnlyTwoSignals.HasValue)
                    _default_useOnlyTwoSignals = value;
                if (_useOnlyTwoSignals == value)
                    return;
                _useOnlyTwoSignals = value;
                OnPropertyChanged(nameof(UseOnlyTwoSignals));
            }
        }

        public override void Reset()
        {
            if (_default_useOnlyTwoSignals.HasValue)
                UseOnlyTwoSignals = _default_useOnlyTwoSignals.Value;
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
