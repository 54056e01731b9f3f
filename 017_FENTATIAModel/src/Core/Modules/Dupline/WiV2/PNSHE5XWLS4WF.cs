/*
 * Models a wireless Dupline module with four push-button inputs, six diagnostic signals and one
 * switch wireless option, but no analogue temperature input. GetNewInstance chooses the restoring
 * or fresh constructor and sets the location. OnInit runs the base initialisation, then fills
 * ProvidedSignals and Properties in a fixed order. The accessor properties read those lists by
 * position, so that order must hold. ConfiguredAnalogueVariables reports no analogue variables,
 * since no analogue input is added.
 */
using System;
using System.Globalization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Diagnostics;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Options.WirelessModule;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.WiV2
{
    class PNSHE5XWLS4WF : WiDuplineBaseV2
    {
        #region ctor

        public PNSHE5XWLS4WF()
            : base("SHE5XWLS4WF", ElementFamilies.Module__Wireless, NetworkFamilies.WiDupline)
        {

        }

        /// <summary>
        /// Passes idToRestore to the base so a reloaded module keeps its identifier.
        /// </summary>
        public PNSHE5XWLS4WF(int idToRestore)
            : base("SHE5XWLS4WF", ElementFamilies.Module__Wireless, idToRestore, NetworkFamilies.WiDupline)
        {

        }

        protected override void OnInit()
        {
            // Must run first, so the revision, bus load and signal lists set below replace the
            // base defaults.
            base.OnInit();

            Revision.TypeFamily = 44;
            // TypeSubFamily is 48 here, while TypeFamily is 44. Revision.Current and MaxFwRevision
            // are both set to 2 by the chained assignment, and the compatibility string lists
            // revisions 0 through 2.
            Revision.TypeSubFamily = 48;
            Revision.MaxFwRevision = Revision.Current = 2;
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add("0,1,2");

            BusLoad = new BusLoad(0, 0);

            // Push buttons fill input indexes 0 to 3 in add order, which SignalInput1 to
            // SignalInput4 and the naming lines below rely on.
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation, 1, 1));
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation, 2, 2));
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation, 3, 3));
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation, 4, 4));

            (ProvidedSignals[SignalDirections.Input][0] as Signal).Relationship = "in_1";
            (ProvidedSignals[SignalDirections.Input][0] as Signal).SystemName = "in_1";

            (ProvidedSignals[SignalDirections.Input][1] as Signal).Relationship = "in_2";
            (ProvidedSignals[SignalDirections.Input][1] as Signal).SystemName = "in_2";

            (ProvidedSignals[SignalDirections.Input][2] as Signal).Relationship = "in_3";
            (ProvidedSignals[SignalDirections.Input][2] as Signal).SystemName = "in_3";

            (ProvidedSignals[SignalDirections.Input][3] as Signal).Relationship = "in_4";
            (ProvidedSignals[SignalDirections.Input][3] as Signal).SystemName = "in_4";


            // With no temperature input, diagnostic factory numbers start at 5 and run to 10. The
            // add order still sets indexes 0 to 5 for the SignalDiagnosticN accessors, and each
            // name assignment targets the signal just added.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 5, 1, true));
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 6, 1, true));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            // Quality index read as 1 byte from read address 13, from 0 to 100 %. A multiplier of
            // 1 leaves the raw value as the percentage.
            var sigAna = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 7, 1, true) as Signal;
            var analogOption1 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            analogOption1.Min_Value = 0;
            analogOption1.Max_Value = 100;
            analogOption1.Priority = SchedulerPriority.LOW_PRIORITY;
            analogOption1.ReadAddress = 13;
            // The invalid marker is UInt32.MaxValue, formatted with the invariant culture as
            // "4294967295".
            analogOption1.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            analogOption1.WriteAddress = -1;
            analogOption1.Num_bytes = 1;
            analogOption1.Multiplier = 1;
            analogOption1.Unit_Exponent = 1;
            analogOption1.MeasureUnit = FENTATIA.Common.MeasureUnits.Percentage;

            sigAna.AnalogInfo = analogOption1;

            ProvidedSignals[SignalDirections.Diagnostic].Add(sigAna);
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            // Sub-master quality index, configured like the previous one but read from address 14.
            var sigAna1 = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_SubMaster_WiDup_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 8, 1, true) as Signal;
            var analogOption2 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            analogOption2.Min_Value = 0;
            analogOption2.Max_Value = 100;
            analogOption2.Priority = SchedulerPriority.LOW_PRIORITY;
            analogOption2.ReadAddress = 14;
            analogOption2.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            analogOption2.WriteAddress = -1;
            analogOption2.Num_bytes = 1;
            analogOption2.Multiplier = 1;
            analogOption2.Unit_Exponent = 1;
            analogOption2.MeasureUnit = FENTATIA.Common.MeasureUnits.Percentage;

            sigAna1.AnalogInfo = analogOption2;

            ProvidedSignals[SignalDirections.Diagnostic].Add(sigAna1);
            SignalDiagnostic4QualityIndexSubMaster.Relationship = "diagnostic_qi_submaster";
            SignalDiagnostic4QualityIndexSubMaster.SystemName = "diagnostic_qi_submaster";

            // The battery-low flag uses DiagnosticInfoDigitalModule with 12 as its first argument.
            // The other module type passes 11 in the same place.
            var digInfo = new DiagnosticInfoDigitalModule(12, DiagnosticInfoDigitalModule.DataLength.Byte, 1);
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_BatteryLow, SchedulerPriority.LOWEST_PRIORITY, digInfo, 9, 1, true));
            SignalDiagnostic5BatteryLow.Relationship = "diagnostic_battery_low";
            SignalDiagnostic5BatteryLow.SystemName = "diagnostic_battery_low";

            // Battery level is a 2-byte reading at address 15, limited to 0 to 4 V.
            var sigAnaLvl = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_Battery_Level, SchedulerPriority.LOWEST_PRIORITY, 10, 1, true) as Signal;
            var analogOption3 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_BatteryLevel, this) as OptionAnalogueSignal;
            analogOption3.Min_Value = 0;
            analogOption3.Max_Value = 4;
            analogOption3.Priority = SchedulerPriority.LOW_PRIORITY;
            analogOption3.ReadAddress = 15;
            analogOption3.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            analogOption3.WriteAddress = -1;
            analogOption3.Num_bytes = 2;
            // If the raw value is multiplied by Multiplier, a raw 360 gives 3.60 V.
            analogOption3.Multiplier = 0.01;
            analogOption3.Unit_Exponent = 1;
            analogOption3.MeasureUnit = FENTATIA.Common.MeasureUnits.Volt;

            sigAnaLvl.AnalogInfo = analogOption3;

            ProvidedSignals[SignalDirections.Diagnostic].Add(sigAnaLvl);
            SignalDiagnostic6BatteryLevel.Relationship = "diagnostic_battery_level";
            SignalDiagnostic6BatteryLevel.SystemName = "diagnostic_battery_level";

            // Clears any existing options so that only the switch option added next remains.
            Properties.Clear();

            // The key is Module_Switch_Wireless and the type is ModSHxxXWLS4Option, both matching
            // what OptionSwitchWireless reads back.
            var tempWirelessOption = FactoryOption.GetOption(OptionFamilies.Module_Switch_Wireless, this) as ModSHxxXWLS4Option;
            Properties.Add(OptionFamilies.Module_Switch_Wireless, tempWirelessOption);
        }

        #endregion

        #region Method

        /// <summary>
        /// A non-null Uid restores its identifier through the restoring constructor. Otherwise a
        /// fresh instance is made. Location is assigned on both paths.
        /// </summary>
        public static PNSHE5XWLS4WF GetNewInstance(InstanceParameter instParam)
        {
            PNSHE5XWLS4WF retVal = null;
            if (instParam.Uid != null)
            {
                retVal = new PNSHE5XWLS4WF(instParam.Uid.Value);
            }
            else
            {
                retVal = new PNSHE5XWLS4WF();
            }

            retVal.CurrentLocation = instParam.Location;

            return retVal;
        }

        #endregion

        #region properties

        /// <summary>
        /// Evaluated on each access against the current list. The as cast gives null if the entry
        /// there is not a ModuleSignal.
        /// </summary>
        public ModuleSignal SignalInput1 { get { return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; } }
        public ModuleSignal SignalInput2 { get { return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; } }
        public ModuleSignal SignalInput3 { get { return ProvidedSignals[SignalDirections.Input][2] as ModuleSignal; } }
        public ModuleSignal SignalInput4 { get { return ProvidedSignals[SignalDirections.Input][3] as ModuleSignal; } }

        public ModSHxxXWLS4Option OptionSwitchWireless { get { return Properties[OptionFamilies.Module_Switch_Wireless] as ModSHxxXWLS4Option; } }
        /// <summary>
        /// Returns the switch option as the base OptionSwitchWireless type for callers that only
        /// know the base.
        /// </summary>
        public override OptionSwitchWireless WirelessProperty
        {
            get { return OptionSwitchWireless; }
        }

        public override WiDuplineBase.WirelessVariableAnalogInfo ConfiguredAnalogueVariables
        {
            // A new object on every read, with zero consumed words and zero variables, since this
            // module adds no analogue input signal.
            get { return new WirelessVariableAnalogInfo { ConsumedWord = 0, NumOfVariables = 0 }; }
        }

        #endregion

        #region properties diagnostic

        /// <summary>
        /// Fixed indexes 0 to 5 match the diagnostic add order in OnInit, so reordering those adds
        /// would change what each accessor returns.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence { get { return ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnostic2Configuration { get { return ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex { get { return ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnostic4QualityIndexSubMaster { get { return ProvidedSignals[SignalDirections.Diagnostic][3] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnostic5BatteryLow { get { return ProvidedSignals[SignalDirections.Diagnostic][4] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnostic6BatteryLevel { get { return ProvidedSignals[SignalDirections.Diagnostic][5] as ModuleSignalDiagnostic; } }

        #endregion
    }
}
