/*
 * Describes one Smart Dupline cabinet module type: its firmware revision fields, bus load, the
 * signals it provides and a single diagnostic status option. GetNewInstance picks a constructor by
 * whether an id is given, then sets the location. OnInit fills the Input and Diagnostic signal
 * lists. Each public accessor reads these lists by fixed index or the Properties dictionary by
 * key, so the order of the Add calls in OnInit decides which signal each accessor returns. That
 * also means OnInit must have run before those accessors or the Relationship and SystemName
 * assignments can find anything.
 */
namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    using System;
    using System.Globalization;
    using FENTATIA.Common;
    using FENTATIA.Model.Common;
    using FENTATIA.Model.Diagnostics;
    using FENTATIA.Model.Factories;
    using FENTATIA.Model.Options;
    using FENTATIA.Model.Templates;

    /// <summary>
    /// Represents a PNSB2REP230 Smart DUPLINE module.
    /// </summary>
    internal class PNSB2REP230 : SmartDuplineBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PNSB2REP230" />
        /// class.
        /// </summary>
        public PNSB2REP230()
            : base("SB2REP230", Common.ElementFamilies.Module__CabinetModule, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PNSB2REP230" />
        /// class.
        /// </summary>
        /// <param name="idToRestore">Id of the module to restore.</param>
        public PNSB2REP230(int idToRestore)
            : base("SB2REP230", Common.ElementFamilies.Module__CabinetModule, idToRestore, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// Gets a new instance of PNSB2REP230 module.
        /// </summary>
        /// <param name="instParam">Instance parameters.</param>
        /// <returns>The new instance.</returns>
        public static PNSB2REP230 GetNewInstance(InstanceParameter instParam)
        {
            // Starts as null and is always assigned by one of the two branches below.
            PNSB2REP230 newModule = null;
            // With a Uid the restoring constructor passes that id to the base class; without one
            // the parameterless constructor lets the base class handle identity itself.
            if (instParam.Uid.HasValue)
            {
                newModule = new PNSB2REP230(instParam.Uid.Value);
            }
            else
            {
                newModule = new PNSB2REP230();
            }

            // The location is copied after construction on both paths, so a restored module and a
            // new one get it the same way.
            newModule.CurrentLocation = instParam.Location;

            // Only Uid and Location from instParam are used here.
            return newModule;
        }

        /// <summary>
        /// Called at the end of the Init method.
        /// </summary>
        protected override void OnInit()
        {
            // The base implementation runs first, so any fields it also sets are overwritten by
            // the assignments that follow.
            base.OnInit();

            this.Revision.TypeFamily = 29;
            this.Revision.TypeSubFamily = 16;
            // The chained assignment gives Current and MaxFwRevision the same value, 1, with
            // MinFwRevision below set to 0.
            this.Revision.MaxFwRevision = this.Revision.Current = 1;
            this.Revision.MinFwRevision = 0;
            // Adds the string "0,1" as one Compatibility entry, not as two separate entries.
            this.Revision.Compatibility.Add("0,1");

            // Passes the two fixed values straight to the BusLoad constructor, replacing any bus
            // load set earlier.
            this.BusLoad = new BusLoad(1.1, 4.5);

            // INPUTS DEFINITION
            this.ProvidedSignals[Common.SignalDirections.Input].Add(FactorySignal.GetSignal(this, Common.SignalDirections.Input, Common.SignalModalities.In_Real_Digital_Diagnostic, 1, 1));

            // This can only follow the Add above: SignalInputDiagnostic reads Input index 0, which
            // is that signal provided the Input list was empty before it.
            this.SignalInputDiagnostic.Visibility = Visibilities.HiddenToTheUser;

            // The casts to Signal and OptionAnalogueSignal assume the factories return those
            // types; otherwise "as" yields null and the assignments below throw
            // NullReferenceException.
            var sig2 = FactorySignal.GetSignal(this, Common.SignalDirections.Input, Common.SignalModalities.In_Real_Analogue_CurrentBusRepeated, 2, 1) as Signal;
            var analogInfo2 = FactoryOption.GetOption(Common.OptionFamilies.Module_Analogue_BusCurrentRepetead, this) as OptionAnalogueSignal;
            analogInfo2.Min_Value = 0;
            // ushort.MaxValue is 65535, the largest value the two bytes set in Num_bytes can hold.
            analogInfo2.Max_Value = ushort.MaxValue;
            analogInfo2.Priority = SchedulerPriority.LOW_PRIORITY;
            analogInfo2.ReadAddress = 5;
            // uint.MaxValue is written with the invariant culture, giving "4294967295" on every
            // machine; this lies above Max_Value, so no in-range reading equals it.
            analogInfo2.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
            // -1 is stored here instead of a write address, unlike ReadAddress.
            analogInfo2.WriteAddress = -1;
            analogInfo2.Num_bytes = 2;
            // The scale factor differs per signal: 1e-3 here, 0.01 for the voltage and 1 for the
            // quality index, with the unit set just below.
            analogInfo2.Multiplier = 1e-3;
            analogInfo2.Unit_Exponent = 1;
            analogInfo2.MeasureUnit = MeasureUnits.Milliampere;
            sig2.AnalogInfo = analogInfo2;
            // Added only after its AnalogInfo is complete; as the second Input entry it is what
            // SignalInput2CurrentRepeated returns at index 1.
            this.ProvidedSignals[Common.SignalDirections.Input].Add(sig2);
            // Relationship and SystemName both get the same text, set on the local variable after
            // the Add.
            sig2.Relationship = "bus_current_repeated";
            sig2.SystemName = "bus_current_repeated";

            // Built the same way as the current signal, but with a different modality, option
            // family, scale and unit.
            var sig3 = FactorySignal.GetSignal(this, Common.SignalDirections.Input, Common.SignalModalities.In_Real_Analogue_VoltageBusRepeated, 3, 1) as Signal;
            var analogInfo3 = FactoryOption.GetOption(Common.OptionFamilies.Module_Analogue_BusVoltageRepetead, this) as OptionAnalogueSignal;
            analogInfo3.Min_Value = 0;
            analogInfo3.Max_Value = ushort.MaxValue;
            analogInfo3.Priority = SchedulerPriority.LOW_PRIORITY;
            // ReadAddress 7 sits two above the current signal's 5, matching that signal's
            // Num_bytes of 2.
            analogInfo3.ReadAddress = 7;
            analogInfo3.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
            analogInfo3.WriteAddress = -1;
            analogInfo3.Num_bytes = 2;
            analogInfo3.Multiplier = 0.01;
            analogInfo3.Unit_Exponent = 1;
            analogInfo3.MeasureUnit = MeasureUnits.Volt;
            sig3.AnalogInfo = analogInfo3;
            // Third Input entry, so SignalInput3VoltageRepeated at index 2 returns it.
            this.ProvidedSignals[Common.SignalDirections.Input].Add(sig3);
            sig3.Relationship = "bus_voltage_repeated";
            sig3.SystemName = "bus_voltage_repeated";

            // SignalDiagnostic1Presence reads Diagnostic index 0, so the two lines after this Add
            // name this signal only while the Diagnostic list was empty before it.
            this.ProvidedSignals[Common.SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, Common.SignalDirections.Diagnostic, Common.SignalModalities.In_Real_Digital_Diagnostic_Presence, Common.SchedulerPriority.LOWEST_PRIORITY, 4, 1, true));
            this.SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            this.SignalDiagnostic1Presence.SystemName = "diagnostic_presence";
            // Second Diagnostic entry, read back through SignalDiagnostic2Configuration at index
            // 1.
            this.ProvidedSignals[Common.SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, Common.SignalDirections.Diagnostic, Common.SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, Common.SchedulerPriority.LOWEST_PRIORITY, 5, 1, true));
            this.SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            this.SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";
            // The scheduler priority passed here (LOWEST_PRIORITY) is a separate value from the
            // option's Priority set below (LOW_PRIORITY).
            var sig6 = FactorySignal.GetDiagnosticSignal(this, Common.SignalDirections.Diagnostic, Common.SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, Common.SchedulerPriority.LOWEST_PRIORITY, 6, 1, true) as Signal;
            var analogInfo6 = FactoryOption.GetOption(Common.OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            analogInfo6.Min_Value = 0;
            // Unlike the bus signals, the range is 0 to 100, read as a single byte (Num_bytes 1)
            // from address 3 with a multiplier of 1.
            analogInfo6.Max_Value = 100;
            analogInfo6.Priority = SchedulerPriority.LOW_PRIORITY;
            analogInfo6.ReadAddress = 3;
            analogInfo6.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
            analogInfo6.WriteAddress = -1;
            analogInfo6.Num_bytes = 1;
            analogInfo6.Multiplier = 1;
            analogInfo6.Unit_Exponent = 1;
            analogInfo6.MeasureUnit = MeasureUnits.Percentage;
            sig6.AnalogInfo = analogInfo6;
            // Third Diagnostic entry; the SignalDiagnostic3QualityIndex accessor used on the next
            // lines resolves to this same sig6 through index 2.
            this.ProvidedSignals[Common.SignalDirections.Diagnostic].Add(sig6);
            this.SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            this.SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            // The five flag diagnostics that follow share the first three constructor arguments
            // (4, Byte, 1) and differ only in the last, which steps from 0 here to 4 for the peak
            // over supply signal.
            var diag71 = new DiagnosticInfoDigitalModule(4, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 0);
            // Fourth Diagnostic entry, index 3, read by SignalDiagnostic4WrongConnection.
            this.ProvidedSignals[Common.SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, Common.SignalDirections.Diagnostic, Common.SignalModalities.In_Real_Digital_Diagnostic_WrongConnection, Common.SchedulerPriority.LOWEST_PRIORITY, diag71, 7, 1, true));
            this.SignalDiagnostic4WrongConnection.Relationship = "diagnostic_wrong_connection";
            this.SignalDiagnostic4WrongConnection.SystemName = "diagnostic_wrong_connection";

            var diag72 = new DiagnosticInfoDigitalModule(4, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 1);
            // Index 4, read by SignalDiagnostic5ShortCircuit; its last DiagnosticInfoDigitalModule
            // argument is 1.
            this.ProvidedSignals[Common.SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, Common.SignalDirections.Diagnostic, Common.SignalModalities.In_Real_Digital_Diagnostic_ShortCircuit, Common.SchedulerPriority.LOWEST_PRIORITY, diag72, 8, 1, true));
            this.SignalDiagnostic5ShortCircuit.Relationship = "diagnostic_short_circuit";
            this.SignalDiagnostic5ShortCircuit.SystemName = "diagnostic_short_circuit";

            var diag73 = new DiagnosticInfoDigitalModule(4, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 2);
            // Index 5, read by SignalDiagnostic6OverloadWarning; last argument 2.
            this.ProvidedSignals[Common.SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, Common.SignalDirections.Diagnostic, Common.SignalModalities.In_Real_Digital_Diagnostic_OverLoadWarning, Common.SchedulerPriority.LOWEST_PRIORITY, diag73, 9, 1, true));
            this.SignalDiagnostic6OverloadWarning.Relationship = "diagnostic_overload_warning";
            this.SignalDiagnostic6OverloadWarning.SystemName = "diagnostic_overload_warning";

            var diag74 = new DiagnosticInfoDigitalModule(4, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 3);
            // Index 6, read by SignalDiagnostic7OverloadProtection; last argument 3.
            this.ProvidedSignals[Common.SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, Common.SignalDirections.Diagnostic, Common.SignalModalities.In_Real_Digital_Diagnostic_OverLoadProtection, Common.SchedulerPriority.LOWEST_PRIORITY, diag74, 10, 1, true));
            this.SignalDiagnostic7OverloadProtection.Relationship = "diagnostic_overload_protection";
            this.SignalDiagnostic7OverloadProtection.SystemName = "diagnostic_overload_protection";

            var diag75 = new DiagnosticInfoDigitalModule(4, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 4);
            // Index 7, the last Diagnostic entry, read by SignalDiagnostic8PeakOverSupply; last
            // argument 4.
            this.ProvidedSignals[Common.SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, Common.SignalDirections.Diagnostic, Common.SignalModalities.In_Real_Digital_Diagnostic_PeakOverSupply, Common.SchedulerPriority.LOWEST_PRIORITY, diag75, 11, 1, true));
            this.SignalDiagnostic8PeakOverSupply.Relationship = "diagnostic_peak_over_supply";
            this.SignalDiagnostic8PeakOverSupply.SystemName = "diagnostic_peak_over_supply";

            // Clearing drops every option the base class or earlier code put in Properties,
            // leaving only the status option added next.
            this.Properties.Clear();
            // DiagnosticDirectionOption looks this entry up by the same key and casts it with
            // "as", so it returns null if the factory returns a type other than
            // OptionDiagnosticModuleRepeaterStatus.
            this.Properties.Add(OptionFamilies.Module_Diagnostic_Status, FactoryOption.GetOption(OptionFamilies.Module_Diagnostic_Status, this));
        }

        /// <summary>
        /// Gets the diagnostic input signal.
        /// </summary>
        public ModuleSignal SignalInputDiagnostic => this.ProvidedSignals[Common.SignalDirections.Input][0] as ModuleSignal;

        /// <summary>
        /// Gets the current repeated signal.
        /// </summary>
        public ModuleSignal SignalInput2CurrentRepeated => this.ProvidedSignals[Common.SignalDirections.Input][1] as ModuleSignal;

        /// <summary>
        /// Gets the voltage repeated signal.
        /// </summary>
        public ModuleSignal SignalInput3VoltageRepeated => this.ProvidedSignals[Common.SignalDirections.Input][2] as ModuleSignal;

        /// <summary>
        /// Gets the diagnostic presence signal.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence => this.ProvidedSignals[Common.SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic;

        /// <summary>
        /// Gets the diagnostic configuration signal.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic2Configuration => this.ProvidedSignals[Common.SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic;

        /// <summary>
        /// Gets the diagnostic quality index signal.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex => this.ProvidedSignals[Common.SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic;

        /// <summary>
        /// Gets the diagnostic wrong connection signal.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic4WrongConnection => this.ProvidedSignals[Common.SignalDirections.Diagnostic][3] as ModuleSignalDiagnostic;

        /// <summary>
        /// Gets the diagnostic short circuit signal.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic5ShortCircuit => this.ProvidedSignals[Common.SignalDirections.Diagnostic][4] as ModuleSignalDiagnostic;

        /// <summary>
        /// Gets the diagnostic overload warning signal.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic6OverloadWarning => this.ProvidedSignals[Common.SignalDirections.Diagnostic][5] as ModuleSignalDiagnostic;

        /// <summary>
        /// Gets the diagnostic overload protection signal.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic7OverloadProtection => this.ProvidedSignals[Common.SignalDirections.Diagnostic][6] as ModuleSignalDiagnostic;

        /// <summary>
        /// Gets the diagnostic peak over supply signal.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic8PeakOverSupply => this.ProvidedSignals[Common.SignalDirections.Diagnostic][7] as ModuleSignalDiagnostic;

        /// <summary>
        /// Gets the repeater status diagnostic option.
        /// </summary>
        public OptionDiagnosticModuleRepeaterStatus DiagnosticDirectionOption => this.Properties[OptionFamilies.Module_Diagnostic_Status] as OptionDiagnosticModuleRepeaterStatus;
    }
}
