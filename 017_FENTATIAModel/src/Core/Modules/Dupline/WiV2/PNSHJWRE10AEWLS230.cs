/*
 * Models a wireless relay module with two push-button inputs, eight energy measurements, one relay
 * output and six diagnostics. OnInit creates every signal in a fixed order, gives each measurement
 * an analogue option with its own read address, and hides the measurements from the user. It then
 * replaces the module properties with a routing option and a relay option.
 * ConfiguredAnalogueVariables reads the routing option's flags to report how many measurement
 * variables and words are in use, and the read addresses are laid out so that each smaller set is
 * a prefix of the full one. The signal accessors look signals up by list position, and Execute
 * answers counter-reset requests with a single raw write command addressed to this module.
 */
using System;

using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Templates;
using FENTATIA.Model.Options;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Options.WirelessModule;
using FENTATIA.Model.Diagnostics;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Core.Requests;

namespace FENTATIA.Model.Core.Modules.Dupline.WiV2
{
    /// <summary>
    /// Wireless relay with two push buttons and energy readings, white glass: the layout of
    /// PNSHJWRE10AEBLS230 with its own part number and sub-family.
    /// </summary>
    class PNSHJWRE10AEWLS230 : WiDuplineBaseV2
    {
        #region costruttori
        /// <summary>
        /// Creates a module with a new id, using the same part number and families as the restoring
        /// constructor.
        /// </summary>
        public PNSHJWRE10AEWLS230() : base("SHJWRE10AEWLS230", ElementFamilies.Module__Wireless,
         NetworkFamilies.WiDupline) { }

        /// <summary>
        /// Rebuilds a module with the id it had before; GetNewInstance calls this constructor when
        /// the parameters carry a Uid.
        /// </summary>
        public PNSHJWRE10AEWLS230(int idToRestore) : base("SHJWRE10AEWLS230", ElementFamilies.Module__Wireless, idToRestore,
            NetworkFamilies.WiDupline) { }
        #endregion

        #region implementazione opzioni
        /// <summary>
        /// restituisce il parametro con all'interno le opzioni del modulo wireless
        /// (intervallo di invio, numero di spare, flash, partition, etc...)
        /// </summary>
        public ModSHJREOption OptionRoutingWireless { get { return Properties[OptionFamilies.Module__SHJRE_option] as ModSHJREOption; } }

        /// <summary>
        /// Like OptionRoutingWireless, the as cast gives null if the entry under Module_Rele has
        /// another type. OnInit stores an OptionReleModule there.
        /// </summary>
        public OptionReleModule OptionReleModule { get { return Properties[OptionFamilies.Module_Rele] as OptionReleModule; } }
        #endregion

        /// <summary>
        /// If the parameters hold a Uid, that id is restored; otherwise a new id is assigned. The
        /// location is copied in both cases.
        /// </summary>
        public static PNSHJWRE10AEWLS230 GetNewInstance(InstanceParameter instParam)
        {
            PNSHJWRE10AEWLS230 ret = null;

            if (instParam.Uid != null)
                ret = new PNSHJWRE10AEWLS230(instParam.Uid.Value);
            else
                ret = new PNSHJWRE10AEWLS230();

            ret.CurrentLocation = instParam.Location;

            return ret;
        }

