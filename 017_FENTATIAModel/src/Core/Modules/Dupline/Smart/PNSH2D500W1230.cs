/*
 * Describes a Smart Dupline dimmer module type built on PNSHDimmer. GetNewInstance chooses between
 * a fresh constructor and one that restores an id. OnInit sets the type codes, firmware revision
 * range and bus load, then builds the signal lists and one dimmer option. The main output is a
 * virtual dimmer signal that carries five related signals, four dimmer outputs and one hidden
 * signal, and the option is tied to it through the shared Module_Dimmer key. Ten diagnostic
 * signals follow, seven of them digital flags described by DiagnosticInfoDigitalModule. The
 * accessors read these lists by fixed position, and the two overrides at the end use them to map
 * the virtual output to its option and to its Iglass signal.
 */
using System;
using System.Globalization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Diagnostics;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    /// <summary>
    /// PNSH2D500W1230 300W - 1.25kW
    /// </summary>
    class PNSH2D500W1230 : PNSHDimmer
    {
        /// <summary>
        /// Passes only the model code and the dimmer family to PNSHDimmer, with no id to restore.
        /// </summary>
        public PNSH2D500W1230()
          : base("SH2D500W1230", ElementFamilies.Module__Dimmer)
        {
        }

        /// <summary>
        /// Rebuilds a dimmer that keeps idToRestore, with the same model code and family.
        /// </summary>
        public PNSH2D500W1230(int idToRestore)
          : base("SH2D500W1230", ElementFamilies.Module__Dimmer, idToRestore)
        {
        }

        /// <summary>
        /// With instParam.Uid set, for example to 7, the result is new PNSH2D500W1230(7); otherwise
        /// a fresh instance is created. In both cases the location from instParam is copied onto
        /// it.
        /// </summary>
        public static PNSH2D500W1230 GetNewInstance(InstanceParameter instParam)
        {
            PNSH2D500W1230 result = null;
            if (instParam.Uid.HasValue)
            {
                result = new PNSH2D500W1230(instParam.Uid.Value);
            }
            else
            {
                result = new PNSH2D500W1230();
            }
            result.CurrentLocation = instParam.Location;
            return result;
        }

        protected override void OnInit()
        {
            // The base setup runs first, so Revision, ProvidedSignals and Properties exist before
            // they are configured below.
            base.OnInit();

            Revision.TypeFamily = 0x05;
            Revision.TypeSubFamily = 0x20;

            // Current and MaxFwRevision both start at 5, and MinFwRevision is 0. The compatibility
            // list holds three groups: revisions 0 to 4 together, then 5 and 6 each on their own.
            Revision.MaxFwRevision = Revision.Current = 5;
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add($"0,1,2,3,4");
            Revision.Compatibility.Add($"5");
            Revision.Compatibility.Add($"6");
            BusLoad = new BusLoad(1, 4.5);
            //  Signals
            ISignal signalOutput1Virtual = FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 9, 1, null);
            //=== Out analog signals ===
            signalOutput1Virtual.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 10, 1, signalOutput1Virtual, false));
            // Each related dimmer output takes the next values in both numeric arguments (10 to 13
            // and 1 to 4) and names signalOutput1Virtual as its parent. Every related signal is
            // passed false as its final argument.
            signalOutput1Virtual.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 11, 2, signalOutput1Virtual, false));
            signalOutput1Virtual.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 12, 3, signalOutput1Virtual, false));
            signalOutput1Virtual.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 13, 4, signalOutput1Virtual, false));
            //=== Hidden Out analog signals ===  
            signalOutput1Virtual.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.Out_Real_Dimmer_Hidden, 14, 1, signalOutput1Virtual, false));
            (signalOutput1Virtual as Signal).ProviderRelatedPropertyKey = OptionFamilies.Module_Dimmer;
            (signalOutput1Virtual as Signal).Relationship = "dimmer";
            (signalOutput1Virtual as Signal).SystemName = "dimmer";
            // The virtual signal is added first, so it is output index 0 for SignalOutput1Virtual.
            // Its related list is complete before this Add, with the hidden signal fifth, at
            // related index 4, where SignalHiddenFeedback reads it. Its ProviderRelatedPropertyKey
            // of Module_Dimmer matches the key under which the option is stored at the end of
            // OnInit.
            ProvidedSignals[SignalDirections.Output].Add(signalOutput1Virtual);
            // The Iglass output has no parent and is second in the list, at output index 1.
            // SignalOutput1Iglass reads it there, and OnGetIglassSignal returns it.
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Dimmer_Iglass, 22, 1, null, false));

            //=== Digital diagnostic signal presence ===
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 10, 1, true));
            // SignalDiagnostic1Presence reads diagnostic index 0, the signal added just above, so
            // this naming must follow that Add.
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";


            //=== Digital diagnostic signal Configuration ===
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 11, 1, true));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            //=== Analogue diagnostic signal qualityindex ===
            Signal signalDiagnostic3qualityindex = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 12, 1, true) as Signal;
            // Quality index settings: a single byte read from address 3, a range of 0 to 100 in
            // percent, and WriteAddress set to -1.
            OptionAnalogueSignal optionQI = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            optionQI.Min_Value = 0;
            optionQI.Max_Value = 100;
            optionQI.Priority = SchedulerPriority.LOW_PRIORITY;
            optionQI.ReadAddress = 3;
            // uint.MaxValue formatted with the invariant culture gives 4294967295 regardless of
            // regional settings.
            optionQI.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
            optionQI.WriteAddress = -1;
            optionQI.Num_bytes = 1;
            optionQI.Multiplier = 1;
            optionQI.Unit_Exponent = 1;
            optionQI.MeasureUnit = FENTATIA.Common.MeasureUnits.Percentage;
            // The analogue settings are attached before the Add. The naming below goes through the
            // accessor for index 2 once the signal is in the list.
            signalDiagnostic3qualityindex.AnalogInfo = optionQI;
            ProvidedSignals[SignalDirections.Diagnostic].Add(signalDiagnostic3qualityindex);
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            //=== Digital diagnostic signal over Load warning ===
            DiagnosticInfoDigitalModule info4DigitalModule = new DiagnosticInfoDigitalModule(22, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 0);
            // Overload warning, at diagnostic index 3. This flag and the six that follow share the
            // first three DiagnosticInfoDigitalModule arguments (22, Byte, 1) and differ only in
            // the last one, which runs 0, 1, 2, 3, 4, 5 and then 7.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_OverLoadWarning, SchedulerPriority.LOWEST_PRIORITY, info4DigitalModule, 13, 1, true));
            SignalDiagnostic4OverLoad.Relationship = "diagnostic_overload_warning";
            SignalDiagnostic4OverLoad.SystemName = "diagnostic_overload_warning";

            //=== Digital diagnostic signal OverVoltage ===
            DiagnosticInfoDigitalModule info5DigitalModule = new DiagnosticInfoDigitalModule(22, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 1);
            // Overvoltage, at diagnostic index 4, with the last info argument 1.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_OverVoltage, SchedulerPriority.LOWEST_PRIORITY, info5DigitalModule, 14, 1, true));
            SignalDiagnostic5OverVoltage.Relationship = "diagnostic_overvoltage";
            SignalDiagnostic5OverVoltage.SystemName = "diagnostic_overvoltage";

            //=== Digital diagnostic signal over Temperature ===
            DiagnosticInfoDigitalModule info6DigitalModule = new DiagnosticInfoDigitalModule(22, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 2);
            // Over temperature, at diagnostic index 5, with the last info argument 2.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_OverTemperature, SchedulerPriority.LOWEST_PRIORITY, info6DigitalModule, 15, 1, true));
            SignalDiagnostic6OverTemperature.Relationship = "diagnostic_over_temperature";
            SignalDiagnostic6OverTemperature.SystemName = "diagnostic_over_temperature";

            //=== Digital diagnostic signal HwError ===
            DiagnosticInfoDigitalModule info7DigitalModule = new DiagnosticInfoDigitalModule(22, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 3);
            // Hardware error, at diagnostic index 6, with the last info argument 3.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_HwError, SchedulerPriority.LOWEST_PRIORITY, info7DigitalModule, 16, 1, true));
            SignalDiagnostic7HwError.Relationship = "diagnostic_hw_error";
            SignalDiagnostic7HwError.SystemName = "diagnostic_hw_error";

            //=== Digital diagnostic signal Over Peak ===
            DiagnosticInfoDigitalModule info8DigitalModule = new DiagnosticInfoDigitalModule(22, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 4);
            // Over peak, at diagnostic index 7, with the last info argument 4.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_OverPeak, SchedulerPriority.LOWEST_PRIORITY, info8DigitalModule, 17, 1, true));
            SignalDiagnostic8OverPeak.Relationship = "diagnostic_over_peak";
            SignalDiagnostic8OverPeak.SystemName = "diagnostic_over_peak";

            //=== Digital diagnostic signal load Not Present ===
            DiagnosticInfoDigitalModule info9DigitalModule = new DiagnosticInfoDigitalModule(22, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 5);
            // Load not present, at diagnostic index 8, with the last info argument 5.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_LoadNotPresent, SchedulerPriority.LOWEST_PRIORITY, info9DigitalModule, 18, 1, true));
            SignalDiagnostic9LoadNotPresent.Relationship = "diagnostic_load_not_present";
            SignalDiagnostic9LoadNotPresent.SystemName = "diagnostic_load_not_present";

            //=== Digital diagnostic signal short circuit ===
            DiagnosticInfoDigitalModule info10DigitalModule = new DiagnosticInfoDigitalModule(22, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 7);
            // Short circuit, at diagnostic index 9, with the last info argument 7. Across these
            // seven flags, the numbered argument after the info object rises from 13 to 19.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ShortCircuit, SchedulerPriority.LOWEST_PRIORITY, info10DigitalModule, 19, 1, true));
            SignalDiagnostic10ShortCircuit.Relationship = "diagnostic_short_circuit";
            SignalDiagnostic10ShortCircuit.SystemName = "diagnostic_short_circuit";

            // Clears anything the base setup stored, so Properties holds only the dimmer option,
            // which OptionDimmer looks up through Module_Dimmer.
            Properties.Clear();
            // Single dimmer Option
            OptionDimmerModule opt = (FactoryOption.GetOption(OptionFamilies.Module_Dimmer, null) as OptionDimmerModule);
            // The option is fetched with a null owner and adjusted before it is stored;
            // RamPercentageOffset is set to 23 for this model.
            opt.RamPercentageOffset = 23;
            Properties.Add(OptionFamilies.Module_Dimmer, opt);
        }
        /// <summary>
        /// Virtual Output = SignalOutput1Virtual
        /// </summary>
        public ModuleSignal SignalOutput1Virtual
        {
            get
            {
                // Output index 0, the virtual dimmer added first in OnInit; both overrides below
                // compare against it.
                return (ProvidedSignals[SignalDirections.Output][0]) as ModuleSignal;
            }
        }
        /// <summary>
        /// Retrocatura Hidden ( Related in Output Virtual index 4)
        /// </summary>
        public ModuleSignal SignalHiddenFeedback
        {
            get
            {
                // Reaches through the virtual output to its fifth related signal, the hidden one
                // created with the Input direction. It returns null through the as cast if that
                // entry is not a ModuleSignal.
                return (ProvidedSignals[SignalDirections.Output][0].RelatedSignals[4]) as ModuleSignal;
            }
        }
        public ModuleSignal SignalOutput1Iglass
        {
            get
            {
                return (ProvidedSignals[SignalDirections.Output][1]) as ModuleSignal;
            }
        }
        /// <summary>
        /// The diagnostic accessors mirror the Add order in OnInit: presence at 0, configuration at
        /// 1, quality index at 2, then the seven flags at 3 to 9.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence
        {
            get
            {
                return (ProvidedSignals[SignalDirections.Diagnostic][0]) as ModuleSignalDiagnostic;
            }
        }

        public ModuleSignalDiagnostic SignalDiagnostic2Configuration
        {
            get
            {
                return (ProvidedSignals[SignalDirections.Diagnostic][1]) as ModuleSignalDiagnostic;
            }
        }
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex
        {
            get
            {
                return (ProvidedSignals[SignalDirections.Diagnostic][2]) as ModuleSignalDiagnostic;
            }
        }
        public ModuleSignalDiagnostic SignalDiagnostic4OverLoad
        {
            get
            {
                return (ProvidedSignals[SignalDirections.Diagnostic][3]) as ModuleSignalDiagnostic;
            }
        }
        public ModuleSignalDiagnostic SignalDiagnostic5OverVoltage
        {
            get
            {
                return (ProvidedSignals[SignalDirections.Diagnostic][4]) as ModuleSignalDiagnostic;
            }
        }
        public ModuleSignalDiagnostic SignalDiagnostic6OverTemperature
        {
            get
            {
                return (ProvidedSignals[SignalDirections.Diagnostic][5]) as ModuleSignalDiagnostic;
            }
        }
        public ModuleSignalDiagnostic SignalDiagnostic7HwError
        {
            get
            {
                return (ProvidedSignals[SignalDirections.Diagnostic][6]) as ModuleSignalDiagnostic;
            }
        }
        public ModuleSignalDiagnostic SignalDiagnostic8OverPeak
        {
            get
            {
                return (ProvidedSignals[SignalDirections.Diagnostic][7]) as ModuleSignalDiagnostic;
            }
        }
        public ModuleSignalDiagnostic SignalDiagnostic9LoadNotPresent
        {
            get
            {
                return (ProvidedSignals[SignalDirections.Diagnostic][8]) as ModuleSignalDiagnostic;
            }
        }

        public ModuleSignalDiagnostic SignalDiagnostic10ShortCircuit
        {
            get
            {
                return (ProvidedSignals[SignalDirections.Diagnostic][9]) as ModuleSignalDiagnostic;
            }
        }
        public OptionDimmerModule OptionDimmer
        {
            get
            {
                // Returns the option stored under Module_Dimmer, the same key given to the virtual
                // output as its ProviderRelatedPropertyKey.
                return (Properties[OptionFamilies.Module_Dimmer]) as OptionDimmerModule;
            }
        }
        #region IModuleSingleChannelDimmerSignal

        /// <summary>
        /// Maps a dimmer signal to its option. A null input gives null, and the virtual output,
        /// compared with ==, gives OptionDimmer. Any other signal also gives null, so only one
        /// signal is matched.
        /// </summary>
        public override OptionDimmerModule OnGetDimmerProperty(ModuleSignal dimmerSignal)
        {
            if (dimmerSignal == null)
            {
                return null;
            }
            if (dimmerSignal == SignalOutput1Virtual)
            {
                return OptionDimmer;
            }
            return null;
        }

        /// <summary>
        /// Uses the same matching as OnGetDimmerProperty, but the virtual output yields the Iglass
        /// output at index 1. A null input or any other signal yields null.
        /// </summary>
        public override ModuleSignal OnGetIglassSignal(ModuleSignal dimmerSignal)
        {
            if (dimmerSignal == null)
            {
                return null;
            }
            if (dimmerSignal == SignalOutput1Virtual)
            {
                return SignalOutput1Iglass;
            }
            return null;
        }

        #endregion
    }
}
