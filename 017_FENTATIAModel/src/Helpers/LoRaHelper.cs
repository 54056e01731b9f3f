/*
 * Looks up the LoRa network registered under "NetworkLoRa" in the configured-networks repository
 * and answers questions about it: which frequency table entries are still free in a region, which
 * modules and sub-masters it holds, and which module has a given UId. Every lookup falls back to
 * an empty list, a default or null when that network is absent. The file also builds random device
 * addresses and a base frequency list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using static FENTATIA.ObjectModel.OptionModels.Modules.Lora.UwpA.UwpA;

namespace FENTATIA.Model.Helpers
{
    public static class LoRaHelper
    {
        /// <summary>
        /// Read on each access, so every call sees the repository's current Instance.
        /// </summary>
        private static IConfiguredNetworksRepository NetworksManager => ConfiguredNetworksRepository.Instance;

        public static double GetFreeFrequency(RegionEnum region)
        {
            List<double> availableFrequencies = new List<double>();

            switch (region)
            {
                case RegionEnum.NorthAmerica:
                    availableFrequencies = Constants.LoraNorthAmericaFrequencies.ToList();
                    break;
                case RegionEnum.Eu868:
                    availableFrequencies = Constants.LoraFrequencies.ToList();
                    break;
            }

            INetworkLora networkLora = NetworksManager.GetNetwork("NetworkLoRa") as INetworkLora;
            if (networkLora == null)
                return availableFrequencies.First();
            // Each frequency already used by a sub-master of this region is removed by exact
            // double equality. The first remaining table entry is then chosen: with {f1, f2, f3}
            // and f1 taken, the result is f2. When every entry is taken, FirstOrDefault gives 0.
            foreach (var br in networkLora.GetSubMasters(region))
            {
                availableFrequencies.Remove(br.LoRaBusInfo.Frequency);
            }
            return availableFrequencies.FirstOrDefault();
        }

        public static IList<IModuleLoRa> GetModuleLoRaList()
        {
            List<IModuleLoRa> moduleLoRaList = new List<IModuleLoRa>();
            INetworkLora networkLora = NetworksManager.GetNetwork("NetworkLoRa") as INetworkLora;
            if (networkLora == null)
                return moduleLoRaList;

            var moduleList = networkLora.GetModules();
            // The as-cast yields null for a module that is not an IModuleLoRa, so the list can
            // contain null entries.
            moduleLoRaList.AddRange(moduleList.Select(module => module as IModuleLoRa));
            return moduleLoRaList;
        }

        public static IList<IModuleSubMasterLoRa> GetModuleSubMasterLoRaList(RegionEnum region)
        {
            var moduleLoRaList = new List<IModuleSubMasterLoRa>();
            var networkLora = NetworksManager.GetNetwork("NetworkLoRa") as INetworkLora;
            if (networkLora != null)
                return networkLora.GetSubMasters(region);
            return moduleLoRaList;
        }

        public static IList<IModuleSubMasterLoRa> GetModuleSubMasterLoRaList()
        {
            var moduleLoRaList = new List<IModuleSubMasterLoRa>();
            var networkLora = NetworksManager.GetNetwork("NetworkLoRa") as INetworkLora;
            if (networkLora != null)
                return networkLora.GetSubMasters();
            return moduleLoRaList;
        }

        /// <summary>
        /// Goes to Core.NetworkLora's own instance rather than the repository lookup used by the
        /// other methods.
        /// </summary>
        public static INetworkLora GetNetworkLora()
        {
            return Core.NetworkLora.GetInstance();
        }

        /// <summary>
        /// Generate Random dev add for LoRaModule class
        /// </summary>
        public static uint GetRandomDevAddr()
        {
            Random r = new Random();
            int numberDevAddrMaster = r.Next(1, 127);
            int numberDevAddrSubMaster = r.Next(1, 33554431);
            // The first number (1 to 126) fills the top 7 bits, and the second (1 to 33554430)
            // stays below 2^25 in the low 25 bits. For 3 and 5 the address is (3 << 25) | 5 =
            // 100663301.
            return (uint)((numberDevAddrMaster << 25) | (numberDevAddrSubMaster));
        }        
        
        public static List<double> GetFrequencyBaseList()
        {
            // Takes the first three entries of the table that GetFreeFrequency uses for Eu868,
            // whatever the region.
            return Constants.LoraFrequencies.Take(3).ToList();
        }

        public static IModuleLoRa GetModuleLoRa(int moduleId)
        {
            INetworkLora networkLora = NetworksManager.GetNetwork("NetworkLoRa") as INetworkLora;
            // Returns null when the network is missing, when no module matches, or when the match
            // is not an IModuleLoRa. SingleOrDefault throws if two modules share the UId.
            var module = networkLora?.GetModules().SingleOrDefault(m => m.UId == moduleId);
            return module as IModuleLoRa;
        }
    }
}
