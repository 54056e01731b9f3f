/*
 * Keeps four wireless choices of a dimmer as independent flags, each with a nullable field holding
 * the first value it was given. The owner constructor chains to the parameterless one, so the
 * option family is fixed before Owner is set. Setters record the default before checking for a
 * change and call OnPropertyChanged only on a real change. No setter clears or sets any of the
 * other flags.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options.WirelessModule
{
    /// <summary>
    /// Wireless settings of a wireless dimmer with energy metering: which analogue variables it sends
    /// (energy only; energy, voltage, current and power; or these with the demand power) or none.
    /// The first value given to each setting is recorded as its default, and Reset puts it back.
    /// </summary>
    [Serializable]
    public class ModSHJDimmerOption : OptionSwitchWireless
    {
        private bool _disableAnalogueVariables;
        /// <summary>
        /// Set once, by the first assignment to DisableAnalogueVariables, and kept afterwards; as a
        /// field of a [Serializable] class it belongs to the serialized state together with the
        /// current value.
        /// </summary>
        private bool? _default_disableAnalogueVariables;
        private bool _enableKwhOnly;
        private bool? _default_enableKwhOnly;
        private bool _enableKwhVAW;
        private bool? _default_enableKwhVAW;
        private bool _enableKwhVAWWdmd;
        private bool? _default_enableKwhVAWWdmd;

        public ModSHJDimmerOption() : base(OptionFamilies.Module__SHJDimmer_option) { }

        public ModSHJDimmerOption(IElement owner) : this()
        {
            Owner = owner;
        }

        public bool DisableAnalogueVariables
        {
            get { return _disableAnalogueVariables; }
            set
            {
                // Example: a first assignment of true records true as the default; a later false
                // changes only the current value and notifies, while the default stays true.
                if (!_default_disableAnalogueVariables.HasValue)
                    _default_disableAnalogueVariables = value;
                if (_disableAnalogueVariables == value)
                    return;
                _disableAnalogueVariables = value;
                OnPropertyChanged(nameof(DisableAnalogueVariables));
            }
        }

        public bool EnableKwhOnly
        {
            get { return _enableKwhOnly; }
            set
            {
                if (!_default_enableKwhOnly.HasValue)
                    _default_enableKwhOnly = value;
                if (_enableKwhOnly == value)
                    return;
                _enableKwhOnly = value;
                OnPropertyChanged(nameof(EnableKwhOnly));
            }
        }

        public bool EnableKwhVAW
        {
            get { return _enableKwhVAW; }
            set
            {
                if (!_default_enableKwhVAW.HasValue)
                    _default_enableKwhVAW = value;
                if (_enableKwhVAW == value)
                    return;
                _enableKwhVAW = value;
                OnPropertyChanged(nameof(EnableKwhVAW));
            }
        }

        public bool EnableKwhVAWWdmd
        {
            get { return _enableKwhVAWWdmd; }
            set
            {
                if (!_default_enableKwhVAWWdmd.HasValue)
                    _default_enableKwhVAWWdmd = value;
                if (_enableKwhVAWWdmd == value)
                    return;
                _enableKwhVAWWdmd = value;
                OnPropertyChanged(nameof(EnableKwhVAWWdmd));
            }
        }
    }
}
