/*
 * Defines a Smart Dupline output module model with two analogue voltage outputs, three diagnostics
 * and one fail state option. OnInit builds the outputs through AddVoltOutput, which takes its
 * analogue option from GetAnalogueOption. It then adds the diagnostics and resets Properties so
 * the fail state option is the only entry. The accessor properties read the output and diagnostic
 * lists by position, so they depend on the Add order in OnInit.
 */
using System;
using System.Globalization;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    /// <summary>
    /// Output module with two 0-10 V outputs and three diagnostics; each output is written as two
    /// bytes in hundredths of a volt, and a fail state option says what the outputs do when the
    /// bus is lost.
    /// </summary>
    internal class PNSHPOUTV224 : SmartDuplineBase
    {
        /// <summary>
        /// Creates a new module with no id to restore.
        /// </summary>
        public PNSHPOUTV224()
            : base("SHPOUTV224", ElementFamilies.Module__DecentralUnits, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// Rebuilds a module with an existing id, passed through to the base.
        /// </summary>
        public PNSHPOUTV224(int idToRestore)
            : base("SHPOUTV224", ElementFamilies.Module__DecentralUnits, idToRestore, NetworkFamilies.SmartDupline)
        {
        }

        public static PNSHPOUTV224 GetNewInstance(InstanceParameter instParam)
        {
            // The restoring constructor is used when instParam carries a Uid, otherwise a new
            // module is built; the location is then copied from instParam.
            PNSHPOUTV224 module = instParam.Uid.HasValue ? new PNSHPOUTV224(instParam.Uid.Value) : new PNSHPOUTV224();
            module.CurrentLocation = instParam.Location;
            return module;
        }

        /// <summary>
        /// Builds the signal lists in a fixed order; the accessors below read them by position.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();
            // Family 4 as the smart input modules; 0x70 is the output module.
            Revision.TypeFamily = 4;
            Revision.TypeSubFamily = 0x70;
            // Current and maximum firmware revision are 1 and the minimum is 0, matching the "0,1"
            // compatibility string.
            Revision.Current = (Revision.MaxFwRevision = 1);
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add("0,1");

            // The bus load values are fixed for this module and are set before any signals are
            // added.
            BusLoad = new BusLoad(1.1, 4.5);

            // Outputs are written, not read: write addresses 4 and 6 are two bytes apart because
            // each value is two bytes.
            AddVoltOutput(1, "out_1", 4);
            AddVoltOutput(2, "out_2", 6);

            // Diagnostics: presence at 0, configuration at 1, quality index at 2.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 3, 1));
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 4, 1));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            Signal signalQualityIndex = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 5, 1) as Signal;
            // The quality index is one byte at read address 3, 0 to 100 percent, with the
            // UInt32.MaxValue string as its invalid value.
            signalQualityIndex.AnalogInfo = GetAnalogueOption(OptionFamilies.Module_Analogue_QualityIndex, 0, 100, 3, -1, 1, 1, MeasureUnits.Percentage, Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture));
            ProvidedSignals[SignalDirections.Diagnostic].Add(signalQualityIndex);
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            // After Clear, only the fail state option remains, stored under its own family key.
            Properties.Clear();
            Properties.Add(OptionFamilies.Module_Analogue_Out_FailState, FactoryOption.GetOption(OptionFamilies.Module_Analogue_Out_FailState, this));
        }

        /// <summary>
        /// prog is used for both GetSignal numbers, so output 1 is (1, 1) and output 2 is (2, 2).
        /// </summary>
        private void AddVoltOutput(int prog, string relationship, int writeAddress)
        {
            Signal output = FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Analogue_0_10, prog, prog) as Signal;
            output.Relationship = relationship;
            output.SystemName = relationship;
            // Read address -1 together with a write address makes this a write-only option. Values
            // are hundredths of a volt, so 7.5 V corresponds to a raw 750 with the 0.01
            // multiplier.
            output.AnalogInfo = GetAnalogueOption(OptionFamilies.Module_Analogue_Volt, 0, 10, -1, writeAddress, 2, 0.01, MeasureUnits.Volt, Convert.ToString(Int16.MaxValue, CultureInfo.InvariantCulture));
            ProvidedSignals[SignalDirections.Output].Add(output);
        }

        /// <summary>
        /// An analogue option read from (or written to) the given address; -1 marks the unused
        /// direction.
        /// </summary>
        private OptionAnalogueSignal GetAnalogueOption(OptionFamilies family, double min, double max, int readAddress, int writeAddress, int numBytes, double multiplier, MeasureUnits unit, string invalidValue)
        {
            // Only the arguments vary between options; Priority is always LOW_PRIORITY and
            // Unit_Exponent always 1.
            var option = FactoryOption.GetOption(family, this) as OptionAnalogueSignal;
            option.Min_Value = min;
            option.Max_Value = max;
            option.Priority = SchedulerPriority.LOW_PRIORITY;
            option.ReadAddress = readAddress;
            option.WriteAddress = writeAddress;
            option.Num_bytes = numBytes;
            option.InvalidValue = invalidValue;
            option.Multiplier = multiplier;
            option.Unit_Exponent = 1;
            option.MeasureUnit = unit;
            return option;
        }

        /// <summary>
        /// The outputs sit at slots 0 and 1 in the order AddVoltOutput was called.
        /// </summary>
        public ModuleSignal SignalOutput1 { get { return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal; } }
        public ModuleSignal SignalOutput2 { get { return ProvidedSignals[SignalDirections.Output][1] as ModuleSignal; } }

        /// <summary>
        /// The diagnostic positions follow the Add order in OnInit: presence, configuration,
        /// quality index.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence { get { return ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnostic2Configuration { get { return ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex { get { return ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; } }
    }
}
