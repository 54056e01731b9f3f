/*
 * Defines a Smart Dupline input module model with four analogue inputs and three diagnostics.
 * GetNewInstance picks the constructor and sets the location. OnInit then fills the input list in
 * the order volt 1, volt 2, thermistor, volt 4, and the diagnostic list in the order presence,
 * configuration, quality index. The private helpers AddVoltInput and GetAnalogueOption build each
 * signal and its analogue option. The accessor properties at the end read the lists by position,
 * so the call order in OnInit fixes what they return.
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
    /// Input module with two 0-10 V inputs, a thermistor input and a potentiometer (0-10 V) input,
    /// in that order, and three diagnostics; the inputs read the registers of the SHPINA224 and
    /// SHPINT1P1 modules (two bytes each, from address 4).
    /// </summary>
    internal class PNSHPINV2T1P124 : SmartDuplineBase
    {
        /// <summary>
        /// Creates a new module with no id to restore.
        /// </summary>
        public PNSHPINV2T1P124()
            : base("SHPINV2T1P124", ElementFamilies.Module__InputModule, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// Rebuilds a module with an existing id, passed through to the base.
        /// </summary>
        public PNSHPINV2T1P124(int idToRestore)
            : base("SHPINV2T1P124", ElementFamilies.Module__InputModule, idToRestore, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// The restoring constructor is used when instParam carries a Uid and the new-module
        /// constructor otherwise; the location is then copied in both cases.
        /// </summary>
        public static PNSHPINV2T1P124 GetNewInstance(InstanceParameter instParam)
        {
            PNSHPINV2T1P124 module = instParam.Uid.HasValue ? new PNSHPINV2T1P124(instParam.Uid.Value) : new PNSHPINV2T1P124();
            module.CurrentLocation = instParam.Location;
            return module;
        }

        /// <summary>
        /// Builds the signal lists in a fixed order; the accessors below read them by position.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();
            // Family 4 as the other smart input modules (SHPINV324 0x20, SHPINA224 0x50).
            Revision.TypeFamily = 4;
            Revision.TypeSubFamily = 0x60;
            // Current and maximum are both 1 and the minimum is 0, so the compatibility string
            // lists revisions 0 and 1.
            Revision.Current = (Revision.MaxFwRevision = 1);
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add("0,1");

            BusLoad = new BusLoad(1, 4.5);

            // Read addresses step by two because each input is two bytes: 4 and 6 here, 8 for the
            // thermistor and 10 for the last voltage input.
            AddVoltInput(1, "in_scalable_1", 4);
            AddVoltInput(2, "in_scalable_2", 6);

            // The thermistor is input number 3 and is added between the voltage inputs so it lands
            // at slot 2, where SignalInput3Thermistor looks for it.
            Signal thermistor = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Thermistor, 3, 1) as Signal;
            thermistor.Relationship = "temperature";
            thermistor.SystemName = "temperature";
            // Tenths of a degree: a raw 215 gives 21.5 degrees.
            thermistor.AnalogInfo = GetAnalogueOption(OptionFamilies.Module_Analogue_Thermistor, -10.0, 85.0, 8, -1, 2, 0.1, MeasureUnits.Degrees, Convert.ToString(Int16.MaxValue, CultureInfo.InvariantCulture));
            ProvidedSignals[SignalDirections.Input].Add(thermistor);

            // Called last so the third voltage input sits at slot 3; prog 4 keeps its numbering
            // after the thermistor's 3.
            AddVoltInput(4, "in_scalable_3", 10);

            // Diagnostics: presence at 0, configuration at 1, quality index at 2.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 5, 1));
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 6, 1));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            Signal signalQualityIndex = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 7, 1) as Signal;
            // The quality index is one byte at read address 3, 0 to 100 percent with multiplier 1,
            // and the UInt32.MaxValue string marks it invalid.
            signalQualityIndex.AnalogInfo = GetAnalogueOption(OptionFamilies.Module_Analogue_QualityIndex, 0, 100, 3, -1, 1, 1, MeasureUnits.Percentage, Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture));
            ProvidedSignals[SignalDirections.Diagnostic].Add(signalQualityIndex);
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            // Nothing is added after Clear, so Properties stays empty for this module.
            Properties.Clear();
        }

        /// <summary>
        /// A 0-10 V input read as two bytes in hundredths of a volt; its scaling is also an option
        /// of the current work mode, so the user can adjust it.
        /// </summary>
        private void AddVoltInput(int prog, string relationship, int readAddress)
        {
            // prog is passed as both numbers to GetSignal, so input 1 gets (1, 1) and input 4 gets
            // (4, 4).
            Signal input = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Volt_010, prog, prog) as Signal;
            input.Relationship = relationship;
            input.SystemName = relationship;
            // Raw values are hundredths of a volt, so a raw 523 reads as 5.23 V. The value range,
            // input range and user range set below are all 0 to 10.
            OptionAnalogueSignal option = GetAnalogueOption(OptionFamilies.Module_Analogue_Volt, 0, 10, readAddress, -1, 2, 0.01, MeasureUnits.Volt, Convert.ToString(Int16.MaxValue, CultureInfo.InvariantCulture));
            option.MinInputRange = 0;
            option.MaxInputRange = 10;
            option.Min_value_by_User = 0;
            option.Max_value_by_User = 10;
            option.IsInputModule = true;
            input.AnalogInfo = option;
            // The same option object is both AnalogInfo and an entry in OptionsForCurrentWorkMode,
            // so a change made through either reference shows up in the other.
            input.OptionsForCurrentWorkMode.Add(option);
            ProvidedSignals[SignalDirections.Input].Add(input);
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
        /// Positions follow the Add order in OnInit: slots 0, 1 and 3 are voltage inputs and slot 2
        /// is the thermistor.
        /// </summary>
        public ModuleSignal SignalInput1Volt { get { return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; } }
        public ModuleSignal SignalInput2Volt { get { return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; } }
        public ModuleSignal SignalInput3Thermistor { get { return ProvidedSignals[SignalDirections.Input][2] as ModuleSignal; } }
        public ModuleSignal SignalInput4Volt { get { return ProvidedSignals[SignalDirections.Input][3] as ModuleSignal; } }

        /// <summary>
        /// The diagnostic positions follow the Add order in OnInit: presence, configuration,
        /// quality index.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence { get { return ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnostic2Configuration { get { return ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex { get { return ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; } }
    }
}
