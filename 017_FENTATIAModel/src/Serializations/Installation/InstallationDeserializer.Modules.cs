/*
 * Restores module settings from an installation XML document. Each reader first checks that the
 * navigator sits on its expected tag, then walks the element's children in document order and
 * dispatches on each child's tag. Because of that order, a value that a later tag needs, such as
 * the network address, has to appear earlier in the file. Results go into the module objects, into
 * Installation.NetRepos (which places modules on networks) and into the shared collections of
 * DeserializationHelper. Any exception while reading children is logged and ends the walk for that
 * element, but values already applied stay in place.
 */
using System;
using System.Xml.XPath;
using NLog;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Modules.Dupline;
using FENTATIA.Model.Core.Modules.LoRa;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Serializations.Installation
{
    public partial class InstallationDeserializer : Deserializer<InstallationTags>
    {
        /// <summary>
        /// Ripristina un sottomenù di tipo LoRa
        /// </summary>
        private void ResumeModule_SubMasterLoRaOption(XPathNavigator signProperty, IModuleSubMasterLoRa subMaster)
        {
            // Any other element is ignored, so callers can pass every child of a module and let
            // each reader pick its own tag.
            if (GetInstallationTag(signProperty.Name) != InstallationTags.module_submaster_lora_parameters)
                return;

            if (subMaster == null)
            {
                return;
            }

            XPathNodeIterator configurationTags = null;
            // Holds the network_address value until owned_network is read. If owned_network comes
            // first, the network is restored with address 0.
            var address = 0;

            if (signProperty.IsNode)
            {
                // Passing the parent's own node type selects the element children when the parent
                // is an element.
                configurationTags = signProperty.SelectChildren(signProperty.NodeType);

                try
                {
                    while (configurationTags.MoveNext())
                    {
                        // The clone stays on this child while the iterator moves on.
                        XPathNavigator currentSignal = configurationTags.Current.Clone();

                        InstallationTags tag = GetInstallationTag(currentSignal.Name);

                        switch (tag)
                        {
                            case InstallationTags.connection_mode:
                                // A value that cannot be parsed falls back to Wired instead of
                                // failing the whole element.
                                if (!Enum.TryParse(currentSignal.Value, out SubMasterModes mode)) mode = SubMasterModes.Wired;
                                subMaster.Mode = mode;
                                break;
                            case InstallationTags.network_address:
                                // A value above 255 throws an OverflowException here, which the
                                // outer catch logs. No later children of this element are read
                                // after that.
                                address = Convert.ToByte(currentSignal.ValueAsInt);
                                break;
                            case InstallationTags.owned_network:
                                // The cast assumes the submaster derives from ModuleSubmasterBase;
                                // any other type throws and ends the loop through the outer catch.
                                string wNetwork = currentSignal.Value;
                                ((ModuleSubmasterBase)subMaster).OwnedNetwork = wNetwork;
                                // Uses the address stored from an earlier network_address tag, so
                                // the submaster is placed on the serialized network at that
                                // address.
                                Installation.NetRepos.RestoreLoRaSubMasterNetwork((ModuleSubmasterBase)subMaster, wNetwork, address);
                                // A mismatch after restoring is only logged. The submaster keeps
                                // whatever network the repository assigned.
                                if (subMaster.OwnedNetwork != wNetwork) _logger.Error($"La Network assegnata al SubMaster, {subMaster.OwnedNetwork}, differisce da quella deserializzata {wNetwork}.");
                                break;
                            case InstallationTags.frequency:
                                // If the submaster has no bus info, the frequency is dropped
                                // without a log entry.
                                SubMasterLoRaInfo info = subMaster.LoRaBusInfo;
                                if (info != null)
                                {
                                    info.Frequency = currentSignal.ValueAsDouble;
                                }
                                break;
                            default:
                                _logger.Error($"PARAMETRI SERIALIZZATI, NON GESTITI: <{tag}>.");
                                break;
                        }
                    }
                }
                catch (Exception e)
                {
                    // Only the message is logged, and the remaining children of this element are
                    // skipped.
                    _logger.Error(e.Message);
                }
            }
        }


        /// <summary>
        /// Ripristina il contenuto di un Indirizzo di un Modulo.
        /// </summary>
        private void ResumeModule_Address(XPathNavigator address, Core.Module module)
        {
            // Returns without effect unless the navigator is on an address element and the module
            // is present.
            if (GetInstallationTag(address.Name) != InstallationTags.address)
                return;

            if (module == null)
                return;

            // Makes the module active by default; a later is_active child can still switch it off.
            module.IsActive = true;

            XPathNodeIterator configurationTags = null;

            if (address.IsNode)
            {
                configurationTags = address.SelectChildren(address.NodeType);
                // Must be filled before the subnet tag, because the subnet case passes it to
                // RestoreModule. If subnet comes first, 0 is used.
                var networkAddress = 0;

                try
                {
                    while (configurationTags.MoveNext())
                    {
                        XPathNavigator currentSignal = configurationTags.Current.Clone();

                        InstallationTags tag = GetInstallationTag(currentSignal.Name);

                        switch (tag)
                        {
                            case InstallationTags.maca:
                                module.SinLow = Convert.ToByte(currentSignal.ValueAsInt);
                                break;
                            case InstallationTags.macb:
                                module.SinMed = Convert.ToByte(currentSignal.ValueAsInt);
                                break;
                            case InstallationTags.macc:
                                module.SinHigh = Convert.ToByte(currentSignal.ValueAsInt);
                                break;
                            case InstallationTags.network_address:
                                // Values outside the Int16 range throw and end the loop through
                                // the outer catch.
                                networkAddress = Convert.ToInt16(currentSignal.ValueAsInt);
                                break;
                            case InstallationTags.subnet:
                                var network = currentSignal.Value;
                                // Only SimpleDupline modules remember the requested network name;
                                // every module is then restored by family below.
                                var m = module as SimpleDuplineBase;
                                if (m != null)
                                {
                                    m.UserRequestedNetwork = network;
                                }
                                NetworkFamilies family = GetFamilies(network);
                                // Both LoRa families are restored without the network name or
                                // address. For example, "NetworkLoRa_3" maps to LoRaSubMaster and
                                // takes this path, while "Network_2" maps to SmartDupline and
                                // calls RestoreModule with the stored address.
                                if (family == NetworkFamilies.LoRa || family == NetworkFamilies.LoRaSubMaster)
                                    Installation.NetRepos.RestoreLoRaModule(module);
                                else Installation.NetRepos.RestoreModule(module, network, family, networkAddress);
                                break;
                            case InstallationTags.current_revision:
                                // Switches revision before any later current_identifier_string is
                                // compared, so the comparison uses whichever revision is current
                                // when that tag is reached.
                                module.SwitchToRevision(Convert.ToByte(currentSignal.ValueAsInt));
                                break;
                            case InstallationTags.current_identifier_string:
                                var currentIdentifierStringFromInstallation = currentSignal.Value;
                                // A difference is recorded as module UId, the revision's string
                                // and the file's string in a shared list, so later steps can react
                                // to the driver version change.
                                if (!module.Revision.CurrentIdentifierString.Equals(currentIdentifierStringFromInstallation))
                                    DeserializationHelper.ListModbusDctDriverChangedVersioning.Add(new ModbusDctDriverChangedVersioning(module.UId, 
                                            module.Revision.CurrentIdentifierString, currentIdentifierStringFromInstallation));
                                // The string from the file always replaces the revision's string,
                                // whether or not they matched.
                                module.Revision.CurrentIdentifierString = currentSignal.Value;
                                break;
                            case InstallationTags.is_module_modbus_virtual_grouping:
                                // Submaster part numbers never get an entry in the old Modbus map
                                // dictionary.
                                if(!module.PartNumber.IsSubmasterModule())
                                {
                                    // Both this tag and module_virtual_id create the same entry
                                    // with empty register maps. Whichever tag comes first creates
                                    // it, and the ContainsKey check stops a duplicate key
                                    // exception on the second.
                                    if (!DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules.ContainsKey(module.UId))
                                    {
                                        DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules.Add(module.UId, new OldModbusMapReloadTemplateModule());
                                        DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules[module.UId].HoldingRegisterSignals = new System.Collections.Generic.Dictionary<int, int>();
                                        DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules[module.UId].InputRegisterSignals = new System.Collections.Generic.Dictionary<int, int>();
                                        DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules[module.UId].HoldingRegisterSignalsPublished = new System.Collections.Generic.Dictionary<int, bool>();
                                        DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules[module.UId].InputRegisterSignalsPublished = new System.Collections.Generic.Dictionary<int, bool>();
                                        DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules[module.UId].ModPartNumber = module.PartNumber;
                                       
                                    }                                    
                                }                              
                                break;
                            case InstallationTags.is_active:
                                var isActive = currentSignal.ValueAsBoolean;
                                module.IsActive = isActive;
                                break;
                            case InstallationTags.module_virtual_id:
                                if(!module.PartNumber.IsSubmasterModule())
                                { 
                                    if (!DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules.ContainsKey(module.UId))
                                    {
                                        DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules.Add(module.UId, new OldModbusMapReloadTemplateModule());
                                        DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules[module.UId].HoldingRegisterSignals = new System.Collections.Generic.Dictionary<int, int>();
                                        DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules[module.UId].InputRegisterSignals = new System.Collections.Generic.Dictionary<int, int>();
                                        DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules[module.UId].HoldingRegisterSignalsPublished = new System.Collections.Generic.Dictionary<int, bool>();
                                        DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules[module.UId].InputRegisterSignalsPublished = new System.Collections.Generic.Dictionary<int, bool>();
                                        DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules[module.UId].ModPartNumber = module.PartNumber;
                                    }

                                    // A zero id leaves IdModbus unchanged. A non-numeric value
                                    // throws and ends the loop through the outer catch.
                                    if(Convert.ToInt32(currentSignal.Value)!=0)
                                    {
                                        DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules[module.UId].IdModbus = Convert.ToInt32(currentSignal.Value);
                                    }                                    
                                }
                                break;
                            case InstallationTags.networkaddress:
                                if(module is ModuleSubMaster || module is ModuleSubMasterWireless || module is ModuleSubMasterTcpIpMaster)
                                { 
                                    
                                }
                                else
                                {
                                    try
                                    {
                                        Convert.ToInt32(currentSignal.Value);
                                    }
                                    catch(Exception)
                                    {
                                    }                                                                
                                }
                                break;
                            default:
                                _logger.Error($"PARAMETRI SERIALIZZATI, NON GESTITI: <{tag}>.");
                                break;
                        }
                    }
                }
                catch (Exception e)
                {
                    // The module keeps every value applied before the failing child.
                    _logger.Error(e.Message);
                }
            }
        }


        /// <summary>
        /// Transward tra la family di network Serializzata e la Famiglia della Network
        /// </summary>
        private static NetworkFamilies GetFamilies(string restoredNet)
        {
            // Any name starting with "TCPIP" is cut to that prefix, so for example "TCPIP_2"
            // becomes "TCPIP" and maps to ModbusTCP.
            if (restoredNet.StartsWith("TCPIP"))
            {
                restoredNet = restoredNet.Substring(0, "TCPIP".Length);
            }

            // Matching is exact and case-sensitive; only names listed here get a family.
            switch (restoredNet)
            {
                case "Undefined":
                    return NetworkFamilies.None;
                case "Network_1":
                case "Network_2":
                case "Network_3":
                case "Network_4":
                case "Network_5":
                case "Network_6":
                case "Network_7":
                    return NetworkFamilies.SmartDupline;
                case "COM_1":
                case "COM_2":
                    return NetworkFamilies.ModbusRTU;
                case "TCPIP":
                    return NetworkFamilies.ModbusTCP;
                case "NetworkWireless_1":
                case "NetworkWireless_2":
                case "NetworkWireless_3":
                case "NetworkWireless_4":
                case "NetworkWireless_5":
                case "NetworkWireless_6":
                case "NetworkWireless_7":
                    return NetworkFamilies.WiDupline;
                case "NetworkSimple_1":
                case "NetworkSimple_2":
                case "NetworkSimple_3":
                case "NetworkSimple_4":
                case "NetworkSimple_5":
                case "NetworkSimple_6":
                case "NetworkSimple_7":
                    return NetworkFamilies.SimpleDupline;
                case "NetworkLoRa_1":
                case "NetworkLoRa_2":
                case "NetworkLoRa_3":
                case "NetworkLoRa_4":
                case "NetworkLoRa_5":
                case "NetworkLoRa_6":
                case "NetworkLoRa_7":
                    return NetworkFamilies.LoRaSubMaster;
                // The name without a number maps to plain LoRa, while the numbered LoRa names
                // above map to LoRaSubMaster.
                case "NetworkLoRa":
                    return NetworkFamilies.LoRa;
                case "Other_Media":
                    return NetworkFamilies.None;
                // Unknown names map to None, the same as "Undefined" and "Other_Media".
                // ResumeModule_Address then passes None to RestoreModule.
                default:
                    return NetworkFamilies.None;
            }
        }
    }
}
