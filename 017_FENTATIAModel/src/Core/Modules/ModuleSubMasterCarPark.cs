/*
 * Builds the same three bus diagnostics as ModuleSubMaster, for a car-park submaster, with the
 * same addresses, byte counts, ranges, units and names. OnInit adds each signal made by
 * GetBusDiagnostic to the diagnostic list and then names it through an accessor. The accessors
 * read that list by position 0, 1 and 2. A change to the order or to any value here does not reach
 * ModuleSubMaster, and the reverse also holds.
 */
using System;
using System.Globalization;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Modules
{
    /// <summary>
    /// Submaster of a car-park Dupline network; like the plain submaster it reports the current and
    /// voltage of its bus and the quality index of the transmission.
    /// </summary>
    internal class ModuleSubMasterCarPark : ModuleSubmasterBase, IModuleSubMaster
    {
        #region Constructors
        public ModuleSubMasterCarPark(string partNumber, ElementFamilies family, NetworkFamilies nf = NetworkFamilies.SmartDupline)
            : base(partNumber, family, nf)
        {
        }

        /// <summary>
        /// The restoring constructor passes the saved UId to the base and the other passes none.
        /// Both default the network family to SmartDupline.
        /// </summary>
        public ModuleSubMasterCarPark(string partNumber, ElementFamilies family, int restoredUid, NetworkFamilies nf = NetworkFamilies.SmartDupline)
            : base(partNumber, family, restoredUid, nf)
        {
        }
        #endregion

        #region Overridden methods
        /// <summary>
        /// Adds the bus diagnostics in a fixed order: current at 0, voltage at 1, quality index at
        /// 2, which the accessors below read by position.
        /// </summary>
        protected override void OnInit()
        {
            // Runs before any Add. The accessors find the current, voltage and quality index at 0,
            // 1 and 2 only if the base leaves the diagnostic list empty.
            base.OnInit();

            this.ProvidedSignals[SignalDirections.Diagnostic].Add(GetBusDiagnostic(SignalModalities.In_Real_Analogue_Diagnostic_SubMaster_Current, OptionFamilies.Module_Analogue_SubMaster, 1,
                5, 2, ushort.MaxValue, 1e-3, MeasureUnits.Milliampere));
            SignalDiagnostic1Current.Relationship = "diagnostic_current";
            SignalDiagnostic1Current.SystemName = "diagnostic_current";

            // The voltage uses the same two-byte layout as the current, capped at ushort.MaxValue,
            // with multiplier 0.01 instead of 1e-3.
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(GetBusDiagnostic(SignalModalities.In_Real_Analogue_Diagnostic_SubMaster_Voltage, OptionFamilies.Module_Analogue_SubMaster, 2,
                7, 2, ushort.MaxValue, 0.01, MeasureUnits.Volt));
            SignalDiagnostic2Voltage.Relationship = "diagnostic_voltage";
            SignalDiagnostic2Voltage.SystemName = "diagnostic_voltage";

            this.ProvidedSignals[SignalDirections.Diagnostic].Add(GetBusDiagnostic(SignalModalities.In_Real_Analogue_Diagnostic_SubMaster_QualityIndex, OptionFamilies.Module_Analogue_QualityIndex, 3,
                3, 1, 100, 1.0, MeasureUnits.Percentage));
            // The quality index is one byte with range 0 to 100 and multiplier 1.0, in percent.
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";
        }
        #endregion

        /// <summary>
        /// A read-only analogue diagnostic of the bus, read from the given address.
        /// </summary>
        private Signal GetBusDiagnostic(SignalModalities mode, OptionFamilies optionFamily, int prog, int readAddress, int numBytes, double maxValue, double multiplier, MeasureUnits unit)
        {
            // A factory result that is not a Signal, or an option that is not an
            // OptionAnalogueSignal, becomes null through as and makes the next member access
            // throw.
            var signal = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, mode, SchedulerPriority.LOWEST_PRIORITY, prog, 1, true) as Signal;
            var analogInfo = FactoryOption.GetOption(optionFamily, this) as OptionAnalogueSignal;
            analogInfo.Min_Value = 0;
            analogInfo.Max_Value = maxValue;
            analogInfo.Priority = SchedulerPriority.LOW_PRIORITY;
            analogInfo.ReadAddress = readAddress;
            analogInfo.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
            analogInfo.WriteAddress = -1;
            analogInfo.Num_bytes = numBytes;
            analogInfo.Multiplier = multiplier;
            analogInfo.Unit_Exponent = 1;
            analogInfo.MeasureUnit = unit;
            signal.AnalogInfo = analogInfo;
            return signal;
        }

        public ModuleSignalDiagnostic SignalDiagnostic1Current
        {
            // The as-cast returns null when the item at 0 is not a ModuleSignalDiagnostic. Callers
            // that set members on the result, as OnInit does, then throw.
            get { return this.ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; }
        }

        public ModuleSignalDiagnostic SignalDiagnostic2Voltage
        {
            get { return this.ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; }
        }

        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex
        {
            get { return this.ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; }
        }
    }
}
