using System;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Options.WirelessModule
{
    /// <summary>
    /// Wireless settings of the wireless battery car-park sensor (SBPSMWBAT); its lane, line and position are kept by the car-park LLP manager, not here. It adds no setting of its own to the wireless base.
    /// </summary>
    [Serializable]
    public class ModSBPSMWBATOption : OptionSwitchWireless
    {
        public ModSBPSMWBATOption()
            : base(OptionFamilies.Module_SBPSMWBAT_Wireless)
        {
        }

        public ModSBPSMWBATOption(Interfaces.IElement owner)
            : this()
        {
            this.Owner = owner;
        }
    }
}
