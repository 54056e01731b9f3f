/*
 * Configures a SmartDupline car-park module in OnInit: it fills the input, output and diagnostic
 * signal lists, attaches an analogue option with address, scaling and limits to each measured
 * value, and then replaces the option list with a single CarParkIndicatorModuleOptions entry. The
 * signal accessors read those lists by index, so they work only after OnInit and depend on the
 * exact order of the Add calls. Two private helpers build the one-byte diagnostics with shared
 * settings, and CarParkOption finds the options entry again through the identifier saved in
 * OnInit.
 */
using System;
using System.Globalization;
using System.Linq;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules.Dupline;
using FENTATIA.Model.Diagnostics;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Options;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.CarParkModels;

namespace FENTATIA.Model.Core.Modules.CarPark
{
    /// <summary>
    /// Car-park bay indicator light: the temperature input, the indicator output and the bay
    /// sensors' supply and holder diagnostics. Its settings are the indicator module options.
    /// </summary>
    internal class PNSBPILED : CarParkBase
    {
        /// <summary>
        /// Both constructors pass the same type name, family and network to the base; they differ
        /// only in whether an id to restore is given.
        /// </summary>
        public PNSBPILED()
            : base("SBPILED", ElementFamilies.Module__CarPark, NetworkFamilies.SmartDupline)
        {
        }

        public PNSBPILED(int idToRestore)
            : base("SBPILED", ElementFamilies.Module__CarPark, idToRestore, NetworkFamilies.SmartDupline)
        {
        }

        public static PNSBPILED GetNewInstance(Templates.InstanceParameter instParam)
        {
            // A stored Uid keeps the identity of a restored module; otherwise a fresh id is taken.
            PNSBPILED newInstance = instParam.Uid.HasValue ? new PNSBPILED(instParam.Uid.Value) : new PNSBPILED();
            // The location is set after construction, so neither constructor sees it.
            newInstance.CurrentLocation = instParam.Location;
            return newInstance;
        }

        /// <summary>
        /// Builds the signal lists in a fixed order; the accessors below read them by position.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();
            BusLoad = new BusLoad(1, 4.5);

