/*
 * Models the smart Dupline Module__WindSensor element. GetNewInstance restores the module by Uid
 * or creates it, then sets the location. OnInit fixes the firmware type and revision window and
 * sets the bus load. It then builds one analogue wind input on channel 1 and three diagnostics on
 * channels 2 to 4, attaching analogue options to the wind input and the quality index. Diagnostics
 * are added before being named through positional accessors, so their adding order must match the
 * accessor indexes.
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
    /// Smart Dupline anemometer BSN_ANE_U: the wind speed as analog input, plus the three
    /// diagnostics. The wind-speed range and scaling are those of the Simple Dupline BSN_ANE.
    /// </summary>
    class PNBSNANEU : SmartDuplineBase
    {
        public PNBSNANEU()
            : base("BSN_ANE_U", ElementFamilies.Module__WindSensor, NetworkFamilies.SmartDupline) { }

        public PNBSNANEU(int idToRestore)
            : base("BSN_ANE_U", ElementFamilies.Module__WindSensor, idToRestore, NetworkFamilies.SmartDupline) { }

        /// <summary>
        /// A saved Uid restores the module under that id; without one a fresh id is assigned. The
        /// location is set in both cases.
        /// </summary>
        public static PNBSNANEU GetNewInstance(InstanceParameter instParam)
        {
            PNBSNANEU newInst = null;

            // Uid is nullable. HasValue keeps a stored id when restoring.
            if (instParam.Uid.HasValue)
            {
                newInst = new PNBSNANEU(instParam.Uid.Value);
            }
            else
            {
                newInst = new PNBSNANEU();
            }

            newInst.CurrentLocation = instParam.Location;

            return newInst;
        }

        protected override void OnInit()
        {
            base.OnInit();

            // These family and subfamily numbers differ from the lux sensor's in this document.
            Revision.TypeFamily = 17;
            Revision.TypeSubFamily = 16;
            // Current and MaxFwRevision both become 2, so a new module starts at its highest
            // revision.
            Revision.Current = Revision.MaxFwRevision = 2;
            Revision.MinFwRevision = 0;
            // Lists every revision from MinFwRevision 0 to MaxFwRevision 2. Update it together
            // with those bounds.
            Revision.Compatibility.Add("0,1,2");

            // Both values differ from those of the lux sensor.
            BusLoad = new BusLoad(2, 4.5);

            var input1 = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Wind, 1, 1) as Signal;
            // Links the signal to the same option family that supplies its AnalogInfo below. The
            // lux sensor leaves this key unset.
            input1.ProviderRelatedPropertyKey = OptionFamilies.Module_Analogue_Anemometer;
            input1.Relationship = "wind";
            input1.SystemName = "wind";

            var manageAninput1 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Anemometer, this) as OptionAnalogueSignal;
            // Reported range is 0 to 25 in meters per second.
            manageAninput1.Min_Value = 0;
            manageAninput1.Max_Value = 25;
            manageAninput1.Priority = SchedulerPriority.LOW_PRIORITY;
            // Two bytes at address 4. With Multiplier 1.0, a raw 12 reads as 12 m/s, and "32767",
            // the largest signed two-byte value, marks an invalid reading.
            manageAninput1.ReadAddress = 4;
            manageAninput1.WriteAddress = -1;
            manageAninput1.Num_bytes = 2;
            manageAninput1.InvalidValue = Convert.ToString(32767, CultureInfo.InvariantCulture);
            manageAninput1.MeasureUnit = MeasureUnits.MetersPerSecond;
            manageAninput1.Multiplier = 1.0;
            manageAninput1.Unit_Exponent = 1;

            input1.AnalogInfo = manageAninput1;

            ProvidedSignals[SignalDirections.Input].Add(input1);

            // Diagnostic signals are read back by position: presence, configuration, quality index.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 2, 1));
            // The diagnostics use 2, 3 and 4, directly after the single input's channel 1. The lux
            // sensor uses 3 to 5 after its two inputs.
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 3, 1));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            // The quality index is a diagnostic signal cast to Signal so it can take analogue
            // options. It is read back later as ModuleSignalDiagnostic.
            var input3 = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 4, 1) as Signal;

            var manageAnInput3 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            manageAnInput3.Min_Value = 0;
            manageAnInput3.Max_Value = 100;
            manageAnInput3.Priority = SchedulerPriority.LOW_PRIORITY;
            // Same register and scaling as the lux sensor's quality index: one byte at address 3,
            // 0 to 100 percent, unscaled.
            manageAnInput3.ReadAddress = 3;
            manageAnInput3.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            manageAnInput3.WriteAddress = -1;
            manageAnInput3.Num_bytes = 1;
            manageAnInput3.Multiplier = 1.0;
            manageAnInput3.Unit_Exponent = 1;
            manageAnInput3.MeasureUnit = MeasureUnits.Percentage;

            input3.AnalogInfo = manageAnInput3;

            ProvidedSignals[SignalDirections.Diagnostic].Add(input3);
            // Named only after the add, because the accessor reads diagnostic index 2.
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            // clear not needed info
            Properties.Clear();
        }

        public ModuleSignal SignalInput1Ane
        {
            // Index 0 is the only input. The result is null if the entry is not a ModuleSignal.
            get { return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; }
        }

        public ModuleSignalDiagnostic SignalDiagnostic1Presence
        {
            get { return ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; }
        }

        public ModuleSignalDiagnostic SignalDiagnostic2Configuration
        {
            get { return ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; }
        }

        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex
        {
            // Returns the quality index at position 2, or null if that entry is not a
            // ModuleSignalDiagnostic.
            get { return ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; }
        }
    }
}
