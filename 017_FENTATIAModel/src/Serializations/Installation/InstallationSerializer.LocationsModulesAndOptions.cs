/*
 * Writes parts of an installation as nested XML text into one shared StringBuilder: parameter
 * blocks for function items, name-helper tags, location trees, modules with their submaster
 * variants, and options. Each method appends an opening tag, then child elements through the base
 * Serializer helpers (GetAsXMLTagOpen, GetAsXML, GetAsXMLTagClose, SerializePropertyOption), then
 * the matching closing tag. Tags stay balanced only because every call finishes before its caller
 * appends the next sibling. SerializeModule and SerializeOption act as dispatchers: they call
 * overload after overload with `as` casts, so each overload that gets null can skip writing.
 * Locations recurse through their leaf lists, and the order of the appends is the order of the
 * elements in the output.
 */
using System;
using System.Globalization;
using System.Text;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Modules.LoRa;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Options.DigitalTriggerAction;
using FENTATIA.Model.Options.WirelessModule;
using Module = FENTATIA.Model.Core.Module;

namespace FENTATIA.Model.Serializations.Installation
{
    public partial class InstallationSerializer : Serializer<InstallationTags>
    {

        #region Elementi utente

        #region Funzioni

        /// <summary>
        /// Writes the timer-modality block: eight property options, always in the same order,
        /// inside timer_modality_opt_parameters. On null it appends nothing and returns false. The
        /// bool tells the caller whether a block was written.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemTimerModalityOption fTimerModality)
        {
            if (fTimerModality == null)
                return false;

            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.timer_modality_opt_parameters));
            SerializePropertyOption(sb, InstallationTags.delay_on_off, fTimerModality.DelayOnDelayOff);
            SerializePropertyOption(sb, InstallationTags.recycler, fTimerModality.Recycler);
            SerializePropertyOption(sb, InstallationTags.interval, fTimerModality.Interval);
            SerializePropertyOption(sb, InstallationTags.start_with_off, fTimerModality.StartWithOff);
            SerializePropertyOption(sb, InstallationTags.start_with_on, fTimerModality.StartWithOn);
            SerializePropertyOption(sb, InstallationTags.eon_option, fTimerModality.EOnOption);
            SerializePropertyOption(sb, InstallationTags.eoff_option, fTimerModality.EOffOption);
            SerializePropertyOption(sb, InstallationTags.eoffon_option, fTimerModality.EOffOnOption);
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.timer_modality_opt_parameters));
            return true;
        }

        /// <summary>
        /// Writes the dimmer timespan block as three action/percentage pairs, for night time, day
        /// time and all-day time. Each action is written directly before its percentage. On null
        /// nothing is appended and the result is false.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemValuedTimeSpanForDimmer fTSpanDimmer)
        {
            if (fTSpanDimmer == null)
                return false;

            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_timespan_dimmer));
            SerializePropertyOption(sb, InstallationTags.action_on_nighttime, fTSpanDimmer.ActionOnNightTime);
            SerializePropertyOption(sb, InstallationTags.percentage_on_nighttime, fTSpanDimmer.PercentageOnNightTime);
            SerializePropertyOption(sb, InstallationTags.action_on_daytime, fTSpanDimmer.ActionOnDayTime);
            SerializePropertyOption(sb, InstallationTags.percentage_on_daytime, fTSpanDimmer.PercentageOnDayTime);
            SerializePropertyOption(sb, InstallationTags.action_on_all_daytime, fTSpanDimmer.ActionOnAllDayTime);
            SerializePropertyOption(sb, InstallationTags.percentage_on_all_daytime, fTSpanDimmer.PercentageOnAllDayTime);
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_timespan_dimmer));
            return true;
        }

        /// <summary>
        /// Writes a V2 calendar: the OnlyForRoller flag, five flags marking the calendar kind, then
        /// an activities list. On null nothing is written and the result is false. Activities must
        /// be non-null, because foreach on a null list throws NullReferenceException after the
        /// opening tags are already in the builder.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemValuedCalendarV2 fCalendar)
        {
            if (fCalendar == null)
                return false;

            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.calendarv2_parameters));
            SerializePropertyOption(sb, InstallationTags.only_for_roller, fCalendar.OnlyForRoller);

            SerializePropertyOption(sb, InstallationTags.is_level_calendar, fCalendar.LevelCalendar);
            SerializePropertyOption(sb, InstallationTags.is_standard_calendar, fCalendar.StandardCalendar);
            SerializePropertyOption(sb, InstallationTags.is_carheating_calendar, fCalendar.CarHeatingCalendar);
            SerializePropertyOption(sb, InstallationTags.is_dimmer_dali_calendar, fCalendar.LightDali);
            SerializePropertyOption(sb, InstallationTags.is_dimmer_dali_disable_calendar, fCalendar.LightDaliDisable);

            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.activities));
            // Each activity goes through SerializeOption along with its position, taken from
            // IndexOf. For activities [a, b, c] the positions are 0, 1, 2. IndexOf returns the
            // first match, so two entries that compare equal both get the lower index. An empty
            // list still writes an empty activities element.
            foreach (OptionCalendarActivityV2 option in fCalendar.Activities)
                SerializeOption(sb, option, fCalendar.Activities.IndexOf(option));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.activities));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.calendarv2_parameters));
            return true;
        }

        /// <summary>
        /// Writes the info block, a single info element wrapped in function_item_info_parameters.
        /// On null nothing is appended and the result is false.
        /// </summary>
        private bool SubSerializeFunctionItem_Info(StringBuilder sb, FunctionItemInfo fInfo)
        {
            if (fInfo == null)
                return false;

            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_info_parameters));
            sb.AppendLine(GetAsXML(InstallationTags.function_item_info, fInfo.Info));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_info_parameters));
            return true;
        }

        /// <summary>
        /// Writes the threshold block: the delay option, the hysteresis value, then two separate
        /// lists, thresholds first and threshold commands second. Each list is wrapped in its own
        /// element even when it is empty. On null nothing is appended and the result is false.
        /// </summary>
        private bool SubSerializeFunctionItem_Threshold(StringBuilder sb, FunctionItemThreshold fThreshold)
        {
            if (fThreshold == null)
                return false;

            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_threshold_parameters));
            SerializePropertyOption(sb, InstallationTags.delay, fThreshold.Delay);
            // Invariant culture makes the hysteresis text independent of the machine's regional
            // settings. A fractional value such as 0.5 is written as "0.5" and never as "0,5", so
            // the same installation produces the same text on every system.
            sb.AppendLine(GetAsXML(InstallationTags.hysteresys, fThreshold.Hysteresys.ToString(CultureInfo.InvariantCulture), false));

            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.threshold_list));
            // Every range-valued threshold gets the same threshold tag. Readers can only tell them
            // apart by their order inside threshold_list.
            foreach (OptionRangeValued<int> option in fThreshold.Thresholds)
                SerializePropertyOption(sb, InstallationTags.threshold, option);
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.threshold_list));

            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.threshold_command_list));
            // Command entries use their own tag and list, so they cannot mix with the plain
            // thresholds written above.
            foreach (OptionRangeValued<int> option in fThreshold.ThresholdsCommands)
                SerializePropertyOption(sb, InstallationTags.threshold_command, option);
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.threshold_command_list));

            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_threshold_parameters));
            return true;
        }

        #endregion

        #region Helper

        /// <summary>
        /// Writes the module prefix, then one family/tag pair for each family that has a user tag.
        /// There is no null check, so nameHelper and its FamilyUserSpecifiedTags dictionary must
        /// not be null.
        /// </summary>
        private void SerializeNameHelper(StringBuilder sb, NameHelper nameHelper)
        {
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.name_helper));
            sb.AppendLine(GetAsXML(InstallationTags.module_prefix, nameHelper.ModulePrefix));
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.family_user_tags));
            foreach (ElementFamilies family in nameHelper.FamilyUserSpecifiedTags.Keys)
            {
                // Families whose tag is null or empty are left out entirely. For the entries {A:
                // "L1", B: ""}, only A's pair is written and B leaves no trace.
                if (string.IsNullOrEmpty(nameHelper.FamilyUserSpecifiedTags[family]))
                    continue;

                // The family is written by its enum name, and the tag follows as a sibling element
                // rather than nested inside it. The only link between a family and its tag is that
                // the two elements sit next to each other.
                sb.AppendLine(GetAsXML(InstallationTags.family, family.ToString(), false));
                sb.AppendLine(GetAsXML(InstallationTags.tag, nameHelper.FamilyUserSpecifiedTags[family]));
            }
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.family_user_tags));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.name_helper));
        }

        #endregion

        #region Elementi di base
        /// <summary>
        /// The null guard matters for leaves: a leaf whose ILocation is not a Location arrives here
        /// as null from the `as` cast and is skipped without writing anything.
        /// </summary>
        private void SerializeLocation(StringBuilder sb, Location location)
        {
            if (location == null) return;
            SubSerialize(sb, location);


        }

        /// <summary>
        /// Writes one location element: the common element fields, then part number, revision, the
        /// parent reference, and the nested child locations. All of these sit inside
        /// location_parameters.
        /// </summary>
        private void SubSerialize(StringBuilder sb, Location location)
        {
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.location));
            // The cast sends the call to the AbstractElement overload. Without it, overload
            // resolution would pick this Location overload again and recurse without end.
            SubSerialize(sb, (AbstractElement)location);
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.location_parameters));

            sb.AppendLine(GetAsXML(InstallationTags.part_number, location.PartNumber, false));
            sb.AppendLine(GetAsXML(InstallationTags.revision, location.Revision.ToString(), false));

            // Only a non-root location writes parent_unique_id. This relies on Parent being set
            // whenever IsRoot is false, otherwise reading Parent.UId throws.
            if (!location.IsRoot)
                sb.AppendLine(GetAsXML(InstallationTags.parent_unique_id, location.Parent.UId.ToString(CultureInfo.InvariantCulture), false));

            // A null or empty leaf list writes no leafs element at all, instead of an empty one.
            if (location.Leafs != null && location.Leafs.Count > 0)
            {
                sb.AppendLine(GetAsXMLTagOpen(InstallationTags.leafs));
                foreach (ILocation loc in location.Leafs)
                {
                    // Each child is written fully, and recursively, inside the parent's leafs
                    // element. The nesting depth of the output therefore follows the depth of the
                    // location tree.
                    SerializeLocation(sb, loc as Location);
                }
                sb.AppendLine(GetAsXMLTagClose(InstallationTags.leafs));
            }
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.location_parameters));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.location));
        }


        /// <summary>
        /// Writes one module element. The common element fields come first, then the
        /// signal-provider fields, then the module parameters. After that come the blocks for the
        /// five submaster kinds. Each `as` cast yields null when the module is not of that kind,
        /// and that overload then returns without writing.
        /// </summary>
        private void SerializeModule(StringBuilder sb, Module module)
        {
            if (module == null) return;
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.module));
            // The direct casts choose the AbstractElement and SignalProvider overloads at compile
            // time. They throw InvalidCastException if a Module is not one of those types.
            SubSerialize(sb, (AbstractElement)module);
            SubSerialize(sb, (SignalProvider)module);
            SubSerialize(sb, module);
            SubSerialize(sb, module as ModuleSubMaster);
            SubSerialize(sb, module as ModuleSubMasterCarPark);
            SubSerialize(sb, module as ModuleSubMasterTcpIpMaster);
            SubSerialize(sb, module as ModuleSubMasterWireless);
            SubSerialize(sb, module as ModuleSubMasterLoRa);

            sb.AppendLine(GetAsXMLTagClose(InstallationTags.module));
        }

        /// <summary>
        /// Writes module_parameters: the minimum firmware revision, an address block, and the
        /// module's options grouped by option family.
        /// </summary>
        private void SubSerialize(StringBuilder sb, Module module)
        {
            if (module == null) return;

            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.module_parameters));
            sb.AppendLine(GetAsXML(InstallationTags.revision_min, module.Revision.MinFwRevision.ToString(CultureInfo.InvariantCulture), false));

            //Serializzo i field sinlow etc ….
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.address));
            // The three identifier parts, low, medium and high, are stored under maca, macb and
            // macc in that order. They go through typed base GetAsXML overloads rather than being
            // turned into strings first.
            sb.AppendLine(base.GetAsXML(InstallationTags.maca, module.SinLow));
            sb.AppendLine(base.GetAsXML(InstallationTags.macb, module.SinMed));
            sb.AppendLine(base.GetAsXML(InstallationTags.macc, module.SinHigh));

            // Two similarly named tags are written here. network_address holds
            // GetNetwork().NetworkAddress, while networkaddress holds the module's own address as
            // a byte. The subnet element holds the text returned by GetNetworkEnum.
            string masks = module.GetNetworkEnum();
            sb.AppendLine(base.GetAsXML(InstallationTags.network_address, module.GetNetwork().NetworkAddress));
            sb.AppendLine(GetAsXML(InstallationTags.subnet, masks, false));
            sb.AppendLine(base.GetAsXML(InstallationTags.networkaddress, module.AddressAsByte()));

            // is_active and current_revision are also written inside the address element, not as
            // separate sections.
            sb.AppendLine(base.GetAsXML(InstallationTags.is_active, module.IsActive));
            sb.AppendLine(base.GetAsXML(InstallationTags.current_revision, module.Revision.Current));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.address));

            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.module_options));
            // Each option family key gives one option_by_optionfamily wrapper, holding the
            // family's enum name and then its option. If the stored option is null,
            // SerializeOption writes nothing and the wrapper contains only the family name.
            foreach (OptionFamilies family in module.Properties.Keys)
            {
                sb.AppendLine(GetAsXMLTagOpen(InstallationTags.option_by_optionfamily));
                sb.AppendLine(GetAsXML(InstallationTags.option_family, family.ToString(), false));
                SerializeOption(sb, module.Properties[family]);
                sb.AppendLine(GetAsXMLTagClose(InstallationTags.option_by_optionfamily));
            }
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.module_options));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.module_parameters));
        }

        /// <summary>
        /// Writes the submaster block: the connection mode by enum name, the network address and
        /// the owned network. For a Modbus TCP/IP bus the block also holds the timeout, the retry
        /// count and the schedule time.
        /// </summary>
        private void SubSerialize(StringBuilder sb, ModuleSubMaster subMasterModule)
        {
            if (subMasterModule == null) return;
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.module_submaster_parameters));
            sb.AppendLine(GetAsXML(InstallationTags.connection_mode, subMasterModule.Mode.ToString(), false));
            sb.AppendLine(base.GetAsXML(InstallationTags.network_address, subMasterModule.GetNetwork().NetworkAddress));
            sb.AppendLine(GetAsXML(InstallationTags.owned_network, subMasterModule.OwnedNetwork, false));
            // The `is` test guarantees the following `as` cast is non-null. The numbers use
            // invariant culture so the decimal separator does not depend on the machine.
            if (subMasterModule.BusInfo is SubMasterModbusTcpIpMasterBusInfo)
            {
                var info = subMasterModule.BusInfo as SubMasterModbusTcpIpMasterBusInfo;
                sb.AppendLine(GetAsXML(InstallationTags.timeout, info.TimeoutTime.ToString(CultureInfo.InvariantCulture), false));
                sb.AppendLine(GetAsXML(InstallationTags.nretry, info.NRetry.ToString(CultureInfo.InvariantCulture), false));
                sb.AppendLine(GetAsXML(InstallationTags.schedule_time, info.ScheduleTime.ToString(CultureInfo.InvariantCulture), false));
            }
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.module_submaster_parameters));
        }

        /// <summary>
        /// A car-park submaster writes the same three base fields as the general submaster, under
        /// its own element, with no bus information.
        /// </summary>
        private void SubSerialize(StringBuilder sb, ModuleSubMasterCarPark subMasterModule)
        {
            if (subMasterModule == null) return;
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.module_submaster_carpark_parameters));
            sb.AppendLine(GetAsXML(InstallationTags.connection_mode, subMasterModule.Mode.ToString(), false));
            sb.AppendLine(base.GetAsXML(InstallationTags.network_address, subMasterModule.GetNetwork().NetworkAddress));
            sb.AppendLine(GetAsXML(InstallationTags.owned_network, subMasterModule.OwnedNetwork, false));

            sb.AppendLine(GetAsXMLTagClose(InstallationTags.module_submaster_carpark_parameters));
        }

        /// <summary>
        /// The TCP/IP-master block uses the same module_submaster_parameters element name as the
        /// ModuleSubMaster block. It writes only the three base fields, never the Modbus timeout,
        /// retry or schedule values.
        /// </summary>
        private void SubSerialize(StringBuilder sb, ModuleSubMasterTcpIpMaster subMasterModule)
        {
            if (subMasterModule == null) return;
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.module_submaster_parameters));
            sb.AppendLine(GetAsXML(InstallationTags.connection_mode, subMasterModule.Mode.ToString(), false));
            sb.AppendLine(base.GetAsXML(InstallationTags.network_address, subMasterModule.GetNetwork().NetworkAddress));
            sb.AppendLine(GetAsXML(InstallationTags.owned_network, subMasterModule.OwnedNetwork, false));

            sb.AppendLine(GetAsXMLTagClose(InstallationTags.module_submaster_parameters));
        }

        /// <summary>
        /// Writes the wireless submaster block. The three base fields are always written; the
        /// twelve radio settings are written only when WirelessBusInfo is present.
        /// </summary>
        private void SubSerialize(StringBuilder sb, ModuleSubMasterWireless subMasterWiModule)
        {
            if (subMasterWiModule == null) return;
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.module_submaster_wireless_parameters));
            sb.AppendLine(GetAsXML(InstallationTags.connection_mode, subMasterWiModule.Mode.ToString(), false));
            sb.AppendLine(base.GetAsXML(InstallationTags.network_address, subMasterWiModule.GetNetwork().NetworkAddress));
            sb.AppendLine(GetAsXML(InstallationTags.owned_network, subMasterWiModule.OwnedNetwork, false));

            if (subMasterWiModule.WirelessBusInfo != null)
            {
                var info = subMasterWiModule.WirelessBusInfo;

                sb.AppendLine(base.GetAsXML(InstallationTags.is_europe_working_channel_enabled, info.IsEuropeWorkingChannelEnabled));
                sb.AppendLine(base.GetAsXML(InstallationTags.current_channel_work_modality, info.CurrentChannelWorkModality));
                sb.AppendLine(base.GetAsXML(InstallationTags.dinamic_routing_enabled, info.DinamicRoutingEnabled));
                sb.AppendLine(base.GetAsXML(InstallationTags.check_configuration_time, info.CheckConfigurationTime));
                sb.AppendLine(base.GetAsXML(InstallationTags.check_configuration_window, info.CheckConfigurationWindow));
                // Some tag names differ from the property they hold: diagnostic_refresh_time holds
                // DiagnosticTimeout and repeat_time holds ConfigurationRetryNumber. The same
                // mapping has to be kept wherever these tags are read.
                sb.AppendLine(base.GetAsXML(InstallationTags.diagnostic_refresh_time, info.DiagnosticTimeout));
                sb.AppendLine(base.GetAsXML(InstallationTags.option_flags, info.OptionFlags));
                sb.AppendLine(base.GetAsXML(InstallationTags.repeat_time, info.ConfigurationRetryNumber));
                sb.AppendLine(base.GetAsXML(InstallationTags.tx_radio_power, info.TxRadioPower));
                sb.AppendLine(base.GetAsXML(InstallationTags.fast_output_refresh_time, info.FastOutputRefreshTime));
                sb.AppendLine(base.GetAsXML(InstallationTags.orphan_timeout, info.OrphanTimeout));
                sb.AppendLine(base.GetAsXML(InstallationTags.security_level, info.SecurityLevel));
            }
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.module_submaster_wireless_parameters));
        }

        /// <summary>
        /// Writes the LoRa submaster block: the three base fields, plus the frequency when
        /// LoRaBusInfo is present. Without the bus info, no frequency element appears.
        /// </summary>
        private void SubSerialize(StringBuilder sb, ModuleSubMasterLoRa moduleSubMasterLoRa)
        {
            if (moduleSubMasterLoRa == null) return;
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.module_submaster_lora_parameters));
            sb.AppendLine(GetAsXML(InstallationTags.connection_mode, moduleSubMasterLoRa.Mode.ToString(), false));
            sb.AppendLine(base.GetAsXML(InstallationTags.network_address, moduleSubMasterLoRa.GetNetwork().NetworkAddress));
            sb.AppendLine(GetAsXML(InstallationTags.owned_network, moduleSubMasterLoRa.OwnedNetwork, false));

            if (moduleSubMasterLoRa.LoRaBusInfo != null)
            {
                var info = moduleSubMasterLoRa.LoRaBusInfo;
                sb.AppendLine(base.GetAsXML(InstallationTags.frequency, info.Frequency));
            }
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.module_submaster_lora_parameters));
        }

        #endregion

        #region Options
        /// <summary>
        /// Writes one option element. The fields shared by all options come first. Then the option
        /// goes through a long chain of `as` casts, one per concrete option type. Each cast passes
        /// null for every type the option is not, so only the overloads matching its real type get
        /// a non-null option.
        /// </summary>
        private void SerializeOption(StringBuilder sb, FENTATIA.Model.Options.Option option, int? optionIndex = null)
        {
            // A null option writes no option element at all, not even an empty one.
            if (option == null) return;

            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.option));

            // The common-option overload runs first, so the shared fields always come before any
            // type-specific fields inside the option element.
            SubSerializeOption(sb, option);

            // If an option's class matches more than one listed type, for example a type and a
            // type derived from it, every matching overload runs. They run in the order of this
            // chain, which fixes the order of their fields in the output.
            SubSerializeOption(sb, option as OptionSingleValued<SignalModalities>);
            SubSerializeOption(sb, option as OptionSingleValued<TemperatureActions>);
            SubSerializeOption(sb, option as OptionSingleValued<bool>);
            SubSerializeOption(sb, option as OptionSingleValued<int>);
            SubSerializeOption(sb, option as OptionSingleValued<double>);
            SubSerializeOption(sb, option as OptionExclusiveSelection);
            SubSerializeOption(sb, option as OptionRangeValued<bool>);
            SubSerializeOption(sb, option as OptionRangeValued<double>);
            SubSerializeOption(sb, option as OptionRangeValued<int>);
            SubSerializeOption(sb, option as OptionTwoRangeValued<double>);
            SubSerializeOption(sb, option as OptionSixRangeValued<double>);
            SubSerializeOption(sb, option as OptionLedColorConsumedMode);
            SubSerializeOption(sb, option as OptionTemdisPushButtonConsumedMode);
            SubSerializeOption(sb, option as OptionSignalPushConsumedMode);
            SubSerializeOption(sb, option as OptionSignalTempSetpointsPushConsumedMode);
            SubSerializeOption(sb, option as OptionSignalHourCountingResetConsumedMode);
            SubSerializeOption(sb, option as OptionOneRangeValued);
            SubSerializeOption(sb, option as OptionThreshold);
            SubSerializeOption(sb, option as OptionCO2Module);
            SubSerializeOption(sb, option as OptionCountingPeople);
            SubSerializeOption(sb, option as OptionDiagnosticModuleRepeaterStatus);
            SubSerializeOption(sb, option as OptionRollerblindWindowWorkMode);
            SubSerializeOption(sb, option as OptionIglassDimmerInterface);
            SubSerializeOption(sb, option as OptionIglassTemdisInterface);
            SubSerializeOption(sb, option as OptionSignalCounterFxConsumedMode);
            SubSerializeOption(sb, option as OptionResetOptionsActionWorkMode);
            SubSerializeOption(sb, option as OptionThermistorModule);
            SubSerializeOption(sb, option as OptionModbusGroups);
            SubSerializeOption(sb, option as OptionModbusRtuConnections);
            SubSerializeOption(sb, option as OptionModbusV5RtuConnections);
            SubSerializeOption(sb, option as OptionModbusTcpIpConnections);


            SubSerializeOption(sb, option as OptionDimmerModule);
            SubSerializeOption(sb, option as OptionDimmerDaliTypeEightModule);
            SubSerializeOption(sb, option as OptionDimmerWirelessModule);
            SubSerializeOption(sb, option as OptionPirNoLedModule);
            SubSerializeOption(sb, option as OptionPirUModule);
            SubSerializeOption(sb, option as OptionPirBLueLedModule);
            SubSerializeOption(sb, option as OptionPirRedLedModule);
            SubSerializeOption(sb, option as OptionPirWhiteLedModule);
            SubSerializeOption(sb, option as OptionPirWideRange);
            SubSerializeOption(sb, option as OptionReleModule);
            SubSerializeOption(sb, option as OptionMotorModule);
            SubSerializeOption(sb, option as OptionSmsModule);
            SubSerializeOption(sb, option as OptionSmsSignal);
            SubSerializeOption(sb, option as OptionTemdisModule);
            SubSerializeOption(sb, option as OptionLs2TemdisModule);
            SubSerializeOption(sb, option as OptionAnalogueSignal);
            SubSerializeOption(sb, option as OptionGuideLight);
            SubSerializeOption(sb, option as OptionModbusMasterTCPIPModule);
            SubSerializeOption(sb, option as OptionModbusMasterRTUModule);
            SubSerializeOption(sb, option as OptionModuleLightSwitchSgnNumber);
            SubSerializeOption(sb, option as OptionLedIntensityModule);
            SubSerializeOption(sb, option as OptionLedColor);
            SubSerializeOption(sb, option as OptionSignalPirMovPre);

            SubSerializeOption(sb, option as OptionIglassPush);
            SubSerializeOption(sb, option as OptionIglassDimmer);
            SubSerializeOption(sb, option as OptionIglassTemdis);
            SubSerializeOption(sb, option as OptionDigitalInputAndFunctionType1WorkMode);
            SubSerializeOption(sb, option as OptionPushButtonType2WorkMode);
            SubSerializeOption(sb, option as OptionDigitalInputAndFunctionType1OnlyToggleWorkMode);
            SubSerializeOption(sb, option as OptionPushButtonType2OnlyToggleWorkMode);
            SubSerializeOption(sb, option as OptionAnalogueOutFailState);
            SubSerializeOption(sb, option as OptionCounterFxDigitalValConsumedMode);
            SubSerializeOption(sb, option as OptionConnectedOutputTypePid);
            SubSerializeOption(sb, option as OptionDoubleSingleValueOnSpinEdit);
            SubSerializeOption(sb, option as OptionIntSingleValueOnSpinEdit);
            SubSerializeOption(sb, option as OptionSimpleDuplineFastIO);

            SubSerializeOption(sb, option as OptionLightDaliSignalFunctionsFxConsumedMode);
            SubSerializeOption(sb, option as OptionLightDaliSignalCommandsPushFxConsumedMode);
            SubSerializeOption(sb, option as OptionLightDaliSignalCommandsSwitchFxConsumedMode);
            SubSerializeOption(sb, option as OptionLightDaliSignalDisableAutomationsPushFxConsumedMode);
            SubSerializeOption(sb, option as OptionLightDaliSignalDisableAutomationsSwitchFxConsumedMode);
            SubSerializeOption(sb, option as OptionLightDaliSignalSequencePushFxConsumedMode);
            SubSerializeOption(sb, option as OptionLightDaliSignalSequenceSwitchFxConsumedMode);
            SubSerializeOption(sb, option as OptionLightGroupPushCommandFxConsumedMode);
            SubSerializeOption(sb, option as OptionLightGroupSwitchCommandFxConsumedMode);
            SubSerializeOption(sb, option as OptionDimmerSetValueConsumedMode);
            SubSerializeOption(sb, option as OptionConstantSetValueConsumedMode);
            SubSerializeOption(sb, option as OptionLightSetValueConsumedMode);

            SubSerializeOption(sb, option as ModSHxxXWLS4Option);
            SubSerializeOption(sb, option as ModSHxxXWLS4XFTOption);
            SubSerializeOption(sb, option as ModSHDWEM16A230Option);
            SubSerializeOption(sb, option as ModSHDWRE16AE230Option);
            SubSerializeOption(sb, option as ModSHDWWISENXXOption);
            SubSerializeOption(sb, option as ModSHJDimmerOption);
            SubSerializeOption(sb, option as ModSHJEMOption);
            SubSerializeOption(sb, option as ModSHJREOption);
            SubSerializeOption(sb, option as ModSBPSMWBATOption);
            SubSerializeOption(sb, option as ModSBP2DIW48524Option);
            SubSerializeOption(sb, option as ModSBP2WREP230Option);
            SubSerializeOption(sb, option as ModSHJWINS04xxxOption);
            SubSerializeOption(sb, option as OptionVmoduleModbus);
            SubSerializeOption(sb, option as OptionModbusRegisterAddressInfoSignal);
            SubSerializeOption(sb, option as OptionPushSignalCommandsFxConsumedMode);
            SubSerializeOption(sb, option as OptionSwitchSignalCommandsFxConsumedMode);
            SubSerializeOption(sb, option as OptionPushSignalCommandsProgramFxConsumedMode);
            SubSerializeOption(sb, option as OptionSwitchSignalCommandsProgramFxConsumedMode);

            SubSerializeOption(sb, option as OptionDigitalTriggerAction);
            SubSerializeOption(sb, option as OptionSmsCommandActionSend);
            SubSerializeOption(sb, option as OptionSmsCommandActionReceive);
            SubSerializeOption(sb, option as OptionCalendarActivityV2);


            // The closing tag comes only after every cast in the chain has been tried. New option
            // types must be added above this line so their fields land inside the option element.
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.option));
        }

        #endregion
        #endregion Elementi utente
    }
}
