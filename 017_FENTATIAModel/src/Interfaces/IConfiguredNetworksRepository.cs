/*
 * Holds the configured networks, with physical and dupline subsets, and the modules assigned to
 * each network. It offers lookups by module, id or name, and availability checks per network
 * family. Restore and configure calls return a Boolean, and they take the submaster, the network
 * name and, for restores, the network address.
 */
using System;
using System.Collections.Generic;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Interfaces {
    public interface IConfiguredNetworksRepository : IResettable {
        IList<INetwork> ConfiguredNetworks { get; }
        IList<INetwork> ConfiguredPhysicalNetworks { get; }
        IList<INetwork> ConfigureDuplinedNetworks { get; }
        INetwork GetNetwork(IModule module);
        /// <summary>
        /// The GetNetwork overloads differ only by key type: an Int32 argument selects the id
        /// lookup and a String selects the name lookup.
        /// </summary>
        INetwork GetNetwork(Int32 networkId);
        INetwork GetNetwork(String networkName);
        Boolean IsAvailableDuplineNetwork();
        Boolean IsAvailableNetwork(NetworkFamilies networkType);
        void DeleteNetwork(IModuleSubMasterBase moduleSubMaster);
        String GetFirstAvailableNetworkEnum(NetworkFamilies netFamily);
        IList<string> GetAllAvailableNetworkEnum(NetworkFamilies netFamily);
        Boolean RestoreConfiguredNetwork(NetworkFamilies networkFamilies, IModuleSubMasterBase moduleSubMaster, string netToRestore, int networkAddress);
        /// <summary>
        /// Unlike RestoreConfiguredNetwork, this LoRa variant takes no network family argument.
        /// </summary>
        Boolean RestoreLoRaSubMasterNetwork(IModuleSubMasterBase moduleSubMaster, string netToRestore, int networkAddress);
        bool ConfiguredNetwork(NetworkFamilies networkFamilies, IModuleSubMasterBase moduleSubMaster, string netToConfigure);
        IList<string> GetAllConfiguredNetwork(NetworkFamilies netFamily);
        String GetFirstConfiguredNetwork(NetworkFamilies netFamily, string suggestedNetwork);
        bool AddModule(string networks, IModule moduleToAdd);
        void RestoreModule(IModule module, string restoredNet, NetworkFamilies famByNet, int networkAddress);
        void RestoreLoRaModule(IModule module);
        IList<IModule> GetModules(string networkName);
    }
}
