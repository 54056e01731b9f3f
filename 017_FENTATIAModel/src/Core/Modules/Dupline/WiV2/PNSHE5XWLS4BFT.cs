/*
 * Models a wireless Dupline module with four push-button inputs, one analogue temperature input,
 * six diagnostic signals and a single temperature-switch wireless option. GetNewInstance picks the
 * restoring or the fresh constructor and sets the location. OnInit runs the base initialisation
 * first, then fills ProvidedSignals and Properties. The named accessor properties read those lists
 * by fixed index, so each returns the intended signal only if OnInit's adds keep their order.
 * WirelessProperty and ConfiguredAnalogueVariables override base members to supply the wireless
 * option and one analogue variable.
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
    class PNSHE5XWLS4BFT : WiDuplineBaseV2
    {
        #region ctor

        public PNSHE5XWLS4BFT()
            : base("SHE5XWLS4BFT", ElementFamilies.Module__Wireless, NetworkFamilies.WiDupline)
        {

        }

        /// <summary>
        /// Restoring constructor: passes idToRestore to the base so a reloaded module keeps its
        /// identifier instead of receiving a new one.
        /// </summary>
        public PNSHE5XWLS4BFT(int idToRestore)
            : base("SHE5XWLS4BFT", ElementFamilies.Module__Wireless, idToRestore, NetworkFamilies.WiDupline)
        {

        }

        protected override void OnInit()
        {
            // Base initialisation runs before anything here, so the values set below override
            // whatever defaults the base applies.
            base.OnInit();

            Revision.TypeFamily = 44;
            Revision.TypeSubFamily = 32;
            // Chained assignment sets both MaxFwRevision and Current to 2. The compatibility
            // string below lists every revision from MinFwRevision 0 up to this maximum.
            Revision.MaxFwRevision = Revision.Current = 2;
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add("0,1,2");

            BusLoad = new BusLoad(0, 0);

            // The four push buttons take input indexes 0 to 3 in this add order. SignalInput1 to
            // SignalInput4 and the Relationship/SystemName assignments below depend on that order,
            // and the factory numbers rise 1 to 4 in step with it.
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


            // Created after the push buttons so it lands at input index 4, the slot
            // SignalInput5Temperature reads. Its first number, 5, continues the sequence after the
            // four buttons.
            var sigAnaTmp = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Temp, 5, 1) as Signal;
            sigAnaTmp.Relationship = "temperature";
            sigAnaTmp.SystemName = "temperature";

            // Settings for the analogue temperature reading: a 2-byte value at read address 0,
            // limited to -40 to 80 °C and polled at low priority.
            var analogOptionTmp = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Temperature, this) as OptionAnalogueSignal;
            analogOptionTmp.Min_Value = -40;
            analogOptionTmp.Max_Value = 80;
            analogOptionTmp.Priority = SchedulerPriority.LOW_PRIORITY;
            analogOptionTmp.ReadAddress = 0;
            analogOptionTmp.WriteAddress = -1;
            analogOptionTmp.Num_bytes = 2;
            // The invalid marker is Int16.MaxValue, written as "32767" with the invariant culture
            // so the text does not depend on the machine's locale.
            analogOptionTmp.InvalidValue = Convert.ToString(Int16.MaxValue, CultureInfo.InvariantCulture);
            // Assuming the raw value is multiplied by Multiplier, a raw 235 gives 23.5 °C. The -40
            // to 80 range then corresponds to raw -400 to 800.
            analogOptionTmp.Multiplier = 0.1;
            analogOptionTmp.Unit_Exponent = 1;
            analogOptionTmp.MeasureUnit = FENTATIA.Common.MeasureUnits.CelsiusDegrees;

            // The analogue settings are attached before the signal is added, so the signal carries
            // them from the moment it enters the list.
            sigAnaTmp.AnalogInfo = analogOptionTmp;

            ProvidedSignals[SignalDirections.Input].Add(sigAnaTmp);


            // Diagnostic signals must be added in this exact order. Each SignalDiagnosticN
            // property reads a fixed index from 0 to 5, so the name assignment right after each
            // add hits the signal just added. The factory numbers here run from 6 to 11, following
            // the temperature signal's 5.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 6, 1, true));
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 7, 1, true));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            // Link quality index: a 1-byte reading at read address 13, from 0 to 100 %, with a
            // multiplier of 1 so the raw value is the percentage.
            var sigAna = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 8, 1, true) as Signal;
            var analogOption1 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            analogOption1.Min_Value = 0;
            analogOption1.Max_Value = 100;
            analogOption1.Priority = SchedulerPriority.LOW_PRIORITY;
            analogOption1.ReadAddress = 13;
            // UInt32.MaxValue formats as "4294967295". The same marker is used for the quality and
            // battery-level options.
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

            // Second quality index for the sub-master, set up like the one above but read from
            // address 14.
            var sigAna1 = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_SubMaster_WiDup_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 9, 1, true) as Signal;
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

            // The battery-low flag is digital, so it uses DiagnosticInfoDigitalModule instead of
            // an analogue option.
            var digInfo = new DiagnosticInfoDigitalModule(11, DiagnosticInfoDigitalModule.DataLength.Byte, 1);
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_BatteryLow, SchedulerPriority.LOWEST_PRIORITY, digInfo, 10, 1, true));
            SignalDiagnostic5BatteryLow.Relationship = "diagnostic_battery_low";
            SignalDiagnostic5BatteryLow.SystemName = "diagnostic_battery_low";

            // Battery level: a 2-byte value at read address 15, limited to 0 to 4 V.
            var sigAnaLvl = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_Battery_Level, SchedulerPriority.LOWEST_PRIORITY, 11, 1, true) as Signal;
            var analogOption3 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_BatteryLevel, this) as OptionAnalogueSignal;
            analogOption3.Min_Value = 0;
            analogOption3.Max_Value = 4;
            analogOption3.Priority = SchedulerPriority.LOW_PRIORITY;
            analogOption3.ReadAddress = 15;
            analogOption3.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            analogOption3.WriteAddress = -1;
            analogOption3.Num_bytes = 2;
            // Assuming raw times Multiplier, a raw 360 reads as 3.60 V, and the 4 V maximum
            // corresponds to raw 400.
            analogOption3.Multiplier = 0.01;
            analogOption3.Unit_Exponent = 1;
            analogOption3.MeasureUnit = FENTATIA.Common.MeasureUnits.Volt;

            sigAnaLvl.AnalogInfo = analogOption3;

            ProvidedSignals[SignalDirections.Diagnostic].Add(sigAnaLvl);
            SignalDiagnostic6BatteryLevel.Relationship = "diagnostic_battery_level";
            SignalDiagnostic6BatteryLevel.SystemName = "diagnostic_battery_level";

            // Clearing first removes any options already in Properties, so the single switch
            // option below is the only entry under this module.
            Properties.Clear();

            // Keyed by Module_Switch_Temp_Wireless, the same key OptionSwitchWireless looks up.
            // Changing one key without the other makes that lookup fail.
            var tempWirelessOption = FactoryOption.GetOption(OptionFamilies.Module_Switch_Temp_Wireless, this) as ModSHxxXWLS4XFTOption;
            Properties.Add(OptionFamilies.Module_Switch_Temp_Wireless, tempWirelessOption);
        }

        #endregion

        #region Method

        /// <summary>
        /// Builds an instance from InstanceParameter. A non-null Uid restores that identifier
        /// through the restoring constructor, and a null Uid uses the fresh one.
        /// </summary>
        public static PNSHE5XWLS4BFT GetNewInstance(InstanceParameter instParam)
        {
            PNSHE5XWLS4BFT retVal = null;
            if (instParam.Uid != null)
            {
                retVal = new PNSHE5XWLS4BFT(instParam.Uid.Value);
            }
            else
            {
                retVal = new PNSHE5XWLS4BFT();
            }

            // The location is set after construction, on either branch.
            retVal.CurrentLocation = instParam.Location;

            return retVal;
        }

        #endregion

        #region properties

        /// <summary>
        /// Each accessor indexes ProvidedSignals on every call and casts with as, so it yields null
        /// if the entry at that index is not a ModuleSignal.
        /// </summary>
        public ModuleSignal SignalInput1 { get { return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; } }
        public ModuleSignal SignalInput2 { get { return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; } }
        public ModuleSignal SignalInput3 { get { return ProvidedSignals[SignalDirections.Input][2] as ModuleSignal; } }
        public ModuleSignal SignalInput4 { get { return ProvidedSignals[SignalDirections.Input][3] as ModuleSignal; } }
        /// <summary>
        /// Index 4 is the temperature signal only because it was added after the four push buttons
        /// in OnInit.
        /// </summary>
        public ModuleSignal SignalInput5Temperature { get { return ProvidedSignals[SignalDirections.Input][4] as ModuleSignal; } }

        public ModSHxxXWLS4XFTOption OptionSwitchWireless { get { return Properties[OptionFamilies.Module_Switch_Temp_Wireless] as ModSHxxXWLS4XFTOption; } }
        /// <summary>
        /// Exposes the temperature-switch option through the base type OptionSwitchWireless,
        /// reusing the typed accessor above.
        /// </summary>
        public override OptionSwitchWireless WirelessProperty
        {
            get { return OptionSwitchWireless; }
        }

        public override WiDuplineBase.WirelessVariableAnalogInfo ConfiguredAnalogueVariables
        {
            // A new object is created on each read, reporting one analogue variable that consumes
            // one word, matching the single temperature input.
            get { return new WirelessVariableAnalogInfo { ConsumedWord = 1, NumOfVariables = 1 }; }
        }

        #endregion

        #region properties diagnostic

        /// <summary>
        /// Indexes 0 to 5 follow the diagnostic add order in OnInit: presence, configuration,
        /// quality index, sub-master quality index, battery low, battery level.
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
