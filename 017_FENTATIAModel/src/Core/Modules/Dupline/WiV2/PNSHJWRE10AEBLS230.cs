/*
 * Models one WiDupline device, registered under the wireless module family, and builds its full
 * signal and option layout at initialisation. The constructors or GetNewInstance create the
 * object, and OnInit then fills ProvidedSignals with two push-button inputs, eight hidden analogue
 * measurements, one relay output and six diagnostics, and puts exactly two options into
 * Properties. The signal getters read those lists back by fixed position, so they depend on the
 * order of the Add calls in OnInit. ConfiguredAnalogueVariables turns the wireless option flags
 * into word and variable counts. Execute answers only the reset-counter raw-packet request,
 * writing the module's address into the response.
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
    /// Device model whose identity string, element family and network family are fixed in both
    /// constructors, so every instance reports the same device type.
    /// </summary>
    class PNSHJWRE10AEBLS230 : WiDuplineBaseV2
    {
        #region costruttori
        /// <summary>
        /// Creates a new instance; the base class receives the device string, the wireless module
        /// family and the WiDupline network family.
        /// </summary>
        public PNSHJWRE10AEBLS230() : base("SHJWRE10AEBLS230", ElementFamilies.Module__Wireless,
         NetworkFamilies.WiDupline) { }

        /// <summary>
        /// Same as the parameterless constructor, but passes idToRestore to the base so an existing
        /// element can be rebuilt under its previous id.
        /// </summary>
        public PNSHJWRE10AEBLS230(int idToRestore) : base("SHJWRE10AEBLS230", ElementFamilies.Module__Wireless, idToRestore,
            NetworkFamilies.WiDupline) { }
        #endregion

        #region implementazione opzioni
        /// <summary>
        /// restituisce il parametro con all'interno le opzioni del modulo wireless
        /// (intervallo di invio, numero di spare, flash, partition, etc...)
        /// </summary>
        public ModSHJREOption OptionRoutingWireless { get { return Properties[OptionFamilies.Module__SHJRE_option] as ModSHJREOption; } }

        /// <summary>
        /// Relay settings option, filled in at the end of OnInit; the `as` cast gives null if the
        /// stored entry is not an OptionReleModule.
        /// </summary>
        public OptionReleModule OptionReleModule { get { return Properties[OptionFamilies.Module_Rele] as OptionReleModule; } }
        #endregion

        /// <summary>
        /// Factory entry point: chooses the restoring constructor when a Uid is supplied and the
        /// fresh one otherwise, then copies the location in both cases. A null instParam throws
        /// before any object is built.
        /// </summary>
        public static PNSHJWRE10AEBLS230 GetNewInstance(InstanceParameter instParam)
        {
            PNSHJWRE10AEBLS230 ret = null;

            // Uid is nullable, so its Value is read only after this check; a Uid of 0 still counts
            // as present and goes to the restoring constructor.
            if (instParam.Uid != null)
                ret = new PNSHJWRE10AEBLS230(instParam.Uid.Value);
            else
                ret = new PNSHJWRE10AEBLS230();

            // Set after construction so the same assignment covers both paths.
            ret.CurrentLocation = instParam.Location;

            return ret;
        }

        /// <summary>
        /// Builds the whole signal and property layout. The order of the Add calls fixes the
        /// indices used by every Signal* getter below, so reordering, inserting or removing an Add
        /// shifts those getters onto the wrong signals.
        /// </summary>
        protected override void OnInit()
        {
            // Runs first so the base setup exists before signals are added here; anything the base
            // places in Properties is cleared further down.
            base.OnInit();

            Revision.TypeFamily = 37;
            Revision.TypeSubFamily = 48;
            // Chained assignment: Current and MaxFwRevision both become 4, and with MinFwRevision
            // 0 the accepted range is 0 to 4, the same five values listed in Compatibility.
            Revision.MaxFwRevision = Revision.Current = 4;
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add("0,1,2,3,4");
            // Both load figures are zero for this device.
            this.BusLoad = new BusLoad(0, 0);

            // First push-button input, which becomes input index 0 and is named in_1 a few lines
            // below; the second one added next becomes index 1 (in_2). Both use the long/two-click
            // activation option family.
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

            // Energy counter, input index 2. The whole analogue block follows one pattern: create
            // the signal, hide it, name it, configure an OptionAnalogueSignal, attach it as
            // AnalogInfo, then add it.
            var signalWh = FactorySignal.GetSignal(
                    this,
                    SignalDirections.Input,
                    SignalModalities.In_Real_Analogue_KWh,
                    3,
                    1, null, true) as Signal;
            // Every one of the eight analogue inputs in this method starts hidden, while the two
            // push-button inputs keep their default visibility.
            signalWh.Visibility = Visibilities.HiddenToTheUser; //inizialmente nascosti
            signalWh.Relationship = "kWhac";
            signalWh.SystemName = "kWhac";

            // The factory result is cast with `as`, so a type mismatch would show up as a null
            // reference on the next line.
            var optKWhSignal = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kWh, this) as OptionAnalogueSignal;

            optKWhSignal.Min_Value = 0;
            // Upper bound for the counter; the other measurements use much smaller ranges such as
            // 300, 20 or 5000.
            optKWhSignal.Max_Value = 99999999;
            optKWhSignal.Priority = SchedulerPriority.LOW_PRIORITY;
            optKWhSignal.ReadAddress = 0;
            // -1 is used as the write address on every analogue option in this class; each one
            // differs only in its read address.
            optKWhSignal.WriteAddress = -1; 
            // Four bytes at read address 0, while the next value starts at address 2, so addresses
            // advance by two-byte words: this counter occupies words 0 and 1.
            optKWhSignal.Num_bytes = 4;
            // uint.MaxValue formatted with the invariant culture gives 4294967295, which matches a
            // 4-byte field with all bits set; the invariant culture keeps the string the same on
            // any machine locale.
            optKWhSignal.InvalidValue = uint.MaxValue.ToString(System.Globalization.CultureInfo.InvariantCulture);

            //multiplier factor to have the measure in KWh
            optKWhSignal.Multiplier = 0.1;
            // Applying the multiplier, a raw count of 123456 becomes 12345.6 kWh.
            optKWhSignal.Unit_Exponent = 1;

            optKWhSignal.MeasureUnit = MeasureUnits.Kwh;

            // Attaching the option before the Add makes the signal carry its scaling and
            // addressing from the moment it enters the list.
            signalWh.AnalogInfo = optKWhSignal;
            // Now input index 2, read back by SignalInputWh.
            ProvidedSignals[SignalDirections.Input].Add(signalWh);

            // Tensione [V]
            var signalV = FactorySignal.GetSignal(
                    this,
                    SignalDirections.Input,
                    SignalModalities.In_Real_Analogue_V,
                    4,
                    1, null, true) as Signal;
            // Voltage, input index 3, read from word 2; with the 0.1 multiplier a raw 2305 becomes
            // 230.5 V.
            signalV.Relationship = "Vlnsys";
            signalV.SystemName = "Vlnsys";
            signalV.Visibility = Visibilities.HiddenToTheUser;

            // Each measurement gets its own option instance from the factory rather than sharing
            // one.
            var optV = FactoryOption.GetOption(OptionFamilies.Module_Analogue_V, this) as OptionAnalogueSignal;

            optV.Min_Value = 0;
            optV.Max_Value = 300;
            optV.Priority = SchedulerPriority.LOW_PRIORITY;
            optV.ReadAddress = 2;
            optV.WriteAddress = -1;
            optV.Num_bytes = 2;
            // 32767 is Int16.MaxValue, the largest positive two-byte value, and is used as the
            // invalid marker for every two-byte measurement here.
            optV.InvalidValue = 32767.ToString(System.Globalization.CultureInfo.InvariantCulture);

            //multiplier factor to have the measure in V
            optV.Multiplier = 0.1;
            optV.Unit_Exponent = 1;

            optV.MeasureUnit = MeasureUnits.Volt;

            signalV.AnalogInfo = optV;
            ProvidedSignals[SignalDirections.Input].Add(signalV);

            // Corrente [A]
            var signalA = FactorySignal.GetSignal(
                    this,
                    SignalDirections.Input,
                    SignalModalities.In_Real_Analogue_A,
                    5,
                    1, null, true) as Signal;
            // Current, input index 4, read from word 3; with the 0.001 multiplier a raw 12345
            // becomes 12.345 A.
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

            //multiplier factor to have the measure in A
            optA.Multiplier = 0.001;
            optA.Unit_Exponent = 1;

            optA.MeasureUnit = MeasureUnits.Ampere;

            signalA.AnalogInfo = optA;
            ProvidedSignals[SignalDirections.Input].Add(signalA);

            // Potenza istantanea [kW]
            var signalW = FactorySignal.GetSignal(
                    this,
                    SignalDirections.Input,
                    SignalModalities.In_Real_Analogue_kW,
                    6,
                    1, null, true) as Signal;
            // Instantaneous power, input index 5, read from word 4; a raw 1500 times 0.001 gives
            // 1.5 kW.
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

            //multiplier factor to have the measure in kW
            optW.Multiplier = 0.001;
            optW.Unit_Exponent = 1;

            optW.MeasureUnit = MeasureUnits.KW;

            signalW.AnalogInfo = optW;
            ProvidedSignals[SignalDirections.Input].Add(signalW);

            // Potenza in domanda [kW]
            var signalWdmd = FactorySignal.GetSignal(
                    this,
                    SignalDirections.Input,
                    SignalModalities.In_Real_Analogue_kWdmd,
                    7,
                    1, null, true) as Signal;
            // Demand power, input index 6, read from word 5, with the same range and scaling as
            // instantaneous power.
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

            //multiplier factor to have the measure in kW
            optWdmd.Multiplier = 0.001;
            optWdmd.Unit_Exponent = 1;

            optWdmd.MeasureUnit = MeasureUnits.KW;

            signalWdmd.AnalogInfo = optWdmd;
            ProvidedSignals[SignalDirections.Input].Add(signalWdmd);

            // Fattore di potenza
            var signalPF = FactorySignal.GetSignal(
                    this,
                    SignalDirections.Input,
                    SignalModalities.In_Real_Analogue_PF,
                    8,
                    1, null, true) as Signal;
            // Power factor, input index 7, read from word 6; a raw -87 times 0.01 gives -0.87.
            signalPF.Relationship = "PFsys";
            signalPF.SystemName = "PFsys";
            signalPF.Visibility = Visibilities.HiddenToTheUser;

            var optPF = FactoryOption.GetOption(OptionFamilies.Module_Analogue_PF, this) as OptionAnalogueSignal;

            // Power factor and reactive power are the only measurements here whose allowed range
            // extends below zero.
            optPF.Min_Value = -100;
            optPF.Max_Value = 100;
            optPF.Priority = SchedulerPriority.LOW_PRIORITY;
            optPF.ReadAddress = 6;
            optPF.WriteAddress = -1;
            optPF.Num_bytes = 2;
            optPF.InvalidValue = 32767.ToString(System.Globalization.CultureInfo.InvariantCulture);

            //multiplier factor to have the power factor
            optPF.Multiplier = 0.01;
            optPF.Unit_Exponent = 1;

            optPF.MeasureUnit = MeasureUnits.None;

            signalPF.AnalogInfo = optPF;
            ProvidedSignals[SignalDirections.Input].Add(signalPF);

            // Potenza apparente [kVA]
            var signalVA = FactorySignal.GetSignal(
                this,
                SignalDirections.Input,
                SignalModalities.In_Real_Analogue_kVA,
                9,
                1, null, true) as Signal;
            // Apparent power, input index 8, read from word 7; unlike the other power values its
            // multiplier is 1, so the raw value is used unscaled.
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

            //multiplier factor to have the measure in kVA
            optVA.Multiplier = 1;
            optVA.Unit_Exponent = 1;

            optVA.MeasureUnit = MeasureUnits.KVA;

            signalVA.AnalogInfo = optVA;
            ProvidedSignals[SignalDirections.Input].Add(signalVA);

            // Potenza reattiva [kVAr]
            var signalVar = FactorySignal.GetSignal(
                    this,
                    SignalDirections.Input,
                    SignalModalities.In_Real_Analogue_kVAr,
                    11,
                    1, null, true) as Signal;
            // Reactive power, input index 9, the last input, read from word 8; the eight
            // measurements therefore cover words 0 to 8.
            signalVar.Relationship = "kvarsys";
            signalVar.SystemName = "kvarsys";
            signalVar.Visibility = Visibilities.HiddenToTheUser;

            var optVar = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kVAr, this) as OptionAnalogueSignal;

            // Symmetric range, since reactive power can take either sign.
            optVar.Min_Value = -5000;
            optVar.Max_Value = 5000;
            optVar.Priority = SchedulerPriority.LOW_PRIORITY;
            optVar.ReadAddress = 8;
            optVar.WriteAddress = -1;
            optVar.Num_bytes = 2;
            optVar.InvalidValue = 32767.ToString(System.Globalization.CultureInfo.InvariantCulture);

            //multiplier factor to have the measure in kVAr
            optVar.Multiplier = 0.001; 
            optVar.Unit_Exponent = 1;

            optVar.MeasureUnit = MeasureUnits.kVAR;

            signalVar.AnalogInfo = optVar;
            ProvidedSignals[SignalDirections.Input].Add(signalVar);

            // The single relay output, at output index 0, read back by SignalOutput.
            var provSig = FactorySignal.GetSignal(
                            this,
                            SignalDirections.Output,
                            SignalModalities.Out_Real_Digital_Rele,
                            13,
                            1, null, true) as Signal;
            provSig.Relationship = "out_1";
            provSig.SystemName = "out_1";

            // The diagnostic block follows; its Add order fixes diagnostic indices 0 to 5.
            ProvidedSignals[SignalDirections.Output].Add(provSig);

            #region diagnostiche
            // Presence diagnostic, diagnostic index 0. It has to be added before the next line,
            // because SignalDiagnostic1Presence reads position 0 of the list.
            ProvidedSignals[SignalDirections.Diagnostic].Add(
                FactorySignal.GetDiagnosticSignal(
                    this,
                    SignalDirections.Diagnostic,
                    SignalModalities.In_Real_Digital_Diagnostic_Presence,
                    SchedulerPriority.LOWEST_PRIORITY,
                    10, 1, true));
            // Naming goes through the index getter, so it only works while this is the first
            // diagnostic added.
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

            // Quality-index diagnostic, diagnostic index 2, which has its own analogue option
            // configured below.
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
            // The invalid marker is the 4-byte uint maximum, even though Num_bytes below is 1.
            opzSigQIndex.InvalidValue = uint.MaxValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
            opzSigQIndex.WriteAddress = -1;
            // A single byte per quality-index reading, scaled by 1 and reported as a percentage
            // between 0 and 100.
            opzSigQIndex.Num_bytes = 1;

            //multiplier factor to have the measure in %
            opzSigQIndex.Multiplier = 1; 
            opzSigQIndex.Unit_Exponent = 1;

            opzSigQIndex.MeasureUnit = MeasureUnits.Percentage;

            signalQIndex.AnalogInfo = opzSigQIndex;
            ProvidedSignals[SignalDirections.Diagnostic].Add(signalQIndex);
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            // Sub-master quality index, diagnostic index 3, configured like the previous one
            // except that it reads from address 14 instead of 13.
            var signalQIndexSubMaster = FactorySignal.GetDiagnosticSignal(
                                        this,
                                        SignalDirections.Diagnostic,
                                        SignalModalities.In_Real_Analogue_Diagnostic_SubMaster_WiDup_QualityIndex,
                                        SchedulerPriority.LOWEST_PRIORITY,
                                        13, 1, true) as Signal;

            // A separate option instance, so the two quality-index diagnostics can have different
            // read addresses.
            var opzSigQIndexSubMaster = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;

            opzSigQIndexSubMaster.Min_Value = 0;
            opzSigQIndexSubMaster.Max_Value = 100;
            opzSigQIndexSubMaster.Priority = SchedulerPriority.LOW_PRIORITY;
            opzSigQIndexSubMaster.ReadAddress = 14;
            opzSigQIndexSubMaster.InvalidValue = uint.MaxValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
            opzSigQIndexSubMaster.WriteAddress = -1;
            opzSigQIndexSubMaster.Num_bytes = 1;

            //multiplier factor to have the measure in %
            opzSigQIndexSubMaster.Multiplier = 1; 
            opzSigQIndexSubMaster.Unit_Exponent = 1;

            opzSigQIndexSubMaster.MeasureUnit = MeasureUnits.Percentage;

            signalQIndexSubMaster.AnalogInfo = opzSigQIndexSubMaster;
            ProvidedSignals[SignalDirections.Diagnostic].Add(signalQIndexSubMaster);
            SignalDiagnostic4QualityIndexSubMaster.Relationship = "diagnostic_qi_submaster";
            SignalDiagnostic4QualityIndexSubMaster.SystemName = "diagnostic_qi_submaster";

            // Digital diagnostic info for the overload warning, diagnostic index 4, built from
            // fixed constructor arguments.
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

            // Same first three arguments as the overload info; only the last one differs (5
            // instead of 0). This is diagnostic index 5.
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

            // Drops whatever Properties already held, including entries from base.OnInit, so
            // afterwards it holds exactly the two options added below.
            Properties.Clear();
            // Stored under the same key that OptionRoutingWireless reads, which is also the value
            // WirelessProperty returns.
            ModSHJREOption opt = FactoryOption.GetOption(OptionFamilies.Module__SHJRE_option, this) as ModSHJREOption;
            Properties.Add(OptionFamilies.Module__SHJRE_option, opt);

            // Relay option, stored under the key read by OptionReleModule.
            var optRele = FactoryOption.GetOption(OptionFamilies.Module_Rele, this) as OptionReleModule;
            // Default relay settings for a new module: fail state enabled, a wireless fail-state
            // timeout of 15 and cycling on/off values of 10.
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
                // Position 0 is in_1 because it is the first input added in OnInit; the `as` cast
                // gives null if the entry is not a ModuleSignal.
                return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal;
            }
        }

        public ModuleSignal SignalInput2
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal;
            }
        }

        public ModuleSignal SignalInputWh
        {
            get
            {
                // Position 2 is the kWh counter, the first signal added after the two push
                // buttons.
                return ProvidedSignals[SignalDirections.Input][2] as ModuleSignal;
            }
        }

        public ModuleSignal SignalInputV
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][3] as ModuleSignal;
            }
        }

        public ModuleSignal SignalInputA
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalInputW
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][5] as ModuleSignal;
            }
        }

        public ModuleSignal SignalInputWdmd
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][6] as ModuleSignal;
            }
        }

        public ModuleSignal SignalInputPF
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][7] as ModuleSignal;
            }
        }

        public ModuleSignal SignalInputVA
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][8] as ModuleSignal;
            }
        }

        public ModuleSignal SignalInputVar
        {
            get
            {
                // Position 9 is the reactive-power signal, the last input added in OnInit.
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
                // Only one output is added, so index 0 is the relay.
                return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal;
            }
        }

        /// <summary>
        /// Exposes the module's own wireless option to the base class through the base's property
        /// type.
        /// </summary>
        public override OptionSwitchWireless WirelessProperty
        {
            get
            {
                return OptionRoutingWireless;
            }
        }
        
        /// <summary>
        /// Builds a new info object on each read from the three option flags. The flags are checked
        /// in order, so if more than one is set the first match wins.
        /// </summary>
        public override WirelessVariableAnalogInfo ConfiguredAnalogueVariables
        {
            get 
            {
                WirelessVariableAnalogInfo aWVAI = new WirelessVariableAnalogInfo();
                // With no flag set, NumOfVariables stays 0 and ConsumedWord is left as the new
                // object has it.
                aWVAI.NumOfVariables = 0;
                if (OptionRoutingWireless.EnableKwhOnly)
                {
                    // kWh only: one variable taking the two words of its 4-byte value.
                    aWVAI.ConsumedWord = 2;
                    aWVAI.NumOfVariables = 1;
                }
                else if (OptionRoutingWireless.EnableKwhVAW)
                {
                    // kWh plus voltage, current and power: 2 + 1 + 1 + 1 = 5 words for 4
                    // variables.
                    aWVAI.ConsumedWord = 5;
                    aWVAI.NumOfVariables = 4;
                }
                else if (OptionRoutingWireless.EnableKwhVAWWdmdPFVAVar)
                {
                    // All eight measurements: 2 words for kWh plus 7 one-word values gives 9 words
                    // for 8 variables, matching read addresses 0 to 8.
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
            // Diagnostic positions 0 to 5 follow the order of the diagnostic Adds in OnInit:
            // presence, configuration, quality index, sub-master quality index, overload and load
            // not present.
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

        public ModuleSignalDiagnostic SignalDiagnostic5OverLoad
        {
            get { return ProvidedSignals[SignalDirections.Diagnostic][4] as ModuleSignalDiagnostic; }
        }

        public ModuleSignalDiagnostic SignalDiagnostic6LoadNotPresent
        {
            get { return ProvidedSignals[SignalDirections.Diagnostic][5] as ModuleSignalDiagnostic; }
        }
        #endregion

        #region override requests
        /// <summary>
        /// Handles only WiDupResetCounterSmartRawPacketRequest; any other request type returns
        /// null.
        /// </summary>
        public override IResponse Execute(IRequest requestToExecute)
        {
            IResponse response = null;

            // The type test prevents the `as` cast below from ever passing null into GetResponse.
            if (requestToExecute is WiDupResetCounterSmartRawPacketRequest)
                response = GetResponse(requestToExecute as WiDupResetCounterSmartRawPacketRequest);

            return response;
        }

        /// <summary>
        /// Gets a typed response from ReponseFactory and adds one write command carrying this
        /// module's address as a byte.
        /// </summary>
        private WiDupResetCounterSmartRawPacketResponse GetResponse(WiDupResetCounterSmartRawPacketRequest duplineResetCounterRawPacketsRequest)
        {
            // `as` gives null if the factory returns nothing or a different response type.
            var duplineResetCounterRawPacketsResponse = ReponseFactory.GetResponse(duplineResetCounterRawPacketsRequest) as WiDupResetCounterSmartRawPacketResponse;

            // Passes that null straight back, so Execute also returns null in this case.
            if (duplineResetCounterRawPacketsResponse is null)
                return null;

            // The first two arguments are fixed constants; only the third depends on the instance,
            // namely its address converted to a byte.
            duplineResetCounterRawPacketsResponse.AddWiDupWriteCommand(0, 120, Convert.ToByte(this.AddressAsByte()));

            return duplineResetCounterRawPacketsResponse;
        }
        #endregion

    }
}
