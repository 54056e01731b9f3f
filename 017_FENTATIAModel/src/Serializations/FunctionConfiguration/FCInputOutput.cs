/*
 * Builds the bus-interface and property data that a serialized input/output function entry carries
 * for a signal and the module that provides it. Derived classes are expected to set BusInterface
 * first, because SetupAnalogData and SetupAnalogDataSimple write into it rather than creating one.
 * GetBusType picks the bus type string from the signal direction and the module's network family.
 * The setup methods copy analogue option values into an FCPropertyInputOutput. SetInfoGroup
 * resolves group names from the module's Modbus group options and from the dct managers'
 * instrument responses.
 */
namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using FENTATIA.Model.Common;
    using FENTATIA.Model.Core;
    using FENTATIA.Model.Core.Modules.Dct;
    using FENTATIA.Model.Extensions;
    using FENTATIA.Model.Interfaces;
    using FENTATIA.Model.Installation;
    using FENTATIA.Model.Options;
    using FENTATIA.Model.Serializations.Common;
    using FENTATIA.Model.Management.Import.ModBus.Instruments;
    using FENTATIA.Model.Management.Import.ModBus.Instruments.Tokens.Response;
    using FENTATIA.Model.Helpers;

    [SerializationTag]
    internal abstract class FCInputOutput : FCUniqueBase
    {
        /// <summary>
        /// Bus type strings that GetBusType returns and ManageVModuleModbusOptions writes into
        /// FCBusInterface.BusType.
        /// </summary>
        protected const string DUPLINESMART = "dupline_smart";
        protected const string DUPLINEWIRELESS = "dupline_wireless";
        protected const string DUPLINESIMPLE = "dupline_simple";
        protected const string DIAGNOSTIC = "diagnostic";
        protected const string MODBUSDCT = "modbus_dct";
        protected const string MODBUSTCP = "modbus_tcp";
        protected const string LORA = "lora";

        public FCInputOutput(int uniqueid) :
            base(uniqueid)
        {
            // Starting with an empty list lets Add work on a fresh instance;
            // ManageVModuleModbusOptions may later replace it with null.
            InputInibitions = new List<FCSerializableBase>();
        }

        /// <summary>
        /// Resolved from the Installation singleton on every read, not cached in the instance.
        /// </summary>
        protected Installation CurrentInstallation => FENTATIA.Model.Installation.Installation
            .GetInstance();

        [SerializationTag(FunctionConfigurationTags.bus_interface)]
        public FCBusInterface BusInterface { get; set; }

        [SerializationTag(FunctionConfigurationTags.input_inhibitions)]
        public List<FCSerializableBase> InputInibitions { get; set; }
        
        /// <summary>
        /// Appends to InputInibitions as it stands, so it depends on the list not having been set
        /// to null.
        /// </summary>
        public void Add(FCInputInibition inputInibition)
        {
            InputInibitions.Add(inputInibition);
        }

		/// <summary>
		/// Singleton manager used for the current dct RTU and TCP/IP drivers; old RTU drivers go
		/// through the V5 manager below.
		/// </summary>
		private static DriverDctManager DriverDctManager => DriverDctManager.Instance;

        /// <summary>
        /// The manager that handles dct (V5) module information.
        /// </summary>
        private static Model.Management.Import.ModBus.Instruments.V5.DriverDctManager DriverDctManagerV5 => Model.Management.Import.ModBus.Instruments.V5.DriverDctManager.Instance;

		/// <summary>
		/// Returns true only when a Signal_Normally_DefaultOpen option exists and its selected
		/// value is true; a false selection or a missing option both give null, never false.
		/// </summary>
		protected bool? GetNormallyCloseStatus(IList<Option> options)
		{
			bool? normallyCloseStatus = null;
			// SingleOrDefault throws if more than one option of this family is in the list.
			var explosionSecurity = options.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_Normally_DefaultOpen);
			if (explosionSecurity != null)
			{
				// The option is assumed to be a bool-valued exclusive selection; any other type
				// makes the as-cast yield null.
				var explosionSecurityEnableSelected = explosionSecurity as OptionExclusiveSelectionValued<bool>;
				if (explosionSecurityEnableSelected.SelectedValue)
				{
					normallyCloseStatus = explosionSecurityEnableSelected.SelectedValue;
				}
			}
			    
			return normallyCloseStatus;
		}

		/// <summary>
		/// Maps a signal provided by a virtual Modbus module onto a Modbus TCP bus interface and
		/// replaces FCProperties with a fresh property object.
		/// </summary>
		protected void ManageVModuleModbusOptions(Signal fSig, FCBusInterface busInterface, bool isInternallyLinked = false)
		{
			Module modulo = fSig.Provider as Module;
            // ObjectId is always set, even when the signal turns out not to carry Modbus register
            // info and nothing else is changed.
            busInterface.ObjectId = modulo.UId;
			if (fSig.OptionsForCurrentWorkMode
                    .SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_ModbusRegisterAddressInfo) is OptionModbusRegisterAddressInfoSignal)
			{
                // The indexer assumes the module has a Module_VmoduleModbus entry; its virtual
                // address and TCP connection id become DeviceId and ConnectionId below.
                OptionVmoduleModbus vmodbus = modulo.Properties[OptionFamilies.Module_VmoduleModbus] as OptionVmoduleModbus;

                busInterface.BusType = MODBUSTCP;
                busInterface.InstrumentId = fSig.Provider.UId;
                // Register addresses are cleared because this interface is identified by
                // instrument id, device id and variable name.
                busInterface.ReadAddress = null;
                busInterface.WriteAddress = null;

                // Without AnalogInfo only bus type, instrument id and the cleared addresses are
                // written; properties, device and diagnostics stay as they were.
                if (fSig.AnalogInfo != null)
                {
                    busInterface.VariableName = fSig.AnalogInfo.VarName.ToBase64String();

                    FCPropertyInputOutput property = new FCPropertyInputOutput();
                    property.Priority = SchedulerPriority.LOW_PRIORITY;
                    property.Multiplier = fSig.AnalogInfo.Multiplier;

                    // Assigned only when true, so a false argument leaves the property's default
                    // untouched.
                    if (isInternallyLinked)
                    {
                        property.IsInternallyLinked = isInternallyLinked;
                    }

                    property.MeasureUnit = Utils.CreateTagForMeasureUnit(fSig.MeasureUnit);
                    property.Filter = null;

                    // Only non-analogue inputs are tagged as "switch"; outputs and analogue inputs
                    // keep the default input type.
                    if (fSig.Direction == SignalDirections.Input
                        && !fSig.IsAnalogue())       
                    {
                        property.InputType = "switch";
                    }

                    FCProperties = property;

                    busInterface.NumBytes = null;

                    busInterface.DeviceId = vmodbus.VirtualAddress;
                    busInterface.ConnectionId = vmodbus.ModbusConnectionTcpId;

                    busInterface.DiagVar = DiagnosticNameHelper.GetInstance().GetDiagnosticErrorTypeByCurrentWorkMode(fSig);
                      
                    // The inhibition list is set to null rather than emptied, so Add must not be
                    // called on this instance afterwards.
                    InputInibitions = null;
                }
            }
		}

        /// <summary>
        /// Every branch overwrites the initial DUPLINESMART, which stays only in the final
        /// fallback. For example, a non-diagnostic signal on a dct driver module gets "modbus_dct"
        /// whatever its network family, because the dct checks come before the family checks.
        /// </summary>
        public string GetBusType(Module moduloDelSegnale, FENTATIA.Model.Core.Signal signal)
        {
            string busType = DUPLINESMART;

            // Diagnostic signals report "diagnostic", except car park modules in the two voltage
            // diagnostic modes, which follow the module's network family like ordinary signals.
            if (signal.Direction == SignalDirections.Diagnostic)
            {
                if (signal.Provider.PartNumber.IsCarParkModule())
                {
                    if (signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_Diagnostic_powvoltage ||
                        signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_Diagnostic_dvoltage)
                    {
                        if (moduloDelSegnale.NetFamily == NetworkFamilies.LoRa)
                        {
                            busType = LORA;
                        }
                        else if (moduloDelSegnale.NetFamily == NetworkFamilies.WiDupline)
                        {
                            busType = DUPLINEWIRELESS;
                        }
                        else if (moduloDelSegnale.NetFamily == NetworkFamilies.SimpleDupline)
                        {
                            busType = DUPLINESIMPLE;
                        }
                        else
                        {
                            busType = DUPLINESMART;
                        }
                    }
                    else
                    {
                        busType = DIAGNOSTIC;
                    }
                }
                else
                {
                    busType = DIAGNOSTIC;
                }
            }
            else if (moduloDelSegnale.IsDriverDct() || moduloDelSegnale.PartNumber.IsOldDriverDctRtu())
            {
                busType = MODBUSDCT;
            }
            else if (moduloDelSegnale.NetFamily == NetworkFamilies.LoRa)
            {
                busType = LORA;
            }
            else if (moduloDelSegnale.NetFamily == NetworkFamilies.WiDupline)
            {
                busType = DUPLINEWIRELESS;
            }
            else if (moduloDelSegnale.NetFamily == NetworkFamilies.SimpleDupline)
            {
                busType = DUPLINESIMPLE;
            }
            else
            {
                busType = DUPLINESMART;
            }

            return busType;
        }

        /// <summary>
        /// Returns the provider's UId only for modules outside the Modbus RTU and TCP families;
        /// other providers and Modbus modules give null.
        /// </summary>
        protected int? GetConnectedModule(ISignalProvider iSignalProvider)
        {
            if (iSignalProvider is Module)
            {
                Module modulo = iSignalProvider as Module;

                if (modulo.NetFamily == NetworkFamilies.ModbusRTU || modulo.NetFamily == NetworkFamilies.ModbusTCP)
                {
                    return null;
                }

                return modulo.UId;
            }

            return null;
        }

        /// <summary>
        /// Copies an analogue option into the property and BusInterface; BusInterface must already
        /// be assigned or the later writes throw.
        /// </summary>
        protected void SetupAnalogData(
            OptionAnalogueSignal optionAnalogueModule,
            FCPropertyInputOutput property,
            FENTATIA.Model.Core.Signal fSig,
            SchedulerPriority priorityCustomForAnalogueValue = SchedulerPriority.LOW_PRIORITY,
            int? analogueVarReleWireless = null)
        {
            // Modbus, LoRa and the listed Modbus output modes take their values from the device,
            // so the connected module and both ranges are cleared instead of copied from the
            // option.
            if (fSig.CurrentWorkMode == SignalModalities.In_Real_Analogue_Modbus_EnergyMeter ||
                fSig.CurrentWorkMode == SignalModalities.In_Real_Analogue_Modbus_WeatherStation ||
                fSig.CurrentWorkMode == SignalModalities.In_Real_Analogue_Modbus_Climatix ||
                fSig.CurrentWorkMode == SignalModalities.In_Real_Analogue_Modbus ||
                fSig.CurrentWorkMode == SignalModalities.In_Real_Digital_Modbus ||
                fSig.CurrentWorkMode == SignalModalities.In_Real_Analogue_LoRa ||
                fSig.CurrentWorkMode == SignalModalities.Out_Real_Analogue_Modbus ||
                fSig.CurrentWorkMode == SignalModalities.Out_Real_Digital_Modbus)
            {
                property.ConnectedModule = null;
                property.MinValue = null;
                property.MaxValue = null;
                property.ExternalRangeMin = null;
                property.ExternalRangeMax = null;
            }
            else
            {
                // The user-set limits become Min/MaxValue while the option's raw limits become the
                // external range; ConnectedModule is left as the caller set it.
                property.MinValue = optionAnalogueModule.Min_value_by_User;
                property.MaxValue = optionAnalogueModule.Max_value_by_User;
                property.ExternalRangeMin = optionAnalogueModule.Min_Value;
                property.ExternalRangeMax = optionAnalogueModule.Max_Value;
            }

            property.Offset = optionAnalogueModule.Offset;
            // A non-default argument only acts as a switch here: it makes the option's own
            // priority be used, while the default writes LOW_PRIORITY.
            if (priorityCustomForAnalogueValue != SchedulerPriority.LOW_PRIORITY)
            {
               property.Priority = optionAnalogueModule.Priority;
            }
            else
            {
               property.Priority = priorityCustomForAnalogueValue;
            }

            property.Multiplier = optionAnalogueModule.Multiplier;
            if (!string.IsNullOrEmpty(optionAnalogueModule.VarName))
            {
                // Variables whose name starts with "counter" are written with a multiplier of 1
                // whatever the option says; the check is case-sensitive.
                if (optionAnalogueModule.VarName.StartsWith("counter"))
                {
                    property.Multiplier = 1;
                }
            }

            property.MeasureUnit = Utils.CreateTagForMeasureUnit(optionAnalogueModule.MeasureUnitRaw);

            property.UnitEsponent = optionAnalogueModule.Unit_Exponent;
            property.InvalidValue = optionAnalogueModule.InvalidValue;
            // A negative read address leaves BusInterface.ReadAddress unchanged. Otherwise the
            // wireless relay offset, when given, is added: ReadAddress 10 with
            // analogueVarReleWireless 2 writes 12.
            if (optionAnalogueModule.ReadAddress >= 0)
            {
                if (analogueVarReleWireless != null)
                {
                    BusInterface.ReadAddress = optionAnalogueModule.ReadAddress + analogueVarReleWireless.Value;
                }
                else
                {
                    BusInterface.ReadAddress = optionAnalogueModule.ReadAddress;
                }
            }

            // Diagnostic signals of wireless modules end with no read address, overriding whatever
            // was set just above.
            if (fSig.Provider.PartNumber.IsWirelessModule() && fSig.Direction == SignalDirections.Diagnostic)
            {
                BusInterface.ReadAddress = null;
            }

            BusInterface.Group = fSig.GetGroupAsNullable();
            // Unlisted part numbers give an empty string, not null.
            BusInterface.SmartCommand = GetSmartCommandForCurrentPartNumber(fSig.Provider.PartNumber);

            BusInterface.NumBytes = optionAnalogueModule.Num_bytes;

            // Like the read address, a negative write address keeps the previous value.
            if (optionAnalogueModule.WriteAddress >= 0)
            {
                BusInterface.WriteAddress = optionAnalogueModule.WriteAddress;
            }
        }

        /// <summary>
        /// Variant for simple Dupline modules: ranges are always copied, no bus addresses, group,
        /// smart command or byte count are set, and a formula is chosen from the part number
        /// instead.
        /// </summary>
        protected void SetupAnalogDataSimple(
            OptionAnalogueSignal optionAnalogueModule,
            FCPropertyInputOutput property,
            FENTATIA.Model.Core.Signal fSig,
            SchedulerPriority priorityCustomForAnalogueValue = SchedulerPriority.LOW_PRIORITY,
            int? analogueVarReleWireless = null)
        {
            property.MinValue = optionAnalogueModule.Min_value_by_User;
            property.MaxValue = optionAnalogueModule.Max_value_by_User;
            property.ExternalRangeMin = optionAnalogueModule.Min_Value;
            property.ExternalRangeMax = optionAnalogueModule.Max_Value;

            property.Offset = optionAnalogueModule.Offset;
            // Same priority switch as in SetupAnalogData: only a non-default argument makes the
            // option's priority apply.
            if (priorityCustomForAnalogueValue != SchedulerPriority.LOW_PRIORITY)
            {
                property.Priority = optionAnalogueModule.Priority;
            }
            else
            {
                property.Priority = priorityCustomForAnalogueValue;
            }

            property.Multiplier = optionAnalogueModule.Multiplier;
            property.MeasureUnit = Utils.CreateTagForMeasureUnit(optionAnalogueModule.MeasureUnitRaw);

            // May write null, which clears any formula set earlier on the interface.
            BusInterface.Formula = GetAnalinkDataLinkFormulaForSimpleDupline(fSig);

            property.UnitEsponent = optionAnalogueModule.Unit_Exponent;
            property.InvalidValue = optionAnalogueModule.InvalidValue;
        }

        /// <summary>
        /// Gives null unless the provider is a Module in the SimpleDupline family with one of the
        /// listed part numbers; part numbers are matched exactly.
        /// </summary>
        private FunctionConfigurationTagsContent? GetAnalinkDataLinkFormulaForSimpleDupline(FENTATIA.Model.Core.Signal fSig)
        {
            FunctionConfigurationTagsContent? formula = null;

            FENTATIA.Model.Core.Module modulo = fSig.Provider as FENTATIA.Model.Core.Module;
            if (modulo != null && modulo.NetFamily == NetworkFamilies.SimpleDupline)
            {
                switch (modulo.PartNumber)
                {
                    case "BSN_ANE":
                        formula = FunctionConfigurationTagsContent.wind_speed;
                        break;

                    case "BOW_HUM":
                        // The combined humidity and temperature modules pick the humidity formula
                        // only in the humidity work mode; any other work mode on them is treated
                        // as temperature_1.
                        formula = fSig.CurrentWorkMode == SignalModalities.In_Real_Analogue_Humidity ?
                            FunctionConfigurationTagsContent.humidity : 
                            FunctionConfigurationTagsContent.temperature_1;
                        break;

                    case "BFW_HUM":
                        formula = fSig.CurrentWorkMode == SignalModalities.In_Real_Analogue_Humidity ?
                            FunctionConfigurationTagsContent.humidity :
                            FunctionConfigurationTagsContent.temperature_1;
                        break;

                    case "BSH_LUX_A":
                        formula = FunctionConfigurationTagsContent.brightness_1;
                        break;

                    case "BSH_LUX_B":
                        formula = FunctionConfigurationTagsContent.brightness_2;
                        break;

                    case "G43111120":
                        formula = FunctionConfigurationTagsContent.brightness_3;
                        break;
     
                    case "BFW_TEMANA":
                        formula = FunctionConfigurationTagsContent.temperature_1;
                        break;

                    case "BOW_TEMANA":
                        formula = FunctionConfigurationTagsContent.temperature_1;
                        break;

                    case "BEL_TEMANA":
                        formula = FunctionConfigurationTagsContent.temperature_3;
                        break;

                    case "BSI_TEMANA":
                        formula = FunctionConfigurationTagsContent.temperature_3;
                        break;
                    
                    case "B4X_TEMDIS":
                        formula = FunctionConfigurationTagsContent.temperature_2;
                        break;

                    case "B5X_TEMDIS":
                        formula = FunctionConfigurationTagsContent.temperature_2;
                        break;

                    case "BFW_TEMTHE":
                        formula = FunctionConfigurationTagsContent.temperature_1;
                        break;

                    case "BOW_TEMTHE":
                        formula = FunctionConfigurationTagsContent.temperature_1;
                        break;

                    case "BEW_TEMDIS":
                        formula = FunctionConfigurationTagsContent.temperature_2;
                        break;

                    case "BFW_TEMDIS":
                        formula = FunctionConfigurationTagsContent.temperature_2;
                        break;

                    case "BOW_TEMDIS":
                        formula = FunctionConfigurationTagsContent.temperature_2;
                        break;
                }
            }

            return formula;
        }

        /// <summary>
        /// Gets the smart command for the current part number.
        /// </summary>
        /// <param name="partnumber">The part number.</param>
        /// <returns>The smart command S5_X to be configured in the JSON, or an empty string.</returns>
        internal string GetSmartCommandForCurrentPartNumber(string partnumber)
        {
            // Part numbers not in the switch, including the four listed with no assignment, return
            // this empty string.
            var result = string.Empty;

            switch (partnumber)
            {
                case "SH2D10V424":
                    result = "S5_B";
                    break;

                case "SH2D500WE230":
                    result = "S5_B";
                    break;

                case "SH2D500W1230":
                    result = "S5_B";
                    break;

                // These three part numbers share one case and all map to S5_D.
                case "SHDRODC230":
                case "SH2RODC224":
                case "SH2ROAC224":
                    result = "S5_D";
                    break;

                case "SHPOUTV224":
                    result = "S5_E";
                    break;

                case "SHPINT1P1":
                    break;

                case "SHPINA224":
                    break;

                case "SHPINV324":
                    break;

                case "SHPINV2T1P124":
                    break;
            }

            return result;
        }

        /// <summary>
        /// groupId always comes from AnalogInfo, so AnalogInfo must not be null. The two names
        /// start empty and stay empty when the part number matches none of the three driver kinds.
        /// Checks run in order, so a part number matching the current RTU test never reaches the
        /// old RTU branch.
        /// </summary>
        protected static void SetInfoGroup(ISignal sig, out int groupId, out string group, out string groupUserName)
        {
            groupId = sig.AnalogInfo.IdGroup;
            group = string.Empty;
            groupUserName = string.Empty;

            // In each branch, groupUserName is read from the module's own group option and
            // Base64-encoded, while group is taken unencoded from the instrument definition that
            // the dct manager returns.
            if (sig.Provider.PartNumber.IsDriverDctRtu())
            {
                ModuleModbusRtu moduloDctRTU = null;
                // A provider of another type leaves the module null, so groupUserName stays empty
                // but the instrument lookup still runs.
                if (sig.Provider is ModuleModbusRtu)
                {
                    moduloDctRTU = sig.Provider as ModuleModbusRtu;
                }

                OptionModbusGroups optionGroup = null;
                if (moduloDctRTU != null && moduloDctRTU.Properties.ContainsKey(OptionFamilies.Module_ModbusGroupOptions))
                {
                    optionGroup = moduloDctRTU.Properties[OptionFamilies.Module_ModbusGroupOptions] as OptionModbusGroups;
                }

                if (optionGroup != null)
                {
                    // SingleOrDefault returns null when no group has this id, and reading Name
                    // then throws, so the id must exist in the option's group list.
                    groupUserName = optionGroup.ListGroups.SingleOrDefault(g => g.IdGroup == sig.AnalogInfo.IdGroup).Name.ToBase64String();
                }

                // recupero informazioni 
                var respToken = DriverDctManager.ProcessToken(TokenFactory.GetInstrumentRequest(sig.Provider.PartNumber));

                // Any response other than GetInstrumentResponse, or one without an instrument,
                // leaves group empty.
                var getResp = respToken as GetInstrumentResponse;
                if (getResp != null && getResp.Instrument != null)
                {
                    // As with groupUserName, the instrument's group list must contain exactly one
                    // entry with this id.
                    group = getResp.Instrument.ListGroups.SingleOrDefault(g => g.Id == sig.AnalogInfo.IdGroup).Name;
                }
            }
            else if (sig.Provider.PartNumber.IsDriverTcpIpDct())
            {
                // Same steps as the RTU branch, using the TCP/IP module type and the same current
                // dct manager.
                ModuleModbusTcpIp moduloDctTcpIp = null;
                if (sig.Provider is ModuleModbusTcpIp)
                {
                    moduloDctTcpIp = sig.Provider as ModuleModbusTcpIp;
                }

                OptionModbusGroups optionGroup = null;
                if (moduloDctTcpIp != null && moduloDctTcpIp.Properties.ContainsKey(OptionFamilies.Module_ModbusGroupOptions))
                {
                    optionGroup = moduloDctTcpIp.Properties[OptionFamilies.Module_ModbusGroupOptions] as OptionModbusGroups;
                }

                if (optionGroup != null)
                {
                    groupUserName = optionGroup.ListGroups.SingleOrDefault(g => g.IdGroup == sig.AnalogInfo.IdGroup).Name.ToBase64String();
                }

                // recupero informazioni 
                var respToken = DriverDctManager.ProcessToken(TokenFactory.GetInstrumentRequest(sig.Provider.PartNumber));

                var getResp = respToken as GetInstrumentResponse;
                if (getResp != null && getResp.Instrument != null)
                {
                    group = getResp.Instrument.ListGroups.SingleOrDefault(g => g.Id == sig.AnalogInfo.IdGroup).Name;
                }
            }
            else if (sig.Provider.PartNumber.IsOldDriverDctRtu())
            {
                // Old RTU drivers use the same module type as current RTU drivers but query the V5
                // manager and its own token types.
                ModuleModbusRtu moduloDctx = null;
                if (sig.Provider is ModuleModbusRtu)
                {
                    moduloDctx = sig.Provider as ModuleModbusRtu;
                }

                OptionModbusGroups optionGroup = null;
                if (moduloDctx != null && moduloDctx.Properties.ContainsKey(OptionFamilies.Module_ModbusGroupOptions))
                {
                    optionGroup = moduloDctx.Properties[OptionFamilies.Module_ModbusGroupOptions] as OptionModbusGroups;
                }

                if (optionGroup != null)
                {
                    groupUserName = optionGroup.ListGroups.SingleOrDefault(g => g.IdGroup == sig.AnalogInfo.IdGroup).Name.ToBase64String();
                }

                // recupero informazioni 
                var respToken = DriverDctManagerV5.ProcessToken(Model.Management.Import.ModBus.Instruments.V5.TokenFactory.GetInstrumentRequest(sig.Provider.PartNumber));

                // The V5 response is matched by type pattern; as in the other branches, any other
                // response keeps group empty.
                if (respToken is Model.Management.Import.ModBus.Instruments.V5.Tokens.Response.GetInstrumentResponse getResp && getResp.Instrument != null)
                {
                    group = getResp.Instrument.ListGroups.SingleOrDefault(g => g.Id == sig.AnalogInfo.IdGroup).Name;
                }
            }
        }
    }
}
