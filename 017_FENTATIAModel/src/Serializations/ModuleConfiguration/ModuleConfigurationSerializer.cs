/*
 * Produces the module configuration XML for an installation: one subnet element per active
 * submaster, holding the submaster's identity, its EEPROM data when it is wireless, the subnet
 * type, its MAC address and a block with each qualifying module of that subnet. Init must run
 * first, since it fills the two dictionaries that GetDocument reads; without it only the XML
 * declaration and an empty root are produced. FillModuleSection adds each module's header and,
 * through its Configurator, the EEPROM and diagnostics tables as hex text. The class also builds
 * the 35-byte EEPROM frame that configures a wireless submaster from its WirelessBusInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FENTATIA.DataAccess;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Serializations.ModuleConfiguration.Configurators;
using FENTATIA.Localization;
using FENTATIA.Model.Serializations.ModuleConfiguration.Commands;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using NLog;
using FENTATIA.Model.Management.ModulesEEprom;
using Module = FENTATIA.Model.Core.Module;

namespace FENTATIA.Model.Serializations.ModuleConfiguration
{
    public class ModuleConfigurationSerializer : Serializer<ModuleConfigurationTags>
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Modules keyed by network name; each list holds a module at most once, and submasters
        /// themselves are never added here.
        /// </summary>
        private Dictionary<String, List<Module>> ModulesPerSubnet { get; set; }
        /// <summary>
        /// One submaster per network name; when several resolve to the same name, the first one met
        /// in Init is kept.
        /// </summary>
        private Dictionary<String, ModuleSubmasterBase> SubMastersPerSubnet { get; set; }

        /// <summary>
        /// Part numbers that select a branch in ManageSubMasterWirelessEEprom; any other part
        /// number leaves the 35-byte frame all zero.
        /// </summary>
        private const string kDupWlSubmasterPn = "SH2WBU230";
        private const string kDupWlNewSubmasterPn = "SH2WBU230N";

        /// <summary>
        /// Length of the wireless submaster EEPROM frame; the named offsets below reach index 20
        /// only, so bytes 21 to 34 keep the zero the factory gives them.
        /// </summary>
        private const int CMD35_LEN = 35;
        private const int CMD35_SM_MAC_ADDR_0 = 0;
        private const int CMD35_SM_MAC_ADDR_1 = 1;
        private const int CMD35_SM_MAC_ADDR_2 = 2;
        private const int CMD35_RESERVED_3 = 3;
        private const int CMD35_RESERVED_4 = 4;
        private const int CMD35_RESERVED_5 = 5;
        private const int CMD35_RESERVED_6 = 6;
        private const int CMD35_CHANNEL_WORK_MODALITY = 7;
        private const int CMD35_CHANNEL_ALLOWED_SET = 8;
        private const int CMD35_SECURITY_LEVEL = 9;
        private const int CMD35_MSB_WM_BROADCAST_MASK = 10;
        private const int CMD35_WRITE_RETRY_COUNT = 11;
        /// <summary>
        /// Each 16-bit setting takes two slots, low byte first.
        /// </summary>
        private const int CMD35_CONTROL_STATUS_TIMEOUT_LSB = 12;
        private const int CMD35_CONTROL_STATUS_TIMEOUT_MSB = 13;
        private const int CMD35_DIAGNOSTIC_NOTIFY_TIMEOUT_LSB = 14;
        private const int CMD35_DIAGNOSTIC_NOTIFY_TIMEOUT_MSB = 15;
        private const int CMD35_ORPHAN_TIMEOUT_LSB = 16;
        private const int CMD35_ORPHAN_TIMEOUT_MSB = 17;
        private const int CMD35_FAST_OUTPUT_REFRESH_TIME_LSB = 18;
        private const int CMD35_FAST_OUTPUT_REFRESH_TIME_MSB = 19;
        private const int CMD35_TX_RADIO_POWER = 20;

        public ModuleConfigurationSerializer() : base()
        {
            ModulesPerSubnet = new Dictionary<String, List<Module>>();
            SubMastersPerSubnet = new Dictionary<String, ModuleSubmasterBase>();
        }

        /// <summary>
        /// Walks inst.InstalledElements but resolves each module's network through the Installation
        /// property, so that property must refer to an installation whose NetRepos knows these
        /// modules. The key is the OwnedNetwork of the submaster of the module's network, so
        /// modules share a key with the submaster that owns their network. Calling Init again adds
        /// to the existing dictionaries rather than rebuilding them.
        /// </summary>
        public override void Init(FENTATIA.Model.Installation.Installation inst)
        {
            foreach (IElement e in inst.InstalledElements)
            {
                if (e is Module)
                {
                    Module m = e as Module;
                    // Evaluated for every Module before any filtering, including modules of
                    // families that are skipped below.
                    String network = this.Installation.NetRepos.GetNetwork(m).SubMaster.OwnedNetwork;

                    if (e is ModuleSubmasterBase)
                    {
                        ModuleSubmasterBase sm = e as ModuleSubmasterBase;

                        // Submasters owning COM_1, COM_2, Undefined or any network whose name
                        // starts with TCPIP get no subnet entry; the test reads sm.OwnedNetwork
                        // while the key stored is network.
                        if (sm.OwnedNetwork != "COM_1" && sm.OwnedNetwork != "COM_2" && !(sm.OwnedNetwork).StartsWith("TCPIP") && sm.OwnedNetwork != "Undefined")
                        {
                            if (!SubMastersPerSubnet.ContainsKey(network))
                            {
                                SubMastersPerSubnet.Add(network, sm);
                            }
                        }
                    }                         
                    else if (m.NetFamily == NetworkFamilies.SmartDupline)
                    {
                        if (!ModulesPerSubnet.ContainsKey(network))
                        {
                            ModulesPerSubnet.Add(network, new List<Module>());
                        }

                        if (!ModulesPerSubnet[network].Contains(m)) 
                        {
                            ModulesPerSubnet[network].Add(m);
                        }
                    }
                    else if (m.NetFamily == NetworkFamilies.SimpleDupline)
                    {
                        if (!ModulesPerSubnet.ContainsKey(network))
                        {
                            ModulesPerSubnet.Add(network, new List<Module>());
                        }

                        if (!ModulesPerSubnet[network].Contains(m))
                        {
                            ModulesPerSubnet[network].Add(m);
                        }
                    }
                    else if (m.NetFamily == NetworkFamilies.WiDupline)
                    {
                        if (!ModulesPerSubnet.ContainsKey(network))
                        {
                            ModulesPerSubnet.Add(network, new List<Module>());
                        }

                        if (!ModulesPerSubnet[network].Contains(m))
                        {
                            ModulesPerSubnet[network].Add(m);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the XML by string concatenation in SubMastersPerSubnet enumeration order;
        /// submasters whose IsActive is false produce nothing. Within each subnet the tags follow a
        /// fixed sequence: header fields, the optional wireless EEPROM table, subnet_type,
        /// mac_address, then config_modules_block.
        /// </summary>
        public override StringBuilder GetDocument(bool isInfoToolDocument = false)
        {
            StringBuilder sb = new StringBuilder();
            ModuleConfigurationTags root = ModuleConfigurationTags.module_configuration;

            sb.AppendLine("<?xml version=\"1.0\" encoding=\"UTF-8\" ?>");
            sb.AppendLine(ModuleConfigurationExtensions.GetAsXMLTagOpen(root));
           
            ModuleConfigurationTags sub = ModuleConfigurationTags.subnet;
            foreach (ModuleSubmasterBase sm in SubMastersPerSubnet.Values)
            {
                if (sm.IsActive)
                {
                    sb.AppendLine(sub.GetAsXMLTagOpen());

                    sb.AppendLine(GetAsXML(ModuleConfigurationTags.subnet_slot, SerializationSupport.GetNetworkForSerialization(sm)));
                    sb.AppendLine(GetAsXML(ModuleConfigurationTags.unique_id, sm.UId));
                    sb.AppendLine(GetAsXML(ModuleConfigurationTags.display_name, sm.Name.ToBase64String(), false));
                    sb.AppendLine(GetAsXML(ModuleConfigurationTags.part_number, sm.PartNumber, false));
                    sb.AppendLine(GetAsXML(ModuleConfigurationTags.protocol_id, sm.GetProtocolId()));
                    sb.AppendLine(GetAsXML(ModuleConfigurationTags.port_id, sm.GetPortId()));                    
                    sb.AppendLine(GetAsXML(ModuleConfigurationTags.debug_name, sm.GetDebugName(), false));
                    sb.AppendLine(GetAsXML(ModuleConfigurationTags.location_id, sm.CurrentLocationId));

                    // Only wireless submasters get an eeprom_table element here; its open and
                    // close tags are appended without a line break, unlike the other tags.
                    if (sm.NetFamily == NetworkFamilies.WiDupline)
                    {
                        sb.Append(ModuleConfigurationTags.eeprom_table.GetAsXMLTagOpen());

                        // Switches the submaster itself to REV_0 before CurrentFwRev is read, so
                        // the revision written and the one used for the EEPROM lookup are those of
                        // REV_0, and the model stays on REV_0 afterwards.
                        if (sm.Revision != ElementRevision.REV_0)
                        {
                            sm.SwitchToRevision((int)ElementRevision.REV_0);
                        }

                        sb.AppendLine(GetAsXML(ModuleConfigurationTags.fw_revisions, sm.CurrentFwRev, false));

                        // Asks the EEPROM manager singleton for this submaster's EEPROM at that
                        // firmware revision; if the response is null or of another type, the as
                        // cast yields null and eeprom_data is left out while the table tags
                        // remain.
                        var tokenResp = ModuleEepromManager.Instance.ProcessToken(TokenFactory.GetModule2AEepromTokenRequest(sm.UId, sm.CurrentFwRev)) as FENTATIA.Model.Management.ModulesEEprom.Tokens.Response.GetModule2AEepromFromRevisionTokenResponse;
                        if (tokenResp != null)
                        {
                            sb.AppendLine(GetAsXML(ModuleConfigurationTags.eeprom_data, tokenResp.Response.Eeprom, false));
                        }

                        sb.Append(ModuleConfigurationTags.eeprom_table.GetAsXMLTagClose());
                    }

                    ModuleConfigurationTags tg = ModuleConfigurationTags.subnet_type;
                    sb.Append(tg.GetAsXMLTagOpen());

                    // Both wireless part numbers map to dupline_wireless; the LoRa test runs only
                    // after the fixed part numbers, and any unmatched part number falls through to
                    // dupline_smart. Appending the enum writes its member name, for example
                    // dupline_simple.
                    if (sm.PartNumber == "SH2WBU230")
                    {
                        sb.Append(ModuleConfigurationTags.dupline_wireless);
                    }
                    else if (sm.PartNumber == "SH2WBU230N")
                    {
                        sb.Append(ModuleConfigurationTags.dupline_wireless);
                    }
                    else if (sm.PartNumber == "SBP2MCG324")
                    {
                        sb.Append(ModuleConfigurationTags.dupline_smart3wires);
                    }
                    else if (sm.PartNumber == "SH2DUG24")
                    {
                        sb.Append(ModuleConfigurationTags.dupline_simple);
                    }
                    else if (sm.PartNumber.IsLoRaSubmasterModule())
                    {
                        sb.Append(ModuleConfigurationTags.lora);
                    }
                    else
                    {
                        sb.Append(ModuleConfigurationTags.dupline_smart);
                    }

                    sb.AppendLine(tg.GetAsXMLTagClose());

                    tg = ModuleConfigurationTags.mac_address;
                    sb.Append(tg.GetAsXMLTagOpen());
                    sb.Append(sm.GetSinAddressAsHexadecimalString());
                    sb.AppendLine(tg.GetAsXMLTagClose());
                    
                    tg = ModuleConfigurationTags.config_modules_block;
                    sb.AppendLine(tg.GetAsXMLTagOpen());                                       
                    // Modules are looked up by the submaster's own OwnedNetwork, which matches the
                    // key Init stored when this submaster is the SubMaster of those modules'
                    // network. Simple Dupline modules are always passed on; others only when
                    // HasDefaultAddress is false, so a module still at its default address is left
                    // out. A subnet with no modules still gets an empty config_modules_block.
                    if (ModulesPerSubnet.ContainsKey(sm.OwnedNetwork))
                    {
                        foreach (Module m in ModulesPerSubnet[sm.OwnedNetwork])
                        {
                            if (m.NetFamily == NetworkFamilies.SimpleDupline)
                            {
                                FillModuleSection(sb, m);
                            }
                            else if (m.HasDefaultAddress() == false)
                            {
                                FillModuleSection(sb, m);
                            }
                        }
                    }
                    sb.AppendLine(tg.GetAsXMLTagClose());
                    sb.AppendLine(sub.GetAsXMLTagClose());
                }
            }

            sb.AppendLine(root.GetAsXMLTagClose());

            return sb;
        }

        /// <summary>
        /// Returns the frame as lowercase hex through CommandBase.ToString; an S1 frame fresh from
        /// the factory gives "fb00000000".
        /// </summary>
        private string GetCommandToString(CommandBase commandBase)
        {
            return commandBase.ToString();
        }

        /// <summary>
        /// Any module that is not a ModuleSubmasterBase gets a 35-byte all-zero frame tagged None
        /// instead of null, so callers always receive a command.
        /// </summary>
        internal ICommand GetSubmasterWirelessEeprom(Module module)
        {
            if (module is ModuleSubmasterBase)
            {
                return ManageSubMasterWirelessEEprom(module as ModuleSubmasterBase);    
            }
            else
            {
                return new CommandBase(AvailableCommands.None, CMD35_LEN);
            }
        }

        /// <summary>
        /// Starts from a 35-byte zero frame and fills it only for the two wireless part numbers.
        /// Both branches write the same fields, except that only kDupWlNewSubmasterPn also sets TX
        /// radio power at index 20; any other part number returns the frame still all zero.
        /// </summary>
        private CommandBase ManageSubMasterWirelessEEprom(ModuleSubmasterBase submaster)
        {
            CommandBase cmd = new CommandBase(AvailableCommands.None, CMD35_LEN);

            switch (submaster.PartNumber)
            {
                case kDupWlSubmasterPn:
                    // The three Sin bytes go in low, medium, high order into slots 0 to 2 and are
                    // written again into slots 3 to 5.
                    cmd.CommandFrame[CMD35_SM_MAC_ADDR_0] = submaster.SinLow;
                    cmd.CommandFrame[CMD35_SM_MAC_ADDR_1] = submaster.SinMed;
                    cmd.CommandFrame[CMD35_SM_MAC_ADDR_2] = submaster.SinHigh;
                    cmd.CommandFrame[CMD35_RESERVED_3] = submaster.SinLow;
                    cmd.CommandFrame[CMD35_RESERVED_4] = submaster.SinMed;
                    cmd.CommandFrame[CMD35_RESERVED_5] = submaster.SinHigh;
                    cmd.CommandFrame[CMD35_RESERVED_6] = 0;
                    // Only the channel work modality is guarded by this type test; the fields
                    // after it read WirelessBusInfo through an unchecked as cast, so a submaster
                    // with this part number must implement IModuleSubMasterWireless.
                    if (submaster is IModuleSubMasterWireless)
                    {
                        IModuleSubMasterWireless wsub = submaster as IModuleSubMasterWireless;
                        cmd.CommandFrame[CMD35_CHANNEL_WORK_MODALITY] = Convert.ToByte(wsub.WirelessBusInfo.CurrentChannelWorkModality);
                    }
                    cmd.CommandFrame[CMD35_CHANNEL_ALLOWED_SET] = 0x0F;
                    cmd.CommandFrame[CMD35_SECURITY_LEVEL] = Convert.ToByte((submaster as IModuleSubMasterWireless).WirelessBusInfo.SecurityLevel);
                    cmd.CommandFrame[CMD35_MSB_WM_BROADCAST_MASK] = 0x00;
                    byte tWriteRetry = Convert.ToByte((submaster as IModuleSubMasterWireless).WirelessBusInfo.ConfigurationRetryNumber);
                    // A configured retry count of 0 is written as 1, while 3 stays 3.
                    // Convert.ToByte throws OverflowException for a numeric value above 255, and
                    // that happens before this clamp runs.
                    if (tWriteRetry < 1) // Per sicurezza, per evitare che il canale sia configurato a 0 ripetizioni
                    {
                        tWriteRetry = 1;
                    }
                    cmd.CommandFrame[CMD35_WRITE_RETRY_COUNT] = Convert.ToByte(tWriteRetry);
                    // Timeouts are split little-endian: 1000 (0x03E8) stores 0xE8 in the LSB slot
                    // and 0x03 in the MSB slot. Bits above 16 are dropped, so 70000 (0x11170) is
                    // stored as 0x70 and 0x11.
                    int controlStatusTimeout = (submaster as IModuleSubMasterWireless).WirelessBusInfo.CheckConfigurationTime;
                    cmd.CommandFrame[CMD35_CONTROL_STATUS_TIMEOUT_LSB] = (byte)(controlStatusTimeout & 0xFF);
                    cmd.CommandFrame[CMD35_CONTROL_STATUS_TIMEOUT_MSB] = (byte)((controlStatusTimeout >> 8) & 0xFF);
                    int diagnTimeout = (submaster as IModuleSubMasterWireless).WirelessBusInfo.DiagnosticTimeout;
                    cmd.CommandFrame[CMD35_DIAGNOSTIC_NOTIFY_TIMEOUT_LSB] = (byte)(diagnTimeout & 0xFF);
                    cmd.CommandFrame[CMD35_DIAGNOSTIC_NOTIFY_TIMEOUT_MSB] = (byte)((diagnTimeout >> 8) & 0xFF);
                    int orphanTimeout = (submaster as IModuleSubMasterWireless).WirelessBusInfo.OrphanTimeout;
                    cmd.CommandFrame[CMD35_ORPHAN_TIMEOUT_LSB] = (byte)(orphanTimeout & 0xFF);
                    cmd.CommandFrame[CMD35_ORPHAN_TIMEOUT_MSB] = (byte)((orphanTimeout >> 8) & 0xFF);
                    int fastOutputRefreshTime = (submaster as IModuleSubMasterWireless).WirelessBusInfo.FastOutputRefreshTime;
                    cmd.CommandFrame[CMD35_FAST_OUTPUT_REFRESH_TIME_LSB] = (byte)(fastOutputRefreshTime & 0xFF);
                    cmd.CommandFrame[CMD35_FAST_OUTPUT_REFRESH_TIME_MSB] = (byte)((fastOutputRefreshTime >> 8) & 0xFF);
                    break;

                // Same layout as the branch above, plus the TX radio power byte at index 20.
                case kDupWlNewSubmasterPn:
                    cmd.CommandFrame[CMD35_SM_MAC_ADDR_0] = submaster.SinLow;
                    cmd.CommandFrame[CMD35_SM_MAC_ADDR_1] = submaster.SinMed;
                    cmd.CommandFrame[CMD35_SM_MAC_ADDR_2] = submaster.SinHigh;
                    cmd.CommandFrame[CMD35_RESERVED_3] = submaster.SinLow;
                    cmd.CommandFrame[CMD35_RESERVED_4] = submaster.SinMed;
                    cmd.CommandFrame[CMD35_RESERVED_5] = submaster.SinHigh;
                    cmd.CommandFrame[CMD35_RESERVED_6] = 0;
                    if (submaster is IModuleSubMasterWireless)
                    {
                        IModuleSubMasterWireless wsub = submaster as IModuleSubMasterWireless;
                        cmd.CommandFrame[CMD35_CHANNEL_WORK_MODALITY] = Convert.ToByte(wsub.WirelessBusInfo.CurrentChannelWorkModality);
                    }
                    cmd.CommandFrame[CMD35_CHANNEL_ALLOWED_SET] = 0x0F;
                    cmd.CommandFrame[CMD35_SECURITY_LEVEL] = Convert.ToByte((submaster as IModuleSubMasterWireless).WirelessBusInfo.SecurityLevel);
                    cmd.CommandFrame[CMD35_MSB_WM_BROADCAST_MASK] = 0x00;
                    byte tWriteRetryN = Convert.ToByte((submaster as IModuleSubMasterWireless).WirelessBusInfo.ConfigurationRetryNumber);
                    if (tWriteRetryN < 1) // Per sicurezza, per evitare che il canale sia configurato a 0 ripetizioni
                    {
                        tWriteRetryN = 1;
                    }
                    cmd.CommandFrame[CMD35_WRITE_RETRY_COUNT] = Convert.ToByte(tWriteRetryN);
                    int controlStatusTimeoutN = (submaster as IModuleSubMasterWireless).WirelessBusInfo.CheckConfigurationTime;
                    cmd.CommandFrame[CMD35_CONTROL_STATUS_TIMEOUT_LSB] = (byte)(controlStatusTimeoutN & 0xFF);
                    cmd.CommandFrame[CMD35_CONTROL_STATUS_TIMEOUT_MSB] = (byte)((controlStatusTimeoutN >> 8) & 0xFF);
                    int diagnTimeoutN = (submaster as IModuleSubMasterWireless).WirelessBusInfo.DiagnosticTimeout;
                    cmd.CommandFrame[CMD35_DIAGNOSTIC_NOTIFY_TIMEOUT_LSB] = (byte)(diagnTimeoutN & 0xFF);
                    cmd.CommandFrame[CMD35_DIAGNOSTIC_NOTIFY_TIMEOUT_MSB] = (byte)((diagnTimeoutN >> 8) & 0xFF);
                    int orphanTimeoutN = (submaster as IModuleSubMasterWireless).WirelessBusInfo.OrphanTimeout;
                    cmd.CommandFrame[CMD35_ORPHAN_TIMEOUT_LSB] = (byte)(orphanTimeoutN & 0xFF);
                    cmd.CommandFrame[CMD35_ORPHAN_TIMEOUT_MSB] = (byte)((orphanTimeoutN >> 8) & 0xFF);
                    int fastOutputRefreshTimeN = (submaster as IModuleSubMasterWireless).WirelessBusInfo.FastOutputRefreshTime;
                    cmd.CommandFrame[CMD35_FAST_OUTPUT_REFRESH_TIME_LSB] = (byte)(fastOutputRefreshTimeN & 0xFF);
                    cmd.CommandFrame[CMD35_FAST_OUTPUT_REFRESH_TIME_MSB] = (byte)((fastOutputRefreshTimeN >> 8) & 0xFF);
                    cmd.CommandFrame[CMD35_TX_RADIO_POWER] = Convert.ToByte((submaster as IModuleSubMasterWireless).WirelessBusInfo.TxRadioPower);  
                    break;
            }

            return cmd;
        }

        /// <summary>
        /// Returns a new 35-byte all-zero frame tagged None; the submaster argument is not read.
        /// </summary>
        private CommandBase ManageSubMasterWirelessWriteMask(ModuleSubmasterBase submaster)
        {
            CommandBase cmd = new CommandBase(AvailableCommands.None, CMD35_LEN);

            return cmd;
        }

        /// <summary>
        /// True when at least one module filed under the submaster's OwnedNetwork has an occupied
        /// channel according to CheckModuleChannelNotAllFreeDuplineChannel; false when the network
        /// has no entry or an empty list. The loop stops at the first hit.
        /// </summary>
        private bool CheckIfSubMasterAsNotModules(ModuleSubMaster submaster)
        {
            bool isNotEmpty = false;

            if (ModulesPerSubnet.ContainsKey(submaster.OwnedNetwork))
            {
                foreach (Module m in ModulesPerSubnet[submaster.OwnedNetwork])
                {
                    if (CheckModuleChannelNotAllFreeDuplineChannel(m))
                    {
                        isNotEmpty = true;
                        break;
                    }
                }
            }

            return isNotEmpty;
        }

        /// <param name="module">Modulo da verificare radiobus liberi</param>
        /// <returns>true vi sono radiobus occupati, altrimenti false</returns>
        private bool CheckModuleChannelNotAllFreeDuplineChannel(Module module)
        {
            bool isNotEmpty = false;
            for (int s = 0; s < module.ProvidedSignals[SignalDirections.Output].Count; s++)
            {
                if (module.ProvidedSignals[SignalDirections.Output][s].UsedTimes > 0)
                {
                    isNotEmpty = true;
                    break;
                }
            }

            if (!isNotEmpty)
            {
                for (int s = 0; s < module.ProvidedSignals[SignalDirections.Input].Count; s++)
                {
                    if (module.ProvidedSignals[SignalDirections.Input][s].UsedTimes > 0)
                    {
                        isNotEmpty = true;
                        break;
                    }
                }
            }

            if (!isNotEmpty)
            {
                // Only the related signals of the first signal in each direction are examined; the
                // Count test avoids indexing an empty list.
                if (module.ProvidedSignals[SignalDirections.Output].Count > 0)
                {
                    foreach (ISignal s in module.ProvidedSignals[SignalDirections.Output][0].RelatedSignals)
                    {
                        if (s.UsedTimes > 0)
                        {
                            isNotEmpty = true;
                            break;
                        }
                    }
                }
            }

            if (!isNotEmpty)
            {
                if (module.ProvidedSignals[SignalDirections.Input].Count > 0)
                {
                    foreach (ISignal s in module.ProvidedSignals[SignalDirections.Input][0].RelatedSignals)
                    {
                        if (s.UsedTimes > 0)
                        {
                            isNotEmpty = true;
                            break;
                        }
                    }
                }
            }

            if (!isNotEmpty)
            {
                // For these two part numbers a module with a non-default address counts as
                // occupied even when none of its signals is used.
                if (module.PartNumber == "SHDWRE16AE230" || module.PartNumber == "SHDWEM16A230")
                {
                    if (!module.HasDefaultAddress())
                    {
                        isNotEmpty = true;
                    }
                }
            }

            return isNotEmpty;
        }

        /// <summary>
        /// Writes one module element, or nothing when the module is inactive. Simple Dupline
        /// modules get only header tags and subnet_slot, with no MAC, no module address and no
        /// configurator output. For the others, when ConfiguratorFactory returns a configurator,
        /// GenerateCommands runs first, and then family, subfamily, minimum firmware, the EEPROM
        /// tables and the diagnostics are written from that configurator.
        /// </summary>
        private void FillModuleSection(StringBuilder sb, Module module)
        {
            if (module.IsActive)
            {
                ModuleConfigurationTags mod = ModuleConfigurationTags.module;
                sb.AppendLine(mod.GetAsXMLTagOpen());
                // Header tags come in a fixed order; the part number passes through ToUserString
                // here, while the subnet header writes the submaster's PartNumber as it is.
                sb.AppendLine(GetAsXML(ModuleConfigurationTags.unique_id, module.UId));
                sb.AppendLine(GetAsXML(ModuleConfigurationTags.part_number, module.PartNumber.ToUserString(), false));
                sb.AppendLine(GetAsXML(ModuleConfigurationTags.protocol_id, module.GetProtocolId()));
                sb.AppendLine(GetAsXML(ModuleConfigurationTags.port_id, module.GetPortId()));
                sb.AppendLine(GetAsXML(ModuleConfigurationTags.display_name, module.Name.ToBase64String(), false));
                sb.AppendLine(GetAsXML(ModuleConfigurationTags.debug_name, module.GetDebugName(), false));
                sb.AppendLine(GetAsXML(ModuleConfigurationTags.location_id, module.CurrentLocationId));
                // is_wireless_module appears only for wireless modules and is never written as
                // false.
                if (module.NetFamily == NetworkFamilies.WiDupline)
                {
                    sb.AppendLine(GetAsXML(ModuleConfigurationTags.is_wireless_module, true));
                }

                if (module.NetFamily != NetworkFamilies.SimpleDupline)
                {
                    sb.AppendLine(GetAsXML(ModuleConfigurationTags.mac_address, module.GetSinAddressAsHexadecimalString(), false));
                }

                sb.AppendLine(GetAsXML(ModuleConfigurationTags.subnet_slot, SerializationSupport.GetNetworkForSerialization(module)));

                if (module.NetFamily != NetworkFamilies.SimpleDupline)
                {
                    sb.AppendLine(GetAsXML(ModuleConfigurationTags.module_address, module.AddressAsByte()));
                }

                // A null configurator leaves the module with its header tags only.
                Configurator conf = ConfiguratorFactory.GetConfigurator(module);

                if (conf != null && module.NetFamily != NetworkFamilies.SimpleDupline)
                {
                    conf.GenerateCommands();
                    sb.AppendLine(GetAsXML(ModuleConfigurationTags.module_family, conf.GetCommandToString(Configurator.CMD_MODULE_FAMILY), false));
                    sb.AppendLine(GetAsXML(ModuleConfigurationTags.module_subfamily, conf.GetCommandToString(Configurator.CMD_MODULE_SUBFAMILY), false));
                    sb.AppendLine(GetAsXML(ModuleConfigurationTags.module_min_fw_revision, conf.GetCommandToStringForFirmware(Configurator.CMD_MODULE_MINFWREVISION), false));
                    sb.AppendLine(ModuleConfigurationTags.eeprom_tables.GetAsXMLTagOpen());

                    // The list must hold only CommandEepromTable entries, since each is
                    // dereferenced after an as cast. A list left null or rendering to empty text
                    // is skipped, so an eeprom_table may hold just fw_revisions and consumption.
                    foreach (ICommand cmd in conf.CommandsEEPromTables)
                    {
                        CommandEepromTable eeprom = cmd as CommandEepromTable;
                        sb.AppendLine(ModuleConfigurationTags.eeprom_table.GetAsXMLTagOpen());
                        sb.AppendLine(GetAsXML(ModuleConfigurationTags.fw_revisions, eeprom.FwRevision, false));
                        sb.AppendLine(GetAsXML(ModuleConfigurationTags.consumption, eeprom.Consumption, false));
                        if (eeprom.EepromTable != null)
                        {
                            string txt = conf.GetCommandToString(eeprom.EepromTable);
                            if (!String.IsNullOrEmpty(txt))
                            {
                                sb.AppendLine(GetAsXML(ModuleConfigurationTags.eeprom_data, txt, false));
                            }
                        }
                        if (eeprom.RadioData != null)
                        {
                            string txt = conf.GetCommandToString(eeprom.RadioData);
                            if (!String.IsNullOrEmpty(txt))
                            {
                                sb.AppendLine(GetAsXML(ModuleConfigurationTags.radio_data, txt, false));
                            }
                        }
                        if (eeprom.DeviceData != null)
                        {
                            string txt = conf.GetCommandToString(eeprom.DeviceData);
                            if (!String.IsNullOrEmpty(txt))
                            {
                                sb.AppendLine(GetAsXML(ModuleConfigurationTags.device_data, txt, false));
                            }
                        }
                        sb.AppendLine(ModuleConfigurationTags.eeprom_table.GetAsXMLTagClose());
                    }
                    sb.AppendLine(ModuleConfigurationTags.eeprom_tables.GetAsXMLTagClose());

                    sb.AppendLine(ModuleConfigurationTags.diagnostics.GetAsXMLTagOpen());
                    // The diagnostics element is always written; a table whose ErrorBits list is
                    // empty adds nothing inside it, so diagnostics can end up empty.
                    foreach (ICommand cmd in conf.CommandsDiagnosticsTables)
                    {
                        CommandDiagnosticsTable diag = cmd as CommandDiagnosticsTable;
                        if (diag.ErrorBits.Count > 0)
                        {
                            sb.AppendLine(ModuleConfigurationTags.diagnostic_flag.GetAsXMLTagOpen());
                            sb.AppendLine(GetAsXML(ModuleConfigurationTags.fw_revisions, diag.FwRevision, false));

                            sb.AppendLine(ModuleConfigurationTags.error_bits.GetAsXMLTagOpen());
                            foreach (ErrorBit bit in diag.ErrorBits)
                            {
                                sb.AppendLine(ModuleConfigurationTags.error_bit.GetAsXMLTagOpen());
                                sb.AppendLine(GetAsXML(ModuleConfigurationTags.ram_address, bit.RamAddress));
                                sb.AppendLine(GetAsXML(ModuleConfigurationTags.bit_num, bit.BitNum));
                                sb.AppendLine(GetAsXML(ModuleConfigurationTags.name, bit.Name.ToString(), false));
                                sb.AppendLine(ModuleConfigurationTags.error_bit.GetAsXMLTagClose());
                            }

                            sb.AppendLine(ModuleConfigurationTags.error_bits.GetAsXMLTagClose());

                            sb.AppendLine(ModuleConfigurationTags.diagnostic_flag.GetAsXMLTagClose());
                        }
                    }
                    sb.AppendLine(ModuleConfigurationTags.diagnostics.GetAsXMLTagClose());
                }

                sb.AppendLine(mod.GetAsXMLTagClose());

                // DALI cabinet submodules are appended after the module's closing tag, so they
                // become siblings of the module inside config_modules_block. For SB2DALI230 the
                // configurator must be a ConfiguratorCabinetDali; the Type8 variant is simply
                // skipped when the configurator is of another type.
                if (module.PartNumber == "SB2DALI230")
                {
                    ConfiguratorCabinetDali tmpCmd = conf as ConfiguratorCabinetDali;
                    sb.AppendLine(tmpCmd.GetSubModules());
                }
                else if (module.PartNumber == "SB2DALIT8230")
                {
                    ConfiguratorCabinetDaliType8 tmpCmd = conf as ConfiguratorCabinetDaliType8;
                    if (tmpCmd != null)
                    {
                        sb.AppendLine(tmpCmd.GetSubModules());
                    }
                }                                    
            }
        }

        /// <summary>
        /// Reverses the byte order, then writes uppercase hex without separators: {0x01, 0x02,
        /// 0xAB} gives "AB0201". Unlike CommandBase.ToString, the output is uppercase and last byte
        /// first; an empty array gives an empty string.
        /// </summary>
        private String ToString(byte[] byteArray)
        {
            byte[] data = new byte[byteArray.Length];
            for (int i = 0; i < byteArray.Length; i++)
            {
                data[data.Length - 1 - i] = byteArray[i];
            }

            StringBuilder stb = new StringBuilder();
            stb.Append(BitConverter.ToString(data).Replace("-", String.Empty));

            return stb.ToString();
        }
    }
}
