/*
 * Describes the BSI_TEMANA_U Smart Dupline temperature sensor as model data. GetNewInstance builds
 * it, and OnInit sets its revision data and bus load and fills its signal lists. The properties
 * read the signals back by list position. There is one analog temperature input with its option
 * block, and three diagnostics: presence, configuration OK and an analog quality index. Each
 * signal must be added before its accessor is used, because the accessors index the lists
 * directly.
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
    /// Temperature sensor BSI_TEMANA_U: one analog temperature input and three diagnostics, laid
    /// out as BSI_TEMANB_U.
    /// </summary>
    class PNBSITEMANAU : SmartDuplineBase
    {
        public PNBSITEMANAU()
            : base("BSI_TEMANA_U", ElementFamilies.Module__TempSensor, NetworkFamilies.SmartDupline) { }

        public PNBSITEMANAU(int idToRestore)
            : base("BSI_TEMANA_U", ElementFamilies.Module__TempSensor, idToRestore, NetworkFamilies.SmartDupline) { }

        /// <summary>
        /// A Uid on the parameter selects the restoring constructor so the module keeps that id;
        /// otherwise the parameterless constructor is used. The location is copied in both cases.
        /// </summary>
        public static PNBSITEMANAU GetNewInstance(InstanceParameter instParam)
        {
            PNBSITEMANAU newInst = null;

            if (instParam.Uid.HasValue)
            {
                newInst = new PNBSITEMANAU(instParam.Uid.Value);
            }
            else
            {
                newInst = new PNBSITEMANAU();
            }

            newInst.CurrentLocation = instParam.Location;

            return newInst;
        }

        protected override void OnInit()
        {
            // The base runs first; Properties.Clear at the end then discards every property
            // present at that point, including any the base added.
            base.OnInit();

            // setto le informazioni di revisione
            Revision.TypeFamily = 9;
            Revision.TypeSubFamily = 16;
            // The chained assignment sets both Current and MaxFwRevision to 2, with 0 as the
            // minimum. The two Compatibility entries split those revisions into 0 and 1,2.
            Revision.Current = Revision.MaxFwRevision = 2;
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add("0");
            Revision.Compatibility.Add("1,2");

            //Carico di bus
            BusLoad = new BusLoad(1, 4.5);

            // The temperature signal is fully configured, option included, before it is added at
            // input index 0, which SignalInput1 reads.
            var input1 = FactorySignal.GetSignal(this,SignalDirections.Input, SignalModalities.In_Real_Analogue_Temp, 1, 1) as Signal;
            input1.Relationship = "temperature";
            input1.SystemName = "temperature";

            // The range is -30 to 60 with multiplier 0.1, read as two bytes from address 4.
            // WriteAddress -1 is the value the other modules' options mark as not used.
            var manageAninput1 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Temperature, this) as OptionAnalogueSignal;
            manageAninput1.Min_Value = -30;
            manageAninput1.Max_Value = 60;
            manageAninput1.Multiplier = 0.1;
            manageAninput1.ReadAddress = 4;
            manageAninput1.Priority = SchedulerPriority.LOW_PRIORITY;
            manageAninput1.Unit_Exponent = 1;
            manageAninput1.Num_bytes = 2;
            // Formatting with the invariant culture keeps the stored invalid-value string
            // independent of the current locale.
            manageAninput1.InvalidValue = Convert.ToString(32767, CultureInfo.InvariantCulture);
            manageAninput1.WriteAddress = -1;
            manageAninput1.MeasureUnit = MeasureUnits.CelsiusDegrees;

            input1.AnalogInfo = manageAninput1;

            ProvidedSignals[SignalDirections.Input].Add(input1);

            // Each diagnostic accessor is used right after its Add because it reads a fixed index:
            // presence must go in first, configuration second and quality index third.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 2, 1));
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 3, 1));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            var input3 = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 4, 1) as Signal;

            // One byte from read address 3, limited to 0 to 100 percent; UInt32.MaxValue gives the
            // invalid string 4294967295.
            var manageAnInput3 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            manageAnInput3.Min_Value = 0;
            manageAnInput3.Max_Value = 100;
            manageAnInput3.Priority = SchedulerPriority.LOW_PRIORITY;
            manageAnInput3.ReadAddress = 3;
            manageAnInput3.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            manageAnInput3.WriteAddress = -1;
            manageAnInput3.Num_bytes = 1;
            manageAnInput3.Multiplier = 1.0;
            manageAnInput3.Unit_Exponent = 1;
            manageAnInput3.MeasureUnit = MeasureUnits.Percentage;

            input3.AnalogInfo = manageAnInput3;

            ProvidedSignals[SignalDirections.Diagnostic].Add(input3);
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            // clear not needed info
            Properties.Clear();
        }

        // segnali esposti
        public ModuleSignal SignalInput1
        {
            // The as cast makes each accessor return null rather than throw if the entry at that
            // index is not of the expected type.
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
            get { return ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; }
        }
    }
}
