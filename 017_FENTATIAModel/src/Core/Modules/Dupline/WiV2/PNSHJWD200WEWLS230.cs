/*
 * Describes a wireless dimmer module for the model. OnInit sets the firmware revision range. It
 * then builds the signal lists in a fixed order: two push-button inputs, five hidden analogue
 * energy measurements, a dimmer output group with related sub-signals, a separate iglass output,
 * and presence, configuration, quality-index and bit-flag diagnostics. Last, it registers two
 * option objects in Properties. The getters read those lists by position and Properties by key, so
 * they return the intended objects only after OnInit has run and only while its Add order stays as
 * written. ConfiguredAnalogueVariables counts enabled analogue variables from option flags, and
 * the two OnGet overrides map the virtual dimmer output to its option and iglass signal.
 */
using System;
using System.Globalization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;
using FENTATIA.Model.Options.WirelessModule;
using FENTATIA.Model.Diagnostics;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Core.Modules.Dupline.WiV2
{
    /// <summary>
    /// Concrete module for the SHJWD200WEWLS230 type string; what sets it apart from
    /// PNSHWirelessDimmer is the signal layout and the options built in OnInit.
    /// </summary>
    internal class PNSHJWD200WEWLS230 : PNSHWirelessDimmer
    {
        /// <summary>
        /// Builds a module without an id to restore, passing the type string and the wireless
        /// module family to the base constructor.
        /// </summary>
        public PNSHJWD200WEWLS230() : base("SHJWD200WEWLS230", ElementFamilies.Module__Wireless) { }
        /// <summary>
        /// Builds a module with idToRestore passed to the base; GetNewInstance uses this path when
        /// the template carries a Uid.
        /// </summary>
        public PNSHJWD200WEWLS230(int idToRestore) : base("SHJWD200WEWLS230", ElementFamilies.Module__Wireless, idToRestore) { }

        /// <summary>
        /// Returns the ModSHJDimmerOption that OnInit registers under Module__SHJDimmer_option, or
        /// null through the as cast if the stored entry has another type. WirelessProperty and
        /// ConfiguredAnalogueVariables both read it, so they depend on OnInit having added it.
        /// </summary>
        public ModSHJDimmerOption OptionDimmerWireless
        {
            get { return this.Properties[OptionFamilies.Module__SHJDimmer_option] as ModSHJDimmerOption; }
        }

        /// <summary>
        /// Factory entry point that picks a constructor from the template, then copies the
        /// template's Location onto the new module.
        /// </summary>
        public static PNSHJWD200WEWLS230 GetNewInstance(FENTATIA.Model.Templates.InstanceParameter instParam)
        {
            PNSHJWD200WEWLS230 mod = null;

            // Uid is nullable here; a non-null value is cast to int and handed to the id-restoring
            // constructor, for example Uid 42 gives a module built with idToRestore 42.
            if (instParam.Uid != null)
            {
                mod = new PNSHJWD200WEWLS230((int)instParam.Uid);
            }
            else
            {
                mod = new PNSHJWD200WEWLS230();

            }
            // Location is assigned after either constructor, so both paths end with the same
            // placement.
            mod.CurrentLocation = instParam.Location;

            return mod;
        }

        /// <summary>
        /// Builds the module's whole static description. base.OnInit runs first, then signals are
        /// appended in the exact order the index-based getters further down expect. Inserting,
        /// removing or reordering any Add call shifts every later index and makes those getters
        /// return the wrong signal.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();
            //initialize WD library revision
            this.Revision.TypeFamily = 0x26;
            this.Revision.TypeSubFamily = 0x40;
            // Chained assignment: both MaxFwRevision and Current become 0x05. The compatibility
            // list below names revisions 0 through 5, the full span from MinFwRevision 0x00 up to
            // that maximum.
            this.Revision.MaxFwRevision = this.Revision.Current = 0x05;
            this.Revision.MinFwRevision = 0x00;
            this.Revision.Compatibility.Add("0,1,2,3,4,5");
            this.BusLoad = new FENTATIA.Model.Common.BusLoad(0, 0);

            #region Input PushButton SIGNALS
            // The two push-button inputs take IDs 1 and 2 from the table below and land at
            // Input[0] and Input[1]. The next lines and SignalInput1/SignalInput2 read them by
            // those positions, and each gets the same text for Relationship and SystemName.
            this.ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation, 1, 0x01, null, true, null));
            this.ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation, 2, 0x02, null, true, null));
            (this.ProvidedSignals[SignalDirections.Input][0] as Signal).Relationship = "in_1";
            (this.ProvidedSignals[SignalDirections.Input][0] as Signal).SystemName = "in_1";
            (this.ProvidedSignals[SignalDirections.Input][1] as Signal).Relationship = "in_2";
            (this.ProvidedSignals[SignalDirections.Input][1] as Signal).SystemName = "in_2";
            #endregion 
            //---------------------------------- ON X TYPE REGISTERS ANALOGUE
            //NB: The ID based on priority 
            #region Input ANALOGUE SIGNALS
            //KWH
            Signal kWhDupli;
            // Energy counter, ID 3, Input[2]. Like every analogue input here it is hidden from the
            // user and carries its limits, address and scaling in an OptionAnalogueSignal attached
            // as AnalogInfo.
            kWhDupli = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_KWh, 3, 0x01, null, true) as Signal;
            kWhDupli.Visibility = FENTATIA.Model.Common.Visibilities.HiddenToTheUser;
            kWhDupli.Relationship = "kWhac";
            kWhDupli.SystemName = "kWhac";
            // Each analogue option is fetched from FactoryOption by family and downcast with as;
            // all its fields are filled before it is attached to its signal.
            OptionAnalogueSignal kWhOpt = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kWh, this) as OptionAnalogueSignal;
            kWhOpt.Min_Value = 0.0d;
            // Max_Value 99999999.9 keeps one decimal place, the same resolution as the 0.1
            // multiplier set below.
            kWhOpt.Max_Value = 99999999.9d;
            kWhOpt.Priority = SchedulerPriority.LOW_PRIORITY;
            kWhOpt.ReadAddress = 0x00;
            kWhOpt.WriteAddress = -1; //READ ONLY
            // kWh is the only 4-byte measurement. The voltage that follows starts at ReadAddress
            // 0x02 rather than 0x01, and the remaining measurements use 2 bytes each at 0x03, 0x04
            // and 0x05.
            kWhOpt.Num_bytes = 4;
            // InvalidValue is stored as text: uint.MaxValue formatted with the invariant culture
            // gives "4294967295" on every locale.
            kWhOpt.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
            kWhOpt.Multiplier = 0.1d;
            kWhOpt.Unit_Exponent = 1;
            kWhOpt.MeasureUnit = FENTATIA.Common.MeasureUnits.Kwh;
            kWhDupli.AnalogInfo = kWhOpt;
            this.ProvidedSignals[SignalDirections.Input].Add(kWhDupli);

            //Vrms
            Signal vDuplisys;
            // Voltage, ID 4, Input[3]; 2 bytes read from 0x02, range 0 to 300 with a 0.1
            // multiplier.
            vDuplisys = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_V, 4, 0x01, null, true) as Signal;
            vDuplisys.Relationship = "Vlnsys";
            vDuplisys.SystemName = "Vlnsys";
            vDuplisys.Visibility = FENTATIA.Model.Common.Visibilities.HiddenToTheUser;
            OptionAnalogueSignal vduplOpt = FactoryOption.GetOption(OptionFamilies.Module_Analogue_V, this) as OptionAnalogueSignal;
            vduplOpt.Min_Value = 0.0d;
            vduplOpt.Max_Value = 300d;
            vduplOpt.Priority = SchedulerPriority.LOW_PRIORITY;
            vduplOpt.ReadAddress = 0x02;
            vduplOpt.WriteAddress = -1; //READ ONLY
            vduplOpt.Num_bytes = 2;
            // The int cast before formatting makes the invalid marker "32767", and the invariant
            // culture keeps that text the same on every machine.
            vduplOpt.InvalidValue = Convert.ToString((int)short.MaxValue, CultureInfo.InvariantCulture);
            vduplOpt.Multiplier = 0.1d;
            vduplOpt.Unit_Exponent = 1;
            vduplOpt.MeasureUnit = FENTATIA.Common.MeasureUnits.Volt;
            vDuplisys.AnalogInfo = vduplOpt;
            this.ProvidedSignals[SignalDirections.Input].Add(vDuplisys);


            //Amp
            Signal aDuplisys;
            // Current, ID 5, Input[4]; 2 bytes at 0x03 with a 0.001 multiplier over 0 to 5, and
            // the same "32767" invalid marker as the other 2-byte measurements.
            aDuplisys = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_A, 5, 0x01, null, true) as Signal;
            aDuplisys.Relationship = "Alsys";
            aDuplisys.SystemName = "Alsys";
            aDuplisys.Visibility = FENTATIA.Model.Common.Visibilities.HiddenToTheUser;
            OptionAnalogueSignal adupliOpt = FactoryOption.GetOption(OptionFamilies.Module_Analogue_A, this) as OptionAnalogueSignal;
            adupliOpt.Min_Value = 0.0d;
            adupliOpt.Max_Value = 5.0d;
            adupliOpt.Priority = SchedulerPriority.LOW_PRIORITY;
            adupliOpt.ReadAddress = 0x03;
            adupliOpt.WriteAddress = -1; //READ ONLY
            adupliOpt.Num_bytes = 2;
            adupliOpt.InvalidValue = Convert.ToString((int)short.MaxValue, CultureInfo.InvariantCulture);
            adupliOpt.Multiplier = 0.001d;
            adupliOpt.Unit_Exponent = 1;
            adupliOpt.MeasureUnit = FENTATIA.Common.MeasureUnits.Ampere;
            aDuplisys.AnalogInfo = adupliOpt;
            this.ProvidedSignals[SignalDirections.Input].Add(aDuplisys);

            //W
            Signal wDuplisys;
            // Power, ID 6, Input[5], read from 0x04. The modality and option family are the kW
            // ones, MeasureUnit is set to Watt, and the option uses a 0.0001 multiplier over 0 to
            // 500.
            wDuplisys = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_kW, 6, 0x01, null, true) as Signal;
            wDuplisys.Relationship = "kWsys";
            wDuplisys.SystemName = "kWsys";
            wDuplisys.Visibility = FENTATIA.Model.Common.Visibilities.HiddenToTheUser;
            OptionAnalogueSignal wDuplisysOpt = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kW, this) as OptionAnalogueSignal;
            wDuplisysOpt.Min_Value = 0.0d;
            wDuplisysOpt.Max_Value = 500.0d;
            wDuplisysOpt.Priority = SchedulerPriority.LOW_PRIORITY;
            wDuplisysOpt.ReadAddress = 0x04;
            wDuplisysOpt.WriteAddress = -1; //READ ONLY
            wDuplisysOpt.Num_bytes = 2;
            wDuplisysOpt.InvalidValue = Convert.ToString((int)short.MaxValue, CultureInfo.InvariantCulture);
            wDuplisysOpt.Multiplier = 0.0001d;
            wDuplisysOpt.Unit_Exponent = 1;
            wDuplisysOpt.MeasureUnit = FENTATIA.Common.MeasureUnits.Watt;
            wDuplisys.AnalogInfo = wDuplisysOpt;
            this.ProvidedSignals[SignalDirections.Input].Add(wDuplisys);

            //DMD W
            Signal wdmDuplisys;
            // Power demand, ID 7, Input[6], read from 0x05 with the same range, multiplier and
            // unit as the power signal above. It is the last Input entry, which is why
            // SignalInputWdmd reads index 6.
            wdmDuplisys = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_kWdmd, 7, 0x01, null, true) as Signal;
            wdmDuplisys.Relationship = "DMDkWsys";
            wdmDuplisys.SystemName = "DMDkWsys";
            wdmDuplisys.Visibility = FENTATIA.Model.Common.Visibilities.HiddenToTheUser;
            OptionAnalogueSignal wdmDuplisysOpt = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kWdmd, this) as OptionAnalogueSignal;
            wdmDuplisysOpt.Min_Value = 0.0d;
            wdmDuplisysOpt.Max_Value = 500.0d;
            wdmDuplisysOpt.Priority = SchedulerPriority.LOW_PRIORITY;
            wdmDuplisysOpt.ReadAddress = 0x05;
            wdmDuplisysOpt.WriteAddress = -1; //READ ONLY
            wdmDuplisysOpt.Num_bytes = 2;
            wdmDuplisysOpt.InvalidValue = Convert.ToString((int)short.MaxValue, CultureInfo.InvariantCulture);
            wdmDuplisysOpt.Multiplier = 0.0001d;
            wdmDuplisysOpt.Unit_Exponent = 1;
            wdmDuplisysOpt.MeasureUnit = FENTATIA.Common.MeasureUnits.Watt;
            wdmDuplisys.AnalogInfo = wdmDuplisysOpt;
            this.ProvidedSignals[SignalDirections.Input].Add(wdmDuplisys);
            #endregion

            #region ID_16
            // Output group, IDs 8 to 13. The wireless dimmer signal is created first, and five
            // sub-signals (IDs 9 to 13, four Out_Real_Dimmer and one Out_Real_Dimmer_Hidden) are
            // attached to its RelatedSignals, each given the group signal as its parent argument.
            // Only the group signal goes into Output, at index 0; the sub-signals are reached
            // through RelatedSignals.
            ISignal outputDimmerSignal;

            //Wireless Group Dimmer
            outputDimmerSignal = FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer_Wireless, 0x08, 0x01, null, true);
            //Dimmer
            outputDimmerSignal.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 0x09, 0x01, outputDimmerSignal));
            //FB status led
            outputDimmerSignal.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 0x0A, 0x02, outputDimmerSignal));
            //Ram and percentage
            outputDimmerSignal.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 0x0B, 0x03, outputDimmerSignal));
            //Ram and percentage by value
            outputDimmerSignal.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 0x0C, 0x04, outputDimmerSignal));
            //Hidden Dimmer Signal FeedBack
            outputDimmerSignal.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer_Hidden, 0x0D, 0x01, outputDimmerSignal));

            (outputDimmerSignal as Signal).ProviderRelatedPropertyKey = OptionFamilies.Module_Dimmer;
            (outputDimmerSignal as Signal).Relationship = (outputDimmerSignal as Signal).SystemName = "dimmer";
            // Added only after its related signals, ProviderRelatedPropertyKey and names are set,
            // so Output[0] is already the complete group when it joins the list.
            this.ProvidedSignals[SignalDirections.Output].Add(outputDimmerSignal);


            //iglass
            this.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Dimmer_Iglass, 0x0E, 0x01));

            #endregion

            #region Diagnostic SIGNALS

            // Presence (ID 15) must be the first Diagnostic entry, because the next line reaches
            // it through SignalDiagnostic1Presence, which reads Diagnostic[0]. Every diagnostic
            // below follows the same add-then-name pattern with the next index.
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 0x0F, 1, true));
            this.SignalDiagnostic1Presence.Relationship = this.SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 0x10, 1, true));
            this.SignalDiagnostic2Configuration.Relationship = this.SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            #region Analogue Diagnostic SIGNALS

            Signal qiDiagnostic;
            // Quality index, ID 17, Diagnostic[2]. Unlike presence and configuration it gets an
            // analogue option: 1 byte at read address 13, multiplier 1.0, a 0 to 100 percentage.
            qiDiagnostic = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 0x11, 1, true) as Signal;
            
            // Quality Index Analogue Signal
            OptionAnalogueSignal qiDiagnosticOpt = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            qiDiagnosticOpt.Min_Value = 0.0d;
            qiDiagnosticOpt.Max_Value = 100d;
            qiDiagnosticOpt.Priority = SchedulerPriority.LOW_PRIORITY;
            qiDiagnosticOpt.ReadAddress = 13;
            qiDiagnosticOpt.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
            qiDiagnosticOpt.WriteAddress = -1; //READ ONLY
            qiDiagnosticOpt.Num_bytes = 1;
            qiDiagnosticOpt.Multiplier = 1.0d;
            qiDiagnosticOpt.Unit_Exponent = 1;
            qiDiagnosticOpt.MeasureUnit = FENTATIA.Common.MeasureUnits.Percentage;
            qiDiagnostic.AnalogInfo = qiDiagnosticOpt;
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(qiDiagnostic);

            // Naming goes through the getter after Add, so it reaches Diagnostic[2], the
            // quality-index signal just appended.
            this.SignalDiagnostic3QualityIndex.Relationship = this.SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            Signal submasterWDQualityIndex;
            // Submaster quality index, ID 18, Diagnostic[3]. It is configured like the module
            // quality index, takes its option from the same Module_Analogue_QualityIndex family,
            // and differs only in read address 14.
            submasterWDQualityIndex = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_SubMaster_WiDup_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 0x12, 1, true) as Signal;
            // SubMaster WD Quality Index Analogue Signal
            OptionAnalogueSignal submasterWDQualityIndexOpt = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            submasterWDQualityIndexOpt.Min_Value = 0.0d;
            submasterWDQualityIndexOpt.Max_Value = 100.0d;
            submasterWDQualityIndexOpt.Priority = SchedulerPriority.LOW_PRIORITY;
            submasterWDQualityIndexOpt.ReadAddress = 14;
            submasterWDQualityIndexOpt.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
            submasterWDQualityIndexOpt.WriteAddress = -1; //READ ONLY
            submasterWDQualityIndexOpt.Num_bytes = 1;
            submasterWDQualityIndexOpt.Multiplier = 1.0d;
            submasterWDQualityIndexOpt.Unit_Exponent = 1;
            submasterWDQualityIndexOpt.MeasureUnit = FENTATIA.Common.MeasureUnits.Percentage;
            submasterWDQualityIndex.AnalogInfo = submasterWDQualityIndexOpt;
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(submasterWDQualityIndex);

            this.SignalDiagnostic4QualityIndexSubMaster.Relationship = this.SignalDiagnostic4QualityIndexSubMaster.SystemName = "diagnostic_qi_submaster";
            #endregion



            #region Digital Diagnostic SIGNALS

            //Alert Overload 
            DiagnosticInfo OverLoad = new DiagnosticInfoDigitalModule(22, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 0);
            // Bit-flag diagnostics, IDs 19 to 25, fill Diagnostic[4] to Diagnostic[10]. Each
            // DiagnosticInfoDigitalModule shares the first three arguments (22, Byte, 1). The last
            // argument follows the b0 to b5 and b7 column of the table below: overload 0,
            // overvoltage 1, overtemperature 2, hardware error 3, overpeak 4, load not present 5,
            // short circuit 7.
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_OverLoadWarning, SchedulerPriority.LOWEST_PRIORITY, OverLoad, 0x13, 1, true));
            this.SignalDiagnostic5OverLoad.Relationship = this.SignalDiagnostic5OverLoad.SystemName = "diagnostic_overload_warning";

            DiagnosticInfo OverVoltage = new DiagnosticInfoDigitalModule(22, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 1);
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_OverVoltage, SchedulerPriority.LOWEST_PRIORITY, OverVoltage, 0x14, 1, true));
            this.SignalDiagnostic6OverVoltage.Relationship = this.SignalDiagnostic6OverVoltage.SystemName = "diagnostic_overvoltage";

            DiagnosticInfo OverTemperature = new DiagnosticInfoDigitalModule(22, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 2);
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_OverTemperature, SchedulerPriority.LOWEST_PRIORITY, OverTemperature, 0x15, 1, true));
            this.SignalDiagnostic7OverTemperature.Relationship = this.SignalDiagnostic7OverTemperature.SystemName = "diagnostic_over_temperature";

            DiagnosticInfo HwError = new DiagnosticInfoDigitalModule(22, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 3);
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_HwError, SchedulerPriority.LOWEST_PRIORITY, HwError, 0x16, 1, true));
            this.SignalDiagnostic8HwError.Relationship = this.SignalDiagnostic8HwError.SystemName = "diagnostic_hw_error";

            DiagnosticInfo OverPeak = new DiagnosticInfoDigitalModule(22, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 4);
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_OverPeak, SchedulerPriority.LOWEST_PRIORITY, OverPeak, 0x17, 1, true));
            this.SignalDiagnostic9OverPeak.Relationship = this.SignalDiagnostic9OverPeak.SystemName = "diagnostic_over_peak";

            DiagnosticInfo LoadNotPresent = new DiagnosticInfoDigitalModule(22, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 5);
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_LoadNotPresent, SchedulerPriority.LOWEST_PRIORITY, LoadNotPresent, 0x18, 1, true));
            this.SignalDiagnostic10LoadNotPresent.Relationship = this.SignalDiagnostic10LoadNotPresent.SystemName = "diagnostic_load_not_present";

            // Short circuit uses bit 7 and ID 0x19 (25). It is the last Diagnostic entry, read by
            // SignalDiagnostic11ShortCircuit at index 10.
            DiagnosticInfo ShortCircuit = new DiagnosticInfoDigitalModule(22, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 7);
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ShortCircuit, SchedulerPriority.LOWEST_PRIORITY, ShortCircuit, 0x19, 1, true));
            this.SignalDiagnostic11ShortCircuit.Relationship = this.SignalDiagnostic11ShortCircuit.SystemName = "diagnostic_short_circuit";

            #endregion

            //ON_X OPTIONAL SETTINGS
            ModSHJDimmerOption mdo = FactoryOption.GetOption(OptionFamilies.Module__SHJDimmer_option, this) as ModSHJDimmerOption;
            // OptionDimmerWireless, WirelessProperty and ConfiguredAnalogueVariables all depend on
            // this entry existing, so none of them should be used before OnInit reaches this line.
            this.Properties.Add(OptionFamilies.Module__SHJDimmer_option, mdo);

            OptionDimmerWirelessModule mod = FactoryOption.GetOption(OptionFamilies.Module_Dimmer_Wireless, null) as OptionDimmerWirelessModule;
            // 35 - 12 evaluates to 23. That value is stored as RamPercentageOffset on the
            // Module_Dimmer_Wireless option that OptionDimmer and OnGetDimmerProperty return.
            mod.RamPercentageOffset = 35 - 12;
            this.Properties.Add(OptionFamilies.Module_Dimmer_Wireless, mod);
            #endregion
        }



        /*
            ID           Entity      Size Category Description
            --------------------------------------------------
            1          The default input signal.
            2          The default input signal.
            3          Energy [kWh].
            4          Voltage [V].
            5          Current [A].
            6          Power [kW].
            7          Power demand [kW].
            Output:
            8          Local Virtual 1° Dimmer.
            9          Local 1° Dimmer.
            10         Local 1° Dimmer Feedback.
            11         Local 1° Dimmer In percentage value.
            12         Local 1° Dimmer in percentage by value.
            13         Local 1° Dimmer FeedBack Hidden signal.
            14         Iglass.
            Diagnostic:
            15     Presence.
            16     Configuration.
            17     Module Quality Index.
            18     Submaster Quality Index.
            19     b0   Overload.
            20     b1   Overvoltage.
            21     b2   Overtemperature.
            22     b3   Internal Hw Error.
            23     b4   Overpeak.
            24     b5   Load not present.
            25     b7   Short Circuit.
        */
        public ModuleSignal SignalInput1
        {
            // The signal getters read fixed list positions and cast with as, so each returns null
            // if the entry at that index is not a ModuleSignal. Input indexes 0 to 6 follow the
            // Input Add order in OnInit, IDs 1 to 7.
            get { return this.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; }
        }
        public ModuleSignal SignalInput2
        {
            get { return this.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; }
        }
        public ModuleSignal SignalInputWh
        {
            get { return this.ProvidedSignals[SignalDirections.Input][2] as ModuleSignal; }
        }
        public ModuleSignal SignalInputV
        {
            get { return this.ProvidedSignals[SignalDirections.Input][3] as ModuleSignal; }
        }
        public ModuleSignal SignalInputA
        {
            get { return this.ProvidedSignals[SignalDirections.Input][4] as ModuleSignal; }
        }
        public ModuleSignal SignalInputW
        {
            get { return this.ProvidedSignals[SignalDirections.Input][5] as ModuleSignal; }
        }
        public ModuleSignal SignalInputWdmd
        {
            get { return this.ProvidedSignals[SignalDirections.Input][6] as ModuleSignal; }
        }

        /// <summary>
        /// Output[0] is the dimmer group signal, and OnGetDimmerProperty and OnGetIglassSignal
        /// compare the caller's signal against it.
        /// </summary>
        public ModuleSignal SignalOutput1Virtual
        {
            get { return this.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal; }
        }

        public ModuleSignal SignalHiddenFeedback
        {
            // RelatedSignals[4] is the fifth sub-signal attached in OnInit, the
            // Out_Real_Dimmer_Hidden one with ID 0x0D; reordering those RelatedSignals.Add calls
            // changes what this returns.
            get { return this.ProvidedSignals[SignalDirections.Output][0].RelatedSignals[4] as ModuleSignal; }
        }

        public ModuleSignal SignalOutput1Iglass
        {
            // Output[1] is the iglass signal, ID 0x0E, added right after the dimmer group.
            get { return this.ProvidedSignals[SignalDirections.Output][1] as ModuleSignal; }
        }

        public override FENTATIA.Model.Options.OptionSwitchWireless WirelessProperty
        {
            // Exposes the ModSHJDimmerOption stored under Module__SHJDimmer_option through the
            // base class's OptionSwitchWireless-typed property.
            get { return this.OptionDimmerWireless; }
        }

       

        public FENTATIA.Model.Options.OptionDimmerWirelessModule OptionDimmer
        {
            // Returns the Module_Dimmer_Wireless option registered at the end of OnInit, or null
            // through the as cast if the entry has another type.
            get { return this.Properties[OptionFamilies.Module_Dimmer_Wireless] as FENTATIA.Model.Options.OptionDimmerWirelessModule; }
        }

        public override WiDuplineBase.WirelessVariableAnalogInfo ConfiguredAnalogueVariables
        {
            get
            {
                // Derives from the option flags how many analogue variables are enabled and how
                // many words they take. The flags are checked in order and the first true one
                // wins, so EnableKwhOnly overrides the other two.
                WiDuplineBase.WirelessVariableAnalogInfo varInfo = new WiDuplineBase.WirelessVariableAnalogInfo();
                varInfo.NumOfVariables = 0;

                if (this.OptionDimmerWireless.EnableKwhOnly)
                {
                    // kWh alone gives one variable; its 4-byte value counts as 2 words.
                    varInfo.ConsumedWord = 2;
                    varInfo.NumOfVariables = 1;
                }
                else
                if (this.OptionDimmerWireless.EnableKwhVAW)
                {
                    // kWh plus V, A and W gives 4 variables and 2 + 1 + 1 + 1 = 5 words, each of
                    // the three 2-byte values taking one word.
                    varInfo.ConsumedWord = 5;
                    varInfo.NumOfVariables = 4;
                }
                else
                    if (this.OptionDimmerWireless.EnableKwhVAWWdmd)
                    {
                        // Adding the 2-byte demand power to the previous set gives 5 variables and
                        // 5 + 1 = 6 words.
                        varInfo.ConsumedWord = 6;
                        varInfo.NumOfVariables = 5;
                    }

                // With no flag set, NumOfVariables stays 0 and ConsumedWord keeps whatever the new
                // WirelessVariableAnalogInfo started with.
                return varInfo;
            }
        }


        /// <summary>
        /// Diagnostic getters follow the Add order in OnInit: indexes 0 to 3 are presence,
        /// configuration and the two quality indexes, and 4 to 10 are the bit flags. OnInit calls
        /// them to name each signal right after adding it.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence { get { return this.ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnostic2Configuration { get { return this.ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex { get { return this.ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnostic4QualityIndexSubMaster { get { return this.ProvidedSignals[SignalDirections.Diagnostic][3] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnostic5OverLoad { get { return this.ProvidedSignals[SignalDirections.Diagnostic][4] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnostic6OverVoltage { get { return this.ProvidedSignals[SignalDirections.Diagnostic][5] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnostic7OverTemperature { get { return this.ProvidedSignals[SignalDirections.Diagnostic][6] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnostic8HwError { get { return this.ProvidedSignals[SignalDirections.Diagnostic][7] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnostic9OverPeak { get { return this.ProvidedSignals[SignalDirections.Diagnostic][8] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnostic10LoadNotPresent { get { return this.ProvidedSignals[SignalDirections.Diagnostic][9] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnostic11ShortCircuit { get { return this.ProvidedSignals[SignalDirections.Diagnostic][10] as ModuleSignalDiagnostic; } }


        public override FENTATIA.Model.Options.OptionDimmerWirelessModule OnGetDimmerProperty(ModuleSignal dimmerSignal)
        {
            // Returns the dimmer option only for the group signal at Output[0]. Null, the
            // sub-signals in its RelatedSignals and any other signal all get null.
            if (dimmerSignal == null) return null;
            
            if (dimmerSignal == this.SignalOutput1Virtual)
            {
                return this.OptionDimmer;
            }
            return null;
        }

        public override ModuleSignal OnGetIglassSignal(ModuleSignal dimmerSignal)
        {
            if (dimmerSignal == null) return null;
            
            // Same mapping as OnGetDimmerProperty, but it returns the iglass output: the group
            // signal at Output[0] maps to Output[1], and anything else, including null, gets null.
            if (dimmerSignal == this.SignalOutput1Virtual)
            {
                return this.SignalOutput1Iglass;
            }
            return null;
        }
    }
}
