/*
 * Describes a wireless sensor module on the WiDupline network with one switch input and six
 * diagnostics. OnInit sets the revision data and adds the switch signal to the output list and the
 * diagnostics to the input list. It then replaces Properties with one option whose InputSleepTime
 * is set to 0 before it is stored. Every accessor reads a fixed list position, so the Add order in
 * OnInit fixes which signal each returns. The stored option backs both OptionSwitchWireless and
 * the overridden WirelessProperty.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Diagnostics;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Options.WirelessModule;
using FENTATIA.Model.Templates;
using FENTATIA.Remote;

namespace FENTATIA.Model.Core.Modules.Dupline.Wi
{
    /// <summary>
    /// Both constructors pass the same model string, element family and network to WiDuplineBaseV1;
    /// they differ only in the restored id.
    /// </summary>
    internal class PNSHDWWISEN : WiDuplineBaseV1
    {
        public PNSHDWWISEN()
            : base("SHDWWISEN", ElementFamilies.Module__Wireless, NetworkFamilies.WiDupline)
        {

        }
        public PNSHDWWISEN(int idToRestore) : base("SHDWWISEN", ElementFamilies.Module__Wireless, idToRestore, NetworkFamilies.WiDupline)
        {

        }
        public ModuleSignalDiagnostic SignalDiagnosticQualityIndex
        {
            get
            {
                // Index 2 of the input list is the quality-index signal added third in OnInit, so this
                // returns the same object as SignalDiagnostic3QualityIndex.
                return ProvidedSignals[SignalDirections.Input][2] as ModuleSignalDiagnostic;
            }
        }

        public ModSHDWWISENXXOption OptionSwitchWireless
        {
            get
            {
                // Reads the Module_WindowsSensor_Wireless key, not Module_Switch_Wireless,
                // whatever the property name suggests. After OnInit that key holds the option
                // added there. The as cast yields null for an entry of any other type.
                return Properties[OptionFamilies.Module_WindowsSensor_Wireless] as ModSHDWWISENXXOption;
            }
        }

        /// <summary>
        /// A non-null Uid selects the restoring constructor, otherwise a fresh instance is built.
        /// Location is copied afterwards, since neither constructor takes it.
        /// </summary>
        public static PNSHDWWISEN GetNewInstance(InstanceParameter instParam)
        {
            PNSHDWWISEN result = null;
            if (instParam.Uid != null)
            {
                result = new PNSHDWWISEN((int)instParam.Uid);
            }
            else
            {
                result = new PNSHDWWISEN();
            }
            result.CurrentLocation = instParam.Location;
            return result;
        }
        protected override void OnInit()
        {
            base.OnInit();
            Revision.TypeFamily = 35;
            Revision.TypeSubFamily = 16;
            // Current and MaxFwRevision are both set to 3. The compatibility entry lists every
            // revision from MinFwRevision 0 up to 3.
            Revision.Current = (Revision.MaxFwRevision = 3);
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add("0,1,2,3");
            BusLoad = new BusLoad(0, 0);

            // The single output signal uses the GetSignal overload without an option family. It
            // becomes output index 0, read by SignalInput1. The trailing numbers continue from 2
            // to 7 in the diagnostic Adds below.
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.In_Real_Digital_Switch, 1, 1));

            (ProvidedSignals[SignalDirections.Output][0] as Signal).Relationship = "in_1";
            (ProvidedSignals[SignalDirections.Output][0] as Signal).SystemName = "in_1";

            // Becomes input index 0, which the accessor on the next line reads, so this Add must
            // come before all other input Adds.
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 2, 1));
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 3, 1));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            // The cast to Signal lets AnalogInfo be attached before the Add. A factory result of
            // another type would give null, and the AnalogInfo assignment would throw.
            var diagnosticSignal = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 4, 1) as Signal;

            var analogueInfo = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            analogueInfo.Min_Value = 0;
            analogueInfo.Max_Value = 100;
            analogueInfo.Priority = SchedulerPriority.LOW_PRIORITY;
            analogueInfo.ReadAddress = 13;
            // Invariant culture keeps the stored text of uint.MaxValue independent of regional
            // settings.
            analogueInfo.InvalidValue = Convert.ToString(uint.MaxValue, System.Globalization.CultureInfo.InvariantCulture);
            analogueInfo.WriteAddress = -1;
            analogueInfo.Num_bytes = 1;
            analogueInfo.Multiplier = 1;
            analogueInfo.Unit_Exponent = 1;
            analogueInfo.MeasureUnit = FENTATIA.Common.MeasureUnits.Percentage;

            diagnosticSignal.AnalogInfo = analogueInfo;

            ProvidedSignals[SignalDirections.Input].Add(diagnosticSignal);
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";


            // Matches the previous quality index except for the modality and ReadAddress 14
            // instead of 13. It becomes input index 3.
            var diagnosticSignal2 = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Diagnostic_SubMaster_WiDup_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 5, 1) as Signal;

            var analogueInfo2 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            analogueInfo2.Min_Value = 0;
            analogueInfo2.Max_Value = 100;
            analogueInfo2.Priority = SchedulerPriority.LOW_PRIORITY;
            analogueInfo2.ReadAddress = 14;
            analogueInfo2.InvalidValue = Convert.ToString(uint.MaxValue, System.Globalization.CultureInfo.InvariantCulture);
            analogueInfo2.WriteAddress = -1;
            analogueInfo2.Num_bytes = 1;
            analogueInfo2.Multiplier = 1;
            analogueInfo2.Unit_Exponent = 1;
            analogueInfo2.MeasureUnit = FENTATIA.Common.MeasureUnits.Percentage;

            diagnosticSignal2.AnalogInfo = analogueInfo2;

            ProvidedSignals[SignalDirections.Input].Add(diagnosticSignal2);
            SignalDiagnostic4QualityIndexSubMaster.Relationship = "diagnostic_qi_submaster";
            SignalDiagnostic4QualityIndexSubMaster.SystemName = "diagnostic_qi_submaster";


            // The battery-low diagnostic uses this DiagnosticInfoDigitalModule instead of analogue
            // settings, through the overload with a trailing true flag. It becomes input index 4.
            var diagnosticInfoDigitalModule = new DiagnosticInfoDigitalModule(12, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 0);

            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Diagnostic_BatteryLow, SchedulerPriority.LOWEST_PRIORITY, diagnosticInfoDigitalModule, 6, 1, true));
            SignalDiagnostic5BatteryLow.Relationship = "diagnostic_battery_low";
            SignalDiagnostic5BatteryLow.SystemName = "diagnostic_battery_low";


            // Battery level reads two bytes from ReadAddress 16 with a 0.01 multiplier, and its
            // range is 0 to 4 in Volt. It becomes input index 5.
            var diagnosticSignal3 = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Diagnostic_Battery_Level, SchedulerPriority.LOWEST_PRIORITY, 7, 1) as Signal;
            var analogueInfo3 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_BatteryLevel, this) as OptionAnalogueSignal;
            analogueInfo3.Min_Value = 0;
            analogueInfo3.Max_Value = 4;
            analogueInfo3.Priority = SchedulerPriority.LOW_PRIORITY;
            analogueInfo3.ReadAddress = 16;
            analogueInfo3.InvalidValue = Convert.ToString(uint.MaxValue, System.Globalization.CultureInfo.InvariantCulture);
            analogueInfo3.WriteAddress = -1;
            analogueInfo3.Num_bytes = 2;
            analogueInfo3.Multiplier = 0.01;
            analogueInfo3.Unit_Exponent = 1;
            analogueInfo3.MeasureUnit = FENTATIA.Common.MeasureUnits.Volt;

            diagnosticSignal3.AnalogInfo = analogueInfo3;

            ProvidedSignals[SignalDirections.Input].Add(diagnosticSignal3);
            SignalDiagnostic6BatteryLevel.Relationship = "diagnostic_battery_level";
            SignalDiagnostic6BatteryLevel.SystemName = "diagnostic_battery_level";


            // Clearing leaves the option added below as the only entry, keyed by the WindowsSensor
            // family that OptionSwitchWireless reads.
            Properties.Clear();
            var option = FactoryOption.GetOption(OptionFamilies.Module_WindowsSensor_Wireless, this) as ModSHDWWISENXXOption;


            // Set before the option is stored, so the entry in Properties carries InputSleepTime 0
            // once OnInit finishes.
            option.InputSleepTime = 0;
            Properties.Add(OptionFamilies.Module_WindowsSensor_Wireless, option);
        }

        

        public ModuleSignal SignalInput1
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal;
            }
        }

        /// <summary>
        /// The diagnostic accessors read input positions 0 to 5 in OnInit's Add order, and OnInit
        /// calls each right after its Add. A different element type there makes the cast return
        /// null.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][0] as ModuleSignalDiagnostic;
            }
        }
        public ModuleSignalDiagnostic SignalDiagnostic2Configuration
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][1] as ModuleSignalDiagnostic;
            }
        }
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][2] as ModuleSignalDiagnostic;
            }
        }

        public ModuleSignalDiagnostic SignalDiagnostic4QualityIndexSubMaster
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][3] as ModuleSignalDiagnostic;
            }
        }
        public ModuleSignalDiagnostic SignalDiagnostic5BatteryLow
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][4] as ModuleSignalDiagnostic;
            }
        }
        public ModuleSignalDiagnostic SignalDiagnostic6BatteryLevel
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][5] as ModuleSignalDiagnostic;
            }
        }

        /// <summary>
        /// Hands the ModSHDWWISENXXOption out through the base property type, so that option must
        /// convert to OptionSwitchWireless.
        /// </summary>
        public override OptionSwitchWireless WirelessProperty
        {
            get
            {
                return OptionSwitchWireless;
            }
        }

        /// <summary>
        /// Creates a new object on each read with zero consumed words and zero variables,
        /// regardless of the analogue diagnostics added in OnInit.
        /// </summary>
        public override WirelessVariableAnalogInfo ConfiguredAnalogueVariables
        {
            get
            {
                return new WirelessVariableAnalogInfo() { ConsumedWord = 0, NumOfVariables = 0 };
            }
        }

    }

}
