/*
 * Builds the model of a wireless car-park display interface: its revision, one output, five
 * diagnostic signals and a single wireless option. OnInit adds the signals in a fixed order and
 * sets each one's Relationship and SystemName right after its Add, through properties that fetch
 * the signal by list position. GetQualityIndex builds the two quality-index diagnostics, which
 * differ only in modality, number and read address. GetNewInstance creates the module from an
 * InstanceParameter, and the remaining properties read the option and signals back from the lists
 * OnInit filled.
 */
using System;
using System.Globalization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Diagnostics;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Options;
using FENTATIA.Model.Options.WirelessModule;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.WiV2
{
    /// <summary>
    /// Wireless car-park display interface: the wireless version of SBP2DI48524 (the display
    /// predown output, the display and configuration diagnostics) with the quality index of its
    /// sub-master as the other wireless modules; the display type sits in its wireless option.
    /// </summary>
    class PNSBP2DIW48524 : WiDuplineBaseV2
    {
        #region ctor

        public PNSBP2DIW48524()
            : base("SBP2DIW48524", ElementFamilies.Module__Wireless, NetworkFamilies.WiDupline)
        {
        }

        public PNSBP2DIW48524(int idToRestore)
            : base("SBP2DIW48524", ElementFamilies.Module__Wireless, idToRestore, NetworkFamilies.WiDupline)
        {
        }

        /// <summary>
        /// Builds the signal lists in a fixed order, because the index-based properties below read
        /// them back by position.
        /// </summary>
        protected override void OnInit()
        {
            // Base setup runs first; any options it places in Properties are dropped by the
            // Properties.Clear near the end of this method.
            base.OnInit();

            // Display interface family of SBP2DI48524, wireless sub-family.
            Revision.TypeFamily = 42;
            Revision.TypeSubFamily = 32;
            // The chained assignment sets Current and MaxFwRevision to 0, so with MinFwRevision 0
            // the only firmware revision accepted is 0, which matches the single compatibility
            // entry "0".
            Revision.MaxFwRevision = Revision.Current = 0;
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add("0");

            BusLoad = new BusLoad(0, 0);

            // This becomes Output index 0, so the Relationship and SystemName lines below must
            // come after this Add.
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Carpark_Predown_Display, 1, 1));
            SignalOutputPredownDisplay.Relationship = "out_1";
            SignalOutputPredownDisplay.SystemName = "out_1";

            // Display disconnected and display type not correct: bits 0 and 1 of the byte at 4, as on SBP2DI48524.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_display_disconnected, SchedulerPriority.LOWEST_PRIORITY,
                new DiagnosticInfoDigitalModule(4, DiagnosticInfoDigitalModule.DataLength.Byte, 1.0, 0), 2, 1, true));
            // Resolves Diagnostic index 0, so it works only because this signal was the first one
            // added.
            SignalDiagnosticDisplayIsConnected.Relationship = "diagnostic_display_disconnected";
            SignalDiagnosticDisplayIsConnected.SystemName = "diagnostic_display_disconnected";

            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_display_not_correct, SchedulerPriority.LOWEST_PRIORITY,
                new DiagnosticInfoDigitalModule(4, DiagnosticInfoDigitalModule.DataLength.Byte, 1.0, 1), 3, 1, true));
            // Diagnostic index 1; the property keeps its own name although the signal is the
            // display-type-not-correct one.
            SignalDiagnosticDisplayIsCorrect.Relationship = "diagnostic_display_type_not_correct";
            SignalDiagnosticDisplayIsCorrect.SystemName = "diagnostic_display_type_not_correct";

            // Unlike the two display diagnostics, this call passes no DiagnosticInfoDigitalModule
            // and lands at Diagnostic index 2.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 4, 1, true));
            SignalDiagnosticConfigurationOk.Relationship = "diagnostic_configuration_ok";
            SignalDiagnosticConfigurationOk.SystemName = "diagnostic_configuration_ok";

            // The quality indexes of the module and of its sub-master, at 13 and 14 as on the other wireless modules.
            ProvidedSignals[SignalDirections.Diagnostic].Add(GetQualityIndex(SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, 5, 13));
            // Module quality index, Diagnostic index 3, signal number 5, read address 13.
            SignalDiagnosticQualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnosticQualityIndex.SystemName = "diagnostic_qi";

            // Sub-master quality index, Diagnostic index 4, signal number 6, read address 14.
            ProvidedSignals[SignalDirections.Diagnostic].Add(GetQualityIndex(SignalModalities.In_Real_Analogue_Diagnostic_SubMaster_WiDup_QualityIndex, 6, 14));
            SignalDiagnosticQualityIndexSubMaster.Relationship = "diagnostic_qi_submaster";
            SignalDiagnosticQualityIndexSubMaster.SystemName = "diagnostic_qi_submaster";

            // Only the wireless option remains after init.
            Properties.Clear();
            // OptionWireless reads this entry back by the same key; if the factory returns an
            // object of another type, the as cast there yields null.
            Properties.Add(OptionFamilies.Module_SBP2DIW48524_Wireless, FactoryOption.GetOption(OptionFamilies.Module_SBP2DIW48524_Wireless, this));
        }

        /// <summary>
        /// A read-only one-byte percentage; UInt32.MaxValue, written with the invariant culture,
        /// marks a reading as invalid.
        /// </summary>
        private Signal GetQualityIndex(SignalModalities mode, int prog, int readAddress)
        {
            // The prog value becomes the signal number, so the two calls in OnInit give numbers 5
            // and 6.
            var signal = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, mode, SchedulerPriority.LOWEST_PRIORITY, prog, 1, true) as Signal;
            var option = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            option.Min_Value = 0;
            option.Max_Value = 100;
            option.Priority = SchedulerPriority.LOW_PRIORITY;
            option.ReadAddress = readAddress;
            // A one-byte read yields at most 255, so a raw reading never reaches 4294967295.
            option.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            option.WriteAddress = -1;
            option.Num_bytes = 1;
            // Multiplier 1 and exponent 1 keep the raw value as is: raw 73 reads as 73 %.
            option.Multiplier = 1;
            option.Unit_Exponent = 1;
            option.MeasureUnit = FENTATIA.Common.MeasureUnits.Percentage;
            signal.AnalogInfo = option;
            return signal;
        }

        #endregion

        #region Method

        public static PNSBP2DIW48524 GetNewInstance(InstanceParameter instParam)
        {
            // A stored Uid restores the module under that id; with none the parameterless
            // constructor runs.
            PNSBP2DIW48524 retVal = instParam.Uid != null ? new PNSBP2DIW48524(instParam.Uid.Value) : new PNSBP2DIW48524();
            // The location is copied in both cases, so a restored module also takes the location
            // from the parameter.
            retVal.CurrentLocation = instParam.Location;
            return retVal;
        }

        #endregion

        #region properties

        public ModuleSignal SignalOutputPredownDisplay { get { return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal; } }

        public ModSBP2DIW48524Option OptionWireless { get { return Properties[OptionFamilies.Module_SBP2DIW48524_Wireless] as ModSBP2DIW48524Option; } }
        /// <summary>
        /// Returns the same object as OptionWireless, typed as the base option that WiDuplineBase
        /// requires.
        /// </summary>
        public override OptionSwitchWireless WirelessProperty
        {
            get { return OptionWireless; }
        }

        /// <summary>
        /// No analogue variables are configured: the module has no analogue input.
        /// </summary>
        public override WiDuplineBase.WirelessVariableAnalogInfo ConfiguredAnalogueVariables
        {
            // A new object is built on every read, so setting its fields changes nothing stored in
            // the module.
            get { return new WirelessVariableAnalogInfo { ConsumedWord = 0, NumOfVariables = 0 }; }
        }

        #endregion

        #region properties diagnostic

        /// <summary>
        /// Indexes 0 to 4 follow the Add order in OnInit: display disconnected, display type not
        /// correct, configuration, quality index, sub-master quality index; moving an Add there
        /// shifts every property that follows it.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnosticDisplayIsConnected { get { return ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnosticDisplayIsCorrect { get { return ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnosticConfigurationOk { get { return ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnosticQualityIndex { get { return ProvidedSignals[SignalDirections.Diagnostic][3] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnosticQualityIndexSubMaster { get { return ProvidedSignals[SignalDirections.Diagnostic][4] as ModuleSignalDiagnostic; } }

        #endregion
    }
}
