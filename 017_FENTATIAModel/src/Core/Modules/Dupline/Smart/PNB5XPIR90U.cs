/*
 * Describes a Smart Dupline PIR module with presence, movement, alarm and bus-voltage inputs, one
 * LED output, three diagnostics and one PIR option. GetNewInstance picks the fresh or the
 * restoring constructor and sets the location. OnInit fills in the revision data, the bus load,
 * the signal lists and the option. The typed properties read those lists by fixed position, so
 * what each returns depends on the order of the Add calls in OnInit. SwitchToRevision uses the PIR
 * option and the alarm signal to turn features on or off for a given firmware revision.
 */
using System.Globalization;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    internal class PNB5XPIR90U : SmartDuplineBase
    {
        #region Constructors

        #region Public Constructors

        public PNB5XPIR90U()
            : base("B5X_PIR90_U", ElementFamilies.Module__MotionDetector, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// Passes the stored id to the base, together with the same type name, family and network
        /// as the parameterless constructor.
        /// </summary>
        public PNB5XPIR90U(int idToRestore)
            : base("B5X_PIR90_U", ElementFamilies.Module__MotionDetector, idToRestore, NetworkFamilies.SmartDupline)
        {
        }

        #endregion

        #endregion

        #region Public Static Methods

        /// <summary>
        /// A Uid value selects the restoring constructor with that id; no value selects the
        /// parameterless one. CurrentLocation is copied from instParam in both cases, so callers do
        /// not need to set it afterwards.
        /// </summary>
        public static PNB5XPIR90U GetNewInstance(InstanceParameter instParam)
        {
            PNB5XPIR90U elem = null;

            if (instParam.Uid.HasValue)
            {
                elem = new PNB5XPIR90U(instParam.Uid.Value);
            }
            else
            {
                elem = new PNB5XPIR90U();
            }

            elem.CurrentLocation = instParam.Location;

            return elem;
        }

        #endregion

        #region Protected Methods

        protected override void OnInit()
        {
            // The base setup runs before any signal is added here. The index-based properties
            // below assume the base leaves the Input, Output and Diagnostic lists empty, because
            // each property reads a fixed position.
            base.OnInit();

            Revision.TypeFamily = 10;
            Revision.TypeSubFamily = 32;
            // The chained assignment sets both MaxFwRevision and Current to 4, so a module set up
            // here starts at its highest supported revision.
            Revision.MaxFwRevision = Revision.Current = 4;
            Revision.MinFwRevision = 0;
            // There are two compatibility groups, revisions 0 to 2 and revisions 3 to 4. The same
            // boundary between 2 and 3 is the one SwitchToRevision uses to switch the intensity
            // and alarm features.
            Revision.Compatibility.Add("0,1,2");
            Revision.Compatibility.Add("3,4");

            BusLoad = new BusLoad(5.5, 5.5);

            // The three digital inputs must stay at positions 0, 1 and 2. SignalInput1Pir reads 0
            // and SignalInput2Alarm reads 2; the movement signal at 1 has no property of its own.
            // Each Relationship line indexes the list, so it must follow its Add, and a null from
            // the as cast would throw NullReferenceException.
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Pir_Presence, 1, 1));
            (ProvidedSignals[SignalDirections.Input][0] as Signal).Relationship = "pir_pre";
            (ProvidedSignals[SignalDirections.Input][0] as Signal).SystemName = "pir_pre";

            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Pir_Movment, 2, 1));
            (ProvidedSignals[SignalDirections.Input][1] as Signal).Relationship = "pir_mov";
            (ProvidedSignals[SignalDirections.Input][1] as Signal).SystemName = "pir_mov";

            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Alarm, 3, 1));
            (ProvidedSignals[SignalDirections.Input][2] as Signal).Relationship = "pir_al";
            (ProvidedSignals[SignalDirections.Input][2] as Signal).SystemName = "pir_al";

            // The bus-voltage input is built as a local variable and given its analogue option
            // before it is appended. It lands at Input position 3, which is where SignalInput3VBus
            // reads it.
            var sigVBus = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Vbus, 8, 1) as Signal;
            var opVBus = FactoryOption.GetOption(OptionFamilies.Module_Analogue_VBus, this) as OptionAnalogueSignal;
            opVBus.Min_Value = 0;
            // 65535 is the largest value two unsigned bytes can hold, which matches Num_bytes = 2
            // below.
            opVBus.Max_Value = 65535;
            opVBus.Priority = SchedulerPriority.LOW_PRIORITY;
            opVBus.ReadAddress = 12;
            // Stores the decimal text of the all-ones 32-bit value, "4294967295". The invariant
            // culture keeps that text the same on every machine.
            opVBus.InvalidValue = System.Convert.ToString(0xFFFFFFFF, CultureInfo.InvariantCulture);
            opVBus.WriteAddress = -1;
            opVBus.Num_bytes = 2;
            opVBus.Multiplier = 0.01;
            opVBus.Unit_Exponent = 0x01;
            opVBus.MeasureUnit = MeasureUnits.Volt;
            // Assigning AnalogInfo is what links this option's range, address and unit settings to
            // the voltage signal.
            sigVBus.AnalogInfo = opVBus;

            ProvidedSignals[SignalDirections.Input].Add(sigVBus);
            sigVBus.Relationship = "vbus";
            sigVBus.SystemName = "vbus";

            // The only output goes to Output position 0, which SignalOutput1 reads.
            var sigOut = FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, 4, 1) as Signal;
            sigOut.Relationship = "out_1";
            sigOut.SystemName = "out_1";
            ProvidedSignals[SignalDirections.Output].Add(sigOut);

            // Each diagnostic is appended before its Relationship is set, because
            // SignalDiagnostic1Presence reads position 0 of the Diagnostic list. Swapping these
            // steps would read an entry that has not been added yet.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 5));
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 6));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            // The quality index is a one-byte percentage from 0 to 100, read at address 3. It
            // becomes the third diagnostic, at position 2.
            var sigQI = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 7) as Signal;
            var opQI = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            opQI.Min_Value = 0;
            opQI.Max_Value = 100;
            opQI.Priority = SchedulerPriority.LOW_PRIORITY;
            opQI.ReadAddress = 3;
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

            // Clears whatever Properties holds and keeps only the PIR option. OptionPirU looks
            // that option up under the Module_Pir_U key, and SwitchToRevision uses it.
            Properties.Clear();
            Properties.Add(OptionFamilies.Module_Pir_U, FactoryOption.GetOption(OptionFamilies.Module_Pir_U, this));
        }

        #endregion

        #region Public Overrided Methods

        public override void SwitchToRevision(ElementRevision rev)
        {
            // The base handling runs first. This override then uses the revision passed in rev,
            // not the Revision object set in OnInit.
            base.SwitchToRevision(rev);

            var currentRev = rev.Current;

            // Revisions 0 to 2 get no intensity or alarm features. For example, rev.Current = 2
            // takes this branch and hides the alarm, while 3 or 4 takes the else branch and shows
            // it.
            if (currentRev <= 2u)
            {
                OptionPirU.IsLowIntensityEnabled = false;
                OptionPirU.IsHighIntensityEnabled = false;
                OptionPirU.IsAutoIntensityEnabled = false;

                // Hides the alarm signal through the Installation instance and also disables both
                // the signal and its option, so the three settings agree.
                Installation.Installation.GetInstance().HideSignal(SignalInput2Alarm);
                SignalInput2Alarm.IsEnabled = false;
                OptionPirU.IsAlarmOptionEnabled = false;
            }
            else
            {
                OptionPirU.IsLowIntensityEnabled = true;
                OptionPirU.IsHighIntensityEnabled = true;
                // Auto intensity stays off in both branches; only low and high intensity follow
                // the revision.
                OptionPirU.IsAutoIntensityEnabled = false;

                Installation.Installation.GetInstance().ShowSignal(SignalInput2Alarm);
                SignalInput2Alarm.IsEnabled = true;
                OptionPirU.IsAlarmOptionEnabled = true;
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Each accessor reads a fixed list position with an as cast. It yields null if that entry
        /// is not a ModuleSignal, and the index fails if OnInit has not yet added that many
        /// entries.
        /// </summary>
        public ModuleSignal SignalInput1Pir { get { return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; } }
        public ModuleSignal SignalInput2Alarm { get { return ProvidedSignals[SignalDirections.Input][2] as ModuleSignal; } }
        public ModuleSignal SignalInput3VBus { get { return ProvidedSignals[SignalDirections.Input][3] as ModuleSignal; } }

        public ModuleSignal SignalOutput1 { get { return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal; } }

        public ModuleSignalDiagnostic SignalDiagnostic1Presence { get { return ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnostic2Configuration { get { return ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex { get { return ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; } }

        /// <summary>
        /// Returns null if the option stored under Module_Pir_U is not an OptionPirUModule.
        /// </summary>
        public FENTATIA.Model.Options.OptionPirUModule OptionPirU { get { return Properties[OptionFamilies.Module_Pir_U] as FENTATIA.Model.Options.OptionPirUModule; } }

        #endregion
    }
}
