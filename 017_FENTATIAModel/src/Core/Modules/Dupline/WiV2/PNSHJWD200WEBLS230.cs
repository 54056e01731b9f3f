/*
 * Models a wireless dimmer module and builds its whole signal layout when it initializes. OnInit
 * registers, in a fixed order, two push-button inputs, five hidden metering inputs, a master
 * wireless dimmer output with five related signals, a second output, eleven diagnostic signals and
 * two options. The accessor properties read these signals back by list position, so they are only
 * correct while OnInit adds signals in the same order. ConfiguredAnalogueVariables turns the
 * option's metering flags into a variable and word count. OnGetDimmerProperty and
 * OnGetIglassSignal map the master dimmer output to its dimmer option and to its companion output.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Options;
using FENTATIA.Model.Options.WirelessModule;
using FENTATIA.Model.Templates;
using Newtonsoft.Json;
using System;
using System.Xml.Serialization;
using System.Linq;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Diagnostics;
using System.Xml.Schema;
using FENTATIA.DataAccess;
using FENTATIA.Events;

namespace FENTATIA.Model.Core.Modules.Dupline.WiV2
{
    /// <summary>
    /// Wireless dimmer with metering and diagnostics; every module-specific signal and option is
    /// created in OnInit, and the members below only look them up.
    /// </summary>
    internal class PNSHJWD200WEBLS230 : PNSHWirelessDimmer
    {
        /// <summary>
        /// Constructor of this class.
        /// </summary>
        public PNSHJWD200WEBLS230()
            : base("SHJWD200WEBLS230", ElementFamilies.Module__Wireless)
        {
        }

        /// <summary>
        /// Passes idToRestore to the base instead of letting it assign a new id, so a saved module
        /// can be rebuilt under its old id.
        /// </summary>
        public PNSHJWD200WEBLS230(int idToRestore)
            : base("SHJWD200WEBLS230", ElementFamilies.Module__Wireless, idToRestore)
        {
        }


        /// <summary>
        /// Returns the option that OnInit registers under Module__SHJDimmer_option; the as cast
        /// yields null if that key holds some other option type.
        /// </summary>
        public ModSHJDimmerOption OptionDimmerWireless
        {
            get { return this.Properties[OptionFamilies.Module__SHJDimmer_option] as ModSHJDimmerOption; }
        }

        /// <summary>
        /// Factory entry point that picks the constructor according to whether InstanceParameter
        /// carries a stored Uid.
        /// </summary>
        public static PNSHJWD200WEBLS230 GetNewInstance(InstanceParameter instParam)
        {
            PNSHJWD200WEBLS230 newModule = null;

            // With a Uid the restoring constructor keeps that id; without one the parameterless
            // constructor is used.
            if (instParam.Uid.HasValue)
            {
                newModule = new PNSHJWD200WEBLS230(instParam.Uid.Value);
            }
            else
            {
                newModule = new PNSHJWD200WEBLS230();
            }
            // The location is assigned after construction and comes from the same parameter object
            // as the Uid.
            newModule.CurrentLocation = instParam.Location;
            return newModule;
        }


        /// <summary>
        /// Creates all signals and options for this module; later members depend on the positions
        /// at which they are added here.
        /// </summary>
        protected override void OnInit()
        {
            // The base runs first, and this override then adds this module's own signals and
            // options.
            base.OnInit();

            // Identity and firmware range; the family and subfamily values are used as given.
            this.Revision.TypeFamily = 38;
            this.Revision.TypeSubFamily = 48;
            this.Revision.MaxFwRevision = 0x5;
            this.Revision.Current = 0x5;
            this.Revision.MinFwRevision = 0;
            // The compatibility list covers each revision from MinFwRevision 0 through
            // MaxFwRevision 5.
            this.Revision.Compatibility.Add("0,1,2,3,4,5");
            this.BusLoad = new BusLoad(0, 0);

            #region Input Physical

            // The two push-button inputs go in first, so SignalInput1 and SignalInput2 find them
            // at positions 0 and 1.
            this.ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation, 1, 1));
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation, 2, 2));

            // Relationships
            Signal inp1 = ProvidedSignals[SignalDirections.Input][0] as Signal;
            // Relationship and SystemName get the same key on each signal, here and for every
            // signal below.
            inp1.Relationship = "in_1";
            inp1.SystemName = "in_1";

            Signal inp2 = ProvidedSignals[SignalDirections.Input][1] as Signal;
            inp2.Relationship = "in_2";
            inp2.SystemName = "in_2";

            // EDF

            Signal wh = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_KWh, 3, 1) as Signal;
            // The metering signals are hidden from the user; each one gets its own
            // OptionAnalogueSignal as AnalogInfo.
            wh.Visibility = Visibilities.HiddenToTheUser;
            wh.Relationship = "kWhac";
            wh.SystemName = "kWhac";
            // The kWh reading is 4 bytes from read address 0; WriteAddress -1 is used on every
            // metering option here, and each one gets LOW_PRIORITY scheduling.
            OptionAnalogueSignal optWh = (FactoryOption.GetOption(OptionFamilies.Module_Analogue_kWh, this) as OptionAnalogueSignal);
            optWh.Min_Value = 0;
            // With Multiplier 0.1, the maximum of 99999999.9 matches a raw count of 999999999
            // (999999999 × 0.1).
            optWh.Max_Value = 99999999.9;
            optWh.Priority = SchedulerPriority.LOW_PRIORITY;
            optWh.ReadAddress = 0;
            optWh.WriteAddress = -1;
            optWh.Num_bytes = 4;
            // The invalid value is stored as a culture-invariant string, so uint.MaxValue is
            // written as 4294967295 whatever the machine culture.
            optWh.InvalidValue = Convert.ToString(uint.MaxValue, System.Globalization.CultureInfo.InvariantCulture);
            // Example: a raw count of 12345 × 0.1 = 1234.5 kWh.
            optWh.Multiplier = 0.1;
            optWh.Unit_Exponent = 1;
            optWh.MeasureUnit = FENTATIA.Common.MeasureUnits.Kwh;
            wh.AnalogInfo = optWh;
            this.ProvidedSignals[SignalDirections.Input].Add(wh);


            // Voltage is 2 bytes at read address 2. If the addresses are read as word offsets,
            // they line up with the 4-byte kWh value taking words 0 and 1.
            Signal vrs = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_V, 4, 1) as Signal;
            vrs.Relationship = "Vlnsys";
            vrs.SystemName = "Vlnsys";
            vrs.Visibility = Visibilities.HiddenToTheUser;
            OptionAnalogueSignal optPhaseVoltV2 = (FactoryOption.GetOption(OptionFamilies.Module_Analogue_V, this) as OptionAnalogueSignal);
            optPhaseVoltV2.Min_Value = 0;
            optPhaseVoltV2.Max_Value = 300;
            optPhaseVoltV2.Priority = SchedulerPriority.LOW_PRIORITY;
            optPhaseVoltV2.ReadAddress = 2;
            optPhaseVoltV2.WriteAddress = -1;
            optPhaseVoltV2.Num_bytes = 2;
            optPhaseVoltV2.InvalidValue = Convert.ToString(32767, System.Globalization.CultureInfo.InvariantCulture);
            // Example: a raw count of 2300 × 0.1 = 230.0 V; 32767 is treated as the invalid value.
            optPhaseVoltV2.Multiplier = 0.10;
            optPhaseVoltV2.Unit_Exponent = 1;
            optPhaseVoltV2.MeasureUnit = FENTATIA.Common.MeasureUnits.Volt;
            vrs.AnalogInfo = optPhaseVoltV2;
            this.ProvidedSignals[SignalDirections.Input].Add(vrs);



            // Current is 2 bytes at read address 3, and it is the fifth input, at position 4.
            Signal als = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_A, 5, 1) as Signal;
            als.Relationship = "Alsys";
            als.SystemName = "Alsys";
            als.Visibility = Visibilities.HiddenToTheUser;
            OptionAnalogueSignal optTotalAmps = (FactoryOption.GetOption(OptionFamilies.Module_Analogue_A, this) as OptionAnalogueSignal);
            optTotalAmps.Min_Value = 0;
            optTotalAmps.Max_Value = 5;
            optTotalAmps.Priority = SchedulerPriority.LOW_PRIORITY;
            optTotalAmps.ReadAddress = 3;
            optTotalAmps.WriteAddress = -1;
            optTotalAmps.Num_bytes = 2;
            optTotalAmps.InvalidValue = Convert.ToString(32767, System.Globalization.CultureInfo.InvariantCulture);
            // Example: a raw count of 1500 × 0.001 = 1.5 A, inside the 0 to 5 range.
            optTotalAmps.Multiplier = 0.001;
            optTotalAmps.Unit_Exponent = 1;
            optTotalAmps.MeasureUnit = FENTATIA.Common.MeasureUnits.Ampere;
            als.AnalogInfo = optTotalAmps;
            this.ProvidedSignals[SignalDirections.Input].Add(als);



            // Active power is 2 bytes at read address 4; Example: 2500 × 0.0001 = 0.25 kW.
            Signal kWs = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_kW, 6, 1) as Signal;
            kWs.Relationship = "kWsys";
            kWs.SystemName = "kWsys";
            kWs.Visibility = Visibilities.HiddenToTheUser;
            OptionAnalogueSignal optTotalkW = (FactoryOption.GetOption(OptionFamilies.Module_Analogue_kW, this) as OptionAnalogueSignal);
            optTotalkW.Min_Value = 0;
            optTotalkW.Max_Value = 500;
            optTotalkW.Priority = SchedulerPriority.LOW_PRIORITY;
            optTotalkW.ReadAddress = 4;
            optTotalkW.WriteAddress = -1;
            optTotalkW.Num_bytes = 2;
            optTotalkW.InvalidValue = Convert.ToString(32767, System.Globalization.CultureInfo.InvariantCulture);
            optTotalkW.Multiplier = 0.0001;
            optTotalkW.Unit_Exponent = 1;
            optTotalkW.MeasureUnit = FENTATIA.Common.MeasureUnits.KW;
            kWs.AnalogInfo = optTotalkW;
            this.ProvidedSignals[SignalDirections.Input].Add(kWs);



            // Demand power is 2 bytes at read address 5, the last metering word; it is the seventh
            // input, read by SignalInputWdmd.
            Signal dmdKWs = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_kWdmd, 7, 1) as Signal;
            dmdKWs.Relationship = "DMDkWsys";
            dmdKWs.SystemName = "DMDkWsys";
            dmdKWs.Visibility = Visibilities.HiddenToTheUser;
            OptionAnalogueSignal optTotalDmdKW = (FactoryOption.GetOption(OptionFamilies.Module_Analogue_kWdmd, this) as OptionAnalogueSignal);
            optTotalDmdKW.Min_Value = 0;
            optTotalDmdKW.Max_Value = 500;
            optTotalDmdKW.Priority = SchedulerPriority.LOW_PRIORITY;
            optTotalDmdKW.ReadAddress = 5;
            optTotalDmdKW.WriteAddress = -1;
            optTotalDmdKW.Num_bytes = 2;
            optTotalDmdKW.InvalidValue = Convert.ToString(32767, System.Globalization.CultureInfo.InvariantCulture);
            optTotalDmdKW.Multiplier = 0.0001;
            optTotalDmdKW.Unit_Exponent = 1;
            optTotalDmdKW.MeasureUnit = FENTATIA.Common.MeasureUnits.KW;
            dmdKWs.AnalogInfo = optTotalDmdKW;
            this.ProvidedSignals[SignalDirections.Input].Add(dmdKWs);


            #endregion

            #region Real Digital Dimmer

            // Master wireless dimmer output; its RelatedSignals list is filled in a fixed order
            // that SignalHiddenFeedback relies on.
            var dimmerParent = FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer_Wireless, 8, 1);
            // Four dimmer channels, numbered 1 to 4, take positions 0 to 3 of the parent's
            // RelatedSignals, and each one receives the parent as an argument.
            dimmerParent.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 9, 1, dimmerParent));
            dimmerParent.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 10, 2, dimmerParent));
            dimmerParent.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 11, 3, dimmerParent));
            dimmerParent.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 12, 4, dimmerParent));
            
            // Addition of hidden feedback as signal related to the master feedback
            dimmerParent.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.Out_Real_Dimmer_Hidden, 13, 1, dimmerParent));

            (dimmerParent as Signal).ProviderRelatedPropertyKey = OptionFamilies.Module_Dimmer;
            // Relationship
            (dimmerParent as Signal).Relationship = "dimmer";
            (dimmerParent as Signal).SystemName = "dimmer";

            // The parent, which now has its provider property key and relationship set, becomes
            // output 0. SignalOutput1Virtual, OnGetDimmerProperty and OnGetIglassSignal all
            // compare against this position.
            ProvidedSignals[SignalDirections.Output].Add(dimmerParent);
            // The second output goes in at position 1, where SignalOutput1Iglass and
            // OnGetIglassSignal look for it.
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Dimmer_Iglass, 15, 1));

            #endregion

            #region Diagnostic

            #region Diagnostics from stf third byte
            // Each diagnostic is added and then immediately named through its accessor property.
            // The accessors read fixed positions, so reordering these Add calls would rename the
            // wrong signal.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 16, 1, true));
            this.SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            this.SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 17, 1, true));
            this.SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            this.SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            // The quality-index diagnostic is one byte at read address 13, on a 0 to 100
            // percentage scale with Multiplier 1.
            var qi = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex,
                               SchedulerPriority.LOWEST_PRIORITY, 18, 1, true) as Signal;
            OptionAnalogueSignal optExcs = (FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal);
            optExcs.Min_Value = 0;
            optExcs.Max_Value = 100;
            optExcs.Priority = SchedulerPriority.LOW_PRIORITY;
            // The priority given to the option (LOW_PRIORITY) differs from the LOWEST_PRIORITY
            // passed to the diagnostic signal factory, and the two are set independently.
            optExcs.ReadAddress = 13;
            optExcs.InvalidValue = Convert.ToString(uint.MaxValue, System.Globalization.CultureInfo.InvariantCulture);
            optExcs.WriteAddress = -1;
            optExcs.Num_bytes = 1;
            optExcs.Multiplier = 1;
            optExcs.Unit_Exponent = 1;
            optExcs.MeasureUnit = FENTATIA.Common.MeasureUnits.Percentage;
            qi.AnalogInfo = optExcs;
            ProvidedSignals[SignalDirections.Diagnostic].Add(qi);
            this.SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            this.SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            // The sub-master quality index uses the same option family and settings as the one
            // above, but reads from address 14.
            var qisubm = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_SubMaster_WiDup_QualityIndex,
                   SchedulerPriority.LOWEST_PRIORITY, 19, 1, true) as Signal;
            OptionAnalogueSignal optSubqi = (FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal);
            optSubqi.Min_Value = 0;
            optSubqi.Max_Value = 100;
            optSubqi.Priority = SchedulerPriority.LOW_PRIORITY;
            optSubqi.ReadAddress = 14;
            optSubqi.InvalidValue = Convert.ToString(uint.MaxValue, System.Globalization.CultureInfo.InvariantCulture);
            optSubqi.WriteAddress = -1;
            optSubqi.Num_bytes = 1;
            optSubqi.Multiplier = 1;
            optSubqi.Unit_Exponent = 1;
            optSubqi.MeasureUnit = FENTATIA.Common.MeasureUnits.Percentage;
            qisubm.AnalogInfo = optSubqi;
            ProvidedSignals[SignalDirections.Diagnostic].Add(qisubm);
            // The accessor works here only because qisubm was added just before, at diagnostic
            // position 3.
            this.SignalDiagnostic4QualityIndexSubMaster.Relationship = "diagnostic_qi_submaster";
            this.SignalDiagnostic4QualityIndexSubMaster.SystemName = "diagnostic_qi_submaster";

            // The seven flag diagnostics from here on share the first three constructor arguments
            // (22, Byte, 1) and differ only in the last one, which runs 0 to 5 and then 7.
            var DiagnosticInfo5 = new DiagnosticInfoDigitalModule(22, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 0);
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                SignalModalities.In_Real_Digital_Diagnostic_OverLoadWarning, SchedulerPriority.LOWEST_PRIORITY, DiagnosticInfo5, 20, 1, true));
            this.SignalDiagnostic5OverLoad.Relationship = "diagnostic_overload_warning";
            this.SignalDiagnostic5OverLoad.SystemName = "diagnostic_overload_warning";

            var DiagnosticInfo6 = new DiagnosticInfoDigitalModule(22, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 1);
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                SignalModalities.In_Real_Digital_Diagnostic_OverVoltage, SchedulerPriority.LOWEST_PRIORITY, DiagnosticInfo6, 21, 1, true));
            this.SignalDiagnostic6OverVoltage.Relationship = "diagnostic_overvoltage";
            this.SignalDiagnostic6OverVoltage.SystemName = "diagnostic_overvoltage";

            var DiagnosticInfo7 = new DiagnosticInfoDigitalModule(22, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 2);
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                SignalModalities.In_Real_Digital_Diagnostic_OverTemperature, SchedulerPriority.LOWEST_PRIORITY, DiagnosticInfo7, 22, 1, true));
            this.SignalDiagnostic7OverTemperature.Relationship = "diagnostic_over_temperature";
            this.SignalDiagnostic7OverTemperature.SystemName = "diagnostic_over_temperature";

            var DiagnosticInfo8 = new DiagnosticInfoDigitalModule(22, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 3);
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                SignalModalities.In_Real_Digital_Diagnostic_HwError, SchedulerPriority.LOWEST_PRIORITY, DiagnosticInfo8, 23, 1, true));
            this.SignalDiagnostic8HwError.Relationship = "diagnostic_hw_error";
            this.SignalDiagnostic8HwError.SystemName = "diagnostic_hw_error";

            var DiagnosticInfo9 = new DiagnosticInfoDigitalModule(22, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 4);
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                SignalModalities.In_Real_Digital_Diagnostic_OverPeak, SchedulerPriority.LOWEST_PRIORITY, DiagnosticInfo9, 24, 1, true));
            this.SignalDiagnostic9OverPeak.Relationship = "diagnostic_over_peak";
            this.SignalDiagnostic9OverPeak.SystemName = "diagnostic_over_peak";

            var DiagnosticInfo10 = new DiagnosticInfoDigitalModule(22, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 5);
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                SignalModalities.In_Real_Digital_Diagnostic_LoadNotPresent, SchedulerPriority.LOWEST_PRIORITY, DiagnosticInfo10, 25, 1, true));
            this.SignalDiagnostic10LoadNotPresent.Relationship = "diagnostic_load_not_present";
            this.SignalDiagnostic10LoadNotPresent.SystemName = "diagnostic_load_not_present";

            // The short-circuit flag uses 7 as its last argument, not 6, and is the eleventh
            // diagnostic, at position 10.
            var DiagnosticInfo11 = new DiagnosticInfoDigitalModule(22, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 7);
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                SignalModalities.In_Real_Digital_Diagnostic_ShortCircuit, SchedulerPriority.LOWEST_PRIORITY, DiagnosticInfo11, 26, 1, true));
            this.SignalDiagnostic11ShortCircuit.Relationship = "diagnostic_short_circuit";
            this.SignalDiagnostic11ShortCircuit.SystemName = "diagnostic_short_circuit";

            #endregion

            #endregion

            // The SHJ dimmer option is registered under the same key that OptionDimmerWireless and
            // WirelessProperty read.
            ModSHJDimmerOption optWirelessDimmer = FactoryOption.GetOption(OptionFamilies.Module__SHJDimmer_option, this) as ModSHJDimmerOption;
            Properties.Add(OptionFamilies.Module__SHJDimmer_option, optWirelessDimmer);

            // Unlike the other options, the master dimmer option is requested with a null owner.
            // Its RamPercentageOffset is set before it is stored under Module_Dimmer_Wireless,
            // where OptionDimmer reads it.
            OptionDimmerWirelessModule OptionMasterDimmer = FactoryOption.GetOption(OptionFamilies.Module_Dimmer_Wireless, null) as OptionDimmerWirelessModule;
            OptionMasterDimmer.RamPercentageOffset = 0x17;
            Properties.Add(OptionFamilies.Module_Dimmer_Wireless, OptionMasterDimmer);
        }

        /// <summary>
        /// The input accessors below use positions 0 to 6, in the order OnInit adds inputs: two
        /// push buttons, then kWh, V, A, kW and demand kW.
        /// </summary>
        public ModuleSignal SignalInput1
        {
            get { return (this.ProvidedSignals[SignalDirections.Input][0]) as ModuleSignal; }
        }

        public ModuleSignal SignalInput2
        {
            get { return (this.ProvidedSignals[SignalDirections.Input][1]) as ModuleSignal; }
        }

        /// <summary>
        /// Position 2 holds the kWh signal, the first metering input added.
        /// </summary>
        public ModuleSignal SignalInputWh
        {
            get { return (this.ProvidedSignals[SignalDirections.Input][2]) as ModuleSignal; }
        }

        public ModuleSignal SignalInputV
        {
            get { return (this.ProvidedSignals[SignalDirections.Input][3]) as ModuleSignal; }
        }

        public ModuleSignal SignalInputA
        {
            get { return (this.ProvidedSignals[SignalDirections.Input][4]) as ModuleSignal; }
        }

        public ModuleSignal SignalInputW
        {
            get { return (this.ProvidedSignals[SignalDirections.Input][5]) as ModuleSignal; }
        }

        public ModuleSignal SignalInputWdmd
        {
            get { return (this.ProvidedSignals[SignalDirections.Input][6]) as ModuleSignal; }
        }

        public ModuleSignal SignalOutput1Virtual
        {
            get { return (this.ProvidedSignals[SignalDirections.Output][0]) as ModuleSignal; }
        }

        /// <summary>
        /// Position 4 in the master's RelatedSignals is the hidden feedback signal, added after the
        /// four channels at 0 to 3. It was created with the Input direction even though it sits
        /// under an output.
        /// </summary>
        public ModuleSignal SignalHiddenFeedback
        {
            get { return this.ProvidedSignals[SignalDirections.Output][0].RelatedSignals[4] as ModuleSignal; }
        }

        public ModuleSignal SignalOutput1Iglass
        {
            get { return (this.ProvidedSignals[SignalDirections.Output][1]) as ModuleSignal; }
        }

        /// <summary>
        /// This override makes the base type see the SHJ dimmer option as the module's wireless
        /// option.
        /// </summary>
        public override OptionSwitchWireless WirelessProperty
        {
            // The module's wireless option is the SHJ dimmer option.
            get { return this.OptionDimmerWireless; }
        }

        /// <summary>
        /// Returns the option stored under Module_Dimmer_Wireless in OnInit, including its
        /// RamPercentageOffset.
        /// </summary>
        public OptionDimmerWirelessModule OptionDimmer //Master Dimmer
        {
            get { return Properties[OptionFamilies.Module_Dimmer_Wireless] as OptionDimmerWirelessModule; }
        }

        /// <summary>
        /// The diagnostic accessors use positions 0 to 10, in the exact order OnInit adds them, and
        /// OnInit itself calls them right after each Add.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence
        {
            get { return this.ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; }
        }

        public ModuleSignalDiagnostic SignalDiagnostic2Configuration
        {
            get { return this.ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; }
        }

        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex
        {
            get { return this.ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; }
        }

        public ModuleSignalDiagnostic SignalDiagnostic4QualityIndexSubMaster
        {
            get { return this.ProvidedSignals[SignalDirections.Diagnostic][3] as ModuleSignalDiagnostic; }
        }

        public ModuleSignalDiagnostic SignalDiagnostic5OverLoad
        {
            get { return this.ProvidedSignals[SignalDirections.Diagnostic][4] as ModuleSignalDiagnostic; }
        }

        public ModuleSignalDiagnostic SignalDiagnostic6OverVoltage
        {
            get { return this.ProvidedSignals[SignalDirections.Diagnostic][5] as ModuleSignalDiagnostic; }
        }

        public ModuleSignalDiagnostic SignalDiagnostic7OverTemperature
        {
            get { return this.ProvidedSignals[SignalDirections.Diagnostic][6] as ModuleSignalDiagnostic; }
        }

        public ModuleSignalDiagnostic SignalDiagnostic8HwError
        {
            get { return this.ProvidedSignals[SignalDirections.Diagnostic][7] as ModuleSignalDiagnostic; }
        }

        public ModuleSignalDiagnostic SignalDiagnostic9OverPeak
        {
            get { return this.ProvidedSignals[SignalDirections.Diagnostic][8] as ModuleSignalDiagnostic; }
        }

        public ModuleSignalDiagnostic SignalDiagnostic10LoadNotPresent
        {
            get { return this.ProvidedSignals[SignalDirections.Diagnostic][9] as ModuleSignalDiagnostic; }
        }

        public ModuleSignalDiagnostic SignalDiagnostic11ShortCircuit
        {
            get { return this.ProvidedSignals[SignalDirections.Diagnostic][10] as ModuleSignalDiagnostic; }
        }

        /// <summary>
        /// Builds a new descriptor on each call from the SHJ option flags. The flags are tested in
        /// a fixed order and the first true one wins.
        /// </summary>
        public override WirelessVariableAnalogInfo ConfiguredAnalogueVariables
        {
            get
            {
                WirelessVariableAnalogInfo item = new WirelessVariableAnalogInfo();
                item.NumOfVariables = 0;

                // The word counts fit the metering read addresses: kWh alone uses words 0 to 1, so
                // 2 words; adding V, A and kW runs to word 4, so 5 words; adding demand reaches
                // word 5, so 6 words.
                if (this.OptionDimmerWireless.EnableKwhOnly)
                {
                    item.ConsumedWord = 2;
                    item.NumOfVariables = 1;
                }
                else if (this.OptionDimmerWireless.EnableKwhVAW)
                {
                    item.ConsumedWord = 5;
                    item.NumOfVariables = 4;
                }
                else if (this.OptionDimmerWireless.EnableKwhVAWWdmd)
                {
                    item.ConsumedWord = 6;
                    item.NumOfVariables = 5;
                }

                // If no flag is set, NumOfVariables stays 0 and ConsumedWord is never assigned.
                return item;
            }
        }

        /// <summary>
        /// Returns null for a null argument and for any signal other than output 0, including the
        /// four dimmer channels under it.
        /// </summary>
        public override OptionDimmerWirelessModule OnGetDimmerProperty(ModuleSignal dimmerSignal)
        {
            if (dimmerSignal == null)
            {
                return null;
            }

            // Only the master dimmer output maps to a dimmer option, the one OptionDimmer returns.
            if (dimmerSignal == this.SignalOutput1Virtual)
            {
                return this.OptionDimmer;
            }

            return null;
        }

        /// <summary>
        /// Pairs the master dimmer output with the second output and returns null for anything
        /// else, null included.
        /// </summary>
        public override ModuleSignal OnGetIglassSignal(ModuleSignal dimmerSignal)
        {
            if (dimmerSignal == null)
            {
                return null;
            }

            if (dimmerSignal == this.SignalOutput1Virtual)
            {
                return this.SignalOutput1Iglass;
            }

            return null;
        }
        
    }
}
