using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// The settings of a wired dimmer module (scenes, speeds, ramp, soft start and stop, load
    /// type, dimming curve, fail states, DALI levels). They are the settings of the wireless
    /// dimmer, under the wired dimmer's family, so this option has its own editor and its own
    /// section in the saved installation.
    /// </summary>
    [Serializable]
    public class OptionDimmerModule : OptionDimmerWirelessModule
    {
        public OptionDimmerModule() : this(null) { }

        public OptionDimmerModule(IElement owner) : base(owner)
        {
            OptionFamily = OptionFamilies.Module_Dimmer;
            Name = OptionFamilies.Module_Dimmer.ToString();
        }
    }
}
