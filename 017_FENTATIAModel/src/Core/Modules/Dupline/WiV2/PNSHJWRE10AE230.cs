/*
 * Describes a wireless Dupline module that pairs one relay output with eight energy measurements,
 * and tells the rest of the model which signals and options the device exposes. Instances come
 * from GetNewInstance, which picks either the new or the restore constructor; the base class then
 * calls OnInit to fill ProvidedSignals and Properties. The accessor properties read those lists by
 * fixed position, so they depend on the exact order of the Add calls in OnInit.
 * ConfiguredAnalogueVariables turns the routing option's flags into a count of variables and
 * words. Execute answers only the reset-counter raw packet request, by appending a write command
 * that carries the module address.
 */
using System;
using System.Globalization;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Requests;
using FENTATIA.Model.Diagnostics;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Options.WirelessModule;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.WiV2
{
    /// <summary>
    /// WIRELESS dupline relay module with energy metering
    /// </summary>
    class PNSHJWRE10AE230 : WiDuplineBaseV2
    {
        /// <summary>
        /// PNSHJWRE10AE230
        /// </summary>
        public PNSHJWRE10AE230()
            : base("SHJWRE10AE230",
                   ElementFamilies.Module__Wireless,
                   Common.NetworkFamilies.WiDupline)
        {

        }

        /// <summary>
        /// PNSHJWRE10AE230 to restore
        /// </summary>
        /// <param name="idToRestore">The uid identifying the PNSHJWRE10AE230 to restore</param>
        public PNSHJWRE10AE230(int idToRestore)
            : base("SHJWRE10AE230",
                    ElementFamilies.Module__Wireless,
                    idToRestore,
                    Common.NetworkFamilies.WiDupline)
        {

        }

        /// <summary>
        /// OptionRoutingWireless
        /// </summary>
        public ModSHJREOption OptionRoutingWireless
        {
            get
            {
                // Reads the routing option that OnInit stores under Module__SHJRE_option. The as
                // cast gives null instead of throwing if that entry holds another option type.
                return this.Properties[OptionFamilies.Module__SHJRE_option] as ModSHJREOption;
            }
        }
        /// <summary>
        /// OptionReleModule
        /// </summary>
        public OptionReleModule OptionReleModule { get { return this.Properties[OptionFamilies.Module_Rele] as OptionReleModule; } }

        /// <summary>
        /// Get an instance of <see cref="PNSHJWRE10AE230"/>
        /// </summary>
        /// <param name="instParam"><see cref="InstanceParameter"/></param>
        /// <returns><see cref="PNSHJWRE10AE230"/></returns>
        public static PNSHJWRE10AE230 GetNewInstance(InstanceParameter instParam)
        {
            PNSHJWRE10AE230 retValue = null;

            // A Uid means an existing module is being restored, so the restore constructor keeps
            // that identity; without one the parameterless constructor creates a fresh module.
            if (instParam.Uid.HasValue)
            {
                retValue = new PNSHJWRE10AE230(instParam.Uid.Value);
            }
            else
            {
                retValue = new PNSHJWRE10AE230();
            }

            // Location is set after construction in both branches, so every instance returned
            // carries the caller's location whichever constructor ran.
            retValue.CurrentLocation = instParam.Location;

            return retValue;
        }

        /// <summary>
        /// Invoked by base class automatically
        /// </summary>
        protected override void OnInit()
        {
            // These three locals are reused by every signal block below; each block reassigns
            // signal and option before configuring them.
            Signal signal = null;
            OptionAnalogueSignal option = null;
            DiagnosticInfo diagnosticInfo = null;

            // base.OnInit runs first, so the revision values, signals and properties set below are
            // applied on top of the base setup rather than being overwritten by it.
            base.OnInit();
            Revision.TypeFamily = 37;
            Revision.TypeSubFamily = 16;

            // Chained assignment: Current and MaxFwRevision both become 4. Together with
            // MinFwRevision 0, the compatibility entry lists every revision from 0 to 4.
            Revision.MaxFwRevision = Revision.Current = 4;
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add("0,1,2,3,4");
            BusLoad = new BusLoad(0, 0);

            // This is the first input added, so SignalInputWh later finds it at input index 0. The
            // numbers passed to the factory go up by one for each signal, from 1 here to 15 for
            // the last diagnostic.
            signal = FactorySignal.GetSignal(this
                                            , SignalDirections.Input
                                            , SignalModalities.In_Real_Analogue_KWh
                                            , 1, 1
                                            , null
                                            , true) as Signal;

            // All eight measurement inputs are hidden from the user; only the relay output is left
            // at the factory's visibility.
            signal.Visibility = Visibilities.HiddenToTheUser;
            signal.Relationship = "kWhac";
            signal.SystemName = "kWhac";

            // The energy counter is read as 4 bytes starting at address 0x0000, so it fills
            // addresses 0x0000 and 0x0001 and voltage starts at 0x0002. With Multiplier 0.1, a raw
            // count of 12345 scales to 1234.5 kWh.
            option = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kWh, this) as OptionAnalogueSignal;
            option.Min_Value = 0.0;
            option.Max_Value = 99999999.0;
            option.Priority = SchedulerPriority.LOW_PRIORITY;
            option.ReadAddress = 0x0000;
            // WriteAddress is -1 for every measurement in this method; they are all input signals.
            option.WriteAddress = -1;
            option.Num_bytes = 4;
            // 0xffffffff is a uint literal, so the invalid marker string is "4294967295", the
            // all-ones value of the 4-byte field.
            option.InvalidValue = Convert.ToString(0xffffffff, CultureInfo.InvariantCulture);
            option.Multiplier = 0.1;
            option.Unit_Exponent = 1;
            option.MeasureUnit = MeasureUnits.Kwh;

            signal.AnalogInfo = option;
            ProvidedSignals[SignalDirections.Input].Add(signal);

            //-->Actual Voltage
            signal = FactorySignal.GetSignal(this
                                            , SignalDirections.Input
                                            , SignalModalities.In_Real_Analogue_V
                                            , 2, 1
                                            , null
                                            , true) as Signal;

            signal.Relationship = "Vlnsys";
            signal.SystemName = "Vlnsys";
            signal.Visibility = Visibilities.HiddenToTheUser;
            // Voltage is one 2-byte value at address 0x0002. With Multiplier 0.1, a raw 2305
            // scales to 230.5 V, inside the 0 to 300 range.
            option = FactoryOption.GetOption(OptionFamilies.Module_Analogue_V, this) as OptionAnalogueSignal;
            option.Min_Value = 0;
            option.Max_Value = 300;
            option.Priority = SchedulerPriority.LOW_PRIORITY;
            option.ReadAddress = 0x0002;
            option.WriteAddress = -1;
            option.Num_bytes = 2;
            // 0x7fff converts to "32767", the largest positive 16-bit signed value. Every 2-byte
            // measurement below uses the same marker.
            option.InvalidValue = Convert.ToString(0x7fff, CultureInfo.InvariantCulture);
            option.Multiplier = 0.1;
            option.Unit_Exponent = 1;
            option.MeasureUnit = MeasureUnits.Volt;

            signal.AnalogInfo = option;
            ProvidedSignals[SignalDirections.Input].Add(signal);

            //-->Actual Current
            signal = FactorySignal.GetSignal(this
                                            , SignalDirections.Input
                                            , SignalModalities.In_Real_Analogue_A
                                            , 3, 1
                                            , null
                                            , true) as Signal;

            signal.Relationship = "Alsys";
            signal.SystemName = "Alsys";
            signal.Visibility = Visibilities.HiddenToTheUser;
            // Current uses Multiplier 0.001, so a raw 12500 scales to 12.5 A, inside the 0 to 20
            // range.
            option = FactoryOption.GetOption(OptionFamilies.Module_Analogue_A, this) as OptionAnalogueSignal;
            option.Min_Value = 0;
            option.Max_Value = 20;
            option.Priority = SchedulerPriority.LOW_PRIORITY;
            option.ReadAddress = 0x0003;
            option.WriteAddress = -1;
            option.Num_bytes = 2;
            option.InvalidValue = Convert.ToString(0x7fff, CultureInfo.InvariantCulture);
            option.Multiplier = 0.001;
            option.Unit_Exponent = 1;
            option.MeasureUnit = MeasureUnits.Ampere;

            signal.AnalogInfo = option;
            ProvidedSignals[SignalDirections.Input].Add(signal);

            //-->Actual Power
            signal = FactorySignal.GetSignal(this
                                            , SignalDirections.Input
                                            , SignalModalities.In_Real_Analogue_kW
                                            , 4, 1
                                            , null
                                            , true) as Signal;

            signal.Relationship = "kWsys";
            signal.SystemName = "kWsys";
            signal.Visibility = Visibilities.HiddenToTheUser;
            // Power, demand power, kVA and kVAr all use 2 bytes and Multiplier 0.001; a raw 3500
            // scales to 3.5.
            option = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kW, this) as OptionAnalogueSignal;
            option.Min_Value = 0;
            option.Max_Value = 5000;
            option.Priority = SchedulerPriority.LOW_PRIORITY;
            option.ReadAddress = 0x0004;
            option.WriteAddress = -1;
            option.Num_bytes = 2;
            option.InvalidValue = Convert.ToString(0x7fff, CultureInfo.InvariantCulture);
            option.Multiplier = 0.001;
            option.Unit_Exponent = 1;
            option.MeasureUnit = MeasureUnits.KW;

            signal.AnalogInfo = option;
            ProvidedSignals[SignalDirections.Input].Add(signal);

            //-->DemandPower
            signal = FactorySignal.GetSignal(this
                                            , SignalDirections.Input
                                            , SignalModalities.In_Real_Analogue_kWdmd
                                            , 5, 1
                                            , null
                                            , true) as Signal;

            signal.Relationship = "DMDkWsys";
            signal.SystemName = "DMDkWsys";
            signal.Visibility = Visibilities.HiddenToTheUser;
            // The demand value has the same range, scaling and unit as the actual power above, but
            // its own read address, 0x0005.
            option = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kWdmd, this) as OptionAnalogueSignal;
            option.Min_Value = 0;
            option.Max_Value = 5000;
            option.Priority = SchedulerPriority.LOW_PRIORITY;
            option.ReadAddress = 0x0005;
            option.WriteAddress = -1;
            option.Num_bytes = 2;
            option.InvalidValue = Convert.ToString(0x7fff, CultureInfo.InvariantCulture);
            option.Multiplier = 0.001;
            option.Unit_Exponent = 1;
            option.MeasureUnit = MeasureUnits.KW;

            signal.AnalogInfo = option;
            ProvidedSignals[SignalDirections.Input].Add(signal);

            //-->PF
            signal = FactorySignal.GetSignal(this
                                            , SignalDirections.Input
                                            , SignalModalities.In_Real_Analogue_PF
                                            , 6, 1
                                            , null
                                            , true) as Signal;

            signal.Relationship = "PFsys";
            signal.SystemName = "PFsys";
            signal.Visibility = Visibilities.HiddenToTheUser;
            // The power factor range is -100 to 100 with Multiplier 0.01, so a raw 95 scales to
            // 0.95. MeasureUnit is None because the value has no unit.
            option = FactoryOption.GetOption(OptionFamilies.Module_Analogue_PF, this) as OptionAnalogueSignal;
            option.Min_Value = -100;
            option.Max_Value = 100;
            option.Priority = SchedulerPriority.LOW_PRIORITY;
            option.ReadAddress = 0x0006;
            option.WriteAddress = -1;
            option.Num_bytes = 2;
            option.InvalidValue = Convert.ToString(0x7fff, CultureInfo.InvariantCulture);
            option.Multiplier = 0.01;
            option.Unit_Exponent = 1;
            option.MeasureUnit = MeasureUnits.None;

            signal.AnalogInfo = option;
            ProvidedSignals[SignalDirections.Input].Add(signal);

            //-->kVA
            signal = FactorySignal.GetSignal(this
                                            , SignalDirections.Input
                                            , SignalModalities.In_Real_Analogue_kVA
                                            , 7
                                            , 1
                                            , null
                                            , true) as Signal;

            signal.Relationship = "kVAsys";
            signal.SystemName = "kVAsys";
            signal.Visibility = Visibilities.HiddenToTheUser;
            // Apparent power starts at 0, while reactive power below also allows negative values
            // down to -5000.
            option = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kVA, this) as OptionAnalogueSignal;
            option.Min_Value = 0;
            option.Max_Value = 5000;
            option.Priority = SchedulerPriority.LOW_PRIORITY;
            option.ReadAddress = 0x0007;
            option.WriteAddress = -1;
            option.Num_bytes = 2;
            option.InvalidValue = Convert.ToString(0x7fff, CultureInfo.InvariantCulture);
            option.Multiplier = 0.001;
            option.Unit_Exponent = 1;
            option.MeasureUnit = MeasureUnits.VA;

            signal.AnalogInfo = option;
            ProvidedSignals[SignalDirections.Input].Add(signal);

            //-->kVAr
            signal = FactorySignal.GetSignal(this
                                            , SignalDirections.Input
                                            , SignalModalities.In_Real_Analogue_kVAr
                                            , 8, 1
                                            , null
                                            , true) as Signal;

            signal.Relationship = "kvarsys";
            signal.SystemName = "kvarsys";
            signal.Visibility = Visibilities.HiddenToTheUser;
            // This is the last input, at input index 7. Read addresses run without gaps from
            // 0x0000 to 0x0008: two for kWh, then one for each of the seven 2-byte values.
            option = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kVAr, this) as OptionAnalogueSignal;
            option.Min_Value = -5000;
            option.Max_Value = 5000;
            option.Priority = SchedulerPriority.LOW_PRIORITY;
            // Address 0x0008 is the ninth address in use, which matches the nine words
            // ConsumedWord reports when all eight variables are enabled.
            option.ReadAddress = 0x0008;
            option.WriteAddress = -1;
            option.Num_bytes = 2;
            option.InvalidValue = Convert.ToString(0x7fff, CultureInfo.InvariantCulture);
            option.Multiplier = 0.001;
            option.Unit_Exponent = 1;
            option.MeasureUnit = MeasureUnits.VAR;

            signal.AnalogInfo = option;
            ProvidedSignals[SignalDirections.Input].Add(signal);

            //-->Relay output
            signal = FactorySignal.GetSignal(this
                                            , SignalDirections.Output
                                            , SignalModalities.Out_Real_Digital_Rele
                                            , 9, 1
                                            , null
                                            , true) as Signal;

            // The relay output only receives names; it gets no AnalogInfo. SignalOutput reads it
            // as output index 0.
            signal.Relationship = "out_1";
            signal.SystemName = "out_1";

            ProvidedSignals[SignalDirections.Output].Add(signal);

            //-->DiagnosticSignal
            //->Diagnostic Signal n.1
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this
                                                                                       , SignalDirections.Diagnostic
                                                      , SignalModalities.In_Real_Digital_Diagnostic_Presence
                                                      , SchedulerPriority.LOWEST_PRIORITY
                                                      , 10, 1
                                                      , true));

            // SignalDiagnostic1Presence reads diagnostic index 0, so naming it here assumes the
            // presence signal just added is the first diagnostic entry. A diagnostic added before
            // it would cause the wrong signal to be renamed.
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            //->Diagnostic Signal n.2
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this
                                                      , SignalDirections.Diagnostic
                                                      , SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk
                                                      , SchedulerPriority.LOWEST_PRIORITY
                                                      , 11, 1
                                                      , true));
            // Renamed through index 1, so it must stay the second diagnostic added.
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            //->Diagnostic Signal n.3
            signal = FactorySignal.GetDiagnosticSignal(this
                                              , SignalDirections.Diagnostic
                                              , SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex
                                              , SchedulerPriority.LOWEST_PRIORITY
                                              , 12, 1
                                              , true) as Signal;
            // The quality index is read as 1 byte at address 13 with Multiplier 1, so a raw 87 is
            // used as 87 percent, within 0 to 100. The invalid marker string is "4294967295".
            option = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            option.Min_Value = 0;
            option.Max_Value = 100;
            option.Priority = SchedulerPriority.LOW_PRIORITY;
            option.ReadAddress = 13;
            option.InvalidValue = Convert.ToString(0xFFFFFFFF, CultureInfo.InvariantCulture);
            option.WriteAddress = -1;
            option.Num_bytes = 1;
            option.Multiplier = 1;
            option.Unit_Exponent = 1;
            option.MeasureUnit = MeasureUnits.Percentage;

            signal.AnalogInfo = option;
            // The signal is added before it is named on the next lines, because
            // SignalDiagnostic3QualityIndex looks it up at index 2 and would not find it any
            // earlier.
            ProvidedSignals[SignalDirections.Diagnostic].Add(signal);

            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            signal = FactorySignal.GetDiagnosticSignal(this
                                      , SignalDirections.Diagnostic
                                      , SignalModalities.In_Real_Analogue_Diagnostic_SubMaster_WiDup_QualityIndex
                                      , SchedulerPriority.LOWEST_PRIORITY
                                      , 13, 1
                                      , true) as Signal;
            // GetOption is called again, so the sub-master quality index gets its own option
            // object rather than sharing the one above. It reads address 14 and sits at diagnostic
            // index 3.
            option = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            option.Min_Value = 0;
            option.Max_Value = 100;
            option.Priority = SchedulerPriority.LOW_PRIORITY;
            option.ReadAddress = 14;
            option.InvalidValue = Convert.ToString(0xFFFFFFFF, CultureInfo.InvariantCulture);
            option.WriteAddress = -1;
            option.Num_bytes = 1;
            option.Multiplier = 1;
            option.Unit_Exponent = 1;
            option.MeasureUnit = MeasureUnits.Percentage;

            signal.AnalogInfo = option;
            ProvidedSignals[SignalDirections.Diagnostic].Add(signal);

            // Naming goes through the index-3 accessor, so this block must directly follow the
            // quality index block.
            SignalDiagnostic4QualityIndexSubMaster.Relationship = "diagnostic_qi_submaster";
            SignalDiagnostic4QualityIndexSubMaster.SystemName = "diagnostic_qi_submaster";

            //->Diagnostic Signal n.5
            diagnosticInfo = new DiagnosticInfoDigitalModule(22, DiagnosticInfoDigitalModule.DataLength.Byte, 1.0, 0);
            // The overload and load-not-present signals use the factory overload that takes a
            // DiagnosticInfoDigitalModule instead of an analogue option. Both pass 22, a byte
            // length and factor 1.0, and differ only in the last argument: 0 here and 5 below.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this
                                                      , SignalDirections.Diagnostic
                                                      , SignalModalities.In_Real_Digital_Diagnostic_OverLoadWarning
                                                      , SchedulerPriority.LOWEST_PRIORITY
                                                      , diagnosticInfo
                                                      , 14, 1
                                                      , true));
            // Renamed through diagnostic index 4.
            SignalDiagnostic5OverLoad.Relationship = "diagnostic_overload_warning";
            SignalDiagnostic5OverLoad.SystemName = "diagnostic_overload_warning";

            //->Diagnostic Signal n.6
            diagnosticInfo = new DiagnosticInfoDigitalModule(22, DiagnosticInfoDigitalModule.DataLength.Byte, 1.0, 5);
            // This is the sixth and last diagnostic, read back at index 5.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this
                                                      , SignalDirections.Diagnostic
                                                      , SignalModalities.In_Real_Digital_Diagnostic_LoadNotPresent
                                                      , SchedulerPriority.LOWEST_PRIORITY
                                                      , diagnosticInfo
                                                      , 15, 1
                                                      , true));

            // These names apply to the entry at index 5, the signal added just above.
            SignalDiagnostic6LoadNotPresent.Relationship = "diagnostic_load_not_present";
            SignalDiagnostic6LoadNotPresent.SystemName = "diagnostic_load_not_present";

            // Clear removes every property that base.OnInit may have added. Afterwards Properties
            // holds only the routing option and the relay option added below, which are the two
            // keys that OptionRoutingWireless and OptionReleModule read.
            this.Properties.Clear();

            //-->Criterio routing
            ModSHJREOption modRoute = FactoryOption.GetOption(OptionFamilies.Module__SHJRE_option, this) as ModSHJREOption;
            // The routing option is added without changes. Its flags later drive
            // ConfiguredAnalogueVariables.
            this.Properties.Add(OptionFamilies.Module__SHJRE_option, modRoute);

            //->Option Rele
            OptionReleModule option0 = FactoryOption.GetOption(OptionFamilies.Module_Rele, this) as OptionReleModule;
            // Relay defaults: fail state on, wireless fail state timeout 15, and cycling 10 on and
            // 10 off. They are stored in the option instance registered below.
            option0.FailStateOn = true;
            option0.WirelessFailStateTOut = 15;
            option0.CyclingOn = 10;
            option0.CyclingOff = 10;

            // Registered under Module_Rele, the key the OptionReleModule accessor reads.
            this.Properties.Add(OptionFamilies.Module_Rele, option0);
        }

        /// <summary>
        /// Return the input signal Wh module bridge
        /// </summary>
        public ModuleSignal SignalInputWh { get { return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; } }

        /// <summary>
        /// Return the input signal V module bridge
        /// </summary>
        public ModuleSignal SignalInputV { get { return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; } }

        /// <summary>
        /// Return the input signal A module bridge
        /// </summary>
        public ModuleSignal SignalInputA { get { return ProvidedSignals[SignalDirections.Input][2] as ModuleSignal; } }

        /// <summary>
        /// Return the input signal W module bridge
        /// </summary>
        public ModuleSignal SignalInputW { get { return ProvidedSignals[SignalDirections.Input][3] as ModuleSignal; } }

        /// <summary>
        /// Return the input signal Wdmd module bridge
        /// </summary>
        public ModuleSignal SignalInputWdmd { get { return ProvidedSignals[SignalDirections.Input][4] as ModuleSignal; } }

        /// <summary>
        /// Return the input signal PF module bridge
        /// </summary>
        public ModuleSignal SignalInputPF { get { return ProvidedSignals[SignalDirections.Input][5] as ModuleSignal; } }

        /// <summary>
        /// Return the input signal VA module bridge
        /// </summary>
        public ModuleSignal SignalInputVA { get { return ProvidedSignals[SignalDirections.Input][6] as ModuleSignal; } }

        /// <summary>
        /// Return the input signal Var module bridge
        /// </summary>
        public ModuleSignal SignalInputVar { get { return ProvidedSignals[SignalDirections.Input][7] as ModuleSignal; } }

        /// <summary>
        /// Return the output module bridge
        /// </summary>
        public ModuleSignal SignalOutput { get { return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal; } }

        /// <summary>
        /// The base class's wireless property is met by the routing option, so code that goes
        /// through WirelessProperty sees the same object as OptionRoutingWireless.
        /// </summary>
        public override OptionSwitchWireless WirelessProperty { get => OptionRoutingWireless; }

        /// <summary>
        /// Variabili Analogiche Configuate su Attuatore
        /// </summary>
        public override WirelessVariableAnalogInfo ConfiguredAnalogueVariables
        {
            get
            {
                // A new object is built on every read, so the result always reflects the routing
                // flags at the moment of the call.
                WirelessVariableAnalogInfo retVal = new WirelessVariableAnalogInfo();

                // NumOfVariables starts at 0, so when none of the three flags is set the result
                // reports no configured variables and ConsumedWord is not assigned here.
                retVal.NumOfVariables = 0;

                // The flags are tested in order and the first true one wins. In each case
                // ConsumedWord is one more than NumOfVariables, because kWh takes 4 bytes (two
                // words) and every other variable takes 2 bytes (one word). For example, 4 + 3 × 2
                // = 10 bytes = 5 words, and 4 + 7 × 2 = 18 bytes = 9 words.
                if (this.OptionRoutingWireless.EnableKwhOnly)
                {
                    // kWh
                    retVal.ConsumedWord = 2;
                    // Only the energy counter, which fills addresses 0x0000 and 0x0001, giving two
                    // words.
                    retVal.NumOfVariables = 1;
                }
                else if (this.OptionRoutingWireless.EnableKwhVAW)
                {
                    // kWh, Vlnm, A, W
                    retVal.ConsumedWord = 5;
                    // Energy at 0x0000 to 0x0001, then voltage, current and power at 0x0002,
                    // 0x0003 and 0x0004: five words for the first four inputs.
                    retVal.NumOfVariables = 4;
                }
                else if (this.OptionRoutingWireless.EnableKwhVAWWdmdPFVAVar)
                {
                    // kWh, Vlnm, A, W, Wdmd, PF, VA, Var
                    retVal.ConsumedWord = 9;
                    // All eight inputs, covering addresses 0x0000 through 0x0008, which is nine
                    // words.
                    retVal.NumOfVariables = 8;
                }

                return retVal;
            }
        }

        /// <summary>
        /// The diagnostic accessors read by position, in the order OnInit adds them: presence 0,
        /// configuration 1, quality index 2, sub-master quality index 3, overload 4, load not
        /// present 5. The as cast gives null if an entry is not a ModuleSignalDiagnostic.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence { get { return ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; } }

        public ModuleSignalDiagnostic SignalDiagnostic2Configuration { get { return ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; } }

        /// <summary>
        /// The quality index signals are created with GetDiagnosticSignal and added as Signal, and
        /// they are read back here through the same cast as the digital diagnostics.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex { get { return ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; } }

        public ModuleSignalDiagnostic SignalDiagnostic4QualityIndexSubMaster { get { return ProvidedSignals[SignalDirections.Diagnostic][3] as ModuleSignalDiagnostic; } }

        public ModuleSignalDiagnostic SignalDiagnostic5OverLoad { get { return ProvidedSignals[SignalDirections.Diagnostic][4] as ModuleSignalDiagnostic; } }

        public ModuleSignalDiagnostic SignalDiagnostic6LoadNotPresent { get { return ProvidedSignals[SignalDirections.Diagnostic][5] as ModuleSignalDiagnostic; } }

        public override IResponse Execute(IRequest requestToExecute)
        {
            // The response stays null for any request that is not handled.
            IResponse response = null;

            // Only WiDupResetCounterSmartRawPacketRequest is handled. The is test is false for a
            // null request, so null and every other request type make Execute return null.
            if (requestToExecute is WiDupResetCounterSmartRawPacketRequest)
            {
                // The request is cast with as after the is check has passed, so GetResponse always
                // receives a non-null request here.
                response = GetResponse(requestToExecute as WiDupResetCounterSmartRawPacketRequest);
            }

            return response;
        }

        /// <summary>
        /// Responsible to construct the response handling the transciever request
        /// </summary>
        /// <param name="duplineResetCounterRawPacketsRequest">The Request From Cetral Unit</param>
        /// <returns>The response to the Central Unit</returns>
        private WiDupResetCounterSmartRawPacketResponse GetResponse(WiDupResetCounterSmartRawPacketRequest duplineResetCounterRawPacketsRequest)
        {
            // The factory builds the response for this request. The as cast gives null if the
            // factory returns another response type, and that null is passed back through Execute.
            WiDupResetCounterSmartRawPacketResponse response = ReponseFactory.GetResponse(duplineResetCounterRawPacketsRequest) as WiDupResetCounterSmartRawPacketResponse;

            if (response == null)
            {
                return null;
            }

            // Appends a single write command built from the arguments 0 and 120 and this module's
            // address, which is converted to a byte for the packet.
            response.AddWiDupWriteCommand(0, 120, Convert.ToByte(this.AddressAsByte()));

            return response;
        }
    }
}