        protected override void OnInit()
        {
            // base.OnInit runs first. Everything below adds to the signal lists and then replaces
            // Properties.
            base.OnInit();

            Revision.TypeFamily = 37;
            Revision.TypeSubFamily = 64;
            // Current and MaxFwRevision are both 4 and MinFwRevision is 0, so a single
            // compatibility entry lists every revision from 0 to 4.
            Revision.MaxFwRevision = Revision.Current = 4;
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add("0,1,2,3,4");
            this.BusLoad = new BusLoad(0, 0);

            // The two push buttons must be the first two inputs, because SignalInput1 and
            // SignalInput2 read positions 0 and 1, and the names just below are also set through
            // those positions.
            ProvidedSignals[SignalDirections.Input].Add(
                FactorySignal.GetSignal(
                    this,
                    SignalDirections.Input,
                    SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation, 1, 1, null, true));

            ProvidedSignals[SignalDirections.Input].Add(
                FactorySignal.GetSignal(
                    this,
                    SignalDirections.Input,
                    SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation, 2, 2, null, true));

            (ProvidedSignals[SignalDirections.Input][0] as Signal).Relationship = "in_1";
            (ProvidedSignals[SignalDirections.Input][0] as Signal).SystemName = "in_1";
            (ProvidedSignals[SignalDirections.Input][1] as Signal).Relationship = "in_2";
            (ProvidedSignals[SignalDirections.Input][1] as Signal).SystemName = "in_2";

            // The measurement inputs follow at positions 2 to 9. Each one is hidden when it is
            // created, and nothing in this class makes it visible again.
            var signalWh = FactorySignal.GetSignal(
                    this,
                    SignalDirections.Input,
                    SignalModalities.In_Real_Analogue_KWh,
                    3,
                    1, null, true) as Signal;
            signalWh.Visibility = Visibilities.HiddenToTheUser; //inizialmente nascosti
            signalWh.Relationship = "kWhac";
            signalWh.SystemName = "kWhac";

            // The kWh counter is the only 4-byte measurement. It takes words 0 and 1, so the next
            // measurement starts at address 2.
            var optKWhSignal = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kWh, this) as OptionAnalogueSignal;

            optKWhSignal.Min_Value = 0;
            optKWhSignal.Max_Value = 99999999;
            optKWhSignal.Priority = SchedulerPriority.LOW_PRIORITY;
            optKWhSignal.ReadAddress = 0;
            optKWhSignal.WriteAddress = -1; 
            optKWhSignal.Num_bytes = 4;
            // The kWh marker is uint.MaxValue, which matches its 4-byte width; the 2-byte
            // measurements below use a different marker.
            optKWhSignal.InvalidValue = uint.MaxValue.ToString(System.Globalization.CultureInfo.InvariantCulture);

            optKWhSignal.Multiplier = 0.1;
            optKWhSignal.Unit_Exponent = 1;

            optKWhSignal.MeasureUnit = MeasureUnits.Kwh;

            signalWh.AnalogInfo = optKWhSignal;
            ProvidedSignals[SignalDirections.Input].Add(signalWh);

            var signalV = FactorySignal.GetSignal(
                    this,
                    SignalDirections.Input,
                    SignalModalities.In_Real_Analogue_V,
                    4,
                    1, null, true) as Signal;
            signalV.Relationship = "Vlnsys";
            signalV.SystemName = "Vlnsys";
            signalV.Visibility = Visibilities.HiddenToTheUser;

            var optV = FactoryOption.GetOption(OptionFamilies.Module_Analogue_V, this) as OptionAnalogueSignal;

            optV.Min_Value = 0;
            optV.Max_Value = 300;
            optV.Priority = SchedulerPriority.LOW_PRIORITY;
            // From here the read addresses run 2, 3, 4, 5, 6, 7 and 8, one word each. Voltage,
            // current and power complete the 5-word kWh+V+A+W set that ConfiguredAnalogueVariables
            // reports.
            optV.ReadAddress = 2;
            optV.WriteAddress = -1;
            optV.Num_bytes = 2;
            // 32767, the largest signed 16-bit value, is the invalid marker for every 2-byte
            // measurement.
            optV.InvalidValue = 32767.ToString(System.Globalization.CultureInfo.InvariantCulture);

            optV.Multiplier = 0.1;
            optV.Unit_Exponent = 1;

            optV.MeasureUnit = MeasureUnits.Volt;

            signalV.AnalogInfo = optV;
            ProvidedSignals[SignalDirections.Input].Add(signalV);

            var signalA = FactorySignal.GetSignal(
                    this,
                    SignalDirections.Input,
                    SignalModalities.In_Real_Analogue_A,
                    5,
                    1, null, true) as Signal;
            signalA.Relationship = "Alsys";
            signalA.SystemName = "Alsys";
            signalA.Visibility = Visibilities.HiddenToTheUser;

