using System;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Options.WirelessModule
{
    /// <summary>
    /// Wireless settings of the wireless car-park display interface (SBP2DIW48524), with the display types
    /// its editor offers.
    /// </summary>
    [Serializable]
    public class ModSBP2DIW48524Option : OptionSwitchWireless
    {
        /// <summary>
        /// Car-park displays the interface can drive.
        /// </summary>
        public enum DisplayType
        {
            CP2,
            SBPDISA,
            SBPDISAT,
            SBPDISALH,
            SBPDISALHT,
            SBPDISARH,
            SBPDISARHT,
            SBPDIS2,
            SBPDIS2T,
            SBPDIS2AL,
            SBPDIS2ALT,
            SBPDIS2AR,
            SBPDIS2ARH,
            SBPDIS2ART,
            SBPDIS3,
            SBPDIS3T,
            SBPDIS3AL,
            SBPDIS3ALT,
            SBPDIS3AR,
            SBPDIS3ART,
            SBPDIS1ARH,
            SBPDIS1ARHT,
            SBPDIS1ALH,
            SBPDIS1ALHT,
            SBPDIS4,
            SBPDIS4T,
            SBPDIS9,
            SBPDIS9T
        }

        public ModSBP2DIW48524Option()
            : base(OptionFamilies.Module_SBP2DIW48524_Wireless)
        {
        }

        public ModSBP2DIW48524Option(Interfaces.IElement owner)
            : this()
        {
            this.Owner = owner;
        }
    }
}