            // Temperature: input 0, one byte, (raw - 40) in degrees.
            Signal signalInTemperature = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Temp, 1, 1) as Signal;
            signalInTemperature.Relationship = "temperature";
            OptionAnalogueSignal optionInTemp = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Temperature, this) as OptionAnalogueSignal;
            // With offset -40, multiplier 1 and one byte, a raw 65 reads as 65 - 40 = 25 degrees,
            // inside the -40 to 80 range.
            optionInTemp.Min_Value = -40;
            optionInTemp.Max_Value = 80;
            optionInTemp.Multiplier = 1;
            optionInTemp.ReadAddress = 11;
            optionInTemp.Priority = SchedulerPriority.LOW_PRIORITY;
            optionInTemp.Unit_Exponent = 1;
            optionInTemp.Offset = -40;
            optionInTemp.Num_bytes = 1;
            // Raw 0xFF, the largest one-byte value, marks an invalid reading; it is stored as its
            // decimal string through the invariant culture, so the text does not depend on the
            // current locale.
            optionInTemp.InvalidValue = Convert.ToString(0xFF, CultureInfo.InvariantCulture);
            optionInTemp.WriteAddress = -1;
            optionInTemp.MeasureUnit = MeasureUnits.CelsiusDegrees;
            signalInTemperature.AnalogInfo = optionInTemp;
            // Must be the first input, since SignalInputTemperature reads index 0.
            this.ProvidedSignals[SignalDirections.Input].Add(signalInTemperature);

            // Indicator: output 0.
            this.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, 2, 1));
            // Reads the output just added through SignalOutput, so this line must stay after the
            // Add above.
            this.SignalOutput.Relationship = "out_1";

            // Diagnostics, in the order of the accessors.
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 3, 1));
            // Each accessor used right after its Add reads the new entry by index, so presence
            // must be diagnostic 0 and configuration-ok diagnostic 1.
            this.SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 4, 1));
            this.SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            // The helpers append in call order: quality index 2, power drop 3, d-voltage drop 4,
            // base holder 5, local button 6, power voltage 7, d-voltage 8; reordering these calls
            // shifts every accessor below.
            AddDiagnosticValue(SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, OptionFamilies.Module_Analogue_QualityIndex, 5, 0x03, 0, 100, 1, 0, MeasureUnits.Percentage, "diagnostic_qi");
            AddDiagnosticFlag(SignalModalities.In_Real_Digital_Diagnostic_powvoltage_drop, 1, 6, "diagnostic_pow_voltage_drop");
            AddDiagnosticFlag(SignalModalities.In_Real_Digital_Diagnostic_dvoltage_drop, 2, 7, "diagnostic_d_voltage_drop");
            AddDiagnosticFlag(SignalModalities.In_Real_Digital_Diagnostic_base_holder_fault, 3, 8, "diagnostic_base_holder_fault");
            AddDiagnosticFlag(SignalModalities.In_Real_Digital_Diagnostic_local_button_fault, 4, 9, "diagnostic_local_button_fault");
            AddDiagnosticValue(SignalModalities.In_Real_Analogue_Diagnostic_powvoltage, OptionFamilies.Module_Analogue_PowVoltage, 10, 0x09, 10, 35.5, 0.1, 100, MeasureUnits.Volt, "diagnostic_pow_voltage");
            // With offset 0 and multiplier 0.1, the top raw byte 255 gives 25.5 V, the set
            // maximum.
            AddDiagnosticValue(SignalModalities.In_Real_Analogue_Diagnostic_dvoltage, OptionFamilies.Module_Analogue_DVoltage, 11, 0x0A, 0, 25.5, 0.1, 0, MeasureUnits.Volt, "vbus");

            // Ties the options entry to this module's UId; CarParkOption matches on this
            // identifier later.
            _cpOtionId = new OptionIdentifier(this.UId, "Options.CarParkIndicatorModule", "ModuleProperty");
            // Both lists are cleared first, so only the indicator module options remain, whatever
            // was in them before.
            this.Properties.Clear();
            this.AvailableOptions.Clear();
            this.AvailableOptions.Add(OptionsFactory.Instance.GetOption<CarParkIndicatorModuleOptions>(_cpOtionId, true));
        }

        /// <summary>
        /// Adds a diagnostic flag read from bit <paramref name="bit"/> of the diagnostic byte at
        /// address 8, as on the bay sensors.
        /// </summary>
        private void AddDiagnosticFlag(SignalModalities mode, int bit, int prog, string relationship)
        {
            // Every flag reads one byte at address 8 and differs only in the bit index, 1 to 4 in
            // the calls above.
            var diagInfo = new DiagnosticInfoDigitalModule(8, DiagnosticInfoDigitalModule.DataLength.Byte, 1, bit);
            var signal = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, mode, SchedulerPriority.LOWEST_PRIORITY, diagInfo, prog, 1) as Signal;
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(signal);
            // Relationship is set after the Add; the list holds the same object, so the label
            // still reaches the stored signal.
            signal.Relationship = relationship;
        }

        /// <summary>
        /// Adds a read-only analogue diagnostic of one byte.
        /// </summary>
        private void AddDiagnosticValue(SignalModalities mode, OptionFamilies family, int prog, int readAddress, double min, double max, double multiplier, double offset, MeasureUnits unit, string relationship)
        {
            // Signal and option both come from factories cast with as; an unexpected type leaves
            // one null and a later assignment throws.
            var signal = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, mode, SchedulerPriority.LOWEST_PRIORITY, prog, 1) as Signal;
            var option = FactoryOption.GetOption(family, this) as OptionAnalogueSignal;
            option.Min_Value = min;
            option.Max_Value = max;
            option.Priority = SchedulerPriority.LOW_PRIORITY;
            option.ReadAddress = readAddress;
            option.Offset = offset;
            // Unlike the temperature, these diagnostics mark invalid values with 0xFFFFFFFF,
            // stored as its invariant decimal string.
            option.InvalidValue = Convert.ToString(0xFFFFFFFF, CultureInfo.InvariantCulture);
            option.WriteAddress = -1;
            option.Num_bytes = 1;
            option.Multiplier = multiplier;
            option.Unit_Exponent = 1;
            option.MeasureUnit = unit;
            signal.AnalogInfo = option;
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(signal);
            signal.Relationship = relationship;
        }

        #region Signals
        /// <summary>
        /// Accessors cast a list entry at a fixed position and return null if it is not the
        /// expected type; they rely on OnInit having filled the lists in the order above.
        /// </summary>
        public ModuleSignal SignalInputTemperature => this.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal;
        public ModuleSignal SignalOutput => this.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal;

        public ModuleSignalDiagnostic SignalDiagnostic1Presence => this.ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnostic2Configuration => this.ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex => this.ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnosticPowVoltageDrop => this.ProvidedSignals[SignalDirections.Diagnostic][3] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnosticDVoltageDrop => this.ProvidedSignals[SignalDirections.Diagnostic][4] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnosticBaseHolderFault => this.ProvidedSignals[SignalDirections.Diagnostic][5] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnosticLocalButtonFault => this.ProvidedSignals[SignalDirections.Diagnostic][6] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnosticPowVoltage => this.ProvidedSignals[SignalDirections.Diagnostic][7] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnosticDVoltage => this.ProvidedSignals[SignalDirections.Diagnostic][8] as ModuleSignalDiagnostic;
        #endregion

        /// <summary>
        /// Finds the entry whose Identifier equals the id saved in OnInit; the result is null if
        /// none matches, and SingleOrDefault throws if more than one does.
        /// </summary>
        public CarParkIndicatorModuleOptions CarParkOption
        {
            get { return this.AvailableOptions.SingleOrDefault(o => _cpOtionId.Equals(o.Identifier)) as CarParkIndicatorModuleOptions; }
        }
    }
}