            var optA = FactoryOption.GetOption(OptionFamilies.Module_Analogue_A, this) as OptionAnalogueSignal;

            optA.Min_Value = 0;
            optA.Max_Value = 20;
            optA.Priority = SchedulerPriority.LOW_PRIORITY;
            optA.ReadAddress = 3;
            optA.WriteAddress = -1;
            optA.Num_bytes = 2;
            optA.InvalidValue = 32767.ToString(System.Globalization.CultureInfo.InvariantCulture);

            // Current, power, demand power and reactive power use a 0.001 multiplier; kWh and
            // voltage use 0.1, power factor 0.01 and kVA 1.
            optA.Multiplier = 0.001;
            optA.Unit_Exponent = 1;

            optA.MeasureUnit = MeasureUnits.Ampere;

            signalA.AnalogInfo = optA;
            ProvidedSignals[SignalDirections.Input].Add(signalA);

            var signalW = FactorySignal.GetSignal(
                    this,
                    SignalDirections.Input,
                    SignalModalities.In_Real_Analogue_kW,
                    6,
                    1, null, true) as Signal;
            signalW.Relationship = "kWsys";
            signalW.SystemName = "kWsys";
            signalW.Visibility = Visibilities.HiddenToTheUser;

            var optW = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kW, this) as OptionAnalogueSignal;

            optW.Min_Value = 0;
            optW.Max_Value = 5000;
            optW.Priority = SchedulerPriority.LOW_PRIORITY;
            optW.ReadAddress = 4;
            optW.WriteAddress = -1;
            optW.Num_bytes = 2;
            optW.InvalidValue = 32767.ToString(System.Globalization.CultureInfo.InvariantCulture);

            optW.Multiplier = 0.001;
            optW.Unit_Exponent = 1;

            optW.MeasureUnit = MeasureUnits.KW;

            signalW.AnalogInfo = optW;
            ProvidedSignals[SignalDirections.Input].Add(signalW);

            var signalWdmd = FactorySignal.GetSignal(
                    this,
                    SignalDirections.Input,
                    SignalModalities.In_Real_Analogue_kWdmd,
                    7,
                    1, null, true) as Signal;
            signalWdmd.Relationship = "DMDkWsys";
            signalWdmd.SystemName = "DMDkWsys";
            signalWdmd.Visibility = Visibilities.HiddenToTheUser;

