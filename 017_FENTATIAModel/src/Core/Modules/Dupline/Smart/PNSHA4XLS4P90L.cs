/*
 * Models a Smart Dupline motion-detector module as a fixed set of signals plus one option.
 * GetNewInstance picks the restoring constructor or the fresh one and sets the location. OnInit
 * runs after the base initialisation and fills the revision data, the bus load, the input, output
 * and diagnostic signal lists and the Module_Pir_U property. The typed accessors at the end read
 * those lists by position, so they depend on the add order in OnInit. SwitchToRevision uses those
 * accessors to turn the intensity settings and the alarm input on or off by firmware revision.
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
    /// <summary>
    /// An instance is built empty by a constructor and gets its signals and property from OnInit.
    /// Every public accessor below indexes into what OnInit added.
    /// </summary>
    class PNSHA4XLS4P90L : SmartDuplineBase
    {
        public PNSHA4XLS4P90L()
            : base("SHA4XLS4P90L", ElementFamilies.Module__MotionDetector, NetworkFamilies.SmartDupline)
        {
        }
        /// <summary>
        /// Passes idToRestore to the base together with the same type code, family and network as
        /// the parameterless constructor.
        /// </summary>
        public PNSHA4XLS4P90L(int idToRestore)
            : base("SHA4XLS4P90L", ElementFamilies.Module__MotionDetector, idToRestore, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// The constructor is chosen by whether instParam.Uid has a value. With a Uid of 42, the
        /// element is built with id 42; with no Uid, the parameterless constructor is used. Either
        /// way the location is copied from instParam, which is dereferenced and so must not be
        /// null.
        /// </summary>
        public static PNSHA4XLS4P90L GetNewInstance(InstanceParameter instParam)
        {
            PNSHA4XLS4P90L _retVal = null;
            //get instance for PNSHA4XLS4P90L
            if (instParam.Uid != null)
            {
                _retVal = new PNSHA4XLS4P90L(instParam.Uid.Value);
            }
            else
            {
                _retVal = new PNSHA4XLS4P90L();
            }
            _retVal.CurrentLocation = instParam.Location;
            //and returns it.
            return _retVal;
        }

        protected override void OnInit()
        {
            // The base initialisation runs before anything below touches Revision, ProvidedSignals
            // or Properties.
            base.OnInit();

            Revision.TypeFamily = 18;
            Revision.TypeSubFamily = 16;
            // Current and MaxFwRevision both become 4, so a new element starts at the newest
            // revision of the declared 0 to 4 range.
            Revision.Current = Revision.MaxFwRevision = 4;
            Revision.MinFwRevision = 0;
            // Revisions are grouped as 0–2 and 3–4, matching the two branches of SwitchToRevision.
            Revision.Compatibility.Add("0,1,2");
            Revision.Compatibility.Add("3,4");

            BusLoad = new BusLoad(1, 4.5);

            //inputs
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input,
                SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation, 1, 1));
            // The four push buttons become input positions 0 to 3 in add order. The Relationship
            // and SystemName assignments below address them by those positions, so they must stay
            // after these adds.
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input,
                SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation, 2, 2));
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input,
                SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation, 3, 3));
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input,
                SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation, 4, 4));

            ((Signal)ProvidedSignals[SignalDirections.Input][0]).Relationship = "in_1";
            ((Signal)ProvidedSignals[SignalDirections.Input][0]).SystemName = "in_1";
            ((Signal)ProvidedSignals[SignalDirections.Input][1]).Relationship = "in_2";
            ((Signal)ProvidedSignals[SignalDirections.Input][1]).SystemName = "in_2";
            ((Signal)ProvidedSignals[SignalDirections.Input][2]).Relationship = "in_3";
            ((Signal)ProvidedSignals[SignalDirections.Input][2]).SystemName = "in_3";
            ((Signal)ProvidedSignals[SignalDirections.Input][3]).Relationship = "in_4";
            ((Signal)ProvidedSignals[SignalDirections.Input][3]).SystemName = "in_4";

            // The light reading is input position 4: a read-only 4-byte value at read address 4
            // with a 0 to 100000 lux range.
            Signal siganlLight = FactorySignal.GetSignal(this, SignalDirections.Input,
                SignalModalities.In_Real_Analogue_Lux, 5, 1) as Signal;
            siganlLight.Relationship = "light";
            siganlLight.SystemName = "light";
            OptionAnalogueSignal opt = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Humidity, this) as OptionAnalogueSignal;
            opt.Min_Value = 0;
            opt.Max_Value = 100000;
            opt.MeasureUnit = MeasureUnits.Lux;
            opt.Priority = SchedulerPriority.LOW_PRIORITY;
            opt.ReadAddress = 4;
            opt.WriteAddress = -1; // read only signal
            opt.Num_bytes = 4;
            // The invalid marker is uint.MaxValue written with the invariant culture, which gives
            // "4294967295" whatever the machine's locale.
            opt.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
            opt.Multiplier = 1;
            opt.Unit_Exponent = 1;
            siganlLight.AnalogInfo = opt;
            ProvidedSignals[SignalDirections.Input].Add(siganlLight);

            //others
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input,
                SignalModalities.In_Real_Digital_Pir_Presence, 6, 1));
            ((Signal)ProvidedSignals[SignalDirections.Input][5]).Relationship = "pir_pre";
            ((Signal)ProvidedSignals[SignalDirections.Input][5]).SystemName = "pir_pre";
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input,
                SignalModalities.In_Real_Digital_Pir_Movment, 7, 1));
            ((Signal)ProvidedSignals[SignalDirections.Input][6]).Relationship = "pir_mov";
            ((Signal)ProvidedSignals[SignalDirections.Input][6]).SystemName = "pir_mov";
            // The alarm input lands at position 7. AlarmInput1Signal reads that slot, and
            // SwitchToRevision enables or disables it.
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input,
                SignalModalities.In_Real_Digital_Alarm, 8, 1));
            ((Signal)ProvidedSignals[SignalDirections.Input][7]).Relationship = "pir_al";
            ((Signal)ProvidedSignals[SignalDirections.Input][7]).SystemName = "pir_al";

            // Bus voltage is input position 8 (SignalInputVBus): a 2-byte read-only value at read
            // address 12, scaled by 0.01, so the 0 to 65535 raw range spans 0 to 655.35 V.
            Signal signalVBus = FactorySignal.GetSignal(this, SignalDirections.Input,
                SignalModalities.In_Real_Analogue_Vbus, 14, 1) as Signal;
            OptionAnalogueSignal optB = FactoryOption.GetOption(OptionFamilies.Module_Analogue_VBus, this) as OptionAnalogueSignal;
            optB.Min_Value = 0;
            optB.Max_Value = 65535;
            optB.Priority = SchedulerPriority.LOW_PRIORITY;
            optB.ReadAddress = 12;
            optB.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
            optB.WriteAddress = -1; // read only signal
            optB.Num_bytes = 2;
            optB.Multiplier = 0.01;
            optB.Unit_Exponent = 1;
            optB.MeasureUnit = MeasureUnits.Volt;
            signalVBus.AnalogInfo = optB;
            ProvidedSignals[SignalDirections.Input].Add(signalVBus);
            // Relationship and SystemName are set after the add and still reach the listed signal,
            // because the list holds this same object.
            signalVBus.Relationship = "vbus";
            signalVBus.SystemName = "vbus";

            //outputs
            Signal signalOutput1 = FactorySignal.GetSignal(this, SignalDirections.Output,
                SignalModalities.Out_Real_Digital_Led, 9, 1) as Signal;
            // The single LED output is output position 0, read back through SignalOutput1.
            signalOutput1.Relationship = "out_1";
            signalOutput1.SystemName = "out_1";
            ProvidedSignals[SignalDirections.Output].Add(signalOutput1);

            //diagnostic signals
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                                    SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 10, 1, true));
            // Each diagnostic is added before its accessor is used. The accessor reads the list by
            // position, and the slot exists only after the add.
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                                    SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 11, 1, true));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            // Quality index is diagnostic position 2: a 1-byte read-only percentage at read
            // address 3, limited to 0 to 100.
            Signal signalDiag3 = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                                    SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 12, 1, true) as Signal;
            OptionAnalogueSignal optD = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            optD.Min_Value = 0;
            optD.Max_Value = 100;
            optD.Priority = SchedulerPriority.LOW_PRIORITY;
            optD.ReadAddress = 3;
            optD.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
            optD.WriteAddress = -1; // read only signal
            optD.Num_bytes = 1;
            optD.Multiplier = 1;
            optD.Unit_Exponent = 1;
            optD.MeasureUnit = MeasureUnits.Percentage;
            signalDiag3.AnalogInfo = optD;
            ProvidedSignals[SignalDirections.Diagnostic].Add(signalDiag3);
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            //option
            Properties.Clear();
            // Clearing first leaves Module_Pir_U as the only property. It is the key OptionPirU
            // looks up and SwitchToRevision relies on.
            Properties.Add(OptionFamilies.Module_Pir_U, FactoryOption.GetOption(OptionFamilies.Module_Pir_U, this));
        }

        /// <summary>
        /// Calls the base first, then sets option and alarm state from rev.Current. Revisions 0, 1
        /// and 2 switch off low, high and auto intensity and the alarm. Revisions 3 and 4, and any
        /// other value including negatives, enable low and high intensity and the alarm while auto
        /// stays off.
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
                    //alarm
                    AlarmInput1Signal.IsEnabled = false;
                    // In this branch the alarm signal is disabled before the shared Installation
                    // instance hides it. In the other branch it is shown before being enabled.
                    Installation.Installation.GetInstance().HideSignal(AlarmInput1Signal);
                    OptionPirU.IsAlarmOptionEnabled = false;
                    break;
                case 3:
                case 4:
                // Default shares the 3–4 branch, so a revision above 4 gets the full feature set.
                default:
                    OptionPirU.IsLowIntensityEnabled = true;
                    OptionPirU.IsHighIntensityEnabled = true;
                    OptionPirU.IsAutoIntensityEnabled = false;
                    //alarm
                    Installation.Installation.GetInstance().ShowSignal(AlarmInput1Signal);
                    AlarmInput1Signal.IsEnabled = true;
                    OptionPirU.IsAlarmOptionEnabled = true;
                    break;
            }
        }

        /// <summary>
        /// Input position 7, the PIR alarm. The as cast yields null if that slot holds something
        /// that is not a ModuleSignal.
        /// </summary>
        public ModuleSignal AlarmInput1Signal
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][7] as ModuleSignal;
            }
        }
        /// <summary>
        /// Input position 8, the bus voltage signal.
        /// </summary>
        public ModuleSignal SignalInputVBus
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][8] as ModuleSignal;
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
        /// Diagnostic positions 0, 1 and 2 map to presence, configuration-ok and quality index, in
        /// the order OnInit adds them.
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
        /// Looks up the Module_Pir_U property that OnInit registers. The as cast gives null if the
        /// stored option is not an OptionPirUModule.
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
