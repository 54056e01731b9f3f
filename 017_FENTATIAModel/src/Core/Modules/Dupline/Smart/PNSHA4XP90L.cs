/*
 * Describes a Smart Dupline motion-detector module. The constructors and GetNewInstance create it
 * with a new or restored id. OnInit sets its firmware revision range, bus load, input, output and
 * diagnostic signals, and a single Pir_U option. SwitchToRevision then turns firmware-dependent
 * features on or off through that option. OnInit fills the signal lists in a fixed order, and
 * every signal property reads a fixed position in those lists, so the add order and the property
 * indexes must change together.
 */
using System;
using System.Globalization;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    /// <summary>
    /// Modulo SH A4XP 90L
    /// </summary>
    internal class PNSHA4XP90L : SmartDuplineBase
    {
        /// <summary>
        /// Inizializza una istanza di PNSHA4XP90L
        /// </summary>
        public PNSHA4XP90L()
            : base("SHA4XP90L", ElementFamilies.Module__MotionDetector, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// Restoring constructor: identical to the one above except that idToRestore is handed to
        /// the base constructor.
        /// </summary>
        public PNSHA4XP90L(int idToRestore)
            : base("SHA4XP90L", ElementFamilies.Module__MotionDetector, idToRestore, NetworkFamilies.SmartDupline)
        {
        }

        public ModuleSignal SignalInput1Pir
        {
            // Input position 0 is the PIR presence signal, which OnInit adds first; position 1,
            // the movement signal, has no property of its own.
            get { return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; }
        }

        public ModuleSignal SignalInput2Alarm
        {
            // Input position 3 is the alarm signal, which OnInit adds fourth, after the lux
            // signal; SwitchToRevision hides or shows it through this property.
            get { return ProvidedSignals[SignalDirections.Input][3] as ModuleSignal; }
        }

        public ModuleSignal SignalInput3VBus
        {
            // Input position 4 is the bus voltage signal, the last input OnInit adds.
            get { return ProvidedSignals[SignalDirections.Input][4] as ModuleSignal; }
        }

        public ModuleSignal SignalInput2Lux
        {
            // Input position 2 is the luxmeter signal, which OnInit adds third.
            get { return ProvidedSignals[SignalDirections.Input][2] as ModuleSignal; }
        }

        public ModuleSignal SignalOutput1
        {
            get { return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal; }
        }

        /// <summary>
        /// Diagnostic positions 0, 1 and 2 are presence, configuration-ok and quality index, in the
        /// order OnInit adds them; OnInit also names each diagnostic through these properties right
        /// after adding it.
        /// </summary>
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

        public OptionPirUModule PirU
        {
            // The as-cast yields null if the option stored under Module_Pir_U is of another type;
            // OnInit stores exactly this option after clearing Properties.
            get { return Properties[OptionFamilies.Module_Pir_U] as OptionPirUModule; }
        }

        /// <summary>
        /// Picks the constructor from instParam.Uid: with a value such as 12 it calls the restoring
        /// constructor with 12, and with null it calls the parameterless one. Either way the
        /// location from instParam is copied onto the new module.
        /// </summary>
        public static PNSHA4XP90L GetNewInstance(InstanceParameter instParam)
        {
            PNSHA4XP90L mod = null;
            if (instParam.Uid != null)
            {
                mod = new PNSHA4XP90L((int)instParam.Uid);
            }
            else
            {
                mod = new PNSHA4XP90L();
            }

            mod.CurrentLocation = instParam.Location;
            return mod;
        }

        protected override void OnInit()
        {
            base.OnInit();
            // Firmware may run from 0 to 4, starting at 4; the compatibility groups "0,1,2" and
            // "3,4" follow the same boundary that SwitchToRevision draws at revision 2.
            Revision.TypeFamily = 10;
            Revision.TypeSubFamily = 96;
            Revision.MaxFwRevision = 4;
            Revision.Current = 4;
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add("0,1,2");
            Revision.Compatibility.Add("3,4");

            BusLoad = new BusLoad(5.7, 5.5);
            // The [0] lookup below finds the signal just added only if base.OnInit left the input
            // list empty; digital inputs are added first and named afterwards, while analogue
            // inputs are configured before they are added.
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Pir_Presence, 1, 1));
            Signal sigInDigital0 = ProvidedSignals[SignalDirections.Input][0] as Signal;
            sigInDigital0.Relationship = "pir_pre";
            sigInDigital0.SystemName = "pir_pre";

            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Pir_Movment, 2, 1));
            Signal sigInDigital1 = ProvidedSignals[SignalDirections.Input][1] as Signal;
            sigInDigital1.Relationship = "pir_mov";
            sigInDigital1.SystemName = "pir_mov";

            // The lux signal gets its analogue settings before it is added, so it lands at input
            // position 2 once both PIR signals are in.
            Signal sigInAnalogue2 = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Lux, 4, 1) as Signal;
            sigInAnalogue2.Relationship = "light";
            sigInAnalogue2.SystemName = "light";

            OptionAnalogueSignal inAnalInfo2 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Luxmeter, this) as OptionAnalogueSignal;
            inAnalInfo2.Min_Value = 0;
            inAnalInfo2.Max_Value = 100000;
            inAnalInfo2.Priority = SchedulerPriority.LOW_PRIORITY;
            inAnalInfo2.ReadAddress = 4;
            inAnalInfo2.WriteAddress = -1;
            inAnalInfo2.Num_bytes = 4;
            // The invalid value is formatted with the invariant culture, so the stored string does
            // not depend on the machine's locale settings.
            inAnalInfo2.InvalidValue = Convert.ToString(4294967295, CultureInfo.InvariantCulture);
            inAnalInfo2.MeasureUnit = MeasureUnits.Lux;
            inAnalInfo2.Multiplier = 1;
            inAnalInfo2.Unit_Exponent = 1;
            
            
            sigInAnalogue2.AnalogInfo = inAnalInfo2;

            ProvidedSignals[SignalDirections.Input].Add(sigInAnalogue2);

            // Added fourth, so both the [3] lookup below and the SignalInput2Alarm property reach
            // this alarm signal.
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Alarm, 3, 1));
            Signal sigInDigital2 = ProvidedSignals[SignalDirections.Input][3] as Signal;
            sigInDigital2.Relationship = "pir_al";
            sigInDigital2.SystemName = "pir_al";



            // Bus voltage input: 2 bytes read at address 12, so Max_Value 65535 spans the full
            // two-byte range; it uses a 0.01 multiplier and volts as its unit.
            Signal sigInAnalogue3 = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Vbus, 9, 1) as Signal;
            OptionAnalogueSignal inAnalInfo3 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_VBus, this) as OptionAnalogueSignal;
            inAnalInfo3.Min_Value = 0;
            inAnalInfo3.Max_Value = 65535;
            inAnalInfo3.Priority = SchedulerPriority.LOW_PRIORITY;
            inAnalInfo3.ReadAddress = 12;
            inAnalInfo3.InvalidValue = Convert.ToString(4294967295, CultureInfo.InvariantCulture);
            inAnalInfo3.WriteAddress = -1;
            inAnalInfo3.Num_bytes = 2;
            inAnalInfo3.Multiplier = 0.01;
            inAnalInfo3.Unit_Exponent = 1;
            inAnalInfo3.MeasureUnit = MeasureUnits.Volt;
            sigInAnalogue3.AnalogInfo = inAnalInfo3;
            ProvidedSignals[SignalDirections.Input].Add(sigInAnalogue3);

            // Naming after the Add still affects the stored signal, because Signal is a reference
            // type and the list holds this same object.
            sigInAnalogue3.Relationship = "vbus";
            sigInAnalogue3.SystemName = "vbus";

            //OUTPUT
            Signal sigOut1 = FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, 5, 1) as Signal;
            // The single LED output becomes output position 0, which SignalOutput1 reads.
            sigOut1.Relationship = "out_1";
            sigOut1.SystemName = "out_1";
            ProvidedSignals[SignalDirections.Output].Add(sigOut1);

            // Each diagnostic is named through its property right after being added, which works
            // only while positions 0 and 1 match this add order.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 6, 1));
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 7, 1));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";


            // Quality index diagnostic: one byte read at address 3, ranging from 0 to 100 percent;
            // it becomes diagnostic position 2.
            Signal sigDiagQualityIndex = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 8, 1) as Signal;
            OptionAnalogueSignal sigQualityIndexOption = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;

            sigQualityIndexOption.Min_Value = 0;
            sigQualityIndexOption.Max_Value = 100;
            sigQualityIndexOption.Priority = SchedulerPriority.LOW_PRIORITY;
            sigQualityIndexOption.ReadAddress = 3;
            sigQualityIndexOption.InvalidValue = Convert.ToString(4294967295, CultureInfo.InvariantCulture);
            sigQualityIndexOption.WriteAddress = -1;
            sigQualityIndexOption.Num_bytes = 1;
            sigQualityIndexOption.Multiplier = 1;
            sigQualityIndexOption.Unit_Exponent = 1;
            sigQualityIndexOption.MeasureUnit = MeasureUnits.Percentage;
            sigDiagQualityIndex.AnalogInfo = sigQualityIndexOption;
            ProvidedSignals[SignalDirections.Diagnostic].Add(sigDiagQualityIndex);
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";
            // Clearing drops any options the base setup put in Properties, leaving Pir_U as the
            // only entry, which PirU and SwitchToRevision depend on.
            Properties.Clear();
            Properties.Add(OptionFamilies.Module_Pir_U, FactoryOption.GetOption(OptionFamilies.Module_Pir_U, this));
        }

        public override void SwitchToRevision(ElementRevision rev)
        {
            // The base handling runs first, then rev.Current picks the branch. For example,
            // revision 2 disables the low- and high-intensity options, the alarm option and the
            // alarm input, while revision 3 or 4 enables them. Auto intensity stays disabled in
            // both branches.
            base.SwitchToRevision(rev);
            var firmwareRev = rev.Current;
            if (firmwareRev <= 2)
            {
                PirU.IsLowIntensityEnabled = false;
                PirU.IsHighIntensityEnabled = false;
                PirU.IsAutoIntensityEnabled = false;
                // The alarm signal is hidden from the installation here; the later branch shows
                // and re-enables it.
                Installation.Installation.GetInstance().HideSignal(SignalInput2Alarm);
                SignalInput2Alarm.IsEnabled = false;
                PirU.IsAlarmOptionEnabled = false;
            }
            else
            {
                PirU.IsLowIntensityEnabled = true;
                PirU.IsHighIntensityEnabled = true;
                PirU.IsAutoIntensityEnabled = false;
                Installation.Installation.GetInstance().ShowSignal(SignalInput2Alarm);
                SignalInput2Alarm.IsEnabled = true;
                PirU.IsAlarmOptionEnabled = true;
            }
        }
    }
}
