/*
 * Describes a Smart Dupline keypad module with bell and lock inputs, two LED outputs, a buzzer
 * output and three diagnostics. Its Properties are cleared, so it adds no module option.
 * GetNewInstance picks the fresh or the restoring constructor and sets the location. OnInit fills
 * in the revision data, the bus load and the signal lists. The typed properties read those lists
 * by fixed position, so the order of the Add calls in OnInit decides what each property returns.
 */
using System.Globalization;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    internal class PNBACCKEYPADDCU : SmartDuplineBase
    {
        #region Constructors

        #region Public Constructors

        public PNBACCKEYPADDCU()
            : base("BACC_KEYPAD_DC_U", ElementFamilies.Module__KeyPad, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// Passes the stored id to the base, together with the same type name, family and network
        /// as the parameterless constructor.
        /// </summary>
        public PNBACCKEYPADDCU(int idToRestore)
            : base("BACC_KEYPAD_DC_U", ElementFamilies.Module__KeyPad, idToRestore, NetworkFamilies.SmartDupline)
        {
        }

        #endregion

        #endregion

        #region Public Static Methods

        /// <summary>
        /// A Uid value selects the restoring constructor with that id; no value selects the
        /// parameterless one. CurrentLocation is copied from instParam in both cases.
        /// </summary>
        public static PNBACCKEYPADDCU GetNewInstance(InstanceParameter instParam)
        {
            PNBACCKEYPADDCU elem = null;

            if (instParam.Uid.HasValue)
            {
                elem = new PNBACCKEYPADDCU(instParam.Uid.Value);
            }
            else
            {
                elem = new PNBACCKEYPADDCU();
            }

            elem.CurrentLocation = instParam.Location;

            return elem;
        }

        #endregion

        #region Protected Methods

        protected override void OnInit()
        {
            // The index-based properties below assume the base leaves the signal lists empty,
            // because each property reads a fixed position.
            base.OnInit();
            Revision.TypeFamily = 12;
            Revision.TypeSubFamily = 16;
            // Sets both MaxFwRevision and Current to 1. A single compatibility group covers
            // revisions 0 and 1.
            Revision.MaxFwRevision = Revision.Current = 1;
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add("0,1");

            BusLoad = new BusLoad(1.2, 4.5);

            // The bell goes to Input position 0 and the lock to position 1, which is where
            // SignalInput1Bell and SignalInput2Lock read them. Both Adds run before the naming
            // lines, because those lines index the list.
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_KeyPad_Bell, 1, 1));
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_KeyPad_Lock, 2, 1));

            (ProvidedSignals[SignalDirections.Input][0] as Signal).Relationship = "in_1";
            (ProvidedSignals[SignalDirections.Input][0] as Signal).SystemName = "in_1";
            (ProvidedSignals[SignalDirections.Input][1] as Signal).Relationship = "in_2";
            (ProvidedSignals[SignalDirections.Input][1] as Signal).SystemName = "in_2";

            // The outputs are appended as LED, LED, buzzer, so they land at positions 0, 1 and 2
            // for the three output properties. The two LED entries share a modality and differ
            // only in the numeric arguments passed to the factory.
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, 3, 1));
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, 4, 2));
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Buzzer, 5, 1));

            (ProvidedSignals[SignalDirections.Output][0] as Signal).Relationship = "out_1";
            (ProvidedSignals[SignalDirections.Output][0] as Signal).SystemName = "out_1";
            (ProvidedSignals[SignalDirections.Output][1] as Signal).Relationship = "out_2";
            (ProvidedSignals[SignalDirections.Output][1] as Signal).SystemName = "out_2";
            (ProvidedSignals[SignalDirections.Output][2] as Signal).Relationship = "out_3";
            (ProvidedSignals[SignalDirections.Output][2] as Signal).SystemName = "out_3";

            // Each diagnostic is appended before its Relationship is set, because the diagnostic
            // properties read positions 0, 1 and 2 of the Diagnostic list.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 6));
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 7));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            // The quality index is a one-byte percentage from 0 to 100, read at address 3. It is
            // attached to the third diagnostic.
            var sigQI = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 8) as Signal;
            var opQI = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;

            opQI.Min_Value = 0;
            opQI.Max_Value = 100;
            opQI.Priority = SchedulerPriority.LOW_PRIORITY;
            opQI.ReadAddress = 3;
            // Stores the decimal text of the all-ones 32-bit value, formatted with the invariant
            // culture so it is the same on every machine.
            opQI.InvalidValue = System.Convert.ToString(0xFFFFFFFF, CultureInfo.InvariantCulture);
            opQI.WriteAddress = -1;
            opQI.Num_bytes = 1;
            opQI.Multiplier = 1;
            opQI.Unit_Exponent = 0x01;
            opQI.MeasureUnit = MeasureUnits.Percentage;
            sigQI.AnalogInfo = opQI;

            ProvidedSignals[SignalDirections.Diagnostic].Add(sigQI);
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            // Leaves Properties empty, so this module exposes no option through it.
            Properties.Clear();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// These accessors depend on the Add order in OnInit. An as cast yields null for a
        /// mismatched entry, and the index fails if the entry is missing.
        /// </summary>
        public ModuleSignal SignalInput1Bell { get { return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; } }
        public ModuleSignal SignalInput2Lock { get { return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; } }

        public ModuleSignal SignalOutput1Led { get { return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal; } }
        public ModuleSignal SignalOutput2Led { get { return ProvidedSignals[SignalDirections.Output][1] as ModuleSignal; } }
        public ModuleSignal SignalOutput3Buzzer { get { return ProvidedSignals[SignalDirections.Output][2] as ModuleSignal; } }

        public ModuleSignalDiagnostic SignalDiagnostic1Presence { get { return ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnostic2Configuration { get { return ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex { get { return ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; } }
    
        #endregion
    }
}
