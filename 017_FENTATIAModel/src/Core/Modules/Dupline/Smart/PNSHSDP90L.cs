/*
 * Describes one motion-detector module on the Smart Dupline network as signals, revision data and
 * a red LED option. GetNewInstance chooses the restore or plain constructor and then sets the
 * location. OnInit fills the input, output and diagnostic lists in a fixed order, which the
 * accessors read back by position. SwitchToRevision applies the base switch and then, depending on
 * the revision number passed in, shows or hides the alarm input and enables or disables the
 * option's intensity and alarm flags.
 */
using System;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    /// <summary>
    /// Red LED motion, presence and light sensor SHSDP90L on Smart Dupline, with the signal layout of
    /// PNSHE5XP90L and the red LED option that ConfiguratorPirs reads. Accessors read fixed list
    /// positions, so the order in OnInit matters.
    /// </summary>
    internal class PNSHSDP90L : SmartDuplineBase
    {
        #region constructor
        /// <summary>
        /// Creates a module through the base constructor with no id to restore; the part code
        /// string, family and network are fixed for this type.
        /// </summary>
        public PNSHSDP90L()
            : base("SHSDP90L", ElementFamilies.Module__MotionDetector, NetworkFamilies.SmartDupline) { }
        /// <summary>
        /// Rebuilds a module under a known id; GetNewInstance uses this when the parameter has a
        /// Uid.
        /// </summary>
        public PNSHSDP90L(int idToRestore)
            : base("SHSDP90L", ElementFamilies.Module__MotionDetector, idToRestore, NetworkFamilies.SmartDupline) { }
        /// <summary>
        /// With a Uid of 5 the restore constructor receives 5, and with no Uid the parameterless
        /// one runs; either way the parameter's location is set before returning.
        /// </summary>
        public static PNSHSDP90L GetNewInstance(InstanceParameter instParam)
        {
            PNSHSDP90L target = null;
            if (instParam.Uid.HasValue)
            {
                target = (new PNSHSDP90L(instParam.Uid.Value));
            }
            else 
            {
                target = (new PNSHSDP90L());
            }
            target.CurrentLocation = instParam.Location;
            return target;
        }
        #endregion

        #region overrides
        /// <summary>
        /// Fills revision data, bus load, signals and the red LED option. Inputs must be added as
        /// presence, movement, light, alarm, vbus to match the index-based accessors.
        /// </summary>
        protected override void OnInit()
        {
            //revision
            base.OnInit();
            // SHSBP90L uses the same TypeFamily with a different TypeSubFamily, and its BusLoad
            // first argument is 5 where this one is 6.
            this.Revision.TypeFamily = 0X0A;
            this.Revision.TypeSubFamily = 0X90; // FW010S144 in FactoryModule.GetModulePartNumber
            // The nested assignment gives both MaxFwRevision and Current the value 4, so a new
            // module begins at its top firmware revision.
            this.Revision.Current = (this.Revision.MaxFwRevision = 0x04);
            this.Revision.MinFwRevision = 0x00;
            // These groups match the split in SwitchToRevision: revisions 0, 1 and 2 together, and
            // 3 and 4 together.
            this.Revision.Compatibility.Add("0,1,2");
            this.Revision.Compatibility.Add("3,4");
            //busload
            this.BusLoad = new BusLoad(6, 5.5);
            //signals
            Signal signal;
            // Both locals are overwritten from the factory before each analogue signal, so one
            // signal's settings never leak into the next.
            OptionAnalogueSignal opt;

            // Reading index 0 right after this Add only works if the input list held nothing
            // before it.
            this.ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Pir_Presence, 0x01, 0x01, null, true));
            (this.ProvidedSignals[SignalDirections.Input][0] as Signal).Relationship = "pir_pre";
            (this.ProvidedSignals[SignalDirections.Input][0] as Signal).SystemName = "pir_pre";

            // Movement is placed at input index 1; no accessor here returns it.
            this.ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Pir_Movment, 0x02, 0x01, null, true));
            (this.ProvidedSignals[SignalDirections.Input][1] as Signal).Relationship = "pir_mov";
            (this.ProvidedSignals[SignalDirections.Input][1] as Signal).SystemName = "pir_mov";

            // Configuring the light signal before adding it puts it at index 2; a non-Signal
            // result from the factory would make the cast null and the following line throw.
            signal = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Lux, 0x04, 0x01, null, true) as Signal;
            signal.Relationship = "light";
            signal.SystemName = "light";
            opt = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Luxmeter, this ) as OptionAnalogueSignal;
            opt.Min_Value = 0.0d;
            // The range tops out at 100000, well inside four bytes, whose largest value is the
            // InvalidValue below.
            opt.Max_Value = 100000.0d;
            opt.Priority = SchedulerPriority.LOW_PRIORITY;
            opt.ReadAddress = 0x04;
            opt.WriteAddress = -1;
            opt.Num_bytes = 4;
            // InvariantCulture fixes the text as 4294967295 on any regional setting.
            opt.InvalidValue = Convert.ToString(UInt32.MaxValue, System.Globalization.CultureInfo.InvariantCulture);
            opt.MeasureUnit = MeasureUnits.cd_m2;
            opt.Multiplier = 1.0d;
            opt.Unit_Exponent = 1;
            signal.AnalogInfo = opt;
            this.ProvidedSignals[SignalDirections.Input].Add(signal);

            // The alarm becomes input index 3, the entry that SignalInput2Alarm returns and
            // SwitchToRevision changes.
            this.ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Alarm, 0x03, 0x01, null, true));
            (this.ProvidedSignals[SignalDirections.Input][3] as Signal).Relationship = "pir_al";
            (this.ProvidedSignals[SignalDirections.Input][3] as Signal).SystemName = "pir_al";

            signal = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Vbus, 0x09, 0x01, null, true) as Signal;
            opt = FactoryOption.GetOption(OptionFamilies.Module_Analogue_VBus, this) as OptionAnalogueSignal;
            opt.Min_Value = 0.0d;
            // 65535 is the largest number two bytes can hold, matching the two bytes set below.
            opt.Max_Value = 65535.0d;
            opt.Priority = SchedulerPriority.LOW_PRIORITY;
            opt.ReadAddress = 12;
            opt.InvalidValue = Convert.ToString(UInt32.MaxValue, System.Globalization.CultureInfo.InvariantCulture);
            opt.WriteAddress = -1;
            opt.Num_bytes = 2;
            opt.Multiplier = 0.01d;
            opt.Unit_Exponent = 0x01;
            opt.MeasureUnit = MeasureUnits.Volt;
            signal.AnalogInfo = opt;
            // The local and the list entry are the same object, so setting the names after the Add
            // still names the stored signal.
            this.ProvidedSignals[SignalDirections.Input].Add(signal);
            (signal).Relationship = "vbus";
            (signal).SystemName = "vbus";

            // This method adds just this one output, which SignalOutput1 reads at index 0.
            signal = FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, 0x05, 0x01, null, true) as Signal;
            (signal).Relationship = "out_1";
            (signal).SystemName = "out_1";
            this.ProvidedSignals[SignalDirections.Output].Add(signal);
            
            // Naming through the accessor right after each Add ties these three Adds to indexes 0,
            // 1 and 2; reordering them would name the wrong signals.
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 0x06, 0x01, true));
            (this.SignalDiagnostic1Presence).Relationship = "diagnostic_presence";
            (this.SignalDiagnostic1Presence).SystemName = "diagnostic_presence";

            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 0x07, 0x01, true));
            (this.SignalDiagnostic2Configuration).Relationship = "diagnostic_configuration_ok";
            (this.SignalDiagnostic2Configuration).SystemName = "diagnostic_configuration_ok";

            // The quality index gets its option before it is added; the accessor used to name it
            // can find it only after the Add at the end of this block.
            signal = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 0x08, 0x01, true) as Signal;
            opt = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            opt.Min_Value = 0;
            opt.Max_Value = 100;
            opt.Priority = SchedulerPriority.LOW_PRIORITY;
            opt.ReadAddress = 3;
            opt.InvalidValue = Convert.ToString(UInt32.MaxValue, System.Globalization.CultureInfo.InvariantCulture);
            opt.WriteAddress = -1;
            // A single byte spans 0 to 255; Min_Value and Max_Value set 0 to 100.
            opt.Num_bytes = 1;
            opt.Multiplier = 1d;
            opt.Unit_Exponent = 1;
            opt.MeasureUnit = MeasureUnits.Percentage;
            signal.AnalogInfo = opt;
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(signal);
            (this.SignalDiagnostic3QualityIndex).Relationship = "diagnostic_qi";
            (this.SignalDiagnostic3QualityIndex).SystemName = "diagnostic_qi";
            //properties
            this.Properties.Clear();
            // Properties is cleared first so only the LED option remains, and the OptionRedLed getter
            // finds it by this key.
            this.Properties.Add(OptionFamilies.Module_Red_Led_Pir, FactoryOption.GetOption(OptionFamilies.Module_Red_Led_Pir, null));
        }
        /// <summary>
        /// The base switch runs first. Revisions 0 to 2 hide and disable the alarm and turn off the
        /// intensity options. Any higher value, including ones above 4, takes the default case.
        /// That case shows and re-enables the alarm.
        /// </summary>
        public override void SwitchToRevision(ElementRevision rev)
        {
            // The base switch runs first, so whatever it sets is followed by the values set below.
            base.SwitchToRevision(rev);
            // Only the argument's Current is checked, not this.Revision.
            switch (rev.Current)
            {
                case (0):
                case (1):
                case (2):
                    // Auto intensity stays off in both branches.
                    OptionRedLed.IsLowIntensityEnabled = false;
                    OptionRedLed.IsHighIntensityEnabled = false;
                    OptionRedLed.IsAutoIntensityEnabled = false;
                    // Hiding uses the Installation singleton, while disabling acts on the signal;
                    // the default branch reverses both steps.
                    FENTATIA.Model.Installation.Installation.GetInstance().HideSignal(this.SignalInput2Alarm);
                    this.SignalInput2Alarm.IsEnabled = false;
                    OptionRedLed.IsAlarmOptionEnabled = false;
                    break;
                default:
                    OptionRedLed.IsLowIntensityEnabled = true;
                    OptionRedLed.IsHighIntensityEnabled = true;
                    OptionRedLed.IsAutoIntensityEnabled = false;
                    FENTATIA.Model.Installation.Installation.GetInstance().ShowSignal(this.SignalInput2Alarm);
                    this.SignalInput2Alarm.IsEnabled = true;
                    OptionRedLed.IsAlarmOptionEnabled = true;
                    break;
            }
        }
        #endregion
        #region IModuleDiagnostic_PirPresence
        /// <summary>
        /// Returns input index 0, the presence signal.
        /// </summary>
        public ModuleSignal SignalInput1Pir
        {
            get { return this.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; }
        }
        /// <summary>
        /// Returns input index 3, the alarm added fourth.
        /// </summary>
        public ModuleSignal SignalInput2Alarm
        {
            get { return this.ProvidedSignals[SignalDirections.Input][3] as ModuleSignal; }
        }
        /// <summary>
        /// Returns input index 4, the vbus signal.
        /// </summary>
        public ModuleSignal SignalInput3VBus
        {
            get { return this.ProvidedSignals[SignalDirections.Input][4] as ModuleSignal; }
        }
        /// <summary>
        /// Returns input index 2, the light signal.
        /// </summary>
        public ModuleSignal SignalInput2Lux
        {
            get { return this.ProvidedSignals[SignalDirections.Input][2] as ModuleSignal; }
        }
        /// <summary>
        /// Returns output index 0, the LED output.
        /// </summary>
        public ModuleSignal SignalOutput1
        {
            get { return this.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal; }
        }
        /// <summary>
        /// Returns diagnostic index 0; a failed as cast yields null and OnInit would then throw on
        /// naming it.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence
        {
            get { return this.ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; }
        }
        /// <summary>
        /// Returns diagnostic index 1, the configuration-ok signal.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic2Configuration
        {
            get { return this.ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; }
        }
        /// <summary>
        /// Returns diagnostic index 2, the quality index.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex
        {
            get { return this.ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; }
        }
        #region UDefProperties
        /// <summary>
        /// Returns null if the LED entry is missing or of another type. SwitchToRevision would
        /// then throw.
        /// </summary>
        public OptionPirRedLedModule OptionRedLed
        {
            get { return this.Properties[OptionFamilies.Module_Red_Led_Pir] as OptionPirRedLedModule; }
        }
        #endregion
        #endregion

    }
}
