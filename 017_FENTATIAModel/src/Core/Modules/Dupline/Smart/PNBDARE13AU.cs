/*
 * Describes a Smart Dupline relay module whose OnInit adds one relay output and three diagnostics
 * and leaves Properties empty. GetNewInstance picks the fresh or the restoring constructor and
 * sets the location. OnInit fills in the revision data, the bus load and the signal lists. The
 * typed properties read those lists by fixed position, so they depend on the order of the Add
 * calls in OnInit.
 */
using System.Globalization;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    internal class PNBDARE13AU : SmartDuplineBase
    {
        #region Constructors

        #region Public Constructors

        public PNBDARE13AU()
            : base("BDA_RE13A_U", ElementFamilies.Module__ReleModule, NetworkFamilies.SmartDupline)
        {
        }

        public PNBDARE13AU(int idToRestore)
            : base("BDA_RE13A_U", ElementFamilies.Module__ReleModule, idToRestore, NetworkFamilies.SmartDupline)
        {
        }

        #endregion

        #endregion

        #region Public Static Methods

        /// <summary>
        /// A Uid value selects the restoring constructor with that id; no value selects the
        /// parameterless one. CurrentLocation is copied from instParam in both cases.
        /// </summary>
        public static PNBDARE13AU GetNewInstance(InstanceParameter instParam)
        {
            PNBDARE13AU elem = null;

            if (instParam.Uid.HasValue)
            {
                elem = new PNBDARE13AU(instParam.Uid.Value);
            }
            else
            {
                elem = new PNBDARE13AU();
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
            Revision.TypeFamily = 7;
            Revision.TypeSubFamily = 16;
            // The chained assignment sets both MaxFwRevision and Current to 2.
            Revision.MaxFwRevision = Revision.Current = 2;
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add("0,1,2,3");

            BusLoad = new BusLoad(0.6, 5.5);

            // The relay output goes to Output position 0, which SignalOutput1 reads. The naming
            // lines index the list, so they must follow the Add.
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Rele, 1, 1));
            (ProvidedSignals[SignalDirections.Output][0] as Signal).Relationship = "out_1";
            (ProvidedSignals[SignalDirections.Output][0] as Signal).SystemName = "out_1";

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
        /// These accessors yield null through the as cast if an entry has another type, and the
        /// index fails if the entry has not been added.
        /// </summary>
        public ModuleSignal SignalOutput1 { get { return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal; } }

        public ModuleSignalDiagnostic SignalDiagnostic1Presence { get { return ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnostic2Configuration { get { return ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex { get { return ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; } }
    
        #endregion
    }
}
