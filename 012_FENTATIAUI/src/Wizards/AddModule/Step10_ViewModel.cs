/*
 * Builds the product choices for a page of the add-module wizard. GetGroups reads the
 * installation's configured networks and the target location, returns the module groups that can
 * be offered there, and records which network kinds exist in the _availableNetworks flags.
 * GetProductByGroups then turns a chosen group into ModuleListItem rows sorted by Key. The rows
 * come from fixed part-number lists or, for drivers, from instrument lists that DriverDctManager
 * returns. GetGroups must run first, because it sets both CurrentModuleLocation and the flags that
 * every product method reads. ModuleListItem identifies products by part number, ignoring case,
 * which lets GetAll merge overlapping lists without duplicates.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Import.ModBus.Instruments;
using FENTATIA.Model.Management.Import.ModBus.Instruments.Tokens;
using FENTATIA.Model.Management.Import.ModBus.Instruments.Tokens.Response;
using FENTATIA.ObjectModel.CommonReference;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.AddModule
{
    /// <summary>
    /// Wizard page view model whose state is the location and the network flags captured by the
    /// last GetGroups call; group and product queries read that state until GetGroups runs again.
    /// </summary>
    public class Step10_ViewModel : BaseWizardPageViewModel
    {
        /// <summary>
        /// Bit flags, so several network kinds can be present at once. For example, a submaster
        /// with part number SBP2MCG324 sets both CarPark and SmartDup, giving 0x10 | 0x2 = 0x12.
        /// GetGroups resets the value to None before setting any bits.
        /// </summary>
        [Flags]
        private enum AvailableNetworkTypes
        {
            None = 0x0,
            SimpleDup = 0x1,
            SmartDup = 0x2,
            WiDup = 0x4,
            WiDupV2 = 0x8,
            CarPark = 0x10,
            DriverTcpIp = 0x20,
            DriverRtu = 0x40
        }

        /// <summary>
        /// Set by GetGroups and read by the product methods to decide what a line, lane or car-park
        /// location may hold. It stays unset until GetGroups has been called.
        /// </summary>
        private ILocation CurrentModuleLocation { get; set; }

        /// <summary>
        /// Returns the groups to show for location and, as a side effect, rebuilds
        /// _availableNetworks from None. The groups for the numbered Network_ and NetworkSimple_
        /// keys and for the COM/TCPIP keys are added only when the location is neither a line nor a
        /// lane. The Wireless and CarPark groups have no such condition. View_All is always added
        /// last, and the result keeps insertion order rather than being sorted.
        /// </summary>
        public ObservableCollection<ModuleListItem> GetGroups(ILocation location)
        {
            // Stored first because GetProductByGroups and the product getters read it later
            // instead of taking a location argument.
            CurrentModuleLocation = location;

            // Groups are returned in the order they are added below.
            var result = new ObservableCollection<ModuleListItem>();

            // Availables networks
            this._availableNetworks = AvailableNetworkTypes.None;

            // Collects the OwnedNetwork names of configured networks whose submaster exists, names
            // a network and is not a TCPIPMASTER part. These names are the keys tested by the
            // conditions below.
            var networksMaster = 
                    this.Installation.NetRepos.ConfiguredNetworks.Where(
                        n => n.SubMaster != null && !string.IsNullOrEmpty(n.SubMaster.OwnedNetwork) && n.SubMaster.PartNumber != "TCPIPMASTER")
                        .Select(n => n.SubMaster.OwnedNetwork)
                        .ToList();

            // Only the keys are consulted later; the localized names are stored as values.
            // Dictionary.Add throws ArgumentException if two submasters report the same
            // OwnedNetwork name, so GetGroups stops on such a duplicate instead of merging it.
            var networks = new Dictionary<string, string>();
            foreach (var t in networksMaster)
            {
                networks.Add(t, t.LocalizeNetwork());
            }

            // Any of the seven keys Network_1 to Network_7 opens this block; a key such as
            // Network_8 would not.
            if (networks.ContainsKey("Network_1") || networks.ContainsKey("Network_2") || networks.ContainsKey("Network_3") || networks.ContainsKey("Network_4") || networks.ContainsKey("Network_5") || networks.ContainsKey("Network_6") || networks.ContainsKey("Network_7"))
            {
                // Each of the nine groups below uses this same location test, so a line or lane
                // location gets none of them and any other location gets all nine.
                if (!CurrentModuleLocation.IsLineLocation() && !CurrentModuleLocation.IsLaneLocation())
                {
                    result.Add(new ModuleListItem(ModuleGroups.Light_Switches));
                }
                if (!CurrentModuleLocation.IsLineLocation() && !CurrentModuleLocation.IsLaneLocation())
                {
                    result.Add(new ModuleListItem(ModuleGroups.Motion_Detectors));
                }
                if (!CurrentModuleLocation.IsLineLocation() && !CurrentModuleLocation.IsLaneLocation())
                {
                    result.Add(new ModuleListItem(ModuleGroups.Temperature));
                }
                if (!CurrentModuleLocation.IsLineLocation() && !CurrentModuleLocation.IsLaneLocation())
                {
                    result.Add(new ModuleListItem(ModuleGroups.Sensor_Modules));
                }
                if (!CurrentModuleLocation.IsLineLocation() && !CurrentModuleLocation.IsLaneLocation())
                {
                    result.Add(new ModuleListItem(ModuleGroups.Alarm_Products));
                }
                if (!CurrentModuleLocation.IsLineLocation() && !CurrentModuleLocation.IsLaneLocation())
                {
                    result.Add(new ModuleListItem(ModuleGroups.Decentral_Units));
                }
                if (!CurrentModuleLocation.IsLineLocation() && !CurrentModuleLocation.IsLaneLocation())
                {
                    result.Add(new ModuleListItem(ModuleGroups.Cabinet_Modules));
                }
                if (!CurrentModuleLocation.IsLineLocation() && !CurrentModuleLocation.IsLaneLocation())
                {
                    result.Add(new ModuleListItem(ModuleGroups.Glass_Switches));
                }
                if (!CurrentModuleLocation.IsLineLocation() && !CurrentModuleLocation.IsLaneLocation())
                {
                    result.Add(new ModuleListItem(ModuleGroups.Glass_Temperature_Display));
                }

                // As in the query above, a configured network with no submaster is skipped here.
                // The same holds for the later loops and queries over ConfiguredNetworks.
                foreach (var element in Installation.NetRepos.ConfiguredNetworks)
                {
                    // Flags come from submaster part numbers across all configured networks, not
                    // only the ones behind the Network_ keys. SH2MCG24 sets SmartDup, and
                    // SBP2MCG324 sets both CarPark and SmartDup. These flags are set at any
                    // location, unlike the nine groups above.
                    if (element.SubMaster?.PartNumber == "SH2MCG24")
                    {
                        this._availableNetworks |= AvailableNetworkTypes.SmartDup;
                    }
                    else if (element.SubMaster?.PartNumber == "SBP2MCG324")
                    {
                        this._availableNetworks |= AvailableNetworkTypes.CarPark;
                        this._availableNetworks |= AvailableNetworkTypes.SmartDup;
                    }
                }
                // The CarPark group is added whenever an SBP2MCG324 submaster exists, even at a
                // line or lane location. Whether its products then appear still depends on the
                // tool-type check in GetProductByGroups.
                if (Installation.NetRepos.ConfiguredNetworks.Where(i => i.SubMaster?.PartNumber == "SBP2MCG324").Any())
                {
                    result.Add(new ModuleListItem(ModuleGroups.CarPark));
                }
            }
            // NetworkSimple_1 to NetworkSimple_7 open this block. The SimpleDup flag is set only
            // inside the location test, so at a line or lane location GetAll does not list
            // simple-network modules either.
            if (networks.ContainsKey("NetworkSimple_1") || networks.ContainsKey("NetworkSimple_2") || networks.ContainsKey("NetworkSimple_3") || networks.ContainsKey("NetworkSimple_4") || networks.ContainsKey("NetworkSimple_5") || networks.ContainsKey("NetworkSimple_6") || networks.ContainsKey("NetworkSimple_7"))
            {
                if (!CurrentModuleLocation.IsLineLocation() && !CurrentModuleLocation.IsLaneLocation())
                {
                    result.Add(new ModuleListItem(ModuleGroups.SimpleDupline));
                    this._availableNetworks |= AvailableNetworkTypes.SimpleDup;
                }
            }
            // NetworkWireless_1 to NetworkWireless_7 add the Wireless group at any location. The
            // loop then sets WiDup for SH2WBU230 submasters and WiDupV2 for SH2WBU230N submasters,
            // and both flags can be set together.
            if (networks.ContainsKey("NetworkWireless_1") || networks.ContainsKey("NetworkWireless_2") || networks.ContainsKey("NetworkWireless_3") || networks.ContainsKey("NetworkWireless_4") || networks.ContainsKey("NetworkWireless_5") || networks.ContainsKey("NetworkWireless_6") || networks.ContainsKey("NetworkWireless_7"))
            {
                result.Add(new ModuleListItem(ModuleGroups.Wireless));

                foreach (var element in Installation.NetRepos.ConfiguredNetworks)
                {
                    if (element.SubMaster?.PartNumber == "SH2WBU230")
                    {
                        this._availableNetworks |= AvailableNetworkTypes.WiDup;
                    }
                    else if (element.SubMaster?.PartNumber == "SH2WBU230N")
                    {
                        this._availableNetworks |= AvailableNetworkTypes.WiDupV2;
                    }
                }
            }
            
            // Drivers
            var countEnegyMeter = Model.Installation.Installation.GetInstance().InstalledElements.Where(p => p.Family.IsEnergyMeter()).ToList().Count();
            // Drivers need a COM_1 or COM_2 key or any key starting with TCPIP. The query above
            // drops submasters by the TCPIPMASTER part number, not by network name, so a
            // TCPIP-prefixed network owned by another submaster still counts. The countEnegyMeter
            // value above counts energy-meter elements from the Installation singleton, not from
            // this page's Installation property.
            if (networks.ContainsKey("COM_2") || networks.ContainsKey("COM_1") || networks.Any(d => d.Key.StartsWith("TCPIP")))
            {
                if (!CurrentModuleLocation.IsLineLocation() && !CurrentModuleLocation.IsLaneLocation())
                {
                    // DriverList is added as soon as a COM or TCPIP key is present, before either
                    // driver flag is decided. The group can therefore appear with neither flag set
                    // and then open an empty list.
                    result.Add(new ModuleListItem(ModuleGroups.DriverList));
                    
                    if (networks.ContainsKey("COM_2") || networks.ContainsKey("COM_1"))
                    {
                        // Serial drivers are offered only while fewer than 64 energy meters are
                        // installed. With 63 meters DriverRtu is set; with 64 it is not, and
                        // DriverList then shows only TCP/IP drivers, or nothing.
                        if (countEnegyMeter < 64)
                        {
                            this._availableNetworks |= AvailableNetworkTypes.DriverRtu;
                        }
                    }
                    // TCP/IP drivers have no energy-meter limit.
                    if (networks.Any(d => d.Key.StartsWith("TCPIP")))
                    {
                        this._availableNetworks |= AvailableNetworkTypes.DriverTcpIp;
                    }
                }
            }
            
            // AddAllModulesProductListItem
            result.Add(new ModuleListItem(ModuleGroups.View_All));

            return result;
        }

        /// <summary>
        /// Maps a group returned by GetGroups to its products and returns a new collection sorted
        /// by Key with the default string comparer. A group that no case handles leaves the empty
        /// collection created first. The result depends on CurrentModuleLocation and
        /// _availableNetworks from the last GetGroups call.
        /// </summary>
        public ObservableCollection<ModuleListItem> GetProductByGroups(ModuleGroups groups)
        {
            var result = new ObservableCollection<ModuleListItem>();

            switch (groups)
            {
                // Most groups map directly to one fixed-list getter; each getter builds a new
                // collection per call.
                case ModuleGroups.Light_Switches:
                    result = GetLightSwitches();
                    break;
                case ModuleGroups.Motion_Detectors:
                    result = GetMotionDetector();
                    break;
                case ModuleGroups.Temperature:
                    result = GetTemperature();
                    break;
                case ModuleGroups.Alarm_Products:
                    result = GetAlarmProduct();
                    break;
                case ModuleGroups.Decentral_Units:
                    result = GetDecentralUnits();
                    break;
                case ModuleGroups.Cabinet_Modules:
                    result = GetCabinetModules();
                    break;
                case ModuleGroups.Sensor_Modules:
                    result = GetSensorModules();
                    break;
                case ModuleGroups.DriverList:
                    // Drivers are fetched from DriverDctManager for each flag that GetGroups set,
                    // serial drivers first. The final sort interleaves the two kinds by Key
                    // anyway.
                    if (this._availableNetworks.HasFlag(AvailableNetworkTypes.DriverRtu))
                    {
                        foreach (var d in GetDriverRtu())
                        {
                            result.Add(d);
                        }
                    }
                    if (this._availableNetworks.HasFlag(AvailableNetworkTypes.DriverTcpIp))
                    {
                        foreach(var d in GetDriverTcpIp())
                        {
                            result.Add(d);
                        }
                    }
                    break;
                case ModuleGroups.Glass_Switches:
                    result = GetGlassSwitches();
                    break;
                case ModuleGroups.Glass_Temperature_Display:
                    result = GetGlassTemperatureDisplay();
                    break;
                case ModuleGroups.CarPark:
                    // Car-park products are returned only for the Evolution and Expert tool types.
                    // Other tool types get an empty list, even though GetGroups may have offered
                    // the group.
                    if (Installation.CurrentToolVersion.ToolType == ToolVersionType.Evolution || Installation.CurrentToolVersion.ToolType == ToolVersionType.Expert)
                    {
                        result = GetCarPark();
                    }
                    break;
                case ModuleGroups.Wireless:
                    // The first-generation wireless list is always included, and the WiDupV2 list
                    // is appended to it when that flag is set. Appending is possible because
                    // GetWirelessModules returns a fresh collection on each call.
                    result = GetWirelessModules();
                    if (this._availableNetworks.HasFlag(AvailableNetworkTypes.WiDupV2))
                    {
                        foreach (var element in GetWirelessModulesV2())
                        {
                            result.Add(element);
                        }
                    }
                    break;
                case ModuleGroups.SimpleDupline:
                    result = GetSimpleDuplineModules();
                    break;
                case ModuleGroups.View_All:
                    // View_All merges several lists; GetAll decides which of them the location and
                    // flags select.
                    result = GetAll();
                    break;
            }

            // Sorting builds a fresh collection, so the caller never holds one of the intermediate
            // lists.
            return new ObservableCollection<ModuleListItem>(result.OrderBy(i => i.Key));

        }

        /// <summary>
        /// Asks DriverDctManager for the TCP/IP instruments by processing a request token built by
        /// TokenFactory. Each instrument becomes a row whose Key and PartNumber are its Name and
        /// whose Description is NameDisplay. Every call issues a new request, and nothing is cached
        /// here.
        /// </summary>
        private static IEnumerable<ModuleListItem> GetDriverTcpIp()
        {
            var result = new ObservableCollection<ModuleListItem>();
            var originMessage = TokenFactory.GetTcpIpInstrumentsRequest();
            var requestManager = Model.Management.Import.ModBus.Instruments.DriverDctManager.Instance;
            var response = requestManager.ProcessToken(originMessage) as GetTcpIpInstrumentsResponse;
            foreach (var instrument in response.Instruments)
            {
                result.Add(new ModuleListItem(instrument.Name, instrument.NameDisplay, true));
            }
            return result;
        }

        /// <summary>
        /// Serial counterpart of GetDriverTcpIp: it follows the same request path with the serial
        /// request token. Its rows are built with the driver constructor, so each also carries
        /// IdDriver, IdConfiguration and DriverVersion for its instrument.
        /// </summary>
        private static IEnumerable<ModuleListItem> GetDriverRtu()
        {
            var result = new ObservableCollection<ModuleListItem>();
            var originMessage = TokenFactory.GetSerialInstrumentsRequest();
            var requestManager = Model.Management.Import.ModBus.Instruments.DriverDctManager.Instance;
            var response = requestManager.ProcessToken(originMessage) as GetSerialInstrumentsResponse;
            foreach (var instrument in response.Instruments)
            {
                result.Add(new ModuleListItem(instrument.Name, instrument.IdDriver, instrument.IdConfiguration, instrument.DriverVersion, instrument.NameDisplay));
            }
            return result;
        }

        #region Get of partnumbers per type of module
        
        /// <summary>
        /// Network kinds found by GetGroups, which resets it to None at the start of each call.
        /// GetProductByGroups, GetAll, GetCarPark and GetWirelessModulesV2 read it. Before the
        /// first GetGroups call it holds the enum default, None.
        /// </summary>
        private AvailableNetworkTypes _availableNetworks;

        /// <summary>
        /// Twelve sensor part numbers. As with the other fixed lists, a new collection is built per
        /// call, so callers may add to it without affecting later calls.
        /// </summary>
        private ObservableCollection<ModuleListItem> GetSensorModules()
        {
            return new ObservableCollection<ModuleListItem>
            {
                new ModuleListItem("BSH_LUX_U"),
                new ModuleListItem("BSN_ANE_U"),
                new ModuleListItem("SHSUCOTL"),
                new ModuleListItem("SHSUCOTHL"),
                new ModuleListItem("SHSUCOT"),
                new ModuleListItem("SHSUCOTH"),
                new ModuleListItem("SHSUT"),
                new ModuleListItem("SHSUTH"),
                new ModuleListItem("SHSUCOTD"),
                new ModuleListItem("SHSUCOTHD"),
                new ModuleListItem("SHSUTD"),
                new ModuleListItem("SHSUTHD")
            };
        }

        /// <summary>
        /// Builds the View_All list from the flags and the location. A line location gets only the
        /// car-park and WiDupV2 lists, each gated by its flag. A location that is neither line nor
        /// lane gets every list whose flag is set. A lane location matches neither branch and gets
        /// an empty list. Contains uses ModuleListItem.Equals, so a part number in two lists is
        /// kept once: SHA4XLS4P90L appears in GetLightSwitches and GetMotionDetector but is added
        /// only from the first.
        /// </summary>
        private ObservableCollection<ModuleListItem> GetAll()
        {
            var operativeProducts = new ObservableCollection<ModuleListItem>();
            if (CurrentModuleLocation.IsLineLocation())
            {
                // Has car park module
                if (this._availableNetworks.HasFlag(AvailableNetworkTypes.CarPark))
                {
                    foreach (var item in GetCarPark())
                    {
                        if (!operativeProducts.Contains(item))
                        {
                            operativeProducts.Add(item);
                        }
                    }
                }
                // Has wireless modules V2
                if (this._availableNetworks.HasFlag(AvailableNetworkTypes.WiDupV2))
                {
                    foreach (var item in GetWirelessModulesV2())
                    {
                        if (!operativeProducts.Contains(item))
                        {
                            operativeProducts.Add(item);
                        }
                    }
                }
            }
            else if (!CurrentModuleLocation.IsLineLocation() && !CurrentModuleLocation.IsLaneLocation())
            {
                // Has SmartDup
                if (this._availableNetworks.HasFlag(AvailableNetworkTypes.SmartDup))
                {
                    // These nine lists match the nine groups GetGroups offers for Network_ keys.
                    // Here they depend on the SmartDup flag instead, which only SH2MCG24 or
                    // SBP2MCG324 submasters set.
                    foreach (var item in GetLightSwitches())
                    {
                        if (!operativeProducts.Contains(item))
                        {
                            operativeProducts.Add(item);
                        }
                    }
                    foreach (var item in GetMotionDetector())
                    {
                        if (!operativeProducts.Contains(item))
                        {
                            operativeProducts.Add(item);
                        }
                    }
                    foreach (var item in GetTemperature())
                    {
                        if (!operativeProducts.Contains(item))
                        {
                            operativeProducts.Add(item);
                        }
                    }
                    foreach (var item in GetAlarmProduct())
                    {
                        if (!operativeProducts.Contains(item))
                        {
                            operativeProducts.Add(item);
                        }
                    }
                    foreach (var item in GetDecentralUnits())
                    {
                        if (!operativeProducts.Contains(item))
                        {
                            operativeProducts.Add(item);
                        }
                    }
                    foreach (var item in GetCabinetModules())
                    {
                        if (!operativeProducts.Contains(item))
                        {
                            operativeProducts.Add(item);
                        }
                    }
                    foreach (var item in GetSensorModules())
                    {
                        if (!operativeProducts.Contains(item))
                        {
                            operativeProducts.Add(item);
                        }
                    }
                    foreach (var item in GetGlassSwitches())
                    {
                        if (!operativeProducts.Contains(item))
                        {
                            operativeProducts.Add(item);
                        }
                    }
                    foreach (var item in GetGlassTemperatureDisplay())
                    {
                        if (!operativeProducts.Contains(item))
                        {
                            operativeProducts.Add(item);
                        }
                    }
                }
                // Has simple Dup
                if (this._availableNetworks.HasFlag(AvailableNetworkTypes.SimpleDup))
                {
                    foreach (var item in GetSimpleDuplineModules())
                    {
                        if (!operativeProducts.Contains(item))
                        {
                            operativeProducts.Add(item);
                        }
                    }
                }
                // Has Wi-Dup
                if (this._availableNetworks.HasFlag(AvailableNetworkTypes.WiDup))
                {
                    foreach (var item in GetWirelessModules())
                    {
                        if (!operativeProducts.Contains(item))
                        {
                            operativeProducts.Add(item);
                        }
                    }
                }
                // Has Wi-Dup v2
                if (this._availableNetworks.HasFlag(AvailableNetworkTypes.WiDupV2))
                {
                    // Has no Wi-Dup
                    if (!this._availableNetworks.HasFlag(AvailableNetworkTypes.WiDup))
                    {
                        // WiDupV2 brings in the first-generation wireless list as well. It is
                        // added here only if the WiDup block above has not already added it.
                        foreach (var item in GetWirelessModules())
                        {
                            if (!operativeProducts.Contains(item))
                            {
                                operativeProducts.Add(item);
                            }
                        }
                    }
                    foreach (var item in GetWirelessModulesV2())
                    {
                        if (!operativeProducts.Contains(item))
                        {
                            operativeProducts.Add(item);
                        }
                    }
                }
                // Has car park
                if (this._availableNetworks.HasFlag(AvailableNetworkTypes.CarPark))
                {
                    // Car-park products are added here whenever the CarPark flag is set, with no
                    // tool-type condition.
                    foreach (var item in GetCarPark())
                    {
                        if (!operativeProducts.Contains(item))
                        {
                            operativeProducts.Add(item);
                        }
                    }
                }
                // Has drivers
                if (this._availableNetworks.HasFlag(AvailableNetworkTypes.DriverRtu))
                {
                    // Each GetAll call makes a fresh ProcessToken call for each driver flag that
                    // is set, so View_All with both flags issues two requests.
                    foreach (var item in GetDriverRtu())
                    {
                        if (!operativeProducts.Contains(item))
                        {
                            operativeProducts.Add(item);
                        }
                    }
                }
                if (this._availableNetworks.HasFlag(AvailableNetworkTypes.DriverTcpIp))
                {
                    foreach (var item in GetDriverTcpIp())
                    {
                        if (!operativeProducts.Contains(item))
                        {
                            operativeProducts.Add(item);
                        }
                    }
                }
            }
            return operativeProducts;
        }

        /// <summary>
        /// Motion-detector part numbers. SHA4XLS4P90L and SHE5XLS4P90L also appear in
        /// GetLightSwitches.
        /// </summary>
        private ObservableCollection<ModuleListItem> GetMotionDetector()
        {
            return new ObservableCollection<ModuleListItem>
            {
                new ModuleListItem("B4X_PIR90_U"),
                new ModuleListItem("B5X_PIR90_U"),
                new ModuleListItem("SHA4XLS4P90L"),
                new ModuleListItem("SHE5XLS4P90L"),
                new ModuleListItem("SHSQP360L"),
                new ModuleListItem("SBQP360L24M"),
                new ModuleListItem("SBQP360L24MF"),
                new ModuleListItem("SBQP360L24MFO"),
                new ModuleListItem("SHQP360L7M"),
                new ModuleListItem("SHQP360L7MF"),
                new ModuleListItem("SHQP360L7MFO"),
                new ModuleListItem("SHA4XP90L"),
                new ModuleListItem("SHE5XP90L"),
                new ModuleListItem("BSP_PIR90x_U"),
                new ModuleListItem("BSD_PIR90_U"),
                new ModuleListItem("BSB_PIR90_U"),
                new ModuleListItem("SHSDP90L"),
                new ModuleListItem("SHSBP90L"),
                new ModuleListItem("SHSPP90Lx"),
                new ModuleListItem("SHA4XP150"),
                new ModuleListItem("SHA4XP150L"),
                new ModuleListItem("SHE5XP150"),
                new ModuleListItem("SHE5XP150L")
            };
        }

        /// <summary>
        /// Temperature part numbers. SHA4XLS4TH and SHE5XLS4TH also appear in GetLightSwitches.
        /// </summary>
        private ObservableCollection<ModuleListItem> GetTemperature()
        {
            return new ObservableCollection<ModuleListItem>
            {
                new ModuleListItem("SHA4XLS4TH"),
                new ModuleListItem("SHE5XLS4TH"),
                new ModuleListItem("SHA4XTEMDIS"),
                new ModuleListItem("SHE5XTEMDIS"),
                new ModuleListItem("SHEKxTEMDIS"),
                new ModuleListItem("SHA4XLS2TEMDIS"),
                new ModuleListItem("SHE5XLS2TEMDIS"),
                new ModuleListItem("SHA4XLS2TEMDISU"),
                new ModuleListItem("SHE5XLS2TEMDISU"),
                new ModuleListItem("BSI_TEMANA_U"),
                new ModuleListItem("BSI_TEMANB_U")
            };
        }

        /// <summary>
        /// Alarm part numbers, listed in both the Alarm_Products group and the SmartDup part of
        /// GetAll.
        /// </summary>
        private ObservableCollection<ModuleListItem> GetAlarmProduct()
        {
            return new ObservableCollection<ModuleListItem>
            {
                new ModuleListItem("BACC_KEYPAD_DC_U"),
                new ModuleListItem("BDD_INCON4_U"),
                new ModuleListItem("BSF_WAT_U"),
                new ModuleListItem("BSG_SMO_U"),
                new ModuleListItem("BSG_SMOA_U")
            };
        }

        /// <summary>
        /// Glass switch part numbers, in white and black variants as the W and B in the codes pair
        /// them.
        /// </summary>
        private ObservableCollection<ModuleListItem> GetGlassSwitches()
        {
            return new ObservableCollection<ModuleListItem>
            {
                new ModuleListItem("SHG503WLS6"),
                new ModuleListItem("SHG503BLS6"),
                new ModuleListItem("SHG060WLS4"),
                new ModuleListItem("SHG060BLS4"),
                new ModuleListItem("SHG503WSLD"),
                new ModuleListItem("SHG503BSLD"),
                new ModuleListItem("SHG060WSLD"),
                new ModuleListItem("SHG060BSLD")
            };
        }

        /// <summary>
        /// Glass temperature-display part numbers; they share no entries with GetGlassSwitches.
        /// </summary>
        private ObservableCollection<ModuleListItem> GetGlassTemperatureDisplay()
        {
            return new ObservableCollection<ModuleListItem>
            {
                new ModuleListItem("SHG503WSLT"),
                new ModuleListItem("SHG503BSLT"),
                new ModuleListItem("SHG060WSLT"),
                new ModuleListItem("SHG060BSLT")
            };
        }

        /// <summary>
        /// Picks one of three lists, checked in order. A car-park location gets the four modules
        /// below. Otherwise, when WiDupV2 is set, the result is SBP2DIW48524 and SBP2DI48524. In
        /// every other case it is SBP2DI48524 alone.
        /// </summary>
        private ObservableCollection<ModuleListItem> GetCarPark()
        {
            if (CurrentModuleLocation.IsCarparkLocation())
            {
                return new ObservableCollection<ModuleListItem>
                {
                    new ModuleListItem("SBPSUSL"),
                    new ModuleListItem("SBPSUSL45"),
                    new ModuleListItem("SBPSUSCNT"),
                    new ModuleListItem("SBPILED")
                };
            }

            if (this._availableNetworks.HasFlag(AvailableNetworkTypes.WiDupV2))
            {
                return new ObservableCollection<ModuleListItem>
                {
                    new ModuleListItem("SBP2DIW48524"),
                    new ModuleListItem("SBP2DI48524")
                };
            }
            return new ObservableCollection<ModuleListItem>
            {
                new ModuleListItem("SBP2DI48524")
            };
        }

        /// <summary>
        /// Decentral-unit part numbers; none of them appears in another fixed list here.
        /// </summary>
        private ObservableCollection<ModuleListItem> GetDecentralUnits()
        {
            return new ObservableCollection<ModuleListItem>
            {
                new ModuleListItem("BDA_RE13A_U"),
                new ModuleListItem("BDA_INVOL_U"),
                new ModuleListItem("BDB_IOCP8_U"),
                new ModuleListItem("BDB_IOCP8A_U"),
                new ModuleListItem("BDB_INCON4_U"),
                new ModuleListItem("BDB_INCON8_U"),
                new ModuleListItem("SHDRODC230"),
                new ModuleListItem("SHPOUTV224"),
                new ModuleListItem("SHPINCNT4"),
                new ModuleListItem("SHPINCNTS04"),
                new ModuleListItem("SHPINV324"),
                new ModuleListItem("SHPINV2T1P124"),
                new ModuleListItem("SHPINT1P1"),
                new ModuleListItem("SHPINNI2"),
                new ModuleListItem("SHPINA224"),
                new ModuleListItem("SBB4I2O230"),
                new ModuleListItem("SBB4I2O24"),
                new ModuleListItem("SBB4I"),
                new ModuleListItem("SBB2I"),
                new ModuleListItem("SBB4I2O230T"),
                new ModuleListItem("SBB4I2O24T"),
                new ModuleListItem("SBB4I2O230T6"),
                new ModuleListItem("SBB4I2O24T6"),
                new ModuleListItem("SBB4I2O230B"),
                new ModuleListItem("SBB4I2O24B"),
                new ModuleListItem("SBB4I2O230T6TB"),
                new ModuleListItem("SBB4I2O24T6TB")
            };
        }

        /// <summary>
        /// Light-switch part numbers. Four of them overlap GetMotionDetector and GetTemperature,
        /// which GetAll resolves through Equals.
        /// </summary>
        private ObservableCollection<ModuleListItem> GetLightSwitches()
        {
            return new ObservableCollection<ModuleListItem>
            {
                new ModuleListItem("B4X_LS4_U"),
                new ModuleListItem("B5X_LS4_U"),
                new ModuleListItem("BEW_LS1_U"),
                new ModuleListItem("BEW_LS2_U"),
                new ModuleListItem("BEW_LS3_U"),
                new ModuleListItem("BEW_LS4_U"),
                new ModuleListItem("SH_8158"),
                new ModuleListItem("SHA4XLS4P90L"),
                new ModuleListItem("SHE5XLS4P90L"),
                new ModuleListItem("SHA4XLS4TH"),
                new ModuleListItem("SHE5XLS4TH")
            };
        }

        /// <summary>
        /// Cabinet-module part numbers for the Cabinet_Modules group and the SmartDup part of
        /// GetAll.
        /// </summary>
        private ObservableCollection<ModuleListItem> GetCabinetModules()
        {
            return new ObservableCollection<ModuleListItem>
            {
                new ModuleListItem("SH2D10V424"),
                new ModuleListItem("SH2D500WE230"),
                new ModuleListItem("SH2D500W1230"),
                new ModuleListItem("SH2INDI424"),
                new ModuleListItem("SH2RE16A2E230"),
                new ModuleListItem("SH2EM16A230"),
                new ModuleListItem("SH2RE16A4"),
                new ModuleListItem("SH2RODC224"),
                new ModuleListItem("SH2ROAC224"),
                new ModuleListItem("SH2RE1A424"),
                new ModuleListItem("SH2SSTRI424"),
                new ModuleListItem("SB2DALI230"),
                new ModuleListItem("SB2DALIT8230"),
                new ModuleListItem("SB2REP230"),
            };
        }

        /// <summary>
        /// Returns an empty list at a car-park location, so neither the Wireless group nor GetAll
        /// shows first-generation wireless modules there.
        /// </summary>
        private ObservableCollection<ModuleListItem> GetWirelessModules()
        {
            if (CurrentModuleLocation.IsCarparkLocation())
            {
                return new ObservableCollection<ModuleListItem>();
            }
            return new ObservableCollection<ModuleListItem>
            {
                new ModuleListItem("SHA4XWLS4"),
                new ModuleListItem("SHE5XWLS4"),
                new ModuleListItem("SHDWRE16AE230"),
                new ModuleListItem("SHDWEM16A230"),
                new ModuleListItem("SHDWWISEN"),
                new ModuleListItem("SHDWWISENIN1"),
                new ModuleListItem("SHE5XWLS4WFT"),
                new ModuleListItem("SHE5XWLS4BFT"),
                new ModuleListItem("SHE5XWLS4WF"),
                new ModuleListItem("SHE5XWLS4BF")
            };
        }

        /// <summary>
        /// Builds two parts. The residential modules appear at any location other than a car park.
        /// The commercial ones appear only for the Evolution and Expert tool types: SBPSMWBAT at a
        /// car-park location, or SBP2DIW48524 elsewhere when Installation.IsDebugMode is set. Both
        /// callers in this class invoke it only when WiDupV2 is set, so the inner flag checks pass
        /// for them. At a car-park location with any other tool type the list is empty.
        /// </summary>
        private ObservableCollection<ModuleListItem> GetWirelessModulesV2()
        {
            var result = new ObservableCollection<ModuleListItem>();

            #region Residential network modules (Wi·Dup v2)
            if (!CurrentModuleLocation.IsCarparkLocation())
            {
                result.Add(new ModuleListItem("SHJWRE10AE230"));
                result.Add(new ModuleListItem("SHJWRE10AE115"));
                result.Add(new ModuleListItem("SHJWRE10AEBLS230"));
                result.Add(new ModuleListItem("SHJWRE10AEWLS230"));
                result.Add(new ModuleListItem("SHJWEM16A230"));
                result.Add(new ModuleListItem("SHJWEM16A115"));
                result.Add(new ModuleListItem("SHJWD200WE230"));
                result.Add(new ModuleListItem("SHJWD200WE115"));
                result.Add(new ModuleListItem("SHJWD200WEBLS230"));
                result.Add(new ModuleListItem("SHJWD200WEWLS230"));
                result.Add(new ModuleListItem("SBP2WREP230"));
                result.Add(new ModuleListItem("SHJWINS04230"));
                result.Add(new ModuleListItem("SHJWINS04115"));
            }
            
            #endregion

            #region Commercial network modules (Wi·Dup v2)
            if (Installation.CurrentToolVersion.ToolType == ToolVersionType.Evolution || Installation.CurrentToolVersion.ToolType == ToolVersionType.Expert)
            {
                if (CurrentModuleLocation.IsCarparkLocation())
                {
                    if (this._availableNetworks.HasFlag(AvailableNetworkTypes.WiDupV2))
                    {
                        result.Add(new ModuleListItem("SBPSMWBAT"));
                    }
                }
                else if (Installation.IsDebugMode)
                {
                    if (this._availableNetworks.HasFlag(AvailableNetworkTypes.WiDupV2))
                    {
                        result.Add(new ModuleListItem("SBP2DIW48524"));
                    }
                }
            }
            
            #endregion

            return result;
        }

        /// <summary>
        /// Simple-network part numbers mostly lack the _U suffix used in the other lists. Under the
        /// part-number comparison, BSG_SMO and BSG_SMO_U therefore stay separate rows in GetAll.
        /// </summary>
        private ObservableCollection<ModuleListItem> GetSimpleDuplineModules()
        {
            return new ObservableCollection<ModuleListItem>
            {
                new ModuleListItem("B4X_LS4"),
                new ModuleListItem("B5X_LS4"),
                new ModuleListItem("BEW_LS1"),
                new ModuleListItem("BEW_LS2"),
                new ModuleListItem("BEW_LS3"),
                new ModuleListItem("BEW_LS4"),
                new ModuleListItem("B4X_PIR90"),
                new ModuleListItem("B5X_PIR90"),
                new ModuleListItem("BDD_INCON4"),
                new ModuleListItem("BDB_INCON4"),
                new ModuleListItem("BDB_INCON8"),
                new ModuleListItem("BDB_IOCP8"),
                new ModuleListItem("BDB_IOCP8A"),
                new ModuleListItem("BDA_INVOL"),
                new ModuleListItem("BOW_LS4"),
                new ModuleListItem("BPC_INCON2"),
                new ModuleListItem("BPC_INCON2A"),
                new ModuleListItem("BSD_PIR90"),
                new ModuleListItem("BSD_PIR90A"),
                new ModuleListItem("BSP_PIR90"),
                new ModuleListItem("BSP_PIR90A"),
                new ModuleListItem("BSN_ANE"),
                new ModuleListItem("BACC_KEYPAD_DC"),
                new ModuleListItem("BSG_SMO"),
                new ModuleListItem("BSG_SMOA"),
                new ModuleListItem("BSQ_PIR360"),
                new ModuleListItem("BFW_PIR90"),
                new ModuleListItem("BOW_PIR90"),
                new ModuleListItem("BOW_PIR90A"),
                new ModuleListItem("BEL_PIR90"),
                new ModuleListItem("BSK_MAG"),
                new ModuleListItem("BSA_IND"),
                new ModuleListItem("BSA_INDA"),
                new ModuleListItem("BSE_MAG"),
                new ModuleListItem("BSE_MAGA"),
                new ModuleListItem("BDE_RE13A"),
                new ModuleListItem("BFW_HUM"),
                new ModuleListItem("B4X_TEMDIS"),
                new ModuleListItem("B5X_TEMDIS"),
                new ModuleListItem("BOW_HUM"),
                new ModuleListItem("BSH_LUX_A"),
                new ModuleListItem("BSH_LUX_B"),
                new ModuleListItem("G43111120"),
                new ModuleListItem("BFW_TEMANA"),
                new ModuleListItem("BOW_TEMANA"),
                new ModuleListItem("BEL_TEMANA"),
                new ModuleListItem("BSI_TEMANA"),
                new ModuleListItem("BDA_SSTRI1"),
                new ModuleListItem("BSM_CAPSTD1"),
                new ModuleListItem("BH4_RE16A4_230"),
                new ModuleListItem("BH4_RE16A8_230"),
                new ModuleListItem("BH8_RE20A4_230"),
                new ModuleListItem("BH4_SSTRI8_230"),
                new ModuleListItem("BH4_RO5A2_230"),
                new ModuleListItem("BH4_RO5ADC2_230"),
                new ModuleListItem("BH2_SEP_230"),
                new ModuleListItem("BFW_TEMTHE"),
                new ModuleListItem("BOW_TEMTHE"),
                new ModuleListItem("BEW_TEMDIS"),
                new ModuleListItem("BFW_TEMDIS"),
                new ModuleListItem("BOW_TEMDIS"),
                new ModuleListItem("BSF_WAT"),
                new ModuleListItem("G42484134"),
                new ModuleListItem("SH2D500W230"),
                new ModuleListItem("BH4_D230W2_230"),
                new ModuleListItem("BH4_D500W_230"),
                new ModuleListItem("BH6_D500W2_230"),
                new ModuleListItem("BFW_LS4"),
                new ModuleListItem("BDA_RE13A"),
                new ModuleListItem("BSB_PIR90"),
                new ModuleListItem("G34396470230")
            };
        }
        #endregion

        /// <summary>
        /// Row shown in the wizard's group and product lists. Group rows carry a ModuleGroups value
        /// and no PartNumber. Product rows carry a PartNumber and, for serial drivers, DctIdDriver,
        /// DctIdConfiguration and DctDriverVersion. Equality and hashing look only at PartNumber,
        /// ignoring case under the invariant culture.
        /// </summary>
        public class ModuleListItem
        {
            /// <summary>
            /// Product row: Key, PartNumber and PartNumberTooltip all hold the raw key. Description
            /// is keyDisplay after ToUserString, falling back to the key when that result is null
            /// or empty.
            /// </summary>
            public ModuleListItem(string key, string keyDisplay = "", bool available = true)
                : this(key, keyDisplay.ToUserString())
            {
                PartNumber = key;
                PartNumberTooltip = key;
            }

            /// <summary>
            /// Group row: Key is the enum member's name, and Description is its localized text, or
            /// the name when that is empty. PartNumber stays null, so any two group rows compare
            /// equal under Equals and ==.
            /// </summary>
            public ModuleListItem(ModuleGroups group)
                : this(group.ToString(), group.Localize())
            {
                Group = group;
            }

            /// <summary>
            /// Shared by the public constructors through this(...). A null or empty desc falls back
            /// to key, so Description is empty only when key is null or empty.
            /// </summary>
            private ModuleListItem(string key, string desc)
            {
                Key = key;
                if (!string.IsNullOrEmpty(desc))
                {
                    Description = desc;
                    return;
                }
                Description = key;
            }

            /// <summary>
            /// Serial-driver row. Unlike the first constructor, it passes PartNumberTooltip through
            /// ToUserString instead of storing the raw key.
            /// </summary>
            public ModuleListItem(string key, string dctIdDriver, int dctIdConfiguration, string dctDriverVersion, string keyDisplay = "")
                : this(key, keyDisplay.ToUserString())
            {
                PartNumber = key;
                PartNumberTooltip = key.ToUserString();
                DctIdDriver = dctIdDriver;
                DctIdConfiguration = dctIdConfiguration;
                DctDriverVersion = dctDriverVersion;
            }

            public string Key { get; set; }

            public string Description { get; set; }

            public string PartNumberTooltip { get; set; }

            public string PartNumber { get; set; }

            public ModuleGroups Group { get; set; }

            public string DctIdDriver { get; set; }

            public int DctIdConfiguration { get; set; }

            public string DctDriverVersion { get; set; }

            /// <summary>
            /// Two rows are equal when their PartNumber values match, ignoring case under the
            /// invariant culture, so "sbpsusl" equals "SBPSUSL". Null and objects of any other type
            /// are never equal.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null)
                {
                    return false;
                }
                var other = obj as ModuleListItem;
                if (other == null)
                {
                    return false;
                }
                return string.Compare(PartNumber, other.PartNumber, StringComparison.InvariantCultureIgnoreCase) == 0;
            }

            /// <summary>
            /// Hashes with the same invariant-culture, case-insensitive comparer that Equals uses,
            /// so rows that compare equal hash equal. Null and empty part numbers share the hash of
            /// the empty string. Multiplying by 8 keeps that agreement, since equal inputs still
            /// give equal results.
            /// </summary>
            public override int GetHashCode()
            {
                if (string.IsNullOrEmpty(PartNumber))
                {
                    return string.Empty.GetHashCode() * 8;
                }
                return StringComparer.InvariantCultureIgnoreCase.GetHashCode(PartNumber) * 8;
            }

            /// <summary>
            /// Casting to object makes the first two checks reference comparisons instead of
            /// recursive calls to this operator. Two nulls are equal and a single null is not;
            /// otherwise the part-number rule of Equals applies.
            /// </summary>
            public static bool operator ==(ModuleListItem first, ModuleListItem second)
            {
                if ((object)first == second)
                {
                    return true;
                }
                if ((object)first == null || (object)second == null)
                {
                    return false;
                }
                return string.Compare(first.PartNumber, second.PartNumber, StringComparison.InvariantCultureIgnoreCase) == 0;
            }

            /// <summary>
            /// Defined as the negation of ==, so the two operators never disagree.
            /// </summary>
            public static bool operator !=(ModuleListItem first, ModuleListItem second)
            {
                return !(first == second);
            }
        }
    }
}
