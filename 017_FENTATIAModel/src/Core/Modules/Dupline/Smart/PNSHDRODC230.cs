/*
 * Describes a Smart Dupline roller-blind module with one motor output, three diagnostics and a
 * motor running-time option. Construction follows the same new-or-restored-id pattern. OnInit
 * builds the motor signal with two related signals attached beneath it, adds the diagnostics in a
 * fixed order, and leaves Properties holding only the running-time option. SwitchToRevision
 * enables or disables the motor's down running-time option according to the firmware revision. The
 * signal properties read fixed positions in the lists OnInit fills, so changing the add order
 * breaks them.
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
    /// Modulo SH DR ODC 230
    /// </summary>
    internal class PNSHDRODC230 : SmartDuplineBase
    {
        /// <summary>
        /// Inizializza una istanza di PNSHDRODC230
        /// </summary>
        public PNSHDRODC230()
            : base("SHDRODC230", ElementFamilies.Module__RollerblindModule, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// Restoring constructor: identical to the one above except that idToRestore is handed to
        /// the base constructor.
        /// </summary>
        public PNSHDRODC230(int idToRestore)
            : base("SHDRODC230", ElementFamilies.Module__RollerblindModule, idToRestore, NetworkFamilies.SmartDupline)
        {
        }

        public ModuleSignalDiagnostic SignalDiagnostic1Presence
        {
            // Diagnostic positions 0, 1 and 2 are presence, configuration-ok and quality index, in
            // the order OnInit adds them.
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

        public OptionMotorModule OptionMotor
        {
            // Reads the running-time option stored under Module_Motor_Running_Time, the same key
            // the motor signal names as its ProviderRelatedPropertyKey.
            get { return Properties[OptionFamilies.Module_Motor_Running_Time] as OptionMotorModule; }
        }

        public ModuleSignal SignalOutput1Motor
        {
            get { return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal; }
        }

        public ModuleSignal SignalOutput1RelatedRealDigital
        {
            // RelatedSignals[0] is the second motor output and RelatedSignals[1] the feedback
            // input, in the order OnInit adds them to the motor signal.
            get { return ProvidedSignals[SignalDirections.Output][0].RelatedSignals[0] as ModuleSignal; }
        }

        public ModuleSignal SignalOutput1RelatedInRealFeedback
        {
            get { return ProvidedSignals[SignalDirections.Output][0].RelatedSignals[1] as ModuleSignal; }
        }



        /// <summary>
        /// With a Uid such as 12 the restoring constructor receives 12, and with null the
        /// parameterless one runs; in both cases the location from instParam is copied onto the
        /// module.
        /// </summary>
        public static PNSHDRODC230 GetNewInstance(InstanceParameter instParam)
        {
            PNSHDRODC230 mod = null;
            if (instParam.Uid != null)
            {
                mod = new PNSHDRODC230((int)instParam.Uid);
            }
            else
            {
                mod = new PNSHDRODC230();
            }
            
            mod.CurrentLocation = instParam.Location;
            return mod;
        }

        protected override void OnInit()
        {
            base.OnInit();
            // Firmware may run from 2 to 4, starting at 4, with revisions grouped 0-1, 2-3 and 4;
            // SwitchToRevision splits at 3, so the 2-3 group loses the down running-time option
            // and 4 keeps it.
            Revision.TypeFamily = 3;
            Revision.TypeSubFamily = 16;
            Revision.MaxFwRevision = 4;
            Revision.Current = 4;
            Revision.MinFwRevision = 2;
            Revision.Compatibility.Add("0,1");
            Revision.Compatibility.Add("2,3");
            Revision.Compatibility.Add("4");

            BusLoad = new BusLoad(1.1, 4.5);

            // The motor output is created with the on/off, running time up and down, tilt time and
            // rotation option families; SwitchToRevision later looks up the RunningTimeDown option
            // among its available options.
            ISignal sigOut1 = FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Motor, OptionFamilies.Signal_MotorOnOff, OptionFamilies.Signal_RunningTimeUp, OptionFamilies.Signal_RunningTimeDown, OptionFamilies.Signal_TiltTime, OptionFamilies.Signal_MotorRotation, 1, 1);
            // Both related signals receive sigOut1 as their parent argument; the order of these
            // two Adds fixes the RelatedSignals positions that the properties above read.
            sigOut1.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Motor, 2, 1, sigOut1, false));
            sigOut1.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Feedback, 7, 1, sigOut1, false));


            (sigOut1 as Signal).Relationship = "motor";
            (sigOut1 as Signal).SystemName = "motor";
            (sigOut1 as Signal).ProviderRelatedPropertyKey = OptionFamilies.Module_Motor_Running_Time;
            // The motor signal is named and tied to the running-time key before this Add, and it
            // becomes output position 0.
            ProvidedSignals[SignalDirections.Output].Add(sigOut1);

            // Each diagnostic is named through its property right after being added, so positions
            // 0 and 1 must match this add order.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 8, 1));
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 9, 1));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";


            // Quality index diagnostic: one byte read at address 3, ranging from 0 to 100 percent,
            // with an invalid value formatted in the invariant culture; it becomes diagnostic
            // position 2.
            Signal sigDiagQualityIndex = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 10, 1) as Signal;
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
            // Clearing leaves the running-time option as the only entry; unlike the signal
            // options, it is requested with null rather than this as the second argument.
            Properties.Clear();
            Properties.Add(OptionFamilies.Module_Motor_Running_Time, FactoryOption.GetOption(OptionFamilies.Module_Motor_Running_Time, null));
        }

        public override void SwitchToRevision(ElementRevision rev)
        {
            // A rev.Current of 3 or lower, such as 2, disables the RunningTimeDown option, and 4
            // enables it. Each loop stops at the first option of that family and changes nothing
            // if the motor signal has none.
            base.SwitchToRevision(rev);
            var firmwareRev = rev.Current;
            if (firmwareRev <= 3)
            {
                foreach (var option in SignalOutput1Motor.AvailableOptions[SignalModalities.Out_Real_Digital_Motor])
                {
                    if ((option.OptionFamily == OptionFamilies.Signal_RunningTimeDown))
                    {
                        option.IsEnabled = false;
                        break;
                    }
                }
            }
            else
            {
                foreach (var option in SignalOutput1Motor.AvailableOptions[SignalModalities.Out_Real_Digital_Motor])
                {
                    if ((option.OptionFamily == OptionFamilies.Signal_RunningTimeDown))
                    {
                        option.IsEnabled = true;
                        break;
                    }
                }
            }
        }
    }
}
