/*
 * Defines a wireless dimmer module for the element model. Construction goes through
 * GetNewInstance, which either restores a saved id or creates a new one. OnInit then fills
 * ProvidedSignals with five hidden analogue metering inputs, a dimmer output with five related
 * signals, an iglass output and eleven diagnostic signals, and it registers two option objects in
 * Properties. Every signal accessor reads a fixed list index, so the order of the Add calls in
 * OnInit is a contract that the accessors depend on. ConfiguredAnalogueVariables,
 * OnGetDimmerProperty and OnGetIglassSignal then read the options and signals that OnInit created.
 */
using System;
using System.Globalization;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Diagnostics;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Options.WirelessModule;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.WiV2
{
    /// <summary>
    /// Both constructors pass the same type string and ElementFamilies.Module__Wireless to the
    /// PNSHWirelessDimmer base. The only difference is whether an id is supplied.
    /// </summary>
    internal class PNSHJWD200WE230 : PNSHWirelessDimmer
    {
        public PNSHJWD200WE230() : base("SHJWD200WE230", ElementFamilies.Module__Wireless) { }
        /// <summary>
        /// Forwards idToRestore to the base constructor. GetNewInstance uses this overload whenever
        /// the instance parameter carries a Uid.
        /// </summary>
        public PNSHJWD200WE230(int idToRestore) : base("SHJWD200WE230", ElementFamilies.Module__Wireless, idToRestore) { }

        /// <summary>
        /// Reads the object that OnInit stores under Module__SHJDimmer_option. The as-cast yields
        /// null if that entry holds another type. WirelessProperty and ConfiguredAnalogueVariables
        /// both go through this getter.
        /// </summary>
        public ModSHJDimmerOption OptionDimmerWireless
        {
            get { return Properties[OptionFamilies.Module__SHJDimmer_option] as ModSHJDimmerOption; }
        }

        /// <summary>
        /// Picks the constructor from instParam.Uid. For example, a Uid of 42 leads to new
        /// PNSHJWD200WE230(42), while a null Uid uses the parameterless constructor. Either way,
        /// CurrentLocation is copied from instParam.Location after construction.
        /// </summary>
        public static PNSHJWD200WE230 GetNewInstance(InstanceParameter instParam)
        {
            PNSHJWD200WE230 newInst = null;
            if (instParam.Uid.HasValue)
            {
                newInst = new PNSHJWD200WE230(instParam.Uid.Value);
            }
            else
            {
                newInst = new PNSHJWD200WE230();
            }

            newInst.CurrentLocation = instParam.Location;

            return newInst;
        }

        protected override void OnInit()
        {
            // The base initialisation runs first, and every signal and option below is added on
            // top of what it sets up.
            base.OnInit();

            Revision.TypeFamily = 38;
            Revision.TypeSubFamily = 16;

            // The current revision and the maximum firmware revision are both set to 5, and the
            // minimum is 0. The compatibility entry is one comma-separated string that lists every
            // revision from 0 through 5.
            Revision.Current = Revision.MaxFwRevision = 5;
            Revision.MinFwRevision = 0x00;
            Revision.Compatibility.Add("0,1,2,3,4,5");

            // This module declares a bus load of zero in both arguments.
            BusLoad = new BusLoad(0, 0);

            //INI MODULE INPUT PROPERTIES

            Signal sMaxKWhWireless = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_KWh, 1, 1) as Signal;
            // All five metering inputs are hidden from the user. Relationship and SystemName get
            // the same text on each one.
            sMaxKWhWireless.Visibility = Visibilities.HiddenToTheUser;
            sMaxKWhWireless.Relationship = "kWhac";
            sMaxKWhWireless.SystemName = "kWhac";

            // The kWh reading is the only 4-byte input and starts at read address 0x0. The next
            // signal starts at 0x2, so the address steps here are 2-byte words and kWh spans two
            // of them. ConfiguredAnalogueVariables relies on the same layout.
            OptionAnalogueSignal ainMaxKWh = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kWh, this) as OptionAnalogueSignal;
            ainMaxKWh.Min_Value = 0;
            ainMaxKWh.Max_Value = 99999999.9;
            ainMaxKWh.Priority = SchedulerPriority.LOW_PRIORITY;
            ainMaxKWh.ReadAddress = 0x0;
            ainMaxKWh.WriteAddress = -1;
            ainMaxKWh.Num_bytes = 4;
            // 0xFFFFFFFF is a uint literal, so the invariant-culture conversion stores the decimal
            // text "4294967295", which is all bits set across the 4 bytes.
            ainMaxKWh.InvalidValue = Convert.ToString(0xFFFFFFFF, CultureInfo.InvariantCulture);
            ainMaxKWh.Multiplier = 0.1;
            ainMaxKWh.Unit_Exponent = 1;
            ainMaxKWh.MeasureUnit = MeasureUnits.Kwh;
            sMaxKWhWireless.AnalogInfo = ainMaxKWh;


            ProvidedSignals[SignalDirections.Input].Add(sMaxKWhWireless);


            // Voltage occupies the single word at 0x2, directly after the two kWh words.
            Signal sMaxVWireless = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_V, 2, 1) as Signal;
            sMaxVWireless.Relationship = "Vlnsys";
            sMaxVWireless.SystemName = "Vlnsys";
            sMaxVWireless.Visibility = Visibilities.HiddenToTheUser;
            OptionAnalogueSignal ainMaxV = FactoryOption.GetOption(OptionFamilies.Module_Analogue_V, this) as OptionAnalogueSignal;
            ainMaxV.Min_Value = 0;
            ainMaxV.Max_Value = 300;
            ainMaxV.Priority = SchedulerPriority.LOW_PRIORITY;
            ainMaxV.ReadAddress = 0x2;
            ainMaxV.WriteAddress = -1;
            ainMaxV.Num_bytes = 2;
            // 0x7FFF converts to "32767", the largest signed 16-bit value. Every 2-byte input in
            // this method uses it as the invalid marker.
            ainMaxV.InvalidValue = Convert.ToString(0x7FFF, CultureInfo.InvariantCulture);
            ainMaxV.Multiplier = 0.1;
            ainMaxV.Unit_Exponent = 1;
            ainMaxV.MeasureUnit = MeasureUnits.Volt;
            sMaxVWireless.AnalogInfo = ainMaxV;

            ProvidedSignals[SignalDirections.Input].Add(sMaxVWireless);


            // Current sits at 0x3. It differs from its neighbours in a 0–5 range and a finer
            // multiplier of 0.001.
            Signal sMaxAWireless = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_A, 3, 1) as Signal;
            sMaxAWireless.Relationship = "Alsys";
            sMaxAWireless.SystemName = "Alsys";
            sMaxAWireless.Visibility = Visibilities.HiddenToTheUser;
            OptionAnalogueSignal ainMaxA = FactoryOption.GetOption(OptionFamilies.Module_Analogue_A, this) as OptionAnalogueSignal;
            ainMaxA.Min_Value = 0;
            ainMaxA.Max_Value = 5;
            ainMaxA.Priority = SchedulerPriority.LOW_PRIORITY;
            ainMaxA.ReadAddress = 0x3;
            ainMaxA.WriteAddress = -1;
            ainMaxA.Num_bytes = 2;
            ainMaxA.InvalidValue = Convert.ToString(0x7FFF, CultureInfo.InvariantCulture);
            ainMaxA.Multiplier = 0.001;
            ainMaxA.Unit_Exponent = 1;
            ainMaxA.MeasureUnit = MeasureUnits.Ampere;
            sMaxAWireless.AnalogInfo = ainMaxA;

            ProvidedSignals[SignalDirections.Input].Add(sMaxAWireless);


            // Active power sits at 0x4. This is the last word counted when EnableKwhVAW is
            // selected.
            Signal sMaxkWWireless = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_kW, 4, 1) as Signal;
            sMaxkWWireless.Relationship = "kWsys";
            sMaxkWWireless.Visibility = Visibilities.HiddenToTheUser;
            sMaxkWWireless.SystemName = "kWsys";
            OptionAnalogueSignal ainMaxkW = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kW, this) as OptionAnalogueSignal;
            ainMaxkW.Min_Value = 0;
            ainMaxkW.Max_Value = 500;
            ainMaxkW.Priority = SchedulerPriority.LOW_PRIORITY;
            ainMaxkW.ReadAddress = 0x4;
            ainMaxkW.WriteAddress = -1;
            ainMaxkW.Num_bytes = 2;
            ainMaxkW.InvalidValue = Convert.ToString(0x7FFF, CultureInfo.InvariantCulture);
            ainMaxkW.Multiplier = 0.0001;
            ainMaxkW.Unit_Exponent = 1;
            ainMaxkW.MeasureUnit = MeasureUnits.KW;
            sMaxkWWireless.AnalogInfo = ainMaxkW;

            ProvidedSignals[SignalDirections.Input].Add(sMaxkWWireless);


            // kW demand sits at 0x5. It only falls within the consumed range in the
            // EnableKwhVAWWdmd case, which reports 6 words.
            Signal sMaxkWdmdWireless = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_kWdmd, 5, 1) as Signal;
            sMaxkWdmdWireless.Relationship = "DMDkWsys";
            sMaxkWdmdWireless.Visibility = Visibilities.HiddenToTheUser;
            sMaxkWdmdWireless.SystemName = "DMDkWsys";
            OptionAnalogueSignal ainMaxkWdmd = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kWdmd, this) as OptionAnalogueSignal;
            ainMaxkWdmd.Min_Value = 0;
            ainMaxkWdmd.Max_Value = 500;
            ainMaxkWdmd.Priority = SchedulerPriority.LOW_PRIORITY;
            ainMaxkWdmd.ReadAddress = 0x5;
            ainMaxkWdmd.WriteAddress = -1;
            ainMaxkWdmd.Num_bytes = 2;
            ainMaxkWdmd.InvalidValue = Convert.ToString(0x7FFF, CultureInfo.InvariantCulture);
            ainMaxkWdmd.Multiplier = 0.0001;
            ainMaxkWdmd.Unit_Exponent = 1;
            ainMaxkWdmd.MeasureUnit = MeasureUnits.KW;
            sMaxkWdmdWireless.AnalogInfo = ainMaxkWdmd;

            ProvidedSignals[SignalDirections.Input].Add(sMaxkWdmdWireless);


            //INI MODULE OUTPUT PROPERTIES

            ISignal oRealOut = FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer_Wireless, 6, 1);
            // The related signals are added in a fixed order: four Out_Real_Dimmer signals
            // carrying 1 to 4 in their fifth argument, then one hidden signal at index 4.
            // SignalHiddenFeedback reads that index 4, so this order must not change.
            oRealOut.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 7, 1, oRealOut, false));
            oRealOut.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 8, 2, oRealOut, false));
            oRealOut.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 9, 3, oRealOut, false));
            oRealOut.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 10, 4, oRealOut, false));
            oRealOut.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer_Hidden, 11, 1, oRealOut, false));
            (oRealOut as Signal).ProviderRelatedPropertyKey = OptionFamilies.Module_Dimmer;
            (oRealOut as Signal).Relationship = "dimmer";
            (oRealOut as Signal).SystemName = "dimmer";

            // This dimmer output becomes output index 0. SignalOutput1Virtual reads that index,
            // and so do both OnGet lookups.
            ProvidedSignals[SignalDirections.Output].Add(oRealOut);

            // The iglass output becomes output index 1. SignalOutput1Iglass reads it, and
            // OnGetIglassSignal returns it for the virtual output.
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Dimmer_Iglass, 12, 1, null, false));

            // Each diagnostic signal is named through its accessor right after its Add call. That
            // works only because the accessor's fixed index equals the position just filled, so
            // the adds must keep this sequence.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 13));
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 14));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            // The quality index is read as a single byte at 0x0D, is scaled by 1 and is expressed
            // as a percentage from 0 to 100.
            Signal sDiagnosticQualityIndex = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 15) as Signal;
            OptionAnalogueSignal ainsDiagnosticQualityIndex = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            ainsDiagnosticQualityIndex.Min_Value = 0;
            ainsDiagnosticQualityIndex.Max_Value = 100;
            ainsDiagnosticQualityIndex.Priority = SchedulerPriority.LOW_PRIORITY;
            ainsDiagnosticQualityIndex.ReadAddress = 0x0D;
            ainsDiagnosticQualityIndex.InvalidValue = Convert.ToString(0xFFFFFFFF, CultureInfo.InvariantCulture);
            ainsDiagnosticQualityIndex.WriteAddress = -1;
            ainsDiagnosticQualityIndex.Num_bytes = 1;
            ainsDiagnosticQualityIndex.Multiplier = 1;
            ainsDiagnosticQualityIndex.Unit_Exponent = 1;
            ainsDiagnosticQualityIndex.MeasureUnit = MeasureUnits.Percentage;
            sDiagnosticQualityIndex.AnalogInfo = ainsDiagnosticQualityIndex;

            ProvidedSignals[SignalDirections.Diagnostic].Add(sDiagnosticQualityIndex);
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            // The sub-master quality index mirrors the previous signal, except that it reads
            // address 0x0E and uses its own modality.
            Signal sDiagnosticQualityIndexSubMaster = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_SubMaster_WiDup_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 16) as Signal;
            OptionAnalogueSignal ainsDiagnosticQualityIndexSubMaster = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            ainsDiagnosticQualityIndexSubMaster.Min_Value = 0;
            ainsDiagnosticQualityIndexSubMaster.Max_Value = 100;
            ainsDiagnosticQualityIndexSubMaster.Priority = SchedulerPriority.LOW_PRIORITY;
            ainsDiagnosticQualityIndexSubMaster.ReadAddress = 0x0E;
            ainsDiagnosticQualityIndexSubMaster.InvalidValue = Convert.ToString(0xFFFFFFFF, CultureInfo.InvariantCulture);
            ainsDiagnosticQualityIndexSubMaster.WriteAddress = -1;
            ainsDiagnosticQualityIndexSubMaster.Num_bytes = 1;
            ainsDiagnosticQualityIndexSubMaster.Multiplier = 1;
            ainsDiagnosticQualityIndexSubMaster.Unit_Exponent = 1;
            ainsDiagnosticQualityIndexSubMaster.MeasureUnit = MeasureUnits.Percentage;
            sDiagnosticQualityIndexSubMaster.AnalogInfo = ainsDiagnosticQualityIndexSubMaster;

            ProvidedSignals[SignalDirections.Diagnostic].Add(sDiagnosticQualityIndexSubMaster);
            SignalDiagnostic4QualityIndexSubMaster.Relationship = "diagnostic_qi_submaster";
            SignalDiagnostic4QualityIndexSubMaster.SystemName = "diagnostic_qi_submaster";

            // The seven status diagnostics all read the same byte at 0x16 with the same length and
            // factor. They differ only in the last argument: 0 through 5, then 7, with 6 not used
            // here.
            DiagnosticInfo diagnosticInfoOverload = new DiagnosticInfoDigitalModule(0x16, DiagnosticInfoDigitalModule.DataLength.Byte, 1.0f, 0);
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_OverLoadWarning, SchedulerPriority.LOWEST_PRIORITY, diagnosticInfoOverload, 17));
            SignalDiagnostic5OverLoad.Relationship = "diagnostic_overload_warning";
            SignalDiagnostic5OverLoad.SystemName = "diagnostic_overload_warning";

            DiagnosticInfo diagnosticInfoOverVoltage = new DiagnosticInfoDigitalModule(0x16, DiagnosticInfoDigitalModule.DataLength.Byte, 1.0f, 1);
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_OverVoltage, SchedulerPriority.LOWEST_PRIORITY, diagnosticInfoOverVoltage, 18));
            SignalDiagnostic6OverVoltage.Relationship = "diagnostic_overvoltage";
            SignalDiagnostic6OverVoltage.SystemName = "diagnostic_overvoltage";

            DiagnosticInfo diagnosticInfoOverTemperature = new DiagnosticInfoDigitalModule(0x16, DiagnosticInfoDigitalModule.DataLength.Byte, 1.0f, 2);
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_OverTemperature, SchedulerPriority.LOWEST_PRIORITY, diagnosticInfoOverTemperature, 19));
            SignalDiagnostic7OverTemperature.Relationship = "diagnostic_over_temperature";
            SignalDiagnostic7OverTemperature.SystemName = "diagnostic_over_temperature";

            DiagnosticInfo diagnosticInfoHardwareError = new DiagnosticInfoDigitalModule(0x16, DiagnosticInfoDigitalModule.DataLength.Byte, 1.0f, 3);
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_HwError, SchedulerPriority.LOWEST_PRIORITY, diagnosticInfoHardwareError, 20));
            SignalDiagnostic8HwError.Relationship = "diagnostic_hw_error";
            SignalDiagnostic8HwError.SystemName = "diagnostic_hw_error";

            DiagnosticInfo diagnosticInfoOverPeak = new DiagnosticInfoDigitalModule(0x16, DiagnosticInfoDigitalModule.DataLength.Byte, 1.0f, 4);
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_OverPeak, SchedulerPriority.LOWEST_PRIORITY, diagnosticInfoOverPeak, 21));
            SignalDiagnostic9OverPeak.Relationship = "diagnostic_over_peak";
            SignalDiagnostic9OverPeak.SystemName = "diagnostic_over_peak";

            DiagnosticInfo diagnosticInfoLoadNotPresent = new DiagnosticInfoDigitalModule(0x16, DiagnosticInfoDigitalModule.DataLength.Byte, 1.0f, 5);
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_LoadNotPresent, SchedulerPriority.LOWEST_PRIORITY, diagnosticInfoLoadNotPresent, 22));
            SignalDiagnostic10LoadNotPresent.Relationship = "diagnostic_load_not_present";
            SignalDiagnostic10LoadNotPresent.SystemName = "diagnostic_load_not_present";

            // Short circuit takes the value 7, which skips 6. It is still added at diagnostic
            // index 10, directly after load-not-present.
            DiagnosticInfo diagnosticInfoShortCircuit = new DiagnosticInfoDigitalModule(0x16, DiagnosticInfoDigitalModule.DataLength.Byte, 1.0f, 7);
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ShortCircuit, SchedulerPriority.LOWEST_PRIORITY, diagnosticInfoShortCircuit, 23));
            SignalDiagnostic11ShortCircuit.Relationship = "diagnostic_short_circuit";
            SignalDiagnostic11ShortCircuit.SystemName = "diagnostic_short_circuit";

            // The dimmer option is stored under Module__SHJDimmer_option. OptionDimmerWireless and
            // WirelessProperty read it back, and ConfiguredAnalogueVariables dereferences it.
            ModSHJDimmerOption modDimmerOption = FactoryOption.GetOption(OptionFamilies.Module__SHJDimmer_option, this) as ModSHJDimmerOption;
            Properties.Add(OptionFamilies.Module__SHJDimmer_option, modDimmerOption);

            // The wireless dimmer option is created with a null owner, and its RAM percentage
            // offset is set to 0x17, one past the diagnostic byte at 0x16. OptionDimmer returns
            // this object.
            OptionDimmerWirelessModule dimmerOption = FactoryOption.GetOption(OptionFamilies.Module_Dimmer_Wireless, null) as OptionDimmerWirelessModule;
            dimmerOption.RamPercentageOffset = 0x17;
            Properties.Add(OptionFamilies.Module_Dimmer_Wireless, dimmerOption);
        }
        /// <summary>
        /// The input accessors follow the add order in OnInit: 0 kWh, 1 V, 2 A, 3 kW, 4 kW demand.
        /// Each as-cast gives null if the stored signal is not a ModuleSignal.
        /// </summary>
        public ModuleSignal SignalInputWh
        {
            get { return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; }
        }

        public ModuleSignal SignalInputV
        {
            get { return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; }
        }

        public ModuleSignal SignalInputA
        {
            get { return ProvidedSignals[SignalDirections.Input][2] as ModuleSignal; }
        }

        public ModuleSignal SignalInputW
        {
            get { return ProvidedSignals[SignalDirections.Input][3] as ModuleSignal; }
        }

        public ModuleSignal SignalInputWdmd
        {
            get { return ProvidedSignals[SignalDirections.Input][4] as ModuleSignal; }
        }

        /// <summary>
        /// Returns output index 0, the wireless dimmer signal that owns the five related signals.
        /// </summary>
        public ModuleSignal SignalOutput1Virtual
        {
            get { return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal; }
        }

        /// <summary>
        /// Reaches through output index 0 to its related signal at index 4. That is the
        /// Out_Real_Dimmer_Hidden signal added last in OnInit.
        /// </summary>
        public ModuleSignal SignalHiddenFeedback
        {
            get { return ProvidedSignals[SignalDirections.Output][0].RelatedSignals[4] as ModuleSignal; }
        }

        public ModuleSignal SignalOutput1Iglass
        {
            get { return ProvidedSignals[SignalDirections.Output][1] as ModuleSignal; }
        }
        /// <summary>
        /// Returns the ModSHJDimmerOption as an OptionSwitchWireless, so the base class sees the
        /// same option object that OptionDimmerWireless returns.
        /// </summary>
        public override OptionSwitchWireless WirelessProperty
        {
            get { return OptionDimmerWireless; }
        }

        public OptionDimmerWirelessModule OptionDimmer { get { return Properties[OptionFamilies.Module_Dimmer_Wireless] as OptionDimmerWirelessModule; } }

        /// <summary>
        /// The checks run in a fixed order, so if more than one flag is set, EnableKwhOnly wins
        /// over the others. ConsumedWord matches the word layout of the inputs: kWh alone covers 2
        /// words, adding V, A and W reaches address 0x4 for 5 words, and adding demand at 0x5 gives
        /// 6. If no flag is set, NumOfVariables stays 0 and ConsumedWord keeps the default of the
        /// new object.
        /// </summary>
        public override WiDuplineBase.WirelessVariableAnalogInfo ConfiguredAnalogueVariables
        {
            get
            {
                WiDuplineBase.WirelessVariableAnalogInfo ret = new WiDuplineBase.WirelessVariableAnalogInfo();
                ret.NumOfVariables = 0;

                if (OptionDimmerWireless.EnableKwhOnly)
                {
                    ret.ConsumedWord = 2;
                    ret.NumOfVariables = 1;
                }
                else if (OptionDimmerWireless.EnableKwhVAW)
                {
                    ret.ConsumedWord = 5;
                    ret.NumOfVariables = 2 + 1 + 1;
                }
                else if (OptionDimmerWireless.EnableKwhVAWWdmd)
                {
                    ret.ConsumedWord = 6;
                    ret.NumOfVariables = 2 + 1 + 1 + 1;
                }
                return ret;
            }
        }

        /// <summary>
        /// The diagnostic accessors use indexes 0 to 10 in the same order that OnInit adds the
        /// signals. OnInit itself calls them while it is naming each signal.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence => ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnostic2Configuration => ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex => ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnostic4QualityIndexSubMaster => ProvidedSignals[SignalDirections.Diagnostic][3] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnostic5OverLoad => ProvidedSignals[SignalDirections.Diagnostic][4] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnostic6OverVoltage => ProvidedSignals[SignalDirections.Diagnostic][5] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnostic7OverTemperature => ProvidedSignals[SignalDirections.Diagnostic][6] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnostic8HwError => ProvidedSignals[SignalDirections.Diagnostic][7] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnostic9OverPeak => ProvidedSignals[SignalDirections.Diagnostic][8] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnostic10LoadNotPresent => ProvidedSignals[SignalDirections.Diagnostic][9] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnostic11ShortCircuit => ProvidedSignals[SignalDirections.Diagnostic][10] as ModuleSignalDiagnostic;


        /// <summary>
        /// Only the virtual dimmer output at output index 0 maps to the wireless dimmer option. A
        /// null signal returns null, and so does any other signal, including the dimmer's own
        /// related signals.
        /// </summary>
        public override OptionDimmerWirelessModule OnGetDimmerProperty(ModuleSignal dimmerSignal)
        {
            if (dimmerSignal == null)
            {
                return null; // Property not found
            }

            if (dimmerSignal == SignalOutput1Virtual)
            {
                return OptionDimmer;
            }

            return null;
        }

        /// <summary>
        /// This follows the same matching as OnGetDimmerProperty. The virtual output maps to the
        /// iglass output at index 1, and a null or any other signal yields null.
        /// </summary>
        public override ModuleSignal OnGetIglassSignal(ModuleSignal dimmerSignal)
        {
            if (dimmerSignal == null)
            {
                return null; // Property not found
            }

            if (dimmerSignal == SignalOutput1Virtual)
            {
                return SignalOutput1Iglass;
            }

            return null;
        }
    }
}
