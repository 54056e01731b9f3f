/*
 * A network that also holds LoRa sub-masters. They are listed in full or filtered by region, and
 * both add and remove return a success flag.
 */
using System.Collections.Generic;
using static FENTATIA.ObjectModel.OptionModels.Modules.Lora.UwpA.UwpA;

namespace FENTATIA.Model.Interfaces {
    public interface INetworkLora : INetwork {
        IList<IModuleSubMasterLoRa> GetSubMasters();
        IList<IModuleSubMasterLoRa> GetSubMasters(RegionEnum region);
        bool AddSubMaster(IModuleSubMasterLoRa moduleToAdd);
        bool RemoveSubMaster(IModuleSubMasterLoRa moduleToRemove);
    }
}
