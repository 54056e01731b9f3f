/*
 * Describes one Smart Dupline motion-detector module type. The constructors and GetNewInstance
 * create it, either with a restored id or as a fresh instance. OnInit runs after the base setup
 * and fills in the type codes, firmware revision range, bus load, signal lists and the single PIR
 * option. The signals are stored in ProvidedSignals by direction, and every typed accessor below
 * reads them back by a fixed position, so the order of the Add calls in OnInit decides what each
 * accessor returns. SwitchToRevision then turns the intensity settings and the alarm input on or
 * off, depending on the firmware revision chosen.
 */
using System;
using System.Globalization;
using FENTATIA.DataAccess;
using FENTATIA.Model.Common;
using FENTATIA.Model.Diagnostics;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    // Smart Dupline Device B4X_PIR90_U
    class PNB4XPIR90U : SmartDuplineBase
    {
        /// <summary>
        /// Creates a new instance, passing only the model code, the element family and the network
        /// family to the base, with no id to restore.
        /// </summary>
        public PNB4XPIR90U()
            : base("B4X_PIR90_U", ElementFamilies.Module__MotionDetector, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// Rebuilds an instance that keeps idToRestore, with the same model code and families as
        /// the parameterless constructor.
        /// </summary>
        public PNB4XPIR90U(int idToRestore)
            : base("B4X_PIR90_U", ElementFamilies.Module__MotionDetector, idToRestore, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// Picks the constructor from instParam.Uid: with a value such as 42 the device is built as
        /// new PNB4XPIR90U(42), and without one the parameterless constructor is used. In both
        /// cases the location from instParam is copied onto the result before it is returned.
        /// </summary>
        public static PNB4XPIR90U GetNewInstance(InstanceParameter instParam)
        {
            PNB4XPIR90U result = null;
            if (instParam.Uid.HasValue)
            {
                result = new PNB4XPIR90U(instParam.Uid.Value);
            }
            else
            {
                result = new PNB4XPIR90U();
            }
            result.CurrentLocation = instParam.Location;
            return result;
        }

        protected override void OnInit()
        {
            // Runs the base setup first, so that Revision, ProvidedSignals and Properties are in
            // place before they are filled in here.
            base.OnInit();

            Revision.TypeFamily = 0x0A;
            Revision.TypeSubFamily = 0x10;

            // Current starts at the highest supported firmware revision, 4, and the accepted range
            // is 0 to 4. The two compatibility groups below split that range into 0-2 and 3-4, the
            // same split that SwitchToRevision uses.
            Revision.MaxFwRevision = Revision.Current = 4;
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add($"0,1,2");
            Revision.Compatibility.Add($"3,4");

            BusLoad = new BusLoad(5.5, 5.5);

            // Input ---------------
            //PIR_Presence
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Pir_Presence, 1, 1, null));
            (ProvidedSignals[SignalDirections.Input][0] as Signal).Relationship = "pir_pre";
            (ProvidedSignals[SignalDirections.Input][0] as Signal).SystemName = "pir_pre";

            //PIR_Movement
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Pir_Movment, 2, 1, null));
            (ProvidedSignals[SignalDirections.Input][1] as Signal).Relationship = "pir_mov";
            (ProvidedSignals[SignalDirections.Input][1] as Signal).SystemName = "pir_mov";

            //PIR_Alarm
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Alarm, 3, 1, null));
            (ProvidedSignals[SignalDirections.Input][2] as Signal).Relationship = "pir_al";
            (ProvidedSignals[SignalDirections.Input][2] as Signal).SystemName = "pir_al";

            //Input VBUS
            Signal SignalInput3Vbus = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Vbus, 8, 1, null) as Signal;
            OptionAnalogueSignal optionVbus = FactoryOption.GetOption(OptionFamilies.Module_Analogue_VBus, this) as OptionAnalogueSignal;
            optionVbus.Min_Value = 0;
            // 65535 is the largest value that fits in the 2 bytes set by Num_bytes below.
            optionVbus.Max_Value = 65535;
            optionVbus.Priority = SchedulerPriority.LOW_PRIORITY;
            optionVbus.ReadAddress = 0x0C;
            // uint.MaxValue formatted with the invariant culture gives the string 4294967295, so
            // the text does not depend on the machine's regional settings.
            optionVbus.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
            optionVbus.WriteAddress = -1;
            optionVbus.Num_bytes = 2;
            optionVbus.Multiplier = 0.01;
            optionVbus.Unit_Exponent = 1;
            optionVbus.MeasureUnit = FENTATIA.Common.MeasureUnits.Volt;
            // The option is attached to the signal before the signal is added, so the stored entry
            // already carries its analogue settings.
            SignalInput3Vbus.AnalogInfo = optionVbus;
            // Added fourth, so it sits at input index 3, where SignalInput3VBus reads it. The
            // three PIR inputs above take indexes 0, 1 and 2 in the order of their Adds, and they
            // are read back by those positions in the same way.
            ProvidedSignals[SignalDirections.Input].Add(SignalInput3Vbus);
            SignalInput3Vbus.Relationship = "vbus";
            SignalInput3Vbus.SystemName = "vbus";

            // Output ---------------
            Signal SignalOutput1 = FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, 4, 1, null) as Signal;
            SignalOutput1.Relationship = "out_1";
            SignalOutput1.SystemName = "out_1";
            // This is the only output, so SignalOutput1 finds it at output index 0.
            ProvidedSignals[SignalDirections.Output].Add(SignalOutput1);

            // Diagnostic -----------
            //=== Digital diagnostic signal presence ===
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 5, 1, true));
            // SignalDiagnostic1Presence reads diagnostic index 0, which is the signal added on the
            // line above, so these assignments must come after that Add.
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            //=== Digital diagnostic signal Configuration ===
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 6, 1, true));
            // Reads diagnostic index 1, the configuration signal that was just added.
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            //=== Analogue diagnostic signal qualityindex ===
            Signal signalDiagnostic3qualityindex = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 7, 1, true) as Signal;
            OptionAnalogueSignal optionQI = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            optionQI.Min_Value = 0;
            optionQI.Max_Value = 100;
            optionQI.Priority = SchedulerPriority.LOW_PRIORITY;
            optionQI.ReadAddress = 3;
            optionQI.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
            optionQI.WriteAddress = -1;
            optionQI.Num_bytes = 1;
            optionQI.Multiplier = 1;
            optionQI.Unit_Exponent = 1;
            optionQI.MeasureUnit = FENTATIA.Common.MeasureUnits.Percentage;
            signalDiagnostic3qualityindex.AnalogInfo = optionQI;
            ProvidedSignals[SignalDirections.Diagnostic].Add(signalDiagnostic3qualityindex);
            // The accessor reads diagnostic index 2, which is the same object as
            // signalDiagnostic3qualityindex when the cast succeeds, so the naming is set only
            // after the Add.
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            // Clears whatever the base setup stored, so the map holds just the Module_Pir_U
            // option, which OptionPirU looks up by that key.
            Properties.Clear();
            Properties.Add(OptionFamilies.Module_Pir_U, FactoryOption.GetOption(OptionFamilies.Module_Pir_U, this));
        }

        /// <summary>
        /// Calls the base first, then sets feature flags from rev.Current. Revisions 0, 1 and 2
        /// turn off low, high and automatic intensity, hide and disable the alarm input, and turn
        /// off its option. Any other value, including 3 and 4, turns on low and high intensity,
        /// leaves automatic intensity off, and shows and enables the alarm input and its option.
        /// </summary>
        public override void SwitchToRevision(ElementRevision rev)
        {
            base.SwitchToRevision(rev);
            switch (rev.Current)
            {
                case 0:
                case 1:
                case 2:
                    OptionPirU.IsLowIntensityEnabled = false;
                    OptionPirU.IsHighIntensityEnabled = false;
                    OptionPirU.IsAutoIntensityEnabled = false;

                    // Hiding goes through the shared Installation instance, while IsEnabled is set
                    // on the signal itself; the default branch reverses both.
                    Installation.Installation.GetInstance().HideSignal(SignalInput2Alarm);
                    SignalInput2Alarm.IsEnabled = false;
                    OptionPirU.IsAlarmOptionEnabled = false;

                    break;
                default:
                    OptionPirU.IsLowIntensityEnabled = true;
                    OptionPirU.IsHighIntensityEnabled = true;
                    OptionPirU.IsAutoIntensityEnabled = false;

                    Installation.Installation.GetInstance().ShowSignal(SignalInput2Alarm);
                    SignalInput2Alarm.IsEnabled = true;
                    OptionPirU.IsAlarmOptionEnabled = true;
                    break;
            }
        }


        /// <summary>
        /// Presence input at index 0. Like the other accessors, it returns null through the as cast
        /// if the stored entry is not of the requested type.
        /// </summary>
        public ModuleSignal SignalInput1Pir
        {
            get
            {
                return (ProvidedSignals[SignalDirections.Input][0]) as ModuleSignal;
            }
        }

        /// <summary>
        /// Index 2 is the alarm input, not the movement input at index 1.
        /// </summary>
        public ModuleSignal SignalInput2Alarm
        {
            get
            {
                return (ProvidedSignals[SignalDirections.Input][2]) as ModuleSignal;
            }
        }

        /// <summary>
        /// Bus voltage input at index 3, added last among the inputs.
        /// </summary>
        public ModuleSignal SignalInput3VBus
        {
            get
            {
                return (ProvidedSignals[SignalDirections.Input][3]) as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput1
        {
            get
            {
                return (ProvidedSignals[SignalDirections.Output][0]) as ModuleSignal;
            }
        }

        /// <summary>
        /// The diagnostic accessors follow the Add order in OnInit: presence at 0, configuration at
        /// 1, quality index at 2.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence
        {
            get
            {
                return (ProvidedSignals[SignalDirections.Diagnostic][0]) as ModuleSignalDiagnostic;
            }
        }

        public ModuleSignalDiagnostic SignalDiagnostic2Configuration
        {
            get
            {
                return (ProvidedSignals[SignalDirections.Diagnostic][1]) as ModuleSignalDiagnostic;
            }
        }
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex
        {
            get
            {
                return (ProvidedSignals[SignalDirections.Diagnostic][2]) as ModuleSignalDiagnostic;
            }
        }

        /// <summary>
        /// Returns the option that OnInit stored under Module_Pir_U; SwitchToRevision reads and
        /// writes its flags through this property.
        /// </summary>
        public OptionPirUModule OptionPirU
        {
            get
            {
                return (Properties[OptionFamilies.Module_Pir_U]) as OptionPirUModule;
            }
        }

    }
}
