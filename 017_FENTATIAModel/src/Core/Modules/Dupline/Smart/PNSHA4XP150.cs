/*
 * Defines a Smart Dupline element in the motion detector family, created with the model string
 * SHA4XP150. GetNewInstance picks the new or the restoring constructor. OnInit fills in the
 * firmware revision data, the bus load, the input, output and diagnostic signal lists and the
 * single Module_Pir_U option. SwitchToRevision then turns the intensity and alarm features on or
 * off for the chosen revision. Every accessor property reads a fixed position in ProvidedSignals,
 * so the accessors depend on the order of the Add calls in OnInit.
 */
using System;
using System.Globalization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;
using FENTATIA.Model.Installation;
using FENTATIA.Common;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    class PNSHA4XP150 : SmartDuplineBase
    {
        public PNSHA4XP150()
            : base("SHA4XP150", ElementFamilies.Module__MotionDetector, NetworkFamilies.SmartDupline)
        {
        }
        /// <summary>
        /// Passes idToRestore to the base so that a saved element is rebuilt under its former id;
        /// the parameterless constructor passes no id.
        /// </summary>
        public PNSHA4XP150(int idToRestore)
            : base("SHA4XP150", ElementFamilies.Module__MotionDetector, idToRestore, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// Chooses the constructor by whether instParam.Uid has a value. For example, a Uid of 7
        /// gives new PNSHA4XP150(7), while a null Uid gives a fresh element. In both cases the
        /// location from instParam is copied onto the result afterwards.
        /// </summary>
        public static PNSHA4XP150 GetNewInstance(InstanceParameter instParam)
        {
            PNSHA4XP150 _retVal = null;
            //get instance for PNSHA4XP150
            if (instParam.Uid != null)
            {
                _retVal = new PNSHA4XP150(instParam.Uid.Value);
            }
            else
            {
                _retVal = new PNSHA4XP150();
            }
            _retVal.CurrentLocation = instParam.Location;
            //and returns it.
            return _retVal;
        }

        protected override void OnInit()
        {
            base.OnInit();

            Revision.TypeFamily = 22;
            Revision.TypeSubFamily = 16;
            // The chained assignment sets both Current and MaxFwRevision to 3, so a new element
            // starts at the highest revision. The Compatibility entries group 0,1 and 2,3, the
            // same pairs that SwitchToRevision treats alike.
            Revision.Current = Revision.MaxFwRevision = 3;
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add("0,1");
            Revision.Compatibility.Add("2,3");

            BusLoad = new BusLoad(5.7, 5.5);

            // The order of the Add calls fixes the list positions: this signal becomes Input index
            // 0, the next two become 1 and 2, and vbus becomes 3. The accessor properties read
            // exactly these positions.
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input,
                SignalModalities.In_Real_Digital_Pir_Presence, 1, 1));
            ((Signal)ProvidedSignals[SignalDirections.Input][0]).Relationship = "pir_pre";
            ((Signal)ProvidedSignals[SignalDirections.Input][0]).SystemName = "pir_pre";
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input,
                SignalModalities.In_Real_Digital_Pir_Movment, 2, 1));
            ((Signal)ProvidedSignals[SignalDirections.Input][1]).Relationship = "pir_mov";
            ((Signal)ProvidedSignals[SignalDirections.Input][1]).SystemName = "pir_mov";
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input,
                SignalModalities.In_Real_Digital_Alarm, 3, 1));
            ((Signal)ProvidedSignals[SignalDirections.Input][2]).Relationship = "pir_al";
            ((Signal)ProvidedSignals[SignalDirections.Input][2]).SystemName = "pir_al";
            // The number 9 is passed to the factory as given and is not the list position; this
            // signal lands at Input index 3 because it is the fourth input added.
            Signal signalVBus = FactorySignal.GetSignal(this, SignalDirections.Input,
                SignalModalities.In_Real_Analogue_Vbus, 9, 1) as Signal;
            OptionAnalogueSignal opt = FactoryOption.GetOption(OptionFamilies.Module_Analogue_VBus, this) as OptionAnalogueSignal;
            opt.Min_Value = 0;
            // 65535 is the largest unsigned value that two bytes hold, which matches Num_bytes =
            // 2.
            opt.Max_Value = 65535;
            opt.Priority = SchedulerPriority.LOW_PRIORITY;
            opt.ReadAddress = 12;
            // uint.MaxValue formats as 4294967295 under the invariant culture, whatever the
            // machine locale is. This is above Max_Value, so it can never be a valid two-byte
            // reading.
            opt.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
            opt.WriteAddress = -1; // read only signal
            opt.Num_bytes = 2;
            // With the 0.01 multiplier, a raw reading of 2400 stands for 24.00 Volt.
            opt.Multiplier = 0.01;
            opt.Unit_Exponent = 1;
            opt.MeasureUnit = MeasureUnits.Volt;
            signalVBus.AnalogInfo = opt;
            ProvidedSignals[SignalDirections.Input].Add(signalVBus);
            signalVBus.Relationship = "vbus";
            signalVBus.SystemName = "vbus";
            //outputs
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output,
                SignalModalities.Out_Real_Digital_Led, 5, 1));
            ((Signal)ProvidedSignals[SignalDirections.Output][0]).Relationship = "out_1";
            ((Signal)ProvidedSignals[SignalDirections.Output][0]).SystemName = "out_1";

            //diagnostic signals
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                                    SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 6, 1, true));
            // SignalDiagnostic1Presence reads Diagnostic index 0, so these lines work only after
            // the Add above. Placed before it, they would not find the signal.
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                                    SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 7, 1, true));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            Signal signalDiag3 = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                                    SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 8, 1, true) as Signal;
            OptionAnalogueSignal optB = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            optB.Min_Value = 0;
            // The quality index is one byte with multiplier 1, so a raw 85 reads directly as 85
            // percent, within the 0 to 100 range.
            optB.Max_Value = 100;
            optB.Priority = SchedulerPriority.LOW_PRIORITY;
            optB.ReadAddress = 3;
            optB.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
            optB.WriteAddress = -1; // read only signal
            optB.Num_bytes = 1;
            optB.Multiplier = 1;
            optB.Unit_Exponent = 1;
            optB.MeasureUnit = MeasureUnits.Percentage;
            signalDiag3.AnalogInfo = optB;
            ProvidedSignals[SignalDirections.Diagnostic].Add(signalDiag3);
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            //option pir u visibile
            Properties.Clear();
            // Clearing first leaves Module_Pir_U as the only entry in Properties, whatever the
            // base put there. OptionPirU looks the option up by this same key.
            Properties.Add(OptionFamilies.Module_Pir_U, FactoryOption.GetOption(OptionFamilies.Module_Pir_U, this));
        }

        public override void SwitchToRevision(ElementRevision rev)
        {
            // The base revision handling runs first; the switch then adjusts this module's option
            // and alarm input according to rev.Current.
            base.SwitchToRevision(rev);
            switch (rev.Current)
            {
                // For revisions 0 and 1, all three intensity choices are off. The alarm input
                // (Input index 2) is hidden in the installation and disabled, together with its
                // alarm option.
                case 0:
                case 1:
                    OptionPirU.IsLowIntensityEnabled = false;
                    OptionPirU.IsHighIntensityEnabled = false;
                    OptionPirU.IsAutoIntensityEnabled = false;
                    //input 2
                    Installation.Installation.GetInstance().HideSignal(SignalInput2Alarm);
                    SignalInput2Alarm.IsEnabled = false;
                    OptionPirU.IsAlarmOptionEnabled = false;
                    break;
                case 2:
                case 3:
                // Revisions 2 and 3, and through default any other value, including ones above
                // MaxFwRevision, offer low and high intensity but keep auto off. The alarm input
                // is shown and enabled again.
                default:
                    OptionPirU.IsLowIntensityEnabled = true;
                    OptionPirU.IsHighIntensityEnabled = true;
                    OptionPirU.IsAutoIntensityEnabled = false;
                    //input 2
                    Installation.Installation.GetInstance().ShowSignal(SignalInput2Alarm);
                    SignalInput2Alarm.IsEnabled = true;
                    OptionPirU.IsAlarmOptionEnabled = true;
                    break;
            }
        }

        public ModuleSignal SignalInput1Pir
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal;
            }
        }
        /// <summary>
        /// Index 2 is the third input added, the pir_al signal that SwitchToRevision hides or
        /// shows.
        /// </summary>
        public ModuleSignal SignalInput2Alarm
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][2] as ModuleSignal;
            }
        }
        public ModuleSignal SignalInputVBus
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][3] as ModuleSignal;
            }
        }
        public ModuleSignal SignalOutput1
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal;
            }
        }
        /// <summary>
        /// Diagnostic positions 0 to 2 follow the order of the three diagnostic Add calls in
        /// OnInit.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence
        {
            get
            {
                return ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic;
            }
        }
        public ModuleSignalDiagnostic SignalDiagnostic2Configuration
        {
            get
            {
                return ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic;
            }
        }
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex
        {
            get
            {
                return ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic;
            }
        }
        /// <summary>
        /// Reads the option that OnInit stored under Module_Pir_U; the as cast gives null if that
        /// entry has another type.
        /// </summary>
        public OptionPirUModule OptionPirU
        {
            get
            {
                return Properties[OptionFamilies.Module_Pir_U] as OptionPirUModule;
            }
        }

    }
}
