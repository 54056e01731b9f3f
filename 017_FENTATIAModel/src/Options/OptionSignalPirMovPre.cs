using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// Which events of a PIR signal a function uses: movement, presence or both.
    /// The first value given to each setting is recorded as its default, and Reset puts it back.
    /// </summary>
    [Serializable]
    public class OptionSignalPirMovPre : Option
    {
        private bool _movementEnabled;
        private bool? _default_movementEnabled;
        private bool _presenceEnabled;
        private bool? _default_presenceEnabled;

        public OptionSignalPirMovPre() : base(OptionFamilies.Signal_PirMovPres) { }

        public OptionSignalPirMovPre(IElement owner) : base(OptionFamilies.Signal_PirMovPres, owner) { }

        public bool MovementEnabled
        {
            get { return _movementEnabled; }
            set
            {
                if (!_default_movementEnabled.HasValue)
                    _default_movementEnabled = value;
                if (_movementEnabled == value)
                    return;
                _movementEnabled = value;
                OnPropertyChanged(nameof(MovementEnabled));
            }
        }

        public bool PresenceEnabled
        {
            get { return _presenceEnabled; }
            set
            {
                if (!_default_presenceEnabled.HasValue)
                    _default_presenceEnabled = value;
                if (_presenceEnabled == value)
                    return;
                _presenceEnabled = value;
                OnPropertyChanged(nameof(PresenceEnabled));
            }
        }

        public override void Reset()
        {
            if (_default_movementEnabled.HasValue)
                MovementEnabled = _default_movementEnabled.Value;
            if (_default_presenceEnabled.HasValue)
                PresenceEnabled = _default_presenceEnabled.Value;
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
