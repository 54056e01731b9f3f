using System;
using System.Globalization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// The relay (a state signal) that switches a dimmer's supply. Removing it only raises
    /// IsReleRemoved and keeps the signal, as the editor expects; Reset clears both.
    /// </summary>
    [Serializable]
    public class OptionDimmerRele : Option
    {
        [NonSerialized]
        private ISignal _signalRele;
        private bool _isReleRemoved;

        public OptionDimmerRele() : base(OptionFamilies.Signal_Rele_For_Dimmer) { }

        public OptionDimmerRele(IElement owner) : base(OptionFamilies.Signal_Rele_For_Dimmer, owner) { }

        /// <summary>
        /// The linked relay signal; it is not serialized with the option, so GetFullClone copies
        /// the reference.
        /// </summary>
        public ISignal SignalRele
        {
            get { return _signalRele; }
            set
            {
                if (_signalRele == value)
                    return;
                _signalRele = value;
                OnPropertyChanged(nameof(SignalRele));
            }
        }

        public bool IsReleRemoved
        {
            get { return _isReleRemoved; }
            set
            {
                if (_isReleRemoved == value)
                    return;
                _isReleRemoved = value;
                OnPropertyChanged(nameof(IsReleRemoved));
            }
        }

        public override Option GetFullClone(IElement ownerToAssign = null)
        {
            var clone = base.GetFullClone(ownerToAssign) as OptionDimmerRele;
            if (clone != null)
                clone.SignalRele = SignalRele;
            return clone;
        }

        public override void Reset()
        {
            SignalRele = null;
            IsReleRemoved = false;
        }

        /// <summary>
        /// The relay's UId, or an empty value when there is none or it was removed.
        /// </summary>
        public override string GetAsTag()
        {
            return InternalSerializationHelper.GetAsTag(OptionFamily,
                SignalRele != null && !IsReleRemoved ? SignalRele.UId.ToString(CultureInfo.InvariantCulture) : string.Empty);
        }
    }
}