            var optWdmd = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kWdmd, this) as OptionAnalogueSignal;

            optWdmd.Min_Value = 0;
            optWdmd.Max_Value = 5000;
            optWdmd.Priority = SchedulerPriority.LOW_PRIORITY;
            optWdmd.ReadAddress = 5;
            optWdmd.WriteAddress = -1;
            optWdmd.Num_bytes = 2;
            optWdmd.InvalidValue = 32767.ToString(System.Globalization.CultureInfo.InvariantCulture);

            optWdmd.Multiplier = 0.001;
            optWdmd.Unit_Exponent = 1;

            optWdmd.MeasureUnit = MeasureUnits.KW;

            signalWdmd.AnalogInfo = optWdmd;
            ProvidedSignals[SignalDirections.Input].Add(signalWdmd);

            var signalPF = FactorySignal.GetSignal(
                    this,
                    SignalDirections.Input,
                    SignalModalities.In_Real_Analogue_PF,
                    8,
                    1, null, true) as Signal;
            signalPF.Relationship = "PFsys";
            signalPF.SystemName = "PFsys";
            signalPF.Visibility = Visibilities.HiddenToTheUser;

            var optPF = FactoryOption.GetOption(OptionFamilies.Module_Analogue_PF, this) as OptionAnalogueSignal;

            // Power factor and kvar are the only measurements with a negative minimum, so their
            // ranges are signed: -100 to 100 here and -5000 to 5000 for kvar.
            optPF.Min_Value = -100;
            optPF.Max_Value = 100;
            optPF.Priority = SchedulerPriority.LOW_PRIORITY;
            optPF.ReadAddress = 6;
            optPF.WriteAddress = -1;
            optPF.Num_bytes = 2;
            optPF.InvalidValue = 32767.ToString(System.Globalization.CultureInfo.InvariantCulture);

            optPF.Multiplier = 0.01;
            optPF.Unit_Exponent = 1;

            optPF.MeasureUnit = MeasureUnits.None;

            signalPF.AnalogInfo = optPF;
            ProvidedSignals[SignalDirections.Input].Add(signalPF);

            var signalVA = FactorySignal.GetSignal(
                this,
                SignalDirections.Input,
                SignalModalities.In_Real_Analogue_kVA,
                9,
                1, null, true) as Signal;
            signalVA.Relationship = "kVAsys";
            signalVA.SystemName = "kVAsys";
            signalVA.Visibility = Visibilities.HiddenToTheUser;

            var optVA = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kVA, this) as OptionAnalogueSignal;

            optVA.Min_Value = 0;
            optVA.Max_Value = 5000;
            optVA.Priority = SchedulerPriority.LOW_PRIORITY;
            optVA.ReadAddress = 7;
            optVA.WriteAddress = -1;
            optVA.Num_bytes = 2;
            optVA.InvalidValue = 32767.ToString(System.Globalization.CultureInfo.InvariantCulture);

            optVA.Multiplier = 1;
            optVA.Unit_Exponent = 1;

            optVA.MeasureUnit = MeasureUnits.KVA;

            signalVA.AnalogInfo = optVA;
            ProvidedSignals[SignalDirections.Input].Add(signalVA);

            // The factory gets 11 here where the previous input got 9. The list position is still
            // 9, right after kVA, and that position is what SignalInputVar reads.
            var signalVar = FactorySignal.GetSignal(
                    this,
                    SignalDirections.Input,
                    SignalModalities.In_Real_Analogue_kVAr,
                    11,
                    1, null, true) as Signal;
            signalVar.Relationship = "kvarsys";
            signalVar.SystemName = "kvarsys";
            signalVar.Visibility = Visibilities.HiddenToTheUser;

            var optVar = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kVAr, this) as OptionAnalogueSignal;

            optVar.Min_Value = -5000;
            optVar.Max_Value = 5000;
            optVar.Priority = SchedulerPriority.LOW_PRIORITY;
            // Address 8 is the last measurement word. Together with the two kWh words it makes the
            // 9 words reported for the full set.
            optVar.ReadAddress = 8;
            optVar.WriteAddress = -1;
            optVar.Num_bytes = 2;
            optVar.InvalidValue = 32767.ToString(System.Globalization.CultureInfo.InvariantCulture);

            optVar.Multiplier = 0.001; 
            optVar.Unit_Exponent = 1;

            optVar.MeasureUnit = MeasureUnits.kVAR;

            signalVar.AnalogInfo = optVar;
            ProvidedSignals[SignalDirections.Input].Add(signalVar);

            // The relay is the only output, at position 0 of the output list that SignalOutput
            // reads.
            var provSig = FactorySignal.GetSignal(
                            this,
                            SignalDirections.Output,
                            SignalModalities.Out_Real_Digital_Rele,
                            13,
                            1, null, true) as Signal;
            provSig.Relationship = "out_1";
            provSig.SystemName = "out_1";

            ProvidedSignals[SignalDirections.Output].Add(provSig);

            #region diagnostiche
            // Diagnostics are added one at a time, each just before its accessor is used, because
            // the accessors read fixed positions 0 to 5 of the diagnostic list.
            ProvidedSignals[SignalDirections.Diagnostic].Add(
                FactorySignal.GetDiagnosticSignal(
                    this,
                    SignalDirections.Diagnostic,
                    SignalModalities.In_Real_Digital_Diagnostic_Presence,
                    SchedulerPriority.LOWEST_PRIORITY,
                    10, 1, true));
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            ProvidedSignals[SignalDirections.Diagnostic].Add(
                FactorySignal.GetDiagnosticSignal(
                    this,
                    SignalDirections.Diagnostic,
                    SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk,
                    SchedulerPriority.LOWEST_PRIORITY,
                    11, 1, true));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            // Both quality indices use 1-byte options, read from addresses 13 and 14 and shown as
            // percentages from 0 to 100.
            var signalQIndex = FactorySignal.GetDiagnosticSignal(
                    this,
                    SignalDirections.Diagnostic,
                    SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex,
                    SchedulerPriority.LOWEST_PRIORITY,
                    12, 1, true) as Signal;
            
            var opzSigQIndex = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;

            opzSigQIndex.Min_Value = 0;
            opzSigQIndex.Max_Value = 100;
            opzSigQIndex.Priority = SchedulerPriority.LOW_PRIORITY;
            opzSigQIndex.ReadAddress = 13;
            opzSigQIndex.InvalidValue = uint.MaxValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
            opzSigQIndex.WriteAddress = -1;
            opzSigQIndex.Num_bytes = 1;

            opzSigQIndex.Multiplier = 1; 
            opzSigQIndex.Unit_Exponent = 1;

            opzSigQIndex.MeasureUnit = MeasureUnits.Percentage;

            signalQIndex.AnalogInfo = opzSigQIndex;
            ProvidedSignals[SignalDirections.Diagnostic].Add(signalQIndex);
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            var signalQIndexSubMaster = FactorySignal.GetDiagnosticSignal(
                                        this,
                                        SignalDirections.Diagnostic,
                                        SignalModalities.In_Real_Analogue_Diagnostic_SubMaster_WiDup_QualityIndex,
                                        SchedulerPriority.LOWEST_PRIORITY,
                                        13, 1, true) as Signal;

            // This uses the same option family as the master index, but the factory is called
            // again, so each index keeps its own read address.
            var opzSigQIndexSubMaster = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;

            opzSigQIndexSubMaster.Min_Value = 0;
            opzSigQIndexSubMaster.Max_Value = 100;
            opzSigQIndexSubMaster.Priority = SchedulerPriority.LOW_PRIORITY;
            opzSigQIndexSubMaster.ReadAddress = 14;
            opzSigQIndexSubMaster.InvalidValue = uint.MaxValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
            opzSigQIndexSubMaster.WriteAddress = -1;
            opzSigQIndexSubMaster.Num_bytes = 1;

            opzSigQIndexSubMaster.Multiplier = 1; 
            opzSigQIndexSubMaster.Unit_Exponent = 1;

            opzSigQIndexSubMaster.MeasureUnit = MeasureUnits.Percentage;

            signalQIndexSubMaster.AnalogInfo = opzSigQIndexSubMaster;
            ProvidedSignals[SignalDirections.Diagnostic].Add(signalQIndexSubMaster);
            SignalDiagnostic4QualityIndexSubMaster.Relationship = "diagnostic_qi_submaster";
            SignalDiagnostic4QualityIndexSubMaster.SystemName = "diagnostic_qi_submaster";

            // The overload and load-not-present diagnostics share the first three
            // DiagnosticInfoDigitalModule arguments (22, byte length, 1) and differ only in the
            // last one, 0 versus 5.
            var diagInfoOverLoad = new DiagnosticInfoDigitalModule(22, DiagnosticInfoDigitalModule.DataLength.Byte, 1d, 0);
            ProvidedSignals[SignalDirections.Diagnostic].Add(
                FactorySignal.GetDiagnosticSignal(
                    this,
                    SignalDirections.Diagnostic,
                    SignalModalities.In_Real_Digital_Diagnostic_OverLoadWarning,
                    SchedulerPriority.LOWEST_PRIORITY,
                    diagInfoOverLoad,
                    14, 1, true));
            SignalDiagnostic5OverLoad.Relationship = "diagnostic_overload_warning";
            SignalDiagnostic5OverLoad.SystemName = "diagnostic_overload_warning";

            var diagInfoLoadNotPresent = new DiagnosticInfoDigitalModule(22, DiagnosticInfoDigitalModule.DataLength.Byte, 1d, 5);
            ProvidedSignals[SignalDirections.Diagnostic].Add(
                FactorySignal.GetDiagnosticSignal(
                    this,
                    SignalDirections.Diagnostic,
                    SignalModalities.In_Real_Digital_Diagnostic_LoadNotPresent,
                    SchedulerPriority.LOWEST_PRIORITY,
                    diagInfoLoadNotPresent,
                    15, 1, true));
            SignalDiagnostic6LoadNotPresent.Relationship = "diagnostic_load_not_present";
            SignalDiagnostic6LoadNotPresent.SystemName = "diagnostic_load_not_present";
            #endregion

            // Drops the base's properties so the module holds exactly the two options below.
            // OptionRoutingWireless and OptionReleModule look these up by family.
            Properties.Clear();
            ModSHJREOption opt = FactoryOption.GetOption(OptionFamilies.Module__SHJRE_option, this) as ModSHJREOption;
            Properties.Add(OptionFamilies.Module__SHJRE_option, opt);

            // The relay option gets its fail-state, wireless timeout and cycling values here,
            // before it is stored, so every new module starts with them.
            var optRele = FactoryOption.GetOption(OptionFamilies.Module_Rele, this) as OptionReleModule;
            optRele.FailStateOn = true;
            optRele.WirelessFailStateTOut = 15;
            optRele.CyclingOn = 10;
            optRele.CyclingOff = 10;
            Properties.Add(OptionFamilies.Module_Rele, optRele);

        }

        #region segnali - Properties
        /// <summary>
        /// Sengale di input
        /// </summary>
        public ModuleSignal SignalInput1
        {
            get
            {
                // Position 0 of the input list: the first push button.
                return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal;
            }
        }

        public ModuleSignal SignalInput2
        {
            get
            {
                // Position 1: the second push button.
                return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal;
            }
        }

        public ModuleSignal SignalInputWh
        {
            get
            {
                // Position 2: the kWh counter, the first measurement after the push buttons.
                return ProvidedSignals[SignalDirections.Input][2] as ModuleSignal;
            }
        }

        public ModuleSignal SignalInputV
        {
            get
            {
                // Position 3: voltage, read from word 2.
                return ProvidedSignals[SignalDirections.Input][3] as ModuleSignal;
            }
        }

        public ModuleSignal SignalInputA
        {
            get
            {
                // Position 4: current, read from word 3.
                return ProvidedSignals[SignalDirections.Input][4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalInputW
        {
            get
            {
                // Position 5: active power, read from word 4.
                return ProvidedSignals[SignalDirections.Input][5] as ModuleSignal;
            }
        }

        public ModuleSignal SignalInputWdmd
        {
            get
            {
                // Position 6: demand power, read from word 5.
                return ProvidedSignals[SignalDirections.Input][6] as ModuleSignal;
            }
        }

        public ModuleSignal SignalInputPF
        {
            get
            {
                // Position 7: power factor, read from word 6.
                return ProvidedSignals[SignalDirections.Input][7] as ModuleSignal;
            }
        }

        public ModuleSignal SignalInputVA
        {
            get
            {
                // Position 8: apparent power, read from word 7.
                return ProvidedSignals[SignalDirections.Input][8] as ModuleSignal;
            }
        }

        public ModuleSignal SignalInputVar
        {
            get
            {
                // Position 9: reactive power, the last input, read from word 8.
                return ProvidedSignals[SignalDirections.Input][9] as ModuleSignal;
            }
        }

        /// <summary>
        /// Sengale di output
        /// </summary>
        public ModuleSignal SignalOutput
        {
            get
            {
                // The relay output is the only entry in the output list.
                return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal;
            }
        }

        public override OptionSwitchWireless WirelessProperty
        {
            get
            {
                // Exposes the routing option through the base type, so it is null whenever
                // OptionRoutingWireless is.
                return OptionRoutingWireless;
            }
        }
        
        /// <summary>
        /// The number of analogue variables and the words they consume depend on which measurement
        /// set is enabled. The kWh counter takes 2 words and every other variable 1: kWh only gives
        /// 2 words for 1 variable, kWh+V+A+W gives 2+3 = 5 words for 4, and the full set gives 2+7
        /// = 9 words for 8.
        /// </summary>
        public override WirelessVariableAnalogInfo ConfiguredAnalogueVariables
        {
            get 
            {
                WirelessVariableAnalogInfo aWVAI = new WirelessVariableAnalogInfo();
                // NumOfVariables starts at 0, so with no measurement set enabled the result
                // reports no variables and ConsumedWord stays as the new object has it.
                aWVAI.NumOfVariables = 0;
                // The checks run from the smallest set to the largest and the first true flag
                // wins, so if several flags are set the smallest of them is reported.
                if (OptionRoutingWireless.EnableKwhOnly)
                {
                    aWVAI.ConsumedWord = 2;
                    aWVAI.NumOfVariables = 1;
                }
                else if (OptionRoutingWireless.EnableKwhVAW)
                {
                    aWVAI.ConsumedWord = 5;
                    aWVAI.NumOfVariables = 4;
                }
                else if (OptionRoutingWireless.EnableKwhVAWWdmdPFVAVar)
                {
                    aWVAI.ConsumedWord = 9;
                    aWVAI.NumOfVariables = 8;
                }
                return aWVAI; 
            }
        }

        /// <summary>
        /// Diagnostica per presenza
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence
        {
            get { return ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; }
        }

        public ModuleSignalDiagnostic SignalDiagnostic2Configuration
        {
            get { return ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; }
        }

        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex
        {
            get { return ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; }
        }

        public ModuleSignalDiagnostic SignalDiagnostic4QualityIndexSubMaster
        {
            get { return ProvidedSignals[SignalDirections.Diagnostic][3] as ModuleSignalDiagnostic; }
        }

        /// <summary>
        /// Position 4: the overload warning, added after the two quality indices.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic5OverLoad
        {
            get { return ProvidedSignals[SignalDirections.Diagnostic][4] as ModuleSignalDiagnostic; }
        }

        /// <summary>
        /// Position 5: load not present, the last diagnostic.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic6LoadNotPresent
        {
            get { return ProvidedSignals[SignalDirections.Diagnostic][5] as ModuleSignalDiagnostic; }
        }
        #endregion

        #region override requests
        /// <summary>
        /// Only the counter reset request is handled; any other request type gets a null response.
        /// </summary>
        public override IResponse Execute(IRequest requestToExecute)
        {
            // Starts as null, so a request of any other type returns null.
            IResponse response = null;

            // The is test also matches derived request types, and the as cast below then yields
            // the same object.
            if (requestToExecute is WiDupResetCounterSmartRawPacketRequest)
                response = GetResponse(requestToExecute as WiDupResetCounterSmartRawPacketRequest);

            return response;
        }

        /// <summary>
        /// Builds the raw-packet response for the counter reset request. If the factory returns
        /// nothing, or an object of another type, the result is null.
        /// </summary>
        private WiDupResetCounterSmartRawPacketResponse GetResponse(WiDupResetCounterSmartRawPacketRequest duplineResetCounterRawPacketsRequest)
        {
            var duplineResetCounterRawPacketsResponse = ReponseFactory.GetResponse(duplineResetCounterRawPacketsRequest) as WiDupResetCounterSmartRawPacketResponse;

            if (duplineResetCounterRawPacketsResponse is null)
                return null;

            // A single write command addressed to this module is added. No channel or signal is
            // taken from the request, so every reset request produces the same command.
            duplineResetCounterRawPacketsResponse.AddWiDupWriteCommand(0, 120, Convert.ToByte(this.AddressAsByte()));

            return duplineResetCounterRawPacketsResponse;
        }
        #endregion

    }
}
