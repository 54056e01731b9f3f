/*
 * Models a 500 W, 230 V Dupline smart dimmer module. OnInit sets the firmware revision range and
 * bus load, then fills the signal lists: eight metered analogue inputs, each paired with an option
 * that gives its read address, size, scaling and invalid marker; a dimmer aggregate output with
 * four channels and a hidden signal; an Iglass output; and ten diagnostics. The read addresses
 * form one block: a quality byte at 0x0003, a 4-byte counter at 0x0004, seven 2-byte values from
 * 0x0008 to 0x0014, and a status byte at 0x0016. The accessor properties fetch signals by list
 * position, so they depend on the order in which OnInit adds them. Execute answers only the
 * reset-counter request, by adding one smart write command addressed to this module.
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
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    /// <summary>
    ///  MODULO WE230 - 500W 230V
    /// </summary>
    internal class PNSH2D500WE230 : PNSHDimmer
    {
        #region Constructors

        /// <summary>
        /// Both constructors pass the same type code and the dimmer module family to PNSHDimmer.
        /// This one takes no id.
        /// </summary>
        public PNSH2D500WE230() : base("SH2D500WE230", ElementFamilies.Module__Dimmer)
        {
        }

        /// <summary>
        /// Used when a device is reloaded: idToRestore goes to the base together with the same type
        /// code and family.
        /// </summary>
        public PNSH2D500WE230(int idToRestore) : base("SH2D500WE230", ElementFamilies.Module__Dimmer, idToRestore)
        {
        }

        /// <summary>
        /// Factory entry point. It uses the restoring constructor when the parameter carries a Uid
        /// and the plain one otherwise, then assigns the requested location.
        /// </summary>
        public static PNSH2D500WE230 GetNewInstance(InstanceParameter instParam)
        {
            PNSH2D500WE230 newDevice = null;
            // Uid is read through .Value after a null test, so it is a nullable value. A Uid of 17
            // builds the device with id 17; a missing Uid uses the parameterless constructor.
            if (instParam.Uid != null)
            {
                newDevice = new PNSH2D500WE230(instParam.Uid.Value);
            }
            else
            {
                newDevice = new PNSH2D500WE230();
            }
            // Location is assigned only after the constructor returns, so OnInit, which runs
            // during construction, executes before CurrentLocation takes the value from instParam.
            newDevice.CurrentLocation = instParam.Location;

            return newDevice;
        }

        #endregion

        #region  ABSTRACT METHODS

        /// <summary>
        /// Method called only by the constructor
        /// </summary>
        protected override void OnInit()
        {
            // Because the base initialisation runs first, every assignment below overrides
            // whatever the base set for the same members. Any Properties entries the base adds are
            // later dropped by the Clear before the options section.
            base.OnInit();
            this.Revision.TypeFamily = 0x05;
            this.Revision.TypeSubFamily = 0x10;
            // Firmware bounds run from 0 to 6, with 6 as the current revision. The three
            // Compatibility entries added next together cover revisions 0 through 6, with 0 to 4
            // grouped in one comma-separated entry.
            this.Revision.MaxFwRevision = 0x06;
            this.Revision.Current = 0x06;
            this.Revision.MinFwRevision = 0x00;
            this.Revision.Compatibility.Add("0,1,2,3,4");
            this.Revision.Compatibility.Add("5");
            this.Revision.Compatibility.Add("6");
            this.BusLoad = new BusLoad(1, 4.5);

            //
            // Definition of signal's objects
            //
            var signal = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_KWh, 1) as Signal;
            // Signal 1 is the energy counter. Each metered input follows the same pattern: get a
            // signal from FactorySignal, give Relationship and SystemName the same key, attach an
            // analogue option saying where and how to read it, then append it to the Input list.
            // The SignalInput accessors rely on that list's order.
            signal.Relationship = "kWhac";
            signal.SystemName = "kWhac";
            var optionSignalAnalog = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kWh, this) as OptionAnalogueSignal;
            optionSignalAnalog.Min_Value = 0;
            optionSignalAnalog.Max_Value = 99999999;
            optionSignalAnalog.Priority = SchedulerPriority.LOW_PRIORITY;
            optionSignalAnalog.ReadAddress = 0x0004;
            // Every analogue option in this method sets WriteAddress to -1. Only the read address,
            // byte count, range and scaling differ between them.
            optionSignalAnalog.WriteAddress = -1;
            optionSignalAnalog.Num_bytes = 4;
            // The invalid marker for this 4-byte counter is the UInt32 maximum, written as
            // invariant-culture text "4294967295", so the text does not vary with the current
            // culture.
            optionSignalAnalog.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            // With this multiplier, a raw count of 12345 corresponds to 12345 × 0.1 = 1234.5 in
            // the kWh unit set next.
            optionSignalAnalog.Multiplier = 0.1;
            optionSignalAnalog.Unit_Exponent = 1;
            optionSignalAnalog.MeasureUnit = MeasureUnits.Kwh;
            signal.AnalogInfo = optionSignalAnalog;
            ProvidedSignals[SignalDirections.Input].Add(signal);
            // Signals 2 to 5 (demand power, power, apparent power and reactive power) share one
            // layout. Each is 2 bytes at consecutive even addresses from 0x0008 to 0x000E, with
            // multiplier 0.0001 and invalid marker 0x7FFF.
            signal = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_kWdmd, 2) as Signal;
            signal.Relationship = "DMDkWsys";
            signal.SystemName = "DMDkWsys";
            optionSignalAnalog = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kWdmd, this) as OptionAnalogueSignal;
            optionSignalAnalog.Min_Value = 0;
            optionSignalAnalog.Max_Value = 1;
            optionSignalAnalog.Priority = SchedulerPriority.LOW_PRIORITY;
            // Demand power reads address 0x0008, just before instantaneous power at 0x000A, with
            // identical scaling.
            optionSignalAnalog.ReadAddress = 0x0008;
            optionSignalAnalog.WriteAddress = -1;
            optionSignalAnalog.Num_bytes = 2;
            // 0x7FFF is 32767, the largest positive value of a signed 16-bit field. Every 2-byte
            // option in this method uses it as the invalid marker, written as invariant-culture
            // text.
            optionSignalAnalog.InvalidValue = Convert.ToString(0x7FFF, CultureInfo.InvariantCulture);
            // With 0.0001, a raw 2500 corresponds to 2500 × 0.0001 = 0.25, which lies within the 0
            // to 1 bounds set by Min_Value and Max_Value.
            optionSignalAnalog.Multiplier = 0.0001;
            optionSignalAnalog.Unit_Exponent = 1;
            optionSignalAnalog.MeasureUnit = MeasureUnits.Watt;
            signal.AnalogInfo = optionSignalAnalog;
            ProvidedSignals[SignalDirections.Input].Add(signal);
            signal = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_kW, 3) as Signal;
            signal.Relationship = "kWsys";
            signal.SystemName = "kWsys";
            optionSignalAnalog = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kW, this) as OptionAnalogueSignal;
            optionSignalAnalog.Min_Value = 0;
            optionSignalAnalog.Max_Value = 1;
            optionSignalAnalog.Priority = SchedulerPriority.LOW_PRIORITY;
            optionSignalAnalog.ReadAddress = 0x000A;
            optionSignalAnalog.WriteAddress = -1;
            optionSignalAnalog.Num_bytes = 2;
            optionSignalAnalog.InvalidValue = Convert.ToString(0x7FFF, CultureInfo.InvariantCulture);
            optionSignalAnalog.Multiplier = 0.0001;
            optionSignalAnalog.Unit_Exponent = 1;
            optionSignalAnalog.MeasureUnit = MeasureUnits.Watt;
            signal.AnalogInfo = optionSignalAnalog;
            ProvidedSignals[SignalDirections.Input].Add(signal);

            // Apparent power uses the same size, bounds and scaling as the two power inputs before
            // it. It differs only in modality, option family, address 0x000C and unit.
            signal = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_kVA, 4) as Signal;
            signal.Relationship = "kVAsys";
            signal.SystemName = "kVAsys";
            optionSignalAnalog = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kVA, this) as OptionAnalogueSignal;
            optionSignalAnalog.Min_Value = 0;
            optionSignalAnalog.Max_Value = 1;
            optionSignalAnalog.Priority = SchedulerPriority.LOW_PRIORITY;
            optionSignalAnalog.ReadAddress = 0x000C;
            optionSignalAnalog.WriteAddress = -1;
            optionSignalAnalog.Num_bytes = 2;
            optionSignalAnalog.InvalidValue = Convert.ToString(0x7FFF, CultureInfo.InvariantCulture);
            optionSignalAnalog.Multiplier = 0.0001;
            optionSignalAnalog.Unit_Exponent = 1;
            optionSignalAnalog.MeasureUnit = MeasureUnits.VA;
            signal.AnalogInfo = optionSignalAnalog;
            ProvidedSignals[SignalDirections.Input].Add(signal);

            // Reactive power at 0x000E is the last of the four consecutive 2-byte power fields;
            // its unit is VAR.
            signal = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_kVAr, 5) as Signal;
            signal.Relationship = "kvarsys";
            signal.SystemName = "kvarsys";
            optionSignalAnalog = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kVAr, this) as OptionAnalogueSignal;
            optionSignalAnalog.Min_Value = 0;
            optionSignalAnalog.Max_Value = 1;
            optionSignalAnalog.Priority = SchedulerPriority.LOW_PRIORITY;
            optionSignalAnalog.ReadAddress = 0x000E;
            optionSignalAnalog.WriteAddress = -1;
            optionSignalAnalog.Num_bytes = 2;
            optionSignalAnalog.InvalidValue = Convert.ToString(0x7FFF, CultureInfo.InvariantCulture);
            optionSignalAnalog.Multiplier = 0.0001;
            optionSignalAnalog.Unit_Exponent = 1;
            optionSignalAnalog.MeasureUnit = MeasureUnits.VAR;
            signal.AnalogInfo = optionSignalAnalog;
            ProvidedSignals[SignalDirections.Input].Add(signal);

            // Current is read from 0x0010 in thousandth steps: a raw 1500 gives 1500 × 0.001 =
            // 1.5, and Max_Value is 5.
            signal = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_A, 6) as Signal;
            signal.Relationship = "A";
            signal.SystemName = "A";
            optionSignalAnalog = FactoryOption.GetOption(OptionFamilies.Module_Analogue_A, this) as OptionAnalogueSignal;
            optionSignalAnalog.Min_Value = 0;
            optionSignalAnalog.Max_Value = 5;
            optionSignalAnalog.Priority = SchedulerPriority.LOW_PRIORITY;
            optionSignalAnalog.ReadAddress = 0x0010;
            optionSignalAnalog.WriteAddress = -1;
            optionSignalAnalog.Num_bytes = 2;
            optionSignalAnalog.InvalidValue = Convert.ToString(0x7FFF, CultureInfo.InvariantCulture);
            optionSignalAnalog.Multiplier = 0.0010;
            optionSignalAnalog.Unit_Exponent = 1;
            optionSignalAnalog.MeasureUnit = MeasureUnits.Ampere;
            signal.AnalogInfo = optionSignalAnalog;
            ProvidedSignals[SignalDirections.Input].Add(signal);

            // Voltage at 0x0012 uses tenth steps, so a raw 2300 gives 230.0, inside the 0 to 300
            // bounds.
            signal = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_V, 7) as Signal;
            signal.Relationship = "Vlnsys";
            signal.SystemName = "Vlnsys";
            optionSignalAnalog = FactoryOption.GetOption(OptionFamilies.Module_Analogue_V, this) as OptionAnalogueSignal;
            optionSignalAnalog.Min_Value = 0;
            optionSignalAnalog.Max_Value = 300;
            optionSignalAnalog.Priority = SchedulerPriority.LOW_PRIORITY;
            optionSignalAnalog.ReadAddress = 0x0012;
            optionSignalAnalog.WriteAddress = -1;
            optionSignalAnalog.Num_bytes = 2;
            optionSignalAnalog.InvalidValue = Convert.ToString(0x7FFF, CultureInfo.InvariantCulture);
            optionSignalAnalog.Multiplier = 0.1000;
            optionSignalAnalog.Unit_Exponent = 1;
            optionSignalAnalog.MeasureUnit = MeasureUnits.Volt;
            signal.AnalogInfo = optionSignalAnalog;
            ProvidedSignals[SignalDirections.Input].Add(signal);

            // Power factor is the only input with a negative Min_Value. At 0x0014 with multiplier
            // 0.001, a raw 1000 gives 1.0 and a raw -999 gives -0.999; Min_Value and Max_Value
            // carry those same two raw numbers.
            signal = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_PF, 8) as Signal;
            signal.Relationship = "PFsys";
            signal.SystemName = "PFsys";
            optionSignalAnalog = FactoryOption.GetOption(OptionFamilies.Module_Analogue_PF, this) as OptionAnalogueSignal;
            optionSignalAnalog.Min_Value = -999;
            optionSignalAnalog.Max_Value = 1000;
            optionSignalAnalog.Priority = SchedulerPriority.LOW_PRIORITY;
            optionSignalAnalog.ReadAddress = 0x0014;
            optionSignalAnalog.WriteAddress = -1;
            optionSignalAnalog.Num_bytes = 2;
            optionSignalAnalog.InvalidValue = Convert.ToString(0x7FFF, CultureInfo.InvariantCulture);
            optionSignalAnalog.Multiplier = 0.001;
            optionSignalAnalog.Unit_Exponent = 1;
            optionSignalAnalog.MeasureUnit = MeasureUnits.Percentage;
            signal.AnalogInfo = optionSignalAnalog;
            ProvidedSignals[SignalDirections.Input].Add(signal);

            //
            // 1M - Uscite Dimmer
            //
            var aggregato = FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 9);
            // The aggregate dimmer output, number 9, owns five related signals. Four dimmer
            // channels, numbered 10 to 13 with sub-indices 1 to 4, are added here, followed by a
            // hidden signal, 14; each takes the aggregate as parent and false as last argument.
            // Only the aggregate goes into the Output list, so the channels are reached through
            // its RelatedSignals in this order.
            aggregato.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 10, 1, aggregato, false));
            aggregato.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 11, 2, aggregato, false));
            aggregato.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 12, 3, aggregato, false));
            aggregato.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 13, 4, aggregato, false));
            // As the fifth entry, this hidden signal sits at RelatedSignals[4], the position
            // SignalHiddenFeedback reads.
            aggregato.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer_Hidden, 14, 1, aggregato, false)); // INFORMATION FROM MODULE
            (aggregato as Signal).ProviderRelatedPropertyKey = OptionFamilies.Module_Dimmer;
            (aggregato as Signal).Relationship = "dimmer";
            (aggregato as Signal).SystemName = "dimmer";
            // The aggregate must be the first Output entry and the Iglass signal the second,
            // matching SignalOutput1Virtual at index 0 and SignalOutputIglass at index 1. Its
            // provider key names the Module_Dimmer option added to Properties at the end of this
            // method.
            ProvidedSignals[SignalDirections.Output].Add(aggregato);
            // The Iglass output, number 22, is created with a null parent, so it is not a related
            // signal of the aggregate. The two are paired only through OnGetIglassSignal.
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Dimmer_Iglass, 22, 1, null, false));
            // Each diagnostic is added before its names are set, because the SignalDiagnostic
            // accessors read the Diagnostic list by position. Setting the names first would read a
            // wrong entry or an index that does not exist yet. Presence and configuration use the
            // overload that takes no bit description.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 10));
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 11));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            // The quality index is diagnostic 3. Unlike the metered inputs it reads a single byte
            // at 0x0003, with multiplier 1, so the raw byte is the percentage, bounded 0 to 100.
            signal = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 12) as Signal;
            optionSignalAnalog = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            optionSignalAnalog.Min_Value = 0;
            optionSignalAnalog.Max_Value = 100;
            optionSignalAnalog.Priority = SchedulerPriority.LOW_PRIORITY;
            optionSignalAnalog.ReadAddress = 0x0003;
            optionSignalAnalog.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            optionSignalAnalog.WriteAddress = -1;
            optionSignalAnalog.Num_bytes = 1;
            optionSignalAnalog.Multiplier = 1;
            optionSignalAnalog.Unit_Exponent = 1;
            optionSignalAnalog.MeasureUnit = MeasureUnits.Percentage;
            signal.AnalogInfo = optionSignalAnalog;
            // The option is attached before the Add, and the names are set after it, through the
            // accessor that reads Diagnostic index 2.
            ProvidedSignals[SignalDirections.Diagnostic].Add(signal);
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";


            // The next seven diagnostics all read the one status byte at 0x0016, just after the
            // last 2-byte input at 0x0014. They differ only in bitValue (0 to 5, then 7), so bit 6
            // has no signal here. Each gets its own DiagnosticInfoDigitalModule with errorValue 1.
            var diagnosticInfo = new DiagnosticInfoDigitalModule(memoryStartAddress: 0x0016, length: DiagnosticInfoDigitalModule.DataLength.Byte, errorValue: 1, bitValue: 0);
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_OverLoadWarning, SchedulerPriority.LOWEST_PRIORITY, diagnosticInfo, 13));
            SignalDiagnostic4OverLoad.Relationship = "diagnostic_overload_warning";
            SignalDiagnostic4OverLoad.SystemName = "diagnostic_overload_warning";

            diagnosticInfo = new DiagnosticInfoDigitalModule(memoryStartAddress: 0x0016, length: DiagnosticInfoDigitalModule.DataLength.Byte, errorValue: 1, bitValue: 1);
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_OverVoltage, SchedulerPriority.LOWEST_PRIORITY, diagnosticInfo, 14));
            SignalDiagnostic5OverVoltage.Relationship = "diagnostic_overvoltage";
            SignalDiagnostic5OverVoltage.SystemName = "diagnostic_overvoltage";

            diagnosticInfo = new DiagnosticInfoDigitalModule(memoryStartAddress: 0x0016, length: DiagnosticInfoDigitalModule.DataLength.Byte, errorValue: 1, bitValue: 2);
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_OverTemperature, SchedulerPriority.LOWEST_PRIORITY, diagnosticInfo, 15));
            SignalDiagnostic6OverTemperature.Relationship = "diagnostic_over_temperature";
            SignalDiagnostic6OverTemperature.SystemName = "diagnostic_over_temperature";

            diagnosticInfo = new DiagnosticInfoDigitalModule(memoryStartAddress: 0x0016, length: DiagnosticInfoDigitalModule.DataLength.Byte, errorValue: 1, bitValue: 3);
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_HwError, SchedulerPriority.LOWEST_PRIORITY, diagnosticInfo, 16));
            SignalDiagnostic7HwError.Relationship = "diagnostic_hw_error";
            SignalDiagnostic7HwError.SystemName = "diagnostic_hw_error";

            diagnosticInfo = new DiagnosticInfoDigitalModule(memoryStartAddress: 0x0016, length: DiagnosticInfoDigitalModule.DataLength.Byte, errorValue: 1, bitValue: 4);
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_OverPeak, SchedulerPriority.LOWEST_PRIORITY, diagnosticInfo, 17));
            SignalDiagnostic8OverPeak.Relationship = "diagnostic_over_peak";
            SignalDiagnostic8OverPeak.SystemName = "diagnostic_over_peak";

            diagnosticInfo = new DiagnosticInfoDigitalModule(memoryStartAddress: 0x0016, length: DiagnosticInfoDigitalModule.DataLength.Byte, errorValue: 1, bitValue: 5);
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_LoadNotPresent, SchedulerPriority.LOWEST_PRIORITY, diagnosticInfo, 18));
            SignalDiagnostic9LoadNotPresent.Relationship = "diagnostic_load_not_present";
            SignalDiagnostic9LoadNotPresent.SystemName = "diagnostic_load_not_present";

            // Short circuit jumps to bit 7, the top bit of the status byte, leaving bit 6
            // unmapped.
            diagnosticInfo = new DiagnosticInfoDigitalModule(memoryStartAddress: 0x0016, length: DiagnosticInfoDigitalModule.DataLength.Byte, errorValue: 1, bitValue: 7);
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ShortCircuit, SchedulerPriority.LOWEST_PRIORITY, diagnosticInfo, 19));
            SignalDiagnostic10ShortCircuit.Relationship = "diagnostic_short_circuit";
            SignalDiagnostic10ShortCircuit.SystemName = "diagnostic_short_circuit";

            // ------------------------------
            //
            // Options
            //
            this.Properties.Clear();

            // Properties was emptied just before this, so the Module_Dimmer option created here is
            // its only entry and the key OptionDimmer reads. The option is requested with null in
            // place of this, unlike the analogue options, and RamPercentageOffset 23 is kept as
            // given.
            var opt = FactoryOption.GetOption(OptionFamilies.Module_Dimmer, null) as OptionDimmerModule;
            opt.RamPercentageOffset = 23;
            this.Properties.Add(OptionFamilies.Module_Dimmer, opt);
        }

        #endregion

        #region Module signal accessors

        /// <summary>
        /// The input accessors map one-to-one onto the eight inputs in the order OnInit adds them,
        /// indices 0 to 7. The as cast returns null rather than throwing if an entry is not a
        /// ModuleSignal.
        /// </summary>
        public ModuleSignal SignalInput1AnalogueWh
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal;
            }
        }

        public ModuleSignal SignalInput2AnalogueWdmd
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal;
            }
        }

        public ModuleSignal SignalInput3AnalogueW
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][2] as ModuleSignal;
            }
        }

        public ModuleSignal SignalInput4AnalogueVA
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][3] as ModuleSignal;
            }
        }

        public ModuleSignal SignalInput5AnalogueVAr
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalInput6AnalogueA
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][5] as ModuleSignal;
            }
        }

        public ModuleSignal SignalInput7AnalogueV
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][6] as ModuleSignal;
            }
        }

        public ModuleSignal SignalInput8AnaloguePF
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][7] as ModuleSignal;
            }
        }

        /// <summary>
        /// Output index 1 holds the Iglass signal, added right after the aggregate at index 0.
        /// </summary>
        public ModuleSignal SignalOutputIglass
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][1] as ModuleSignal;
            }
        }

        /// <summary>
        /// Output index 0 is the dimmer aggregate. OnGetDimmerProperty and OnGetIglassSignal
        /// compare incoming signals against this value.
        /// </summary>
        public ModuleSignal SignalOutput1Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal;
            }
        }

        /// <summary>
        /// Returns the fifth related signal of the aggregate output, the hidden dimmer signal
        /// numbered 14, not an entry of the Output list itself.
        /// </summary>
        public ModuleSignal SignalHiddenFeedback
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][0].RelatedSignals[4] as ModuleSignal;
            }
        }

        /// <summary>
        /// The diagnostic accessors follow the Add order in OnInit: presence 0, configuration 1,
        /// quality index 2, then the seven status-byte bits at 3 to 9.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence
        {
            get
            {
                return ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic;
            }
        }

        public ModuleSignalDiagnostic SignalDiagnostic2Configuration
        {
            get
            {
                return ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic;
            }
        }

        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex
        {
            get
            {
                return ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic;
            }
        }

        public ModuleSignalDiagnostic SignalDiagnostic4OverLoad
        {
            get
            {
                return ProvidedSignals[SignalDirections.Diagnostic][3] as ModuleSignalDiagnostic;
            }
        }

        public ModuleSignalDiagnostic SignalDiagnostic5OverVoltage
        {
            get
            {
                return ProvidedSignals[SignalDirections.Diagnostic][4] as ModuleSignalDiagnostic;
            }
        }

        public ModuleSignalDiagnostic SignalDiagnostic6OverTemperature
        {
            get
            {
                return ProvidedSignals[SignalDirections.Diagnostic][5] as ModuleSignalDiagnostic;
            }
        }

        public ModuleSignalDiagnostic SignalDiagnostic7HwError
        {
            get
            {
                return ProvidedSignals[SignalDirections.Diagnostic][6] as ModuleSignalDiagnostic;
            }
        }

        public ModuleSignalDiagnostic SignalDiagnostic8OverPeak
        {
            get
            {
                return ProvidedSignals[SignalDirections.Diagnostic][7] as ModuleSignalDiagnostic;
            }
        }

        public ModuleSignalDiagnostic SignalDiagnostic9LoadNotPresent
        {
            get
            {
                return ProvidedSignals[SignalDirections.Diagnostic][8] as ModuleSignalDiagnostic;
            }
        }

        public ModuleSignalDiagnostic SignalDiagnostic10ShortCircuit
        {
            get
            {
                return ProvidedSignals[SignalDirections.Diagnostic][9] as ModuleSignalDiagnostic;
            }
        }

        #endregion

        #region Options & Properties

        /// <summary>
        /// Looks up the Module_Dimmer entry added at the end of OnInit; the as cast yields null if
        /// that entry is not an OptionDimmerModule.
        /// </summary>
        public OptionDimmerModule OptionDimmer
        {
            get
            {
                return Properties[OptionFamilies.Module_Dimmer] as OptionDimmerModule;
            }
        }

        /// <summary>
        /// Only the aggregate output at Output index 0 has a dimmer option. A null argument, or any
        /// other signal compared by ==, returns null.
        /// </summary>
        public override OptionDimmerModule OnGetDimmerProperty(ModuleSignal dimmerSignal)
        {
            if (dimmerSignal == null)
                return null;

            if (dimmerSignal == this.SignalOutput1Virtual)
            {
                return this.OptionDimmer;
            }
            return null;
        }

        /// <summary>
        /// Works like OnGetDimmerProperty: the aggregate output maps to the Iglass output at Output
        /// index 1, and null or any other signal gets null.
        /// </summary>
        public override ModuleSignal OnGetIglassSignal(ModuleSignal dimmerSignal)
        {
            if (dimmerSignal == null)
                return null;

            if (dimmerSignal == this.SignalOutput1Virtual)
            {
                return this.SignalOutputIglass;
            }
            return null;
        }

        #endregion

        #region Requests

        /// <summary>
        /// Handles exactly one request type. For any other request, response keeps its initial null
        /// and that null is returned.
        /// </summary>
        public override IResponse Execute(IRequest requestToExecute)
        {
            IResponse response = null;

            if (requestToExecute is DuplineResetCounterRawPacketsRequest)
            {
                response = this.GetResponse(requestToExecute as DuplineResetCounterRawPacketsRequest);
            }

            return response;
        }

        private DuplineResetCounterRawPacketsResponse GetResponse(DuplineResetCounterRawPacketsRequest duplineResetCounterRawPacketsRequest)
        {
            // The factory result is cast with as, so a factory that returns null or a different
            // response type makes this method return null without adding a command.
            var response = ReponseFactory.GetResponse(duplineResetCounterRawPacketsRequest) as DuplineResetCounterRawPacketsResponse;
            if (response == null) { return null; }

            // Adds one smart Dupline write command aimed at this module's address, converted to a
            // byte, with the fixed arguments 0x40, 0x20, 0 and 0 kept as given. The returned
            // response carries that command to the caller.
            response.AddSmartDuplineWriteCommand(Convert.ToByte(this.AddressAsByte()), 0x40, 0x20, 0, 0);

            return response;
        }

        #endregion
    }


}
