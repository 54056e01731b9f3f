/*
 * Models a wireless dimmer module whose OnInit builds everything the module exposes. It creates
 * five hidden analogue metering inputs, each with its own analogue option. It then adds one dimmer
 * output carrying five related signals, a hidden Iglass output, and eleven diagnostic signals, and
 * finally replaces the property set with a module option and a wireless dimmer option. The public
 * accessors read signals back by fixed positions in ProvidedSignals, so they depend on the order
 * of the Add calls in OnInit. ConfiguredAnalogueVariables and the two overrides build their
 * answers from those accessors and options.
 */
using System;
using System.Globalization;
using FENTATIA.Common;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Diagnostics;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Options.WirelessModule;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.WiV2
{
    #region Class

    /// <summary>
    /// Wireless dimmer module built on PNSHWirelessDimmer; its signal and option layout is fixed in
    /// OnInit and read back through index-based accessors.
    /// </summary>
    internal class PNSHJWD200WE115 : PNSHWirelessDimmer
    {
        #region Construttori

        /// <summary>
        /// Creates a fresh element with the fixed type code and wireless module family.
        /// </summary>
        public PNSHJWD200WE115() : base("SHJWD200WE115", ElementFamilies.Module__Wireless) { }

        /// <summary>
        /// Same type code and family as the parameterless constructor, but passes idToRestore to
        /// the base so a saved element keeps its identifier.
        /// </summary>
        public PNSHJWD200WE115(int idToRestore) : base("SHJWD200WE115", ElementFamilies.Module__Wireless, idToRestore) { }
        #endregion

        #region Proprietà

        /// <summary>
        /// Looks up the module option stored by OnInit; the `as` cast yields null if the key holds
        /// another option type.
        /// </summary>
        public ModSHJDimmerOption OptionDimmerWireless =>
            Properties[OptionFamilies.Module__SHJDimmer_option] as ModSHJDimmerOption;
        #endregion

        #region Metodi pubblici

        /// <summary>
        /// Factory entry point that chooses the restoring constructor only when instParam carries a
        /// Uid. Otherwise it creates a new instance.
        /// </summary>
        public static PNSHJWD200WE115 GetNewInstance(InstanceParameter instParam)
        {
            PNSHJWD200WE115 result;

            //creo nuova istanza
            if (instParam.Uid.HasValue)
                result = new PNSHJWD200WE115(instParam.Uid.Value);
            else
                result = new PNSHJWD200WE115();

            //eventuale posizionamento
            result.CurrentLocation = instParam.Location;
            return result;
        }

        /// <summary>
        /// base.OnInit runs first, so anything it sets up exists before this module adds its
        /// signals. The Properties.Clear near the end then discards whatever options were present
        /// at that point.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();

            #region ModuleRevision

            Revision.TypeFamily = 38;
            Revision.TypeSubFamily = 32;
            // Current and maximum firmware revision are both 5. The compatibility entry below
            // lists every revision from MinFwRevision 0 up to that maximum.
            this.Revision.MaxFwRevision = this.Revision.Current = 5;
            this.Revision.MinFwRevision = 0;
            Revision.Compatibility.Add("0,1,2,3,4,5");

            #endregion

            #region Bus Load
            BusLoad = new BusLoad(0, 0);
            #endregion

            #region Segnali Esposti

            // First input signal. Because SignalInputWh reads Input index 0, this Add must stay
            // first in the input list.
            var s1 = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_KWh, 1, 1) as Signal;

            s1.Visibility = Visibilities.HiddenToTheUser;
            s1.Relationship = "kWhac";
            s1.SystemName = "kWhac";

            // Each analogue input gets its own option describing range, read address, byte width
            // and scaling. The option is attached through AnalogInfo and not added to Properties,
            // so the Properties.Clear below does not affect it.
            var optionAnalogKwh = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kWh, this) as OptionAnalogueSignal;
            optionAnalogKwh.Min_Value = 0;
            optionAnalogKwh.Max_Value = 99999999;
            optionAnalogKwh.Priority = SchedulerPriority.LOW_PRIORITY;
            optionAnalogKwh.ReadAddress = 0;
            optionAnalogKwh.WriteAddress = -1;
            optionAnalogKwh.Num_bytes = 4;
            // Converting with the invariant culture keeps the stored text independent of the
            // machine's locale; for this literal the text is 4294967295.
            optionAnalogKwh.InvalidValue = Convert.ToString(0xFFFFFFFF, CultureInfo.InvariantCulture);
            // The raw reading is multiplied by this factor; for example, a raw 12345 gives 1234.5
            // kWh.
            optionAnalogKwh.Multiplier = 0.1;
            optionAnalogKwh.Unit_Exponent = 1;
            optionAnalogKwh.MeasureUnit = MeasureUnits.Kwh;

            s1.AnalogInfo = optionAnalogKwh;
            this.ProvidedSignals[SignalDirections.Input].Add(s1);

            var s2 = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_V, 2, 1) as Signal;

            s2.Relationship = "Vlnsys";
            s2.SystemName = "Vlnsys";
            s2.Visibility = Visibilities.HiddenToTheUser;

            var optionAnalogV = FactoryOption.GetOption(OptionFamilies.Module_Analogue_V, this) as OptionAnalogueSignal;
            optionAnalogV.Min_Value = 0;
            optionAnalogV.Max_Value = 300;
            optionAnalogV.Priority = SchedulerPriority.LOW_PRIORITY;
            // Read address 2 follows the kWh value at address 0, which is 4 bytes wide; the later
            // 2-byte inputs then take addresses 3, 4 and 5.
            optionAnalogV.ReadAddress = 2;
            optionAnalogV.WriteAddress = -1;
            optionAnalogV.Num_bytes = 2;
            optionAnalogV.InvalidValue = Convert.ToString(32767, CultureInfo.InvariantCulture);
            // A raw 2305 gives 230.5 V, which is inside the 0–300 range set above.
            optionAnalogV.Multiplier = 0.1;
            optionAnalogV.Unit_Exponent = 1;
            optionAnalogV.MeasureUnit = MeasureUnits.Volt;
            s2.AnalogInfo = optionAnalogV;
            this.ProvidedSignals[SignalDirections.Input].Add(s2);

            var s3 = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_A, 3, 1) as Signal;
            s3.Relationship = "Alsys";
            s3.SystemName = "Alsys";
            s3.Visibility = Visibilities.HiddenToTheUser;

            var optionAnalogA = FactoryOption.GetOption(OptionFamilies.Module_Analogue_A, this) as OptionAnalogueSignal;
            optionAnalogA.Min_Value = 0;
            optionAnalogA.Max_Value = 5;
            optionAnalogA.Priority = SchedulerPriority.LOW_PRIORITY;
            optionAnalogA.ReadAddress = 3;
            optionAnalogA.WriteAddress = -1;
            optionAnalogA.Num_bytes = 2;
            optionAnalogA.InvalidValue = Convert.ToString(32767, CultureInfo.InvariantCulture);
            // A raw 1500 times 0.001 gives 1.5 A, within the 0–5 range.
            optionAnalogA.Multiplier = 0.001;
            optionAnalogA.Unit_Exponent = 1;
            optionAnalogA.MeasureUnit = MeasureUnits.Ampere;
            s3.AnalogInfo = optionAnalogA;

            this.ProvidedSignals[SignalDirections.Input].Add(s3);

            var s4 = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_kW, 4, 1) as Signal;
            s4.Relationship = "kWsys";
            s4.SystemName = "kWsys";
            s4.Visibility = Visibilities.HiddenToTheUser;

            var optionAnalogKw = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kW, this) as OptionAnalogueSignal;
            optionAnalogKw.Min_Value = 0;
            optionAnalogKw.Max_Value = 500;
            optionAnalogKw.Priority = SchedulerPriority.LOW_PRIORITY;
            optionAnalogKw.ReadAddress = 4;
            optionAnalogKw.WriteAddress = -1;
            optionAnalogKw.Num_bytes = 2;
            optionAnalogKw.InvalidValue = Convert.ToString(32767, CultureInfo.InvariantCulture);
            // A raw 12345 times 0.0001 gives 1.2345 kW. The demand input below uses the same
            // factor, range and unit, and differs only in its read address and modality.
            optionAnalogKw.Multiplier = 0.0001;
            optionAnalogKw.Unit_Exponent = 1;
            optionAnalogKw.MeasureUnit = MeasureUnits.KW;
            s4.AnalogInfo = optionAnalogKw;

            this.ProvidedSignals[SignalDirections.Input].Add(s4);

            var s5 = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_kWdmd, 5, 1) as Signal;

            s5.Relationship = "DMDkWsys";
            s5.SystemName = "DMDkWsys";
            s5.Visibility = Visibilities.HiddenToTheUser;

            var optionAnalogKwdmd = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kWdmd, this) as OptionAnalogueSignal;
            optionAnalogKwdmd.Min_Value = 0;
            optionAnalogKwdmd.Max_Value = 500;
            optionAnalogKwdmd.Priority = SchedulerPriority.LOW_PRIORITY;
            optionAnalogKwdmd.ReadAddress = 5;
            optionAnalogKwdmd.WriteAddress = -1;
            optionAnalogKwdmd.Num_bytes = 2;
            optionAnalogKwdmd.InvalidValue = Convert.ToString(32767, CultureInfo.InvariantCulture);
            optionAnalogKwdmd.Multiplier = 0.0001;
            optionAnalogKwdmd.Unit_Exponent = 1;
            optionAnalogKwdmd.MeasureUnit = MeasureUnits.KW;
            s5.AnalogInfo = optionAnalogKwdmd;

            this.ProvidedSignals[SignalDirections.Input].Add(s5);

            // Main dimmer output. It is the first Output entry, so SignalOutput1Virtual and both
            // overrides identify it by that position.
            var s6 = FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer_Wireless, 6, 1);

            // Related dimmer signals are created with s6 as their parent and the false flag, and
            // numbered 7 to 10 with second numbers 1 to 4.
            s6.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 7, 1, s6, false));
            s6.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 8, 2, s6, false));
            s6.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 9, 3, s6, false));
            s6.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 10, 4, s6, false));
            // The fifth related signal is the hidden one; SignalHiddenFeedback reads it as
            // RelatedSignals[4], so it must stay last in this list.
            s6.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer_Hidden, 11, 1, s6, false));

            ((s6 as Signal)).ProviderRelatedPropertyKey = OptionFamilies.Module_Dimmer;
            ((s6 as Signal)).Relationship = "dimmer";
            ((s6 as Signal)).SystemName = "dimmer";

            ProvidedSignals[SignalDirections.Output].Add(s6);


            // Second Output entry, created hidden. SignalOutput1Iglass reads it at Output index 1,
            // and OnGetIglassSignal returns it for the main dimmer output.
            ProvidedSignals[SignalDirections.Output].Add(
                FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Dimmer_Iglass, 12, 1, isVisible: false));

            //SignalDiagnostic1Presence
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(
                FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence,
                                                  SchedulerPriority.LOWEST_PRIORITY, 14, 1));
            // The accessor reads Diagnostic index 0, so naming can only happen after the Add
            // above. Each diagnostic block below repeats this Add-then-name order.
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";
            //SignalDiagnostic2Configuration
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(
                FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk,
                                                  SchedulerPriority.LOWEST_PRIORITY, 15, 1));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            // Quality index signal is built with number 16, while its option reads address 13. The
            // sub-master version below pairs 17 with address 14.
            var diagnosticSignalQualityIndex = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 16, 1) as Signal;
            
            var optionAnalogQualityIndex = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            optionAnalogQualityIndex.Min_Value = 0;
            optionAnalogQualityIndex.Max_Value = 100;
            optionAnalogQualityIndex.Priority = SchedulerPriority.LOW_PRIORITY;
            // Unlike the metering inputs, the quality index options set InvalidValue before
            // WriteAddress. Both quality index options use a single byte with multiplier 1, so a
            // raw 87 shows as 87 %.
            optionAnalogQualityIndex.ReadAddress = 13;
            optionAnalogQualityIndex.InvalidValue = Convert.ToString(0xFFFFFFFF, CultureInfo.InvariantCulture);
            optionAnalogQualityIndex.WriteAddress = -1;
            optionAnalogQualityIndex.Num_bytes = 1;
            optionAnalogQualityIndex.Multiplier = 1;
            optionAnalogQualityIndex.Unit_Exponent = 1;
            optionAnalogQualityIndex.MeasureUnit = MeasureUnits.Percentage;
            diagnosticSignalQualityIndex.AnalogInfo = optionAnalogQualityIndex;

            //Qualità segnale
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(diagnosticSignalQualityIndex);

            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            var diagnosticSignalQualityIndexSubMaster = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                SignalModalities.In_Real_Analogue_Diagnostic_SubMaster_WiDup_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 17, 1) as Signal;
            
            // The sub-master signal requests an option from the same Module_Analogue_QualityIndex
            // family through a second GetOption call, then configures it with read address 14.
            var optionAnalogQualityIndexSubMaster = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;

            optionAnalogQualityIndexSubMaster.Min_Value = 0;
            optionAnalogQualityIndexSubMaster.Max_Value = 100;
            optionAnalogQualityIndexSubMaster.Priority = SchedulerPriority.LOW_PRIORITY;
            optionAnalogQualityIndexSubMaster.ReadAddress = 14;
            optionAnalogQualityIndexSubMaster.InvalidValue = Convert.ToString(0xFFFFFFFF, CultureInfo.InvariantCulture);
            optionAnalogQualityIndexSubMaster.WriteAddress = -1;
            optionAnalogQualityIndexSubMaster.Num_bytes = 1;
            optionAnalogQualityIndexSubMaster.Multiplier = 1;
            optionAnalogQualityIndexSubMaster.Unit_Exponent = 1;
            optionAnalogQualityIndexSubMaster.MeasureUnit = MeasureUnits.Percentage;
            diagnosticSignalQualityIndexSubMaster.AnalogInfo = optionAnalogQualityIndexSubMaster;
            //Qualità segnale della SubMaster
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(diagnosticSignalQualityIndexSubMaster);

            SignalDiagnostic4QualityIndexSubMaster.Relationship = "diagnostic_qi_submaster";
            SignalDiagnostic4QualityIndexSubMaster.SystemName = "diagnostic_qi_submaster";


            // All seven digital diagnostics share the first three constructor arguments (22, Byte,
            // 1) and differ only in the last one. That argument runs 0 to 5 and then 7; 6 is not
            // used.
            var dgInfo1 = new DiagnosticInfoDigitalModule(22, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 0);// Overload Warning 
            //SignalDiagnostic5OverLoad
            var signalDiagnostic1 = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                SignalModalities.In_Real_Digital_Diagnostic_OverLoadWarning, SchedulerPriority.LOWEST_PRIORITY, dgInfo1, 18, 1);
            // Fifth Diagnostic entry (index 4), so SignalDiagnostic5OverLoad resolves to it.
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(signalDiagnostic1);

            SignalDiagnostic5OverLoad.Relationship = "diagnostic_overload_warning";
            SignalDiagnostic5OverLoad.SystemName = "diagnostic_overload_warning";

            var dgInfo2 = new DiagnosticInfoDigitalModule(22, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 1); //Over Voltage
            //SignalDiagnostic6OverVoltage
            var signalDiagnostic2 = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                SignalModalities.In_Real_Digital_Diagnostic_OverVoltage, SchedulerPriority.LOWEST_PRIORITY, dgInfo2, 19, 1);
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(signalDiagnostic2);

            SignalDiagnostic6OverVoltage.Relationship = "diagnostic_overvoltage";
            SignalDiagnostic6OverVoltage.SystemName = "diagnostic_overvoltage";

            var dgInfo3 = new DiagnosticInfoDigitalModule(22, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 2); //Over Temperature
            //SignalDiagnostic7OverTemperature
            var signalDiagnostic3 = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                SignalModalities.In_Real_Digital_Diagnostic_OverTemperature, SchedulerPriority.LOWEST_PRIORITY, dgInfo3, 20, 1);
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(signalDiagnostic3);

            SignalDiagnostic7OverTemperature.Relationship = "diagnostic_over_temperature";
            SignalDiagnostic7OverTemperature.SystemName = "diagnostic_over_temperature";

            var dgInfo4 = new DiagnosticInfoDigitalModule(22, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 3); //Hw Error
            //SignalDiagnostic8HwError
            var signalDiagnostic4 = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                SignalModalities.In_Real_Digital_Diagnostic_HwError, SchedulerPriority.LOWEST_PRIORITY, dgInfo4, 21, 1);
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(signalDiagnostic4);

            SignalDiagnostic8HwError.Relationship = "diagnostic_hw_error";
            SignalDiagnostic8HwError.SystemName = "diagnostic_hw_error";

            var dgInfo5 = new DiagnosticInfoDigitalModule(22, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 4); //Over Peak
            //SignalDiagnostic9OverPeak
            var signalDiagnostic5 = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                SignalModalities.In_Real_Digital_Diagnostic_OverPeak, SchedulerPriority.LOWEST_PRIORITY, dgInfo5, 22, 1);
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(signalDiagnostic5);

            SignalDiagnostic9OverPeak.Relationship = "diagnostic_over_peak";
            SignalDiagnostic9OverPeak.SystemName = "diagnostic_over_peak";

            var dgInfo6 = new DiagnosticInfoDigitalModule(22, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 5); //Load Not Present
            //SignalDiagnostic10LoadNotPresent
            var signalDiagnostic6 = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                SignalModalities.In_Real_Digital_Diagnostic_LoadNotPresent, SchedulerPriority.LOWEST_PRIORITY, dgInfo6, 23, 1);
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(signalDiagnostic6);

            SignalDiagnostic10LoadNotPresent.Relationship = "diagnostic_load_not_present";
            SignalDiagnostic10LoadNotPresent.SystemName = "diagnostic_load_not_present";

            // The last diagnostic uses 7 as its final argument and signal number 24, making it
            // Diagnostic index 10, the last one SignalDiagnostic11ShortCircuit expects.
            var dgInfo7 = new DiagnosticInfoDigitalModule(22, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 7); //Short Circuit
            //SignalDiagnostic11ShortCircuit
            var signalDiagnostic8 = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                SignalModalities.In_Real_Digital_Diagnostic_ShortCircuit, SchedulerPriority.LOWEST_PRIORITY, dgInfo7, 24, 1);
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(signalDiagnostic8);

            SignalDiagnostic11ShortCircuit.Relationship = "diagnostic_short_circuit";
            SignalDiagnostic11ShortCircuit.SystemName = "diagnostic_short_circuit";

            #endregion

            #region Opzioni

            // Wipes any options present before this point, so afterwards Properties holds exactly
            // the two entries added below. OptionDimmerWireless and OptionDimmer rely on those two
            // keys.
            Properties.Clear();

            // Owner is this; the module option is read back through OptionDimmerWireless, which
            // WirelessProperty and ConfiguredAnalogueVariables use.
            var moduleOption = FactoryOption.GetOption(OptionFamilies.Module__SHJDimmer_option, this) as ModSHJDimmerOption;
            Properties.Add(OptionFamilies.Module__SHJDimmer_option, moduleOption);

            // The dimmer option is requested with a null owner, unlike the other options here.
            var dimmerOption = FactoryOption.GetOption(OptionFamilies.Module_Dimmer_Wireless, null) as OptionDimmerWirelessModule;
            //Eccezione: nel wi-dup 2 HA l'offset è a 23%
            dimmerOption.RamPercentageOffset = 23;

            Properties.Add(OptionFamilies.Module_Dimmer_Wireless, dimmerOption);

            #endregion
        }
        #endregion

        #region properties

        /// <summary>
        /// Positional accessors. Input indexes 0–4 match the order s1 to s5 were added; changing
        /// that order or inserting a signal first would make these return the wrong signal, or null
        /// after the `as` cast.
        /// </summary>
        public ModuleSignal SignalInputWh =>
                    ProvidedSignals[SignalDirections.Input][0] as ModuleSignal;
        public ModuleSignal SignalInputV =>
                    ProvidedSignals[SignalDirections.Input][1] as ModuleSignal;
        public ModuleSignal SignalInputA =>
                    ProvidedSignals[SignalDirections.Input][2] as ModuleSignal;
        public ModuleSignal SignalInputW =>
                    ProvidedSignals[SignalDirections.Input][3] as ModuleSignal;
        public ModuleSignal SignalInputWdmd =>
                    ProvidedSignals[SignalDirections.Input][4] as ModuleSignal;
        public ModuleSignal SignalOutput1Virtual =>
                    ProvidedSignals[SignalDirections.Output][0] as ModuleSignal;
        /// <summary>
        /// Reaches through the main dimmer output to its fifth related signal, the hidden dimmer
        /// signal added last in OnInit.
        /// </summary>
        public ModuleSignal SignalHiddenFeedback =>
                    ProvidedSignals[SignalDirections.Output][0].RelatedSignals[4] as ModuleSignal;
        public ModuleSignal SignalOutput1Iglass =>
                    ProvidedSignals[SignalDirections.Output][1] as ModuleSignal;

        /// <summary>
        /// The base class's wireless property is the module option from Properties, not the dimmer
        /// option exposed by OptionDimmer.
        /// </summary>
        public override OptionSwitchWireless WirelessProperty =>
                    OptionDimmerWireless;

        /// <summary>
        /// Returns the dimmer option whose RamPercentageOffset was set to 23 in OnInit.
        /// </summary>
        public OptionDimmerWirelessModule OptionDimmer =>
                    Properties[OptionFamilies.Module_Dimmer_Wireless] as OptionDimmerWirelessModule;

        /// <summary>
        /// Reports how many analogue metering variables are enabled and how many words they occupy,
        /// based on the flags of the module option.
        /// </summary>
        public override WirelessVariableAnalogInfo ConfiguredAnalogueVariables
        {
            get
            {
                // NumOfVariables starts at 0, so when no flag is set the result reports no
                // variables and ConsumedWord keeps whatever default the class gives it.
                var conf = new WirelessVariableAnalogInfo();
                conf.NumOfVariables = 0;
                // Flags are checked in this order and the first true one wins, so if several are
                // set, EnableKwhOnly takes precedence.
                if (OptionDimmerWireless.EnableKwhOnly)
                {
                    // Matches the byte widths set in OnInit: kWh is 4 bytes, 2 words. With V, A
                    // and kW at 2 bytes each it becomes 2+1+1+1 = 5 words for 4 variables. Adding
                    // kW demand gives 6 words for 5 variables.
                    conf.ConsumedWord = 2;
                    conf.NumOfVariables = 1;
                }
                else if (OptionDimmerWireless.EnableKwhVAW)
                {
                    conf.ConsumedWord = 5;
                    conf.NumOfVariables = 4;
                }
                else if (OptionDimmerWireless.EnableKwhVAWWdmd)
                {
                    conf.ConsumedWord = 6;
                    conf.NumOfVariables = 5;
                }

                return conf;
            }
        }

        /// <summary>
        /// Diagnostic accessors map indexes 0–10 to the eleven diagnostic Add calls in OnInit, in
        /// the same order. OnInit itself uses them to set names right after each Add.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence =>
            ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnostic2Configuration =>
            ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex =>
            ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnostic4QualityIndexSubMaster =>
            ProvidedSignals[SignalDirections.Diagnostic][3] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnostic5OverLoad =>
            ProvidedSignals[SignalDirections.Diagnostic][4] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnostic6OverVoltage =>
            ProvidedSignals[SignalDirections.Diagnostic][5] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnostic7OverTemperature =>
            ProvidedSignals[SignalDirections.Diagnostic][6] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnostic8HwError =>
            ProvidedSignals[SignalDirections.Diagnostic][7] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnostic9OverPeak =>
            ProvidedSignals[SignalDirections.Diagnostic][8] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnostic10LoadNotPresent =>
            ProvidedSignals[SignalDirections.Diagnostic][9] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnostic11ShortCircuit =>
            ProvidedSignals[SignalDirections.Diagnostic][10] as ModuleSignalDiagnostic;
                
        #endregion

        #region Override
        /// <summary>
        /// Only the main dimmer output has a dimmer option. A null argument, related dimmer signals
        /// and any other signal all yield null; the match uses == against SignalOutput1Virtual.
        /// </summary>
        public override OptionDimmerWirelessModule OnGetDimmerProperty(ModuleSignal dimmerSignal)
        {
            if (dimmerSignal == null) return null;
            if (dimmerSignal == SignalOutput1Virtual)
                return OptionDimmer;

            return null;
        }
        /// <summary>
        /// Same matching rule as OnGetDimmerProperty, pairing the main dimmer output with the
        /// hidden Iglass output; any other input, including null, gives null.
        /// </summary>
        public override ModuleSignal OnGetIglassSignal(ModuleSignal dimmerSignal)
        {
            if (dimmerSignal == null) return null;
            if (dimmerSignal == SignalOutput1Virtual)
                return SignalOutput1Iglass;

            return null;
        }
        #endregion
    }

    #endregion
}
