using System;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Options.WirelessModule
{
    /// <summary>
    /// Wireless settings of the wireless repeater (SBP2WREP230). It adds no setting of its own to the wireless base.
    /// </summary>
    [Serializable]
    public class ModSBP2WREP230Option : OptionSwitchWireless
    {
        public ModSBP2WREP230Option()
            : base(OptionFamilies.Module__SBP2WREP230_option)
        {
        }

        public ModSBP2WREP230Option(Interfaces.IElement owner)
            : this()
        {
            this.Owner = owner;
        }
    }
}
