/*
 * Submaster module type for LoRa that adds nothing to ModuleSubmasterBase. The first constructor
 * defaults the network family to LoRa; the restoring one passes none, leaving the base default.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Core.Modules.LoRa
{
    internal class VModuleSubMasterLoRa : ModuleSubmasterBase, IVModuleSubMasterLoRa
    {
        public VModuleSubMasterLoRa(string partNumber, ElementFamilies family, NetworkFamilies nf = NetworkFamilies.LoRa)
            : base(partNumber, family, nf)
        {

        }
      
        public VModuleSubMasterLoRa(string partNumber, ElementFamilies family, int restoredUid)
            : base(partNumber, family, restoredUid)
        {

        }        
    }
}
