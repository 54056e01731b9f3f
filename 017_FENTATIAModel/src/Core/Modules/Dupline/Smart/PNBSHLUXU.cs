/*
 * Models the smart Dupline Module__LuxSensor element. GetNewInstance restores the module by Uid or
 * creates it, then sets the location. OnInit fixes the firmware type and revision window and sets
 * the bus load. It then builds two analogue inputs (lux on channel 1, vbus on channel 2) and three
 * diagnostics on channels 3 to 5, each given an OptionAnalogueSignal with its register address,
 * width, range, invalid marker and scaling. Every signal is added before it is named through a
 * positional accessor, so adding order and accessor indexes must agree.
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
    /// Smart Dupline light-level sensor BSH_LUX_U: the lux reading and the bus voltage as analog
    /// inputs, plus the three diagnostics. Its lux and bus-voltage registers are those of the
    /// motion detectors of the same firmware family (SHA4XP90L).
    /// </summary>
    class PNBSHLUXU : SmartDuplineBase
    {
        public PNBSHLUXU()
            : base("BSH_LUX_U", ElementFamilies.Module__LuxSensor, NetworkFamilies.SmartDupline) { }

        public PNBSHLUXU(int idToRestore)
            : base("BSH_LUX_U", ElementFamilies.Module__LuxSensor, idToRestore, NetworkFamilies.SmartDupline) { }

        /// <summary>
        /// A saved Uid restores the module under that id; without one a fresh id is assigned. The
        /// location is set in both cases.
        /// </summary>
        public static PNBSHLUXU GetNewInstance(InstanceParameter instParam)
        {
            PNBSHLUXU newInst = null;

            // Uid is nullable. HasValue selects the restoring constructor.
            if (instParam.Uid.HasValue)
            {
                newInst = new PNBSHLUXU(instParam.Uid.Value);
            }
            else
            {
                newInst = new PNBSHLUXU();
            }

            newInst.CurrentLocation = instParam.Location;

            return newInst;
        }

        protected override void OnInit()
        {
            base.OnInit();

            // The family and subfamily numbers are fixed per module type and differ from those of
            // the anemometer in this document.
            Revision.TypeFamily = 10;
            Revision.TypeSubFamily = 192;
            // The chained assignment sets both Current and MaxFwRevision to 3, so a new module
            // starts at the highest revision.
            Revision.Current = Revision.MaxFwRevision = 3;
            Revision.MinFwRevision = 0;
            // The string lists every revision from MinFwRevision 0 to MaxFwRevision 3. It has to
            // change together with those bounds.
            Revision.Compatibility.Add("0,1,2,3");

            BusLoad = new BusLoad(6.3, 5.5);

            // Inputs are read back by position: lux first (0), bus voltage second (1).
            var input1 = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Lux, 1, 1) as Signal;
            input1.Relationship = "light";
            input1.SystemName = "light";

            var manageAninput1 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Luxmeter, this) as OptionAnalogueSignal;
            manageAninput1.Min_Value = 0;
            // Lux range is 0 to 100000, read from four bytes at address 4 and left unscaled by
            // Multiplier 1, so a raw 850 reads as 850 lux.
            manageAninput1.Max_Value = 100000;
            manageAninput1.Priority = SchedulerPriority.LOW_PRIORITY;
            manageAninput1.ReadAddress = 4;
            manageAninput1.WriteAddress = -1;
            manageAninput1.Num_bytes = 4;
            // The invalid marker is UInt32.MaxValue written as "4294967295", the all-ones value of
            // a four-byte reading.
            manageAninput1.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            manageAninput1.MeasureUnit = MeasureUnits.Lux;
            manageAninput1.Multiplier = 1;
            manageAninput1.Unit_Exponent = 1;

            input1.AnalogInfo = manageAninput1;

            ProvidedSignals[SignalDirections.Input].Add(input1);

            // The vbus input uses channel 2 and becomes input index 1, which SignalInput2VBus
            // reads.
            var input2 = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Vbus, 2, 1) as Signal;
            input2.Relationship = "vbus";
            input2.SystemName = "vbus";

            var manageAninput2 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_VBus, this) as OptionAnalogueSignal;
            manageAninput2.Min_Value = 0;
            // 65535 is the largest unsigned two-byte value. After the 0.01 multiplier, that
            // corresponds to 655.35 V at most.
            manageAninput2.Max_Value = 65535;
            manageAninput2.Priority = SchedulerPriority.LOW_PRIORITY;
            manageAninput2.ReadAddress = 12;
            manageAninput2.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            manageAninput2.WriteAddress = -1;
            manageAninput2.Num_bytes = 2;
            // Hundredths of a volt: a raw 1234 reads as 12.34 V.
            manageAninput2.Multiplier = 0.01;
            manageAninput2.Unit_Exponent = 1;
            manageAninput2.MeasureUnit = MeasureUnits.Volt;

            input2.AnalogInfo = manageAninput2;

            ProvidedSignals[SignalDirections.Input].Add(input2);

            // Diagnostic signals are read back by position: presence, configuration, quality index.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 3, 1));
            // Named through the accessor, so this relies on presence being the first diagnostic
            // added, at index 0.
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 4, 1));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            // Created as a diagnostic on channel 5 but given analogue options like the inputs. It
            // is cast to Signal here and later read back as ModuleSignalDiagnostic.
            var input3 = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 5, 1) as Signal;

            var manageAnInput3 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            manageAnInput3.Min_Value = 0;
            manageAnInput3.Max_Value = 100;
            manageAnInput3.Priority = SchedulerPriority.LOW_PRIORITY;
            // One byte at address 3, range 0 to 100 percent, unscaled, so a raw 87 reads as 87 %.
            manageAnInput3.ReadAddress = 3;
            manageAnInput3.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            manageAnInput3.WriteAddress = -1;
            manageAnInput3.Num_bytes = 1;
            manageAnInput3.Multiplier = 1.0;
            manageAnInput3.Unit_Exponent = 1;
            manageAnInput3.MeasureUnit = MeasureUnits.Percentage;

            input3.AnalogInfo = manageAnInput3;

            ProvidedSignals[SignalDirections.Diagnostic].Add(input3);
            // Named after the add, because the accessor only finds the signal once it sits at
            // diagnostic index 2.
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            // clear not needed info
            Properties.Clear();
        }

        public ModuleSignal SignalInput1Luxmeter
        {
            // Index 0 is the lux input added first in OnInit. The result is null if that entry is
            // not a ModuleSignal.
            get { return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; }
        }

        public ModuleSignal SignalInput2VBus
        {
            get { return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; }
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
            // The as cast yields null if index 2 is not a ModuleSignalDiagnostic.
            get { return ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; }
        }
    }
}
