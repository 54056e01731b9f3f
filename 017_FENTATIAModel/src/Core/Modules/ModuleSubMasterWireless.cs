using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Core.Modules
{
    /// <summary>
    /// Submaster of a wireless Dupline network; its bus info holds the radio settings.
    /// </summary>
    internal class ModuleSubMasterWireless : ModuleSubmasterBase, IModuleSubMasterWireless
    {
        #region Constructors
        public ModuleSubMasterWireless(string partNumber, ElementFamilies family, NetworkFamilies nf = NetworkFamilies.WiDupline)
            : base(partNumber, family, nf)
        {
            // Set in both constructors so that WirelessBusInfo returns a SubMasterWirelessInfo and
            // not null.
            this.BusInfo = new SubMasterWirelessInfo();
        }

        public ModuleSubMasterWireless(string partNumber, ElementFamilies family, int restoredUid, NetworkFamilies nf = NetworkFamilies.WiDupline)
            : base(partNumber, family, restoredUid, nf)
        {
            this.BusInfo = new SubMasterWirelessInfo();
        }
        #endregion

        public SubMasterWirelessInfo WirelessBusInfo
        {
            // Returns null if BusInfo has been replaced by some other SubMasterBusInfo type.
            get { return this.BusInfo as SubMasterWirelessInfo; }
            set { this.BusInfo = value; }
        }
    }
}
