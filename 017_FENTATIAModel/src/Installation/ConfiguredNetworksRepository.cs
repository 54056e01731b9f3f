/*
 * Keeps the in-memory list of networks configured in the current installation, suggests free
 * network names and bus addresses, and answers lookups by id, name, module or family. Every query
 * and change works on the one _configuredNetworks list held by the static Instance. The combined
 * limit on Smart, Simple, WiDup and LoRaSubMaster networks is fixed from the tool version when
 * that instance is built. Networks are created by ConfiguredNetwork for a new submaster or by the
 * Restore methods when a saved installation is rebuilt; ConfiguredNetwork,
 * RestoreConfiguredNetwork and DeleteNetwork publish the same event model after they change the
 * list. A single shared LoRa network, fetched lazily, is added to the list alongside LoRa
 * submaster networks and is taken off it once the last of those is deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.DataAccess;
using FENTATIA.Events;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation.Events;
using FENTATIA.Model.Interfaces;
using FENTATIA.ObjectModel.CommonReference;

namespace FENTATIA.Model.Installation
{
    /// <summary>
    /// Implements IResettable so that Reset can empty the whole configuration.
    /// </summary>
    public class ConfiguredNetworksRepository : IConfiguredNetworksRepository, IResettable
    {
        /// <summary>
        /// Builds the shared instance the first time the type is used. Because the constructor
        /// reads the installation's tool version, the network limit comes from whatever tool
        /// version is current at that moment, and it is not recomputed later, not even by Reset.
        /// </summary>
        static ConfiguredNetworksRepository()
        {
            if (Instance == null)
                Instance = new ConfiguredNetworksRepository();
        }
        /// <summary>
        /// Set only by the static constructor, so every caller shares this object and its list.
        /// </summary>
        public static ConfiguredNetworksRepository Instance { get; }

        /// <summary>
        /// Cap on the combined count of Smart, Simple, WiDup and LoRaSubMaster networks. It also
        /// bounds the address search in GetFirstAvailableNetworkAddress. Modbus networks and the
        /// shared LoRa network are not counted against it.
        /// </summary>
        private readonly int _maxNumNetworks;
        /// <summary>
        /// Resolved on every access rather than cached, so the name methods read the installation's
        /// current tool version.
        /// </summary>
        private static Installation CurrInstallation => Installation.GetInstance();
        /// <summary>
        /// Also resolved on each access; every publish in this class goes through it.
        /// </summary>
        private static IEventService EventSrv => FactoryEventService.GetEventService();

        /// <summary>
        /// The one store for all configured networks, including the shared LoRa network when it is
        /// present; the public list properties return copies of it.
        /// </summary>
        private readonly IList<INetwork> _configuredNetworks;
        /// <summary>
        /// Created once and published unchanged after each change to the list; nothing in this
        /// class sets data on it.
        /// </summary>
        private readonly ConfiguredNetworksRepositoryEventModel _configuredNetworksRepositoryEventModel;
        /// <summary>
        /// The shared LoRa network, fetched lazily by AddLoRaNetwork. The field keeps its value
        /// after Reset, or after the network is removed from the list, so a later AddLoRaNetwork
        /// puts the same object back.
        /// </summary>
        private  INetworkLora _networkLora;

        public ConfiguredNetworksRepository()
        {
            _configuredNetworks = new List<INetwork>();
            _configuredNetworksRepositoryEventModel = new ConfiguredNetworksRepositoryEventModel();
            // Example: a WIDUP tool allows 3 networks, while the VM tools and any other tool type
            // allow 7.
            switch (CurrInstallation.CurrentToolVersion.ToolType)
            {
                case ToolVersionType.VM1:
                case ToolVersionType.VM2:
                case ToolVersionType.VM3:
                case ToolVersionType.VM4:
                    _maxNumNetworks = 7;
                    break;
                case ToolVersionType.WIDUP:
                    _maxNumNetworks = 3;
                    break;
                default:
                    _maxNumNetworks = 7;
                    break;
            }
            
        }
       
        /// <summary>
        /// Picks the name of an existing network of the family, preferring one whose default name
        /// equals the suggestion and otherwise the one with the fewest modules; returns Undefined
        /// when there is none.
        /// </summary>
        public string GetFirstConfiguredNetwork(NetworkFamilies netFamily,string suggestedNetwork)
        {
            // Smart is the fallback, so NetworkFamilies.None leaves it in place and selects the
            // Smart networks.
            NetworkTypes managedNetFamily=NetworkTypes.Smart;
            switch (netFamily)
            {
                case NetworkFamilies.SmartDupline:
                    managedNetFamily = NetworkTypes.Smart;
                    break;
                case NetworkFamilies.SimpleDupline:
                    managedNetFamily = NetworkTypes.Simple;
                    break;
                case NetworkFamilies.WiDupline:
                    managedNetFamily = NetworkTypes.WiDup;
                    break;
                case NetworkFamilies.ModbusRTU:
                    managedNetFamily = NetworkTypes.ModubsRtu;
                    break;
				case NetworkFamilies.ModbusTCP:
                    managedNetFamily = NetworkTypes.ModbusTcp;
                    break;
                case NetworkFamilies.LoRaSubMaster:
                    managedNetFamily = NetworkTypes.LoRaSubMaster;
                    break;
                case NetworkFamilies.LoRa:
                    managedNetFamily = NetworkTypes.LoRa;
                    break;
                case NetworkFamilies.None:
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(netFamily));
            }

            // Sorting by module count puts the least loaded network first. Example: networks with
            // 5, 0 and 2 modules come out in the order 0, 2, 5, so an empty suggestion picks the
            // one with 0.
            var list = _configuredNetworks
                                .Where(cn => cn.NetworkType == managedNetFamily)
                                .OrderBy(cn => cn.GetModules().Count)
                                .ToList();

            // The shared long-range radio network is appended after the sort for the radio
            // families, so it is their last candidate; it may be null if no radio network was
            // created yet, which is why the suggested-name filter checks for null.
            if (managedNetFamily == NetworkTypes.LoRa || managedNetFamily == NetworkTypes.LoRaSubMaster)
                list.Add(_networkLora);


            INetwork net = null;
            if (string.IsNullOrEmpty(suggestedNetwork))
            {
                net = list.FirstOrDefault();
            }
            else
            {
                // The suggestion is compared with each network's default name, but the value
                // returned is its current Name. A suggestion that matches nothing falls back to
                // the least loaded network.
                var suggestedList = list.Where(p => p != null && p.GetDefaultName.Equals(suggestedNetwork));
                net = suggestedList.Any() ? suggestedList.FirstOrDefault() : list.FirstOrDefault();
            }

            // Undefined covers both an empty family and the radio case where only the null
            // placeholder was appended.
            if (net == null) return "Undefined";
            return net.Name;
        }
        #region MasterV2
        /// <summary>
        /// Lists the names of every configured network of one family, least loaded first, using the
        /// same family mapping as GetFirstConfiguredNetwork (None selects Smart). No LoRa
        /// placeholder is appended here.
        /// </summary>
        public IList<string> GetAllConfiguredNetwork(NetworkFamilies netFamily)
        {
            NetworkTypes managedNetFamily = NetworkTypes.Smart;
            switch (netFamily)
            {
                case NetworkFamilies.SmartDupline:
                    managedNetFamily = NetworkTypes.Smart;
                    break;
                case NetworkFamilies.SimpleDupline:
                    managedNetFamily = NetworkTypes.Simple;
                    break;
                case NetworkFamilies.WiDupline:
                    managedNetFamily = NetworkTypes.WiDup;
                    break;
                case NetworkFamilies.ModbusRTU:
                    managedNetFamily = NetworkTypes.ModubsRtu;
                    break;
                case NetworkFamilies.ModbusTCP:
                    managedNetFamily = NetworkTypes.ModbusTcp;
                    break;
                case NetworkFamilies.LoRaSubMaster:
                    managedNetFamily = NetworkTypes.LoRaSubMaster;
                    break;
                case NetworkFamilies.LoRa:
                    managedNetFamily = NetworkTypes.LoRa;
                    break;
                case NetworkFamilies.None:
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(netFamily));
            }

            return _configuredNetworks.Where(cn => cn.NetworkType == managedNetFamily).OrderBy(cn => cn.GetModules().Count).Select(net => net.Name).ToList();
        }
           
        #endregion
        /// <summary>
        /// Suggests the next free name for a new network of the family. It returns Undefined when
        /// the shared limit is reached, null when nothing is free, and otherwise the first unused
        /// name from a fixed candidate set chosen by tool type.
        /// </summary>
        public string GetFirstAvailableNetworkEnum(NetworkFamilies netFamily)
        {
            // These four counts feed the shared limit check below, and the Smart, Simple, WiDup
            // and LoRaSubMaster lists are also used to strike names that are already taken.
            var configuredSmartNetList = _configuredNetworks
                                                .Where(cn => cn.NetworkType == NetworkTypes.Smart)
                                                .OrderBy(cn => cn.SubMaster.Family)
                                                .ToList();
            var configuredSimpleNetList = _configuredNetworks
                                                .Where(cn => cn.NetworkType == NetworkTypes.Simple)
                                                .OrderBy(cn => cn.SubMaster.Family)
                                                .ToList();
            var configuredWidupNetList = _configuredNetworks
                                                .Where(cn => cn.NetworkType == NetworkTypes.WiDup)
                                                .OrderBy(cn => cn.SubMaster.Family)
                                                .ToList();
            // This list holds the LoRaSubMaster networks. It is the fourth term of the limit, and
            // its names are the ones struck for the LoRaSubMaster family.
            var configuredModbusTCPNetList = _configuredNetworks
                                               .Where(cn => cn.NetworkType == NetworkTypes.LoRaSubMaster)
                                               .OrderBy(cn => cn.SubMaster.Family)
                                               .ToList();

            // At or over the limit, every family except the two Modbus ones gets Undefined.
            // Example: on a WIDUP tool (limit 3) with one Smart and two WiDup networks the sum is
            // 3, so SmartDupline returns Undefined while ModbusRTU still goes on.
            if (configuredSmartNetList.Count + configuredSimpleNetList.Count + configuredWidupNetList.Count + configuredModbusTCPNetList.Count >= _maxNumNetworks
                    &&(netFamily != NetworkFamilies.ModbusRTU) && (netFamily != NetworkFamilies.ModbusTCP))
                return "Undefined";

            // Candidate names in order. Taken names are removed, so the first name left is the
            // answer, and null means none is left.
            var suggestedNetList = new List<string>();

            switch (netFamily)
            {
                case NetworkFamilies.SmartDupline:
                    switch (CurrInstallation.CurrentToolVersion.ToolType)
                    {
                        case ToolVersionType.VM1:
                        case ToolVersionType.VM2:
                        case ToolVersionType.VM3:
                        case ToolVersionType.VM4:
                        {
                            // The VM tools and the default offer seven Smart names, while WIDUP
                            // offers only Network_1, so on WIDUP the result is null once a Smart
                            // network named Network_1 exists.
                            suggestedNetList.Add("Network_1");
                            suggestedNetList.Add("Network_2");
                            suggestedNetList.Add("Network_3");
                            suggestedNetList.Add("Network_4");
                            suggestedNetList.Add("Network_5");
                            suggestedNetList.Add("Network_6");
                            suggestedNetList.Add("Network_7");                        
                            break;
                        }
                        case ToolVersionType.WIDUP:
                        {
                            suggestedNetList.Add("Network_1");                            
                            break;
                        }
                        default:
                        {
                            suggestedNetList.Add("Network_1");
                            suggestedNetList.Add("Network_2");
                            suggestedNetList.Add("Network_3");
                            suggestedNetList.Add("Network_4");
                            suggestedNetList.Add("Network_5");
                            suggestedNetList.Add("Network_6");
                            suggestedNetList.Add("Network_7");
                            break;
                        }
                    }
                    // Names are removed by exact match, so a configured network renamed away from
                    // the pattern frees its pattern name. Example: with Network_1 and Network_3
                    // configured, Network_2 is returned.
                    foreach (var network in configuredSmartNetList)
                    {
                        suggestedNetList.Remove(network.Name);
                    }
                    break;
                case NetworkFamilies.SimpleDupline:
                    switch (CurrInstallation.CurrentToolVersion.ToolType)
                    {
                        case ToolVersionType.VM1:
                        case ToolVersionType.VM2:
                        case ToolVersionType.VM3:
                        case ToolVersionType.VM4:
                        {
                            suggestedNetList.Add("NetworkSimple_1");
                            suggestedNetList.Add("NetworkSimple_2");
                            suggestedNetList.Add("NetworkSimple_3");
                            suggestedNetList.Add("NetworkSimple_4");
                            suggestedNetList.Add("NetworkSimple_5");
                            suggestedNetList.Add("NetworkSimple_6");
                            suggestedNetList.Add("NetworkSimple_7");                          
                            break;
                        }
                        case ToolVersionType.WIDUP:
                        {
                            suggestedNetList.Add("NetworkSimple_1");                            
                            break;
                        }
                        default:
                        {
                            suggestedNetList.Add("NetworkSimple_1");
                            suggestedNetList.Add("NetworkSimple_2");
                            suggestedNetList.Add("NetworkSimple_3");
                            suggestedNetList.Add("NetworkSimple_4");
                            suggestedNetList.Add("NetworkSimple_5");
                            suggestedNetList.Add("NetworkSimple_6");
                            suggestedNetList.Add("NetworkSimple_7");
                            break;
                        }
                    }
                    foreach (var network in configuredSimpleNetList)
                    {
                        suggestedNetList.Remove(network.Name);
                    }
                    break;
                case NetworkFamilies.WiDupline:
                    switch (CurrInstallation.CurrentToolVersion.ToolType)
                    {
                        case ToolVersionType.VM1:
                        case ToolVersionType.VM2:
                        case ToolVersionType.VM3:
                        case ToolVersionType.VM4:
                        {
                            suggestedNetList.Add("NetworkWireless_1");
                            suggestedNetList.Add("NetworkWireless_2");
                            suggestedNetList.Add("NetworkWireless_3");
                            suggestedNetList.Add("NetworkWireless_4");
                            suggestedNetList.Add("NetworkWireless_5");
                            suggestedNetList.Add("NetworkWireless_6");
                            suggestedNetList.Add("NetworkWireless_7");
                            break;
                        }
                        case ToolVersionType.WIDUP:
                        {
                            suggestedNetList.Add("NetworkWireless_1");                            
                            break;
                        }
                        default:
                        {
                            suggestedNetList.Add("NetworkWireless_1");
                            suggestedNetList.Add("NetworkWireless_2");
                            suggestedNetList.Add("NetworkWireless_3");
                            suggestedNetList.Add("NetworkWireless_4");
                            suggestedNetList.Add("NetworkWireless_5");
                            suggestedNetList.Add("NetworkWireless_6");
                            suggestedNetList.Add("NetworkWireless_7");                            
                            break;
                        }
                    }
                    foreach (var network in configuredWidupNetList)
                    {
                        suggestedNetList.Remove(network.Name);
                    }
                    break;
                // The COM names are not struck against configured networks, so COM_1 comes back on
                // every tool except WIDUP. WIDUP adds nothing, and the method then returns null.
                case NetworkFamilies.ModbusRTU:
                    switch (CurrInstallation.CurrentToolVersion.ToolType)
                    {
                        case ToolVersionType.WIDUP:
                        {
                            break;
                        }
                        case ToolVersionType.VM1:
                        case ToolVersionType.VM2:
                        case ToolVersionType.VM3:
                        case ToolVersionType.VM4:
                        {
                            suggestedNetList.Add("COM_1");
                            suggestedNetList.Add("COM_2");                            
                            break;
                        }
                        default:
                        {
                            suggestedNetList.Add("COM_1");
                            suggestedNetList.Add("COM_2");                            
                            break;
                        }
                    } 
                    break;
                case NetworkFamilies.ModbusTCP:
                    // Each configured Modbus TCP name is reduced to its first run of digits, and
                    // the new name is one past the highest. Example: TCPIP1 and TCPIP3 give 3, so
                    // TCPIP4 is returned; the gap at TCPIP2 is not reused.
                    var configuredModbusTCPNet = GetAllConfiguredNetwork(NetworkFamilies.ModbusTCP).Select(net => Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(net, @"\d+").Value)).ToList();

                    var max = 0;
                    // With no Modbus TCP network configured, max stays 0 and the result is TCPIP1.
                    if (configuredModbusTCPNet.Any())
                        max = configuredModbusTCPNet.Select(n => n).Max();

                    // Returns here directly, skipping the candidate list and the FirstOrDefault at
                    // the end.
                    return "TCPIP" + (max + 1);
                case NetworkFamilies.LoRaSubMaster:
                    switch (CurrInstallation.CurrentToolVersion.ToolType)
                    {
                        case ToolVersionType.VM1:
                        case ToolVersionType.VM2:
                        case ToolVersionType.VM3:
                        case ToolVersionType.VM4:
                        {
                            suggestedNetList.Add("NetworkLoRa_1");
                            suggestedNetList.Add("NetworkLoRa_2");
                            suggestedNetList.Add("NetworkLoRa_3");
                            suggestedNetList.Add("NetworkLoRa_4");
                            suggestedNetList.Add("NetworkLoRa_5");
                            suggestedNetList.Add("NetworkLoRa_6");
                            suggestedNetList.Add("NetworkLoRa_7");
                            break;
                        }
                        case ToolVersionType.WIDUP:
                        {
                            suggestedNetList.Add("NetworkLoRa_1");                            
                            break;
                        }
                        default:
                        {
                            suggestedNetList.Add("NetworkLoRa_1");
                            suggestedNetList.Add("NetworkLoRa_2");
                            suggestedNetList.Add("NetworkLoRa_3");
                            suggestedNetList.Add("NetworkLoRa_4");
                            suggestedNetList.Add("NetworkLoRa_5");
                            suggestedNetList.Add("NetworkLoRa_6");
                            suggestedNetList.Add("NetworkLoRa_7");
                            break;
                        }
                    }
                    // Struck against the LoRaSubMaster list built at the top of the method.
                    foreach (var network in configuredModbusTCPNetList)
                    {
                        suggestedNetList.Remove(network.Name);
                    }
                    break;
                case NetworkFamilies.None:
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(netFamily));
            }

            // Null for None, for ModbusRTU on WIDUP, or when every candidate name is taken.
            return suggestedNetList.FirstOrDefault();
        }
        // Gets the correspondent enum to network in UI
        public IList<string> GetAllAvailableNetworkEnum(NetworkFamilies netFamily)
        {
            // Uses the same counts and limit as GetFirstAvailableNetworkEnum, but returns every
            // remaining name instead of the first. It returns an empty list where that method
            // returns Undefined or null.
            var configuredSmartNetList = _configuredNetworks
                                            .Where(cn => cn.NetworkType == NetworkTypes.Smart)
                                            .OrderBy(cn => cn.SubMaster.Family)
                                            .ToList();
            var configuredSimpleNetList = _configuredNetworks
                                            .Where(cn => cn.NetworkType == NetworkTypes.Simple)
                                            .OrderBy(cn => cn.SubMaster.Family)
                                            .ToList();
            var configuredWidupNetList = _configuredNetworks
                                            .Where(cn => cn.NetworkType == NetworkTypes.WiDup)
                                            .OrderBy(cn => cn.SubMaster.Family)
                                            .ToList();
            var configuredModbusTCPNetList = _configuredNetworks
                                           .Where(cn => cn.NetworkType == NetworkTypes.LoRaSubMaster)
                                           .OrderBy(cn => cn.SubMaster.Family)
                                           .ToList();

            // As in the single-name version, Modbus families are still offered at the limit.
            if (configuredSmartNetList.Count + configuredSimpleNetList.Count + configuredWidupNetList.Count + configuredModbusTCPNetList.Count >= _maxNumNetworks
                    && (netFamily != NetworkFamilies.ModbusRTU) && (netFamily != NetworkFamilies.ModbusTCP))
                return new List<string>();

            var suggestedNetList = new List<string>();
            
            switch (netFamily)
            {
                case NetworkFamilies.SmartDupline:
                    switch (CurrInstallation.CurrentToolVersion.ToolType)
                    {
                        case ToolVersionType.VM1:
                        case ToolVersionType.VM2:
                        case ToolVersionType.VM3:
                        case ToolVersionType.VM4:
                            {
                                suggestedNetList.Add("Network_1");
                                suggestedNetList.Add("Network_2");
                                suggestedNetList.Add("Network_3");
                                suggestedNetList.Add("Network_4");
                                suggestedNetList.Add("Network_5");
                                suggestedNetList.Add("Network_6");
                                suggestedNetList.Add("Network_7");
                                break;
                            }
                        case ToolVersionType.WIDUP:
                            {
                                suggestedNetList.Add("Network_1");
                                break;
                            }
                        default:
                            {
                                suggestedNetList.Add("Network_1");
                                suggestedNetList.Add("Network_2");
                                suggestedNetList.Add("Network_3");
                                suggestedNetList.Add("Network_4");
                                suggestedNetList.Add("Network_5");
                                suggestedNetList.Add("Network_6");
                                suggestedNetList.Add("Network_7");
                                break;
                            }
                    }
                    foreach (var network in configuredSmartNetList)
                    {
                        suggestedNetList.Remove(network.Name);
                    }
                    break;
                case NetworkFamilies.SimpleDupline:
                    switch (CurrInstallation.CurrentToolVersion.ToolType)
                    {
                        case ToolVersionType.VM1:
                        case ToolVersionType.VM2:
                        case ToolVersionType.VM3:
                        case ToolVersionType.VM4:
                            {
                                suggestedNetList.Add("NetworkSimple_1");
                                suggestedNetList.Add("NetworkSimple_2");
                                suggestedNetList.Add("NetworkSimple_3");
                                suggestedNetList.Add("NetworkSimple_4");
                                suggestedNetList.Add("NetworkSimple_5");
                                suggestedNetList.Add("NetworkSimple_6");
                                suggestedNetList.Add("NetworkSimple_7");
                                break;
                            }
                        case ToolVersionType.WIDUP:
                            {
                                suggestedNetList.Add("NetworkSimple_1");                                
                                break;
                            }
                        default:
                            {
                                suggestedNetList.Add("NetworkSimple_1");
                                suggestedNetList.Add("NetworkSimple_2");
                                suggestedNetList.Add("NetworkSimple_3");
                                suggestedNetList.Add("NetworkSimple_4");
                                suggestedNetList.Add("NetworkSimple_5");
                                suggestedNetList.Add("NetworkSimple_6");
                                suggestedNetList.Add("NetworkSimple_7");
                                break;
                            }
                    }
                    foreach (var network in configuredSimpleNetList)
                    {
                        suggestedNetList.Remove(network.Name);
                    }
                    break;
                case NetworkFamilies.WiDupline:
                    switch (CurrInstallation.CurrentToolVersion.ToolType)
                    {                       
                        case ToolVersionType.VM1:
                        case ToolVersionType.VM2:
                        case ToolVersionType.VM3:
                        case ToolVersionType.VM4:
                            {
                                suggestedNetList.Add("NetworkWireless_1");
                                suggestedNetList.Add("NetworkWireless_2");
                                suggestedNetList.Add("NetworkWireless_3");
                                suggestedNetList.Add("NetworkWireless_4");
                                suggestedNetList.Add("NetworkWireless_5");
                                suggestedNetList.Add("NetworkWireless_6");
                                suggestedNetList.Add("NetworkWireless_7");
                                break;
                            }
                        case ToolVersionType.WIDUP:
                            {
                                suggestedNetList.Add("NetworkWireless_1");                               
                                break;
                            }
                        default:
                            {
                                suggestedNetList.Add("NetworkWireless_1");
                                suggestedNetList.Add("NetworkWireless_2");
                                suggestedNetList.Add("NetworkWireless_3");
                                suggestedNetList.Add("NetworkWireless_4");
                                suggestedNetList.Add("NetworkWireless_5");
                                suggestedNetList.Add("NetworkWireless_6");
                                suggestedNetList.Add("NetworkWireless_7");
                                break;
                            }
                    }
                    foreach (var network in configuredWidupNetList)
                    {
                        suggestedNetList.Remove(network.Name);
                    }
                    break;
                // COM_1 and COM_2 are both offered regardless of which networks are configured;
                // WIDUP gets nothing.
                case NetworkFamilies.ModbusRTU:
                    switch (CurrInstallation.CurrentToolVersion.ToolType)
                    {                        
                        case ToolVersionType.WIDUP:
                            {
                                break;
                            }
                        case ToolVersionType.VM1:
                        case ToolVersionType.VM2:
                        case ToolVersionType.VM3:
                        case ToolVersionType.VM4:
                            {
                                suggestedNetList.Add("COM_1");
                                suggestedNetList.Add("COM_2");
                                break;
                            }
                        default:
                            {
                                suggestedNetList.Add("COM_1");
                                suggestedNetList.Add("COM_2");
                                break;
                            }
                    }
                    break;
                case NetworkFamilies.ModbusTCP:
                    // Only the bare prefix is offered here, with no number; the numbered name
                    // comes from GetFirstAvailableNetworkEnum.
                    suggestedNetList.Add("TCPIP");
                    break;
                case NetworkFamilies.LoRaSubMaster:
                    switch (CurrInstallation.CurrentToolVersion.ToolType)
                    {
                        case ToolVersionType.VM1:
                        case ToolVersionType.VM2:
                        case ToolVersionType.VM3:
                        case ToolVersionType.VM4:
                            {
                                suggestedNetList.Add("NetworkLoRa_1");
                                suggestedNetList.Add("NetworkLoRa_2");
                                suggestedNetList.Add("NetworkLoRa_3");
                                suggestedNetList.Add("NetworkLoRa_4");
                                suggestedNetList.Add("NetworkLoRa_5");
                                suggestedNetList.Add("NetworkLoRa_6");
                                suggestedNetList.Add("NetworkLoRa_7");
                                break;
                            }
                        case ToolVersionType.WIDUP:
                            {
                                suggestedNetList.Add("NetworkLoRa_1");
                                break;
                            }
                        default:
                            {
                                suggestedNetList.Add("NetworkLoRa_1");
                                suggestedNetList.Add("NetworkLoRa_2");
                                suggestedNetList.Add("NetworkLoRa_3");
                                suggestedNetList.Add("NetworkLoRa_4");
                                suggestedNetList.Add("NetworkLoRa_5");
                                suggestedNetList.Add("NetworkLoRa_6");
                                suggestedNetList.Add("NetworkLoRa_7");
                                break;
                            }
                    }
                    foreach (var network in configuredModbusTCPNetList)
                    {
                        suggestedNetList.Remove(network.Name);
                    }
                    break;
                case NetworkFamilies.None:
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(netFamily));
            }

            // Order follows the candidate order. Example: with NetworkSimple_2 configured on a VM
            // tool, the result starts NetworkSimple_1, NetworkSimple_3.
            return suggestedNetList;
        }

        /// <summary>
        /// ToList gives callers a new list, so adding to it or removing from it leaves the
        /// repository unchanged; the network objects themselves are shared.
        /// </summary>
        public IList<INetwork> ConfiguredNetworks => _configuredNetworks.ToList();

        /// <summary>
        /// Leaves out only networks of the shared LoRa type.
        /// </summary>
        public IList<INetwork> ConfiguredPhysicalNetworks => _configuredNetworks.Where(n => n.NetworkType != NetworkTypes.LoRa).ToList();

        /// <summary>
        /// Keeps networks that are neither Modbus nor of the shared LoRa type; of the types used in
        /// this class, that leaves Smart, Simple, WiDup and LoRaSubMaster.
        /// </summary>
        public IList<INetwork> ConfigureDuplinedNetworks => 
            _configuredNetworks.Where(n => n.NetworkType != NetworkTypes.ModbusTcp && n.NetworkType != NetworkTypes.ModubsRtu && n.NetworkType != NetworkTypes.LoRa).ToList();

        /// <summary>
        /// Resets each network before the list is cleared, including the shared LoRa network if it
        /// was in the list. _networkLora itself stays set and is added back on the next
        /// AddLoRaNetwork, and the tool-based limit is not recomputed.
        /// </summary>
        public void Reset()
        {
            foreach (var network in _configuredNetworks)
            {
                network.Reset();
            }
            _configuredNetworks.Clear();
        }

        /// <summary>
        /// Returns the first network with that UId, or null.
        /// </summary>
        public INetwork GetNetwork(int networkId)
        {
            return _configuredNetworks.FirstOrDefault(n => n.UId == networkId);
        }

        /// <summary>
        /// The name comparison is exact and case-sensitive; the result is null if no network has
        /// that name.
        /// </summary>
        public INetwork GetNetwork(string networkName)
        {
            return _configuredNetworks.FirstOrDefault(n => n.Name == networkName);
        }

        public INetwork GetNetwork(Interfaces.IModule module)
        {
            IList<INetwork> networks;         

            // A submaster is matched through the network it manages, and any other module through
            // the networks that contain it.
            if (module is IModuleSubMasterBase sub)
            {                
                networks = _configuredNetworks.Where(n => n.IsManagedBy(sub)).ToList();
            }
            else
            {
                networks = _configuredNetworks.Where(n => n.Manages(module)).ToList();
                
            }

            // More than one match is treated like no match and gives null, so callers get a
            // network only when the match is unambiguous.
            if (networks.Count > 1) return null; 

            return networks.FirstOrDefault();
        }

        /// <summary>
        /// Uses the name lookup above and returns that network's module list.
        /// </summary>
        public IList<Interfaces.IModule> GetModules(string networkName)
        {
            return GetNetwork(networkName).GetModules();
        }
        /// <summary>
        /// Maps a family to a network type. None and any other value give null, which
        /// RestoreConfiguredNetwork and ConfiguredNetwork turn into a false return.
        /// </summary>
        internal static NetworkTypes? GetFromFamilies(NetworkFamilies networkFamilies)
        {
            switch (networkFamilies)
            {
                case NetworkFamilies.SmartDupline:
                    return NetworkTypes.Smart;
                case NetworkFamilies.WiDupline:
                    return NetworkTypes.WiDup;
                case NetworkFamilies.SimpleDupline:
                    return NetworkTypes.Simple;
                case NetworkFamilies.ModbusRTU:
                    return NetworkTypes.ModubsRtu;
                case NetworkFamilies.ModbusTCP:
                    return NetworkTypes.ModbusTcp;
                case NetworkFamilies.LoRaSubMaster:
                    return NetworkTypes.LoRaSubMaster;
                case NetworkFamilies.LoRa:
                    return NetworkTypes.LoRa;
                default:
                    return null;
            }
        }
 
        public bool RestoreConfiguredNetwork(NetworkFamilies networkFamilies, IModuleSubMasterBase moduleSubMaster, string netToRestore, int networkAddress)
        {
            // The address is resolved before anything else, but only a new network uses it; an
            // existing network found by name keeps its own address.
            var networkAddr = CheckNetworkAddressAvailability(networkAddress);

            var fromFamilies = GetFromFamilies(networkFamilies);
            if (fromFamilies == null) return false;
            var netType = fromFamilies.Value;

            // Restoring is keyed by name. Three cases follow, depending on whether the name
            // already exists and whether a submaster is given.
            var netToRestoreF = _configuredNetworks.FirstOrDefault(n => n.Name == netToRestore);

            // With neither an existing name nor a submaster, a network holding only the name, type
            // and address is created, as happens when RestoreModule passes null.
            if (netToRestoreF == null && moduleSubMaster == null)
            {
                netToRestoreF = new Network(netToRestore, netType, networkAddr);
                _configuredNetworks.Add(netToRestoreF);
            }
            else if (netToRestoreF == null)
            {
                // For a new name with a submaster, the name is stored on the submaster as
                // OwnedNetwork before the network is built from it, as ConfiguredNetwork also
                // does.
                var sub2 = moduleSubMaster as ModuleSubmasterBase;
                sub2.OwnedNetwork = netToRestore;
                netToRestoreF = new Network(moduleSubMaster, netType, networkAddr);
                _configuredNetworks.Add(netToRestoreF);
            }
            else if (netToRestoreF != null && netToRestoreF.SubMaster == null && moduleSubMaster != null)
            {
                // An existing network without an owner takes the submaster; an existing network
                // that already has an owner is left as it is.
                netToRestoreF.ChangeOwner(moduleSubMaster);
            }
            
            // Published whenever the family maps, even when none of the branches above changed
            // anything, and the method then returns true.
            EventSrv.Publish(_configuredNetworksRepositoryEventModel);

            return true;
        }

        /// <summary>
        /// Zero asks for automatic assignment. A requested address is kept only if no configured
        /// network of any type holds it; otherwise the first free address is used. Example:
        /// requesting 2 while a network holds 2 and address 1 is free gives 1.
        /// </summary>
        private int CheckNetworkAddressAvailability(int networkAddress)
        {
            if (networkAddress == 0)
            {
                return GetFirstAvailableNetworkAddress();
            }
            if (!_configuredNetworks.Where(p => p.NetworkAddress == networkAddress).Any())
            {
                return networkAddress;
            }
            return GetFirstAvailableNetworkAddress();
        }

        /// <summary>
        /// Scans 1 through _maxNumNetworks and returns the lowest address not held by a network
        /// outside the LoRa and Modbus types. Example: with 1, 2 and 4 in use and a limit of 7, the
        /// result is 3. If every address in range is taken, the starting value 1 is returned.
        /// </summary>
        private int GetFirstAvailableNetworkAddress()
        {
            var netAddress = 1;
            var usedNetAddress = new List<int>();
            // Modbus networks and the shared LoRa network are left out, so their addresses do not
            // block an address here, even though CheckNetworkAddressAvailability counts them when
            // checking a requested address.
            foreach (var network in _configuredNetworks.Where(n => n.NetworkType != NetworkTypes.LoRa && n.NetworkType != NetworkTypes.ModbusTcp && n.NetworkType != NetworkTypes.ModubsRtu))
            {
                usedNetAddress.Add(network.NetworkAddress);
            }

            for (int i = 1; i <= _maxNumNetworks; i++)
            {
                if (!usedNetAddress.Contains(i))
                {
                    netAddress = i;
                    break;
                }
            }

            return netAddress;
        }
		
        /// <summary>
        /// Creates a network for a newly added submaster. It returns false for a duplicate name or
        /// for a family with no network type, and true once the network is added.
        /// </summary>
        public bool ConfiguredNetwork(NetworkFamilies networkFamilies, IModuleSubMasterBase moduleSubMaster, string netToConfigure)
        {
            // Verifica si había alguna igual.
            if (_configuredNetworks.Any(n => n.Name == netToConfigure))
                return false;

            var fromFamilies = GetFromFamilies(networkFamilies);
            if (fromFamilies == null) return false;
            var netType = fromFamilies.Value;
            
            // The name is passed on by setting OwnedNetwork on the submaster, which must be a
            // ModuleSubmasterBase, before the Network is built from it.
            var sub = moduleSubMaster as ModuleSubmasterBase;
            sub.OwnedNetwork = netToConfigure;
            // A new network here always takes the lowest free address; unlike the restore path, no
            // requested address is accepted.
            var network = new Network(moduleSubMaster, netType, GetFirstAvailableNetworkAddress());
            
            _configuredNetworks.Add(network);
            
            // The event goes out before the LoRa steps below, so subscribers run before the shared
            // LoRa network is added or linked.
            EventSrv.Publish(_configuredNetworksRepositoryEventModel);

            // A LoRa submaster also joins the shared LoRa network, which is created and added to
            // the list on first use.
            if (sub is IModuleSubMasterLoRa)
            {
                AddLoRaNetwork();
                _networkLora.AddSubMaster(sub as IModuleSubMasterLoRa);
            }

            return true;
        }

        /// <summary>
        /// Adds a module to the network found by exact name. It returns false when no such network
        /// exists, and otherwise whatever that network's own AddModule returns.
        /// </summary>
        public bool AddModule(string networks, Interfaces.IModule moduleToAdd)
        {
            var net = _configuredNetworks.FirstOrDefault(n => n.Name == networks);
            if (net == null) return false;

            return net.AddModule(moduleToAdd);
        }

        /// <summary>
        /// Counts the same four kinds as the limit check in GetFirstAvailableNetworkEnum, so true
        /// means that method will not return Undefined for a non-Modbus family.
        /// </summary>
        public bool IsAvailableDuplineNetwork()
        {
            List<INetwork> configuredNetList = _configuredNetworks.ToList();

            var configuredSmartNetList = configuredNetList
                                            .Where(cn => cn.NetworkType == NetworkTypes.Smart)
                                            .OrderBy(cn => cn.SubMaster.Family)
                                            .ToList();
            var configuredSimpleNetList = configuredNetList
                                            .Where(cn => cn.NetworkType == NetworkTypes.Simple)
                                            .OrderBy(cn => cn.SubMaster.Family)
                                            .ToList();
            var configuredWidupNetList = configuredNetList
                                            .Where(cn => cn.NetworkType == NetworkTypes.WiDup)
                                            .OrderBy(cn => cn.SubMaster.Family)
                                            .ToList();
            // The LoRaSubMaster networks, the fourth term of the sum.
            var configuredModbusTCPNetList = configuredNetList
                                           .Where(cn => cn.NetworkType == NetworkTypes.LoRaSubMaster)
                                           .OrderBy(cn => cn.SubMaster.Family)
                                           .ToList();

            // Example: on a VM tool, 6 such networks give 6 < 7, so the result is true; a seventh
            // makes it false.
            return configuredSmartNetList.Count + configuredSimpleNetList.Count + configuredWidupNetList.Count + configuredModbusTCPNetList.Count < _maxNumNetworks;           
        }

        public bool IsAvailableNetwork(NetworkFamilies networkType)
        {
            // Null, empty text or "Undefined" means none.
            var firstAvailable = GetFirstAvailableNetworkEnum(networkType);
            // For ModbusTCP this is true in every case, since a TCPIP name is always built. For
            // ModbusRTU it depends only on the tool not being WIDUP.
            return !string.IsNullOrEmpty(firstAvailable) && firstAvailable != "Undefined";
        }
        /// <summary>
        /// Removes the network owned by the given submaster. SingleOrDefault throws if more than
        /// one network has that owner, so each submaster owns at most one network.
        /// </summary>
        public void DeleteNetwork(IModuleSubMasterBase moduleSubMaster)
        {
            var netToDelete = _configuredNetworks.SingleOrDefault(n => n.SubMaster == moduleSubMaster);
            // When the submaster owns no network, nothing is published and the shared LoRa network
            // is left alone.
            if (netToDelete == null) return;

            // The network is reset before it leaves the list.
            netToDelete.Reset();

            _configuredNetworks.Remove(netToDelete);
            EventSrv.Publish(_configuredNetworksRepositoryEventModel);

            // Runs for every deleted network, LoRa or not, and after the event above, so any
            // removal it makes is not published on its own.
            DeleteNetworkLoRa(moduleSubMaster);
        }

        /// <summary>
        /// Unregisters the submaster from the shared LoRa network, where the cast passes null for a
        /// submaster that is not LoRa. It then takes that network off the list once no
        /// LoRaSubMaster network remains.
        /// </summary>
        private void DeleteNetworkLoRa(IModuleSubMasterBase moduleSubMaster)
        {
            if (_networkLora == null) return;

            _networkLora.RemoveSubMaster(moduleSubMaster as IModuleSubMasterLoRa);

            // Example: deleting the last of two LoRa submaster networks leaves zero of them, so
            // the shared network is removed from the list while _networkLora still refers to it.
            if (_configuredNetworks.Count(n => n.NetworkType == NetworkTypes.LoRaSubMaster) == 0 &&
                _configuredNetworks.Any(n => n.NetworkType == NetworkTypes.LoRa))
                _configuredNetworks.Remove(_networkLora);
        }

        /// <summary>
        /// Restores a saved module. Its network is ensured by name without a submaster, and then
        /// the module is added to it unless the module is itself a submaster.
        /// </summary>
        public void RestoreModule(Interfaces.IModule module, string restoredNet, NetworkFamilies famByNet, int networkAddress)
        {
            RestoreConfiguredNetwork(famByNet, null, restoredNet,  networkAddress);
            // Looked up again by name because RestoreConfiguredNetwork returns only a flag. Null
            // here means the family mapped to no type and no network of that name already existed.
            var net = _configuredNetworks.FirstOrDefault(n => n.Name == restoredNet.ToString());
            if (net == null) return;
            if (!(module is IModuleSubMasterBase))
            {
                net.AddModule(module);
            }
        }

        /// <summary>
        /// Rebuilds a LoRa submaster's network. The part number must mark a LoRa submaster;
        /// otherwise the result is false and nothing changes.
        /// </summary>
        public bool RestoreLoRaSubMasterNetwork(IModuleSubMasterBase moduleSubMaster, string netToRestore, int networkAddress)
        {
            if (!moduleSubMaster.PartNumber.IsLoRaSubmasterModule())
                return false;

            // The shared LoRa network is added to the list and given the submaster before the
            // submaster's own network is restored, so the shared network comes first in the list
            // when both are new.
            AddLoRaNetwork();

            _networkLora.AddSubMaster(moduleSubMaster as IModuleSubMasterLoRa);

            // The restore result is not checked; true is returned once the part number passes.
            RestoreConfiguredNetwork(NetworkFamilies.LoRaSubMaster, moduleSubMaster, netToRestore, networkAddress);

            return true;
        }

        /// <summary>
        /// Only modules with part number VMODULELORA are placed, and they go into the shared LoRa
        /// network rather than into a submaster's network.
        /// </summary>
        public void RestoreLoRaModule(Interfaces.IModule module)
        {

            if (module.PartNumber != "VMODULELORA")
                return;

            AddLoRaNetwork();

            _networkLora.AddModule(module);
        }

        /// <summary>
        /// Can be called repeatedly. The shared instance is fetched once and added to the list only
        /// when it is absent, so repeated calls never add it twice.
        /// </summary>
        private void AddLoRaNetwork()
        {
            if (_networkLora == null)
                _networkLora = NetworkLora.GetInstance();

            if (!_configuredNetworks.Contains(_networkLora))
                _configuredNetworks.Add(_networkLora);
        }
    }
}
