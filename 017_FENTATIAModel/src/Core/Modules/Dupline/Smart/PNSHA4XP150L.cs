/*
 * Defines a Smart Dupline motion detector module with PIR presence and movement inputs, a lux
 * reading, an alarm input, a bus-voltage reading, one LED output and three diagnostic signals.
 * GetNewInstance picks the restoring or the fresh constructor and sets the location. OnInit sets
 * the revision data and bus load, fills ProvidedSignals for each direction, and attaches analogue
 * options to the lux, bus-voltage and quality-index signals. The typed properties read the lists
 * by position, so the input order in OnInit fixes which property returns which signal.
 * SwitchToRevision toggles the PIR option's intensity and alarm settings and hides or shows the
 * alarm signal in the installation.
 */
using System;


using FENTATIA.Common;
using FENTATIA.Localization;



using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Installation;
using FENTATIA.ObjectModel;
using FENTATIA.Model.Options;

using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    /// <summary>
    /// Motion detector module Luxometer based
    /// </summary>
    internal class PNSHA4XP150L : SmartDuplineBase
    {
        #region ctor(s)
        /// <summary>
        /// Creates a fresh module with the model string, motion-detector family and network family;
        /// the restoring constructor differs only by the id.
        /// </summary>
        public PNSHA4XP150L()
            : base("SHA4XP150L", ElementFamilies.Module__MotionDetector, NetworkFamilies.SmartDupline)
        {
            
        }

        /// <summary>
        /// Passes the given id to the base so the element is restored under that id.
        /// </summary>
        public PNSHA4XP150L(Int32 idToRestore)
            : base("SHA4XP150L", ElementFamilies.Module__MotionDetector, idToRestore, NetworkFamilies.SmartDupline)
        {
            
        }

        /// <summary>
        /// A Uid with a value restores under that id; otherwise the fresh constructor is used. The
        /// parameter's location is then copied in. instParam is read without a null check.
        /// </summary>
        public static PNSHA4XP150L GetNewInstance(InstanceParameter instParam)
        {
            PNSHA4XP150L newInstance = null;

            if (instParam.Uid.HasValue)
            {
                newInstance = new PNSHA4XP150L(instParam.Uid.Value);
            }
            else
            {
                newInstance = new PNSHA4XP150L();
            }

            newInstance.CurrentLocation = instParam.Location;

            return newInstance;
        }
        #endregion

        #region ModuleBase Members Implementation
        /// <summary>
        /// Initialize all fields of the subclass!
        /// Modules of this family have a fixed number of signals
        /// </summary>
        protected override void OnInit()
        {
            /// order matter!!
            base.OnInit();
            Revision.TypeFamily = (Byte)TypeFamilies.SmartSensors;
            Revision.TypeSubFamily = (Byte)TypeSubFamilies.SensorPirPresenceMovLux;
            // Current and MaxFwRevision start at 3. The compatibility pairs 0–1 and 2–3 mirror
            // SwitchToRevision, where 0 and 1 get the reduced option set and any other value gets
            // the full one.
            Revision.Current = Revision.MaxFwRevision = 3;
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add("0,1");
            Revision.Compatibility.Add("2,3");
            BusLoad = new BusLoad(5.7, 5.5);

            // The presence and movement inputs are added first, at indexes 0 and 1.
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Pir_Presence, 1, 1, null, true));
            (ProvidedSignals[SignalDirections.Input][0] as Signal).Relationship = "pir_pre";
            (ProvidedSignals[SignalDirections.Input][0] as Signal).SystemName = "pir_pre";

            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Pir_Movment, 2, 1, null, true));
            (ProvidedSignals[SignalDirections.Input][1] as Signal).Relationship = "pir_mov";
            (ProvidedSignals[SignalDirections.Input][1] as Signal).SystemName = "pir_mov";

            //light signal
            Signal lightSig = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Lux, 4, 1, null, true) as Signal;
            // The lux signal is named here and added below, after its option, so it lands at index
            // 2 even though its number argument is 4.
            lightSig.Relationship = "light";
            lightSig.SystemName = "light";

            //light opt
            OptionAnalogueSignal opt = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Luxmeter, this) as OptionAnalogueSignal;
            // The lux range is 0 to 100000, read as 4 bytes from address 4 with multiplier 1. The
            // invalid marker UInt32.MaxValue, "4294967295", is the largest value of an unsigned
            // 4-byte field.
            opt.Min_Value = 0;
            opt.Max_Value = 100000;
            opt.Priority = SchedulerPriority.LOW_PRIORITY;
            opt.ReadAddress = 4;
            opt.WriteAddress = -1;
            opt.Num_bytes = 4;
            opt.InvalidValue = Convert.ToString(UInt32.MaxValue, System.Globalization.CultureInfo.InvariantCulture);
            opt.MeasureUnit = MeasureUnits.Lux;
            opt.Multiplier = 1;
            opt.Unit_Exponent = 1;

            lightSig.AnalogInfo = opt;
            ProvidedSignals[SignalDirections.Input].Add(lightSig);

            //alarm
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Alarm, 3, 1, null, true));
            (ProvidedSignals[SignalDirections.Input][3] as Signal).Relationship = "pir_al";
            (ProvidedSignals[SignalDirections.Input][3] as Signal).SystemName = "pir_al";

            //voltage BUS
            Signal sigVbus = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Vbus, 9, 1, null, true) as Signal;
            //voltage BUS opt
            OptionAnalogueSignal opt2 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_VBus, this) as OptionAnalogueSignal;
            // Bus voltage is read as 2 bytes from address 12 with multiplier 0.01; its maximum of
            // 65535 is the largest unsigned 2-byte value.
            opt2.Min_Value = 0;
            opt2.Max_Value = 65535;
            opt2.Priority = SchedulerPriority.LOW_PRIORITY;
            opt2.ReadAddress = 12;
            opt2.InvalidValue = Convert.ToString(UInt32.MaxValue, System.Globalization.CultureInfo.InvariantCulture);
            opt2.WriteAddress = -1;
            opt2.Num_bytes = 2;
            opt2.Multiplier = 0.01;
            opt2.Unit_Exponent = 1;
            opt2.MeasureUnit = MeasureUnits.Volt;
            sigVbus.AnalogInfo = opt2;
            // Added after the alarm, so bus voltage is input index 4. Its names are set after the
            // add, which works because they go through the local variable rather than an index
            // lookup.
            ProvidedSignals[SignalDirections.Input].Add(sigVbus);
            sigVbus.Relationship = "vbus";
            sigVbus.SystemName = "vbus";


            // The single LED output uses the overload with no option family and sits at output
            // index 0.
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, 5, 1));
            (ProvidedSignals[SignalDirections.Output][0] as Signal).Relationship = "out_1";
            (ProvidedSignals[SignalDirections.Output][0] as Signal).SystemName = "out_1";


            // Diagnostics follow the same pattern as the light-switch module. Presence,
            // configuration-ok and quality index land at indexes 0, 1 and 2, and each is named
            // through its property right after the add. Their number arguments continue the
            // sequence at 6 to 8.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 6, 1, true));
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 7, 1, true));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            Signal sigDiagnosticQualityIndex = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex,
                SchedulerPriority.LOWEST_PRIORITY, 8, 1, true) as Signal;
            // The quality-index option is read as one byte from address 3, with a range of 0 to
            // 100 percent, and is attached before the add.
            OptionAnalogueSignal sigOptionQualityIndex = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            sigOptionQualityIndex.Min_Value = 0;
            sigOptionQualityIndex.Max_Value = 100;
            sigOptionQualityIndex.Priority = SchedulerPriority.LOW_PRIORITY;
            sigOptionQualityIndex.ReadAddress = 3;
            sigOptionQualityIndex.InvalidValue = Convert.ToString(UInt32.MaxValue, System.Globalization.CultureInfo.InvariantCulture);
            sigOptionQualityIndex.WriteAddress = -1;
            sigOptionQualityIndex.Num_bytes = 1;
            sigOptionQualityIndex.Multiplier = 1;
            sigOptionQualityIndex.Unit_Exponent = 1;
            sigOptionQualityIndex.MeasureUnit = MeasureUnits.Percentage;
            sigDiagnosticQualityIndex.AnalogInfo = sigOptionQualityIndex;
            ProvidedSignals[SignalDirections.Diagnostic].Add(sigDiagnosticQualityIndex);
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            // Properties is cleared and then holds only the PIR option, which OptionPirU looks up
            // by the same key.
            Properties.Clear();
            Properties.Add(OptionFamilies.Module_Pir_U, FactoryOption.GetOption(OptionFamilies.Module_Pir_U, this));
        }

        /// <summary>
        /// Runs the base switch first, then branches on rev.Current. Values 0 and 1 disable the
        /// low, high and auto intensity settings, hide the alarm signal through the installation
        /// singleton, and disable both the signal and the alarm option. Any other value enables low
        /// and high intensity and shows and enables the alarm. Auto intensity is set false in both
        /// branches.
        /// </summary>
        public override void SwitchToRevision(ElementRevision rev)
        {
            base.SwitchToRevision(rev);

            switch (rev.Current)
            {
                case 0:
                case 1:
                {
                    OptionPirU.IsLowIntensityEnabled = false;
                    OptionPirU.IsHighIntensityEnabled = false;
                    OptionPirU.IsAutoIntensityEnabled = false;
                    // Switching back to a higher revision shows and re-enables the alarm signal.
                    Installation.Installation.GetInstance().HideSignal(SignalInput2Alarm);
                    // The signal is hidden in the installation before it is disabled; the default
                    // branch makes the matching ShowSignal call, also before enabling.
                    SignalInput2Alarm.IsEnabled = false;
                    OptionPirU.IsAlarmOptionEnabled = false;
                    break;
                }
                default:
                {
                    OptionPirU.IsLowIntensityEnabled = true;
                    OptionPirU.IsHighIntensityEnabled = true;
                    OptionPirU.IsAutoIntensityEnabled = false;
                    Installation.Installation.GetInstance().ShowSignal(SignalInput2Alarm);
                    SignalInput2Alarm.IsEnabled = true;
                    OptionPirU.IsAlarmOptionEnabled = true;
                    break;
                }
            }
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Input getters read by position: PIR presence 0, lux 2, alarm 3 and bus voltage 4. No
        /// getter here returns the movement signal at index 1.
        /// </summary>
        public ModuleSignal SignalInput1Pir
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal;
            }
        }

        /// <summary>
        /// The getter reads index 3, where OnInit adds the alarm after the lux signal; the 2 in the
        /// name does not match that position.
        /// </summary>
        public ModuleSignal SignalInput2Alarm
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][3] as ModuleSignal;
            }
        }

        public ModuleSignal SignalInput3Lux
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
                return ProvidedSignals[SignalDirections.Input][4] as ModuleSignal;
            }
        }

        /// <summary>
        /// Returns the only output, at index 0.
        /// </summary>
        public ModuleSignal SignalOutput1
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal;
            }
        }

        /// <summary>
        /// The diagnostic getters read indexes 0, 1 and 2 in the order OnInit adds them. OnInit
        /// calls them to set the names, so each call must follow its add.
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
        /// Keyed lookup of the PIR option that OnInit places in Properties. SwitchToRevision writes
        /// through this property, and the as cast yields null if the stored option is not an
        /// OptionPirUModule.
        /// </summary>
        public OptionPirUModule OptionPirU
        {
            get
            {
                return Properties[OptionFamilies.Module_Pir_U] as OptionPirUModule;
            }
        }

        #endregion
    }

}
