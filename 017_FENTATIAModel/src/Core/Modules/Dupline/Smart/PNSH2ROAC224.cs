/*
 * Configures a two-motor roller-blind module on Smart Dupline. GetNewInstance picks the fresh or
 * the restoring constructor and sets the location. OnInit, overriding the base hook, then fills in
 * revision data, bus load, signals and properties. Each pass of the motor loop creates one main
 * output and attaches a second relay output and a feedback input to it as related signals, so only
 * the two main outputs enter the Output list. The three diagnostics are appended in the fixed
 * order the accessors read, and the only property left is the running time that both motor outputs
 * name.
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
    /// Modulo SH2 RO AC 224: two AC motor outputs, each built as the one of SHDRODC230 (motor
    /// output with its second relay and its feedback as related signals), and the three
    /// diagnostics.
    /// </summary>
    internal class PNSH2ROAC224 : SmartDuplineBase
    {
        public PNSH2ROAC224()
            : base("SH2ROAC224", ElementFamilies.Module__RollerblindModule, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// Keeps the given id instead of getting a new one; GetNewInstance takes this path whenever
        /// the instance parameter carries a Uid.
        /// </summary>
        public PNSH2ROAC224(int idToRestore)
            : base("SH2ROAC224", ElementFamilies.Module__RollerblindModule, idToRestore, NetworkFamilies.SmartDupline)
        {
        }

        public ModuleSignalDiagnostic SignalDiagnostic1Presence
        {
            // Reads Diagnostic position 0 by index, so it works only after OnInit has added the
            // presence signal; an entry of another type gives null through the as cast.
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

        /// <summary>
        /// Restores the given Uid when the parameter carries one, otherwise builds a new module,
        /// then places it at the requested location.
        /// </summary>
        public static PNSH2ROAC224 GetNewInstance(InstanceParameter instParam)
        {
            PNSH2ROAC224 mod = null;
            if (instParam.Uid != null)
            {
                // The cast from the nullable Uid is reached only after the check above found a
                // value.
                mod = new PNSH2ROAC224((int)instParam.Uid);
            }
            else
            {
                mod = new PNSH2ROAC224();
            }

            mod.CurrentLocation = instParam.Location;
            return mod;
        }

        protected override void OnInit()
        {
            // The base setup runs first; the lines below then overwrite the revision fields and
            // clear Properties, so anything base.OnInit put there is replaced.
            base.OnInit();
            Revision.TypeFamily = 3;
            Revision.TypeSubFamily = 48;
            Revision.MaxFwRevision = 4;
            Revision.Current = 4;
            Revision.MinFwRevision = 0;
            // Three compatibility groups cover the 0..4 range set above: revisions 0 and 1
            // together, 2 and 3 together, and 4 alone.
            Revision.Compatibility.Add("0,1");
            Revision.Compatibility.Add("2,3");
            Revision.Compatibility.Add("4");

            BusLoad = new BusLoad(1.1, 4.5);

            // Motor 1 on channels 1 and 2, motor 2 on channels 3 and 4; each output keeps its second
            // relay and its feedback as related signals 0 and 1.
            for (int motor = 0; motor < 2; motor++)
            {
                // Worked through: motor 0 gives main output 1, second relay 2 and feedback 5, all
                // with second number 1; motor 1 gives 3, 4 and 6 with second number 2. The five
                // option families are passed only to the main output.
                ISignal sigOut = FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Motor, OptionFamilies.Signal_MotorOnOff, OptionFamilies.Signal_RunningTimeUp, OptionFamilies.Signal_RunningTimeDown, OptionFamilies.Signal_TiltTime, OptionFamilies.Signal_MotorRotation, 2 * motor + 1, motor + 1);
                sigOut.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Motor, 2 * motor + 2, motor + 1, sigOut, false));
                // Both related signals name sigOut as their parent and are never added to
                // ProvidedSignals themselves.
                sigOut.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Feedback, 5 + motor, motor + 1, sigOut, false));

                (sigOut as Signal).Relationship = "motor_" + (motor + 1);
                (sigOut as Signal).SystemName = "motor_" + (motor + 1);
                (sigOut as Signal).ProviderRelatedPropertyKey = OptionFamilies.Module_Motor_Running_Time;
                ProvidedSignals[SignalDirections.Output].Add(sigOut);
            }

            // Diagnostic numbers 7, 8 and 9 continue after feedback numbers 5 and 6. Each accessor
            // is read right after its Add, so the adds must stay in this order.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 7, 1));
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 8, 1));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            Signal sigDiagQualityIndex = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 9, 1) as Signal;
            OptionAnalogueSignal sigQualityIndexOption = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;

            sigQualityIndexOption.Min_Value = 0;
            sigQualityIndexOption.Max_Value = 100;
            sigQualityIndexOption.Priority = SchedulerPriority.LOW_PRIORITY;
            sigQualityIndexOption.ReadAddress = 3;
            // The quality index is a one-byte 0..100 percentage read from address 3. InvalidValue
            // is the text of 4294967295, which is UInt32.MaxValue, formatted with the invariant
            // culture so it does not change with the machine's locale.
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
            // Leaves the motor running-time option as the only property.
            Properties.Clear();
            // This key is the ProviderRelatedPropertyKey that both motor outputs carry, so the
            // property and the outputs must use the same option family.
            Properties.Add(OptionFamilies.Module_Motor_Running_Time, FactoryOption.GetOption(OptionFamilies.Module_Motor_Running_Time, null));
        }
    }
}
