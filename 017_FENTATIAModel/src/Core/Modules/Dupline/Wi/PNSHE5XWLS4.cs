/*
 * Describes a four-button wireless switch module on the WiDupline network for the model layer. A
 * static factory builds it from an InstanceParameter, restoring a saved identity when one is
 * given. The OnInit override fills two signal lists and the property table: the button signals go
 * into the Output list at indexes 0 to 3, and six diagnostics go into the Input list at indexes 0
 * to 5. Every typed getter reads those lists back by fixed position, so the add order in OnInit is
 * what the getters depend on. Three of the diagnostics carry an OptionAnalogueSignal that sets
 * their read address, range, scale and unit.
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
    /// Model of the four-button wireless switch in the E5X frame: the layout of PNSHA4XWLS4 (four
    /// buttons, then the diagnostics), with its own part number and sub-family.
    /// </summary>
    internal class PNSHE5XWLS4 : WiDuplineBaseV1
    {
        /// <summary>
        /// Creates the model with a fresh identity; both constructors fix the same part string,
        /// element family and network family.
        /// </summary>
        public PNSHE5XWLS4() : base("SHE5XWLS4", ElementFamilies.Module__Wireless, NetworkFamilies.WiDupline)
        {

        }
        /// <summary>
        /// Rebuilds the model under an identity that already exists; GetNewInstance uses this
        /// constructor when the parameter carries a Uid.
        /// </summary>
        public PNSHE5XWLS4(int idToRestore) : base("SHE5XWLS4", ElementFamilies.Module__Wireless, idToRestore, NetworkFamilies.WiDupline)
        {

        }

        /// <summary>
        /// Looks the option up by the same key OnInit stores it under; the as cast gives null
        /// rather than throwing if the stored object is of another type.
        /// </summary>
        public ModSHxxXWLS4Option OptionSwitchWireless
        {
            get
            {
                return Properties[OptionFamilies.Module_Switch_Wireless] as ModSHxxXWLS4Option;
            }
        }

        /// <summary>
        /// Picks the constructor by whether Uid has a value: a Uid of 42 calls the restoring
        /// constructor with 42, and a null Uid calls the parameterless one.
        /// </summary>
        public static PNSHE5XWLS4 GetNewInstance(InstanceParameter instParam)
        {
            PNSHE5XWLS4 result = null;
            if (instParam.Uid != null)
            {
                result = new PNSHE5XWLS4((int)instParam.Uid);
            }
            else
            {
                result = new PNSHE5XWLS4();
            }
            // Location is not passed to either constructor, so it is set here, after construction,
            // on whichever instance was built.
            result.CurrentLocation = instParam.Location; 
            return result;
        }
        protected override void OnInit()
        {
            // The base setup runs first, so the revision, bus load, signals and properties
            // assigned below are the last values written by this method.
            base.OnInit();
            Revision.TypeFamily = 34;
            Revision.TypeSubFamily = 32;
            // The nested assignment sets MaxFwRevision to 1 and then Current to that same 1; with
            // MinFwRevision 0, the revisions run from 0 to 1, the same two values listed in the
            // compatibility entry.
            Revision.Current = (Revision.MaxFwRevision = 1);
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add("0,1");
            BusLoad = new BusLoad(0,0);

            // Adds one push-button signal per button, in button order; the trailing pair of
            // numbers runs from 1,1 for the first button to 4,4 for the fourth. List positions 0
            // to 3 must stay in step with these because SignalInput1 to SignalInput4 read by
            // index.
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation, 1, 1));
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation, 2, 2));
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation, 3, 3));
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation, 4, 4));

            (ProvidedSignals[SignalDirections.Output][0] as Signal).Relationship = "in_1";
            (ProvidedSignals[SignalDirections.Output][0] as Signal).SystemName = "in_1";
            (ProvidedSignals[SignalDirections.Output][1] as Signal).Relationship = "in_2";
            (ProvidedSignals[SignalDirections.Output][1] as Signal).SystemName = "in_2";
            (ProvidedSignals[SignalDirections.Output][2] as Signal).Relationship = "in_3";
            (ProvidedSignals[SignalDirections.Output][2] as Signal).SystemName = "in_3";
            (ProvidedSignals[SignalDirections.Output][3] as Signal).Relationship = "in_4";
            (ProvidedSignals[SignalDirections.Output][3] as Signal).SystemName = "in_4";


            // The diagnostics continue the numbering after the buttons, 5 to 10, and go into the
            // Input list rather than the Output list used for the buttons. The property just below
            // reads Input index 0, so it names this signal only while that list was empty before
            // this Add.
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 5, 1));
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 6, 1));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            // Built but not yet added: its analogue settings are attached first and the Add
            // follows, so the signal lands at Input index 2 with its settings already in place.
            var diagnosticSignal = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 7, 1) as Signal;

            // Quality index on read address 13: one byte, multiplier 1, range 0 to 100 percent, so
            // a raw 57 reads as 57 percent.
            var analogueInfo = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            analogueInfo.Min_Value = 0;
            analogueInfo.Max_Value = 100;
            analogueInfo.Priority = SchedulerPriority.LOW_PRIORITY;
            analogueInfo.ReadAddress = 13;
            // uint.MaxValue written with the invariant culture gives the string 4294967295 on any
            // machine locale; that string marks a reading as invalid.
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


            // Same settings as the quality index, but for the sub-master on read address 14; this
            // signal lands at Input index 3.
            var diagnosticSignal2 = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Diagnostic_SubMaster_WiDup_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 8, 1) as Signal;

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


            // Battery-low is a digital diagnostic, described by a DiagnosticInfoDigitalModule
            // passed to a different GetDiagnosticSignal overload instead of an
            // OptionAnalogueSignal.
            var diagnosticInfoDigitalModule = new DiagnosticInfoDigitalModule(12, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 0);

            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Diagnostic_BatteryLow, SchedulerPriority.LOWEST_PRIORITY, diagnosticInfoDigitalModule, 9, 1, true));
            SignalDiagnostic5BatteryLow.Relationship = "diagnostic_battery_low";
            SignalDiagnostic5BatteryLow.SystemName = "diagnostic_battery_low";


            // Battery level reads two bytes from address 16 with a multiplier of 0.01 in volts, so
            // a raw 275 reads as 2.75 V; it lands at Input index 5.
            var diagnosticSignal3 = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Diagnostic_Battery_Level, SchedulerPriority.LOWEST_PRIORITY, 10, 1) as Signal;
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


            // Clearing drops any options already in Properties, so after init the table holds only
            // the wireless option that OptionSwitchWireless and WirelessProperty read.
            Properties.Clear();
            var option = FactoryOption.GetOption(OptionFamilies.Module_Switch_Wireless, this) as ModSHxxXWLS4Option;
            Properties.Add(OptionFamilies.Module_Switch_Wireless, option);
        }

        /// <summary>
        /// The four button getters read the Output list at positions 0 to 3, in the order OnInit
        /// added them; the as cast gives null if an entry is not a ModuleSignal.
        /// </summary>
        public ModuleSignal SignalInput1
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal;
            }
        }
        public ModuleSignal SignalInput2
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][1] as ModuleSignal;
            }
        }
        public ModuleSignal SignalInput3
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][2] as ModuleSignal;
            }
        }
        public ModuleSignal SignalInput4
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][3] as ModuleSignal;
            }
        }

        /// <summary>
        /// This exposes the device-specific option through the base type. It is null before OnInit
        /// runs, or if the factory returns another type.
        /// </summary>
        public override OptionSwitchWireless WirelessProperty
        {
            get
            {
                return OptionSwitchWireless;
            }
        }

        /// <summary>
        /// Each diagnostic getter maps to a fixed Input index from 0 to 5, in the order OnInit adds
        /// them; reordering those Adds would make these getters return other signals under the same
        /// names.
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
        /// No analogue variables are configured, so both the consumed words and the variable count
        /// are zero.
        /// </summary>
        public override WirelessVariableAnalogInfo ConfiguredAnalogueVariables
        {
            get
            {
                // A new object is built on every call, so a caller changing its fields does not
                // affect what later reads return.
                return new WirelessVariableAnalogInfo() { ConsumedWord = 0, NumOfVariables = 0 };
            }
        }
    }
}
