/*
 * Describes a Smart Dupline module with one digital switch input and three diagnostics; it adds no
 * output and leaves Properties empty. GetNewInstance picks the fresh or the restoring constructor
 * and sets the location. OnInit fills in the revision data, the bus load and the signal lists. The
 * typed properties read those lists by fixed position, so they depend on the order of the Add
 * calls in OnInit.
 */
using System.Globalization;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    internal class PNBDAINVOLU : SmartDuplineBase
    {
        #region Constructors

        #region Public Constructors

        public PNBDAINVOLU()
            : base("BDA_INVOL_U", ElementFamilies.Module__DecentralUnits, NetworkFamilies.SmartDupline)
        {
        }

        public PNBDAINVOLU(int idToRestore)
            : base("BDA_INVOL_U", ElementFamilies.Module__DecentralUnits, idToRestore, NetworkFamilies.SmartDupline)
        {
        }

        #endregion

        #endregion

        #region Public Static Methods

        /// <summary>
        /// A Uid value selects the restoring constructor with that id; no value selects the
        /// parameterless one. CurrentLocation is copied from instParam in both cases.
        /// </summary>
        public static PNBDAINVOLU GetNewInstance(InstanceParameter instParam)
        {
            PNBDAINVOLU elem = null;

            if (instParam.Uid.HasValue)
            {
                elem = new PNBDAINVOLU(instParam.Uid.Value);
            }
            else
            {
                elem = new PNBDAINVOLU();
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
            Revision.TypeFamily = 16;
            Revision.TypeSubFamily = 16;
            // Sets both MaxFwRevision and Current to 1. A single compatibility group covers
            // revisions 0 and 1.
            Revision.MaxFwRevision = Revision.Current = 1;
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add("0,1");

            BusLoad = new BusLoad(2, 4.5);

            // The input is named before it is appended. That order is fine here because the names
            // are set through the local reference, not through a list index.
            var sigInput = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Switch, 1, 1) as Signal;
            sigInput.Relationship = "in_1";
            sigInput.SystemName = "in_1";
            ProvidedSignals[SignalDirections.Input].Add(sigInput);

            // Empties Properties, so this module exposes no option through it.
            Properties.Clear();

            // Each diagnostic is appended before its Relationship is set, because the diagnostic
            // properties read positions 0, 1 and 2 of the Diagnostic list.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 2));
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 3));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            // The quality index is a one-byte percentage from 0 to 100, read at address 3, and it
            // becomes the third diagnostic.
            var sigQI = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 4) as Signal;
            var opQI = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;

            opQI.Min_Value = 0;
            opQI.Max_Value = 100;
            opQI.Priority = SchedulerPriority.LOW_PRIORITY;
            opQI.ReadAddress = 3;
            // Stores the decimal text of the all-ones 32-bit value, formatted with the invariant
            // culture.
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
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Reads Input position 0. It yields null if that entry is not a ModuleSignal.
        /// </summary>
        public ModuleSignal SignalInput1 { get { return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; } }

        public ModuleSignalDiagnostic SignalDiagnostic1Presence { get { return ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnostic2Configuration { get { return ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex { get { return ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; } }

        #endregion
    }
}
