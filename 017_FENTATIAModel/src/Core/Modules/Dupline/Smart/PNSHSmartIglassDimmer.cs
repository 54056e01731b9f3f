/*
 * Provides the shared setup for glass dimmer panels on Smart Dupline. OnInit lays out four inputs,
 * four LED outputs and three diagnostics at fixed list positions that the accessor properties read
 * by index, and attaches one hidden dimmer interface to each input as a related signal. Each
 * input's WorkModeChanged callback points to OnSignalWorkModeChanged, which renames or blanks the
 * input when its mode changes. OnGetIglassSignal and OnGetMatchingIglassSignal map an input to its
 * hidden signal, and SwitchToRevision sets which options of the single IglassDimmer property are
 * visible. The accessors and lookups are valid only after OnInit has run.
 */
using System;
using System.Globalization;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;


namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    /// <summary>
    /// Abstract base for the glass dimmer panels: four push-button inputs, four LED outputs and three
    /// diagnostics. Each input works either as a plain button or as a dimmer interface; behind each
    /// input sits a hidden dimmer interface signal that a smart light drives directly. Subclasses
    /// only set part number, family and firmware revision data after calling this OnInit.
    /// </summary>
    internal abstract class PNSHSmartIglassDimmer : PNSHDimmer
    {
        /// <summary>
        /// Both constructors hand everything to the PNSHDimmer base; the concrete panel supplies
        /// the part number and family.
        /// </summary>
        protected PNSHSmartIglassDimmer(string partNumber, ElementFamilies family)
               : base(partNumber, family) { }
        protected PNSHSmartIglassDimmer(string partNumber, ElementFamilies family, int idToRestore)
            : base(partNumber, family, idToRestore) { }

        protected override void OnInit()
        {
            base.OnInit();
            // Set after base.OnInit, so this bus load replaces any value PNSHDimmer assigned.
            BusLoad = new BusLoad(1.0, 4.5);

            // Input signals: the same choice of modes for all four inputs.
            FactorySignal.SignalSetupInfo ssii = new FactorySignal.SignalSetupInfo();
            // One setup object serves all four inputs. Button mode carries the long/two-click
            // activation option, and dimmer interface mode carries its consume-mode option.
            ssii.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Digital_Button, OptionFamilies.Signal_LongTwoClickActivation));
            ssii.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Digital_Dimmer_Interface, OptionFamilies.Signal_DimmerInterfaceOptConsumeMode));

            // The insertion order fixes the list indexes that SignalInput1..4 read (0..3).
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, ssii, 1, 1));
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, ssii, 2, 2));
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, ssii, 3, 3));
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, ssii, 4, 4));
            // Names and callbacks are set only after all four adds, because SignalInput1..4 read
            // positions 0..3 and would not find their entries earlier.
            SignalInput1.Relationship = "in_1";
            SignalInput1.SystemName = "in_1";
            // Plain assignment replaces any earlier value of WorkModeChanged, so this handler is
            // the only one the input calls.
            SignalInput1.WorkModeChanged = OnSignalWorkModeChanged;
            SignalInput2.Relationship = "in_2";
            SignalInput2.SystemName = "in_2";
            SignalInput2.WorkModeChanged = OnSignalWorkModeChanged;
            SignalInput3.Relationship = "in_3";
            SignalInput3.SystemName = "in_3";
            SignalInput3.WorkModeChanged = OnSignalWorkModeChanged;
            SignalInput4.Relationship = "in_4";
            SignalInput4.SystemName = "in_4";
            SignalInput4.WorkModeChanged = OnSignalWorkModeChanged;

            // The hidden dimmer interfaces are related signals of their input (not provided
            // signals), so they do not shift the index-based accessors; SignalInputDimmerInterfaceHiddenN
            // reads RelatedSignals[0] of input N.
            SignalInput1.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Dimmer_Interface_Hidden, 9, 1, SignalInput1, false));
            // Input N gets hidden signal number 8+N with second number N; for example, input 2
            // gets 10 and input 4 gets 12.
            SignalInput2.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Dimmer_Interface_Hidden, 10, 2, SignalInput2, false));
            SignalInput3.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Dimmer_Interface_Hidden, 11, 3, SignalInput3, false));
            SignalInput4.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Dimmer_Interface_Hidden, 12, 4, SignalInput4, false));

            // Output signals: indexes 0..3 map to SignalOutput1..4.
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, 5, 1));
            // LED numbers 5 to 8 sit between the inputs' 1 to 4 and the hidden signals' 9 to 12,
            // and the diagnostics take 13 to 15, so each number from 1 to 15 is used once on the
            // panel.
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, 6, 2));
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, 7, 3));
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, 8, 4));
            SignalOutput1.Relationship = "out_1";
            SignalOutput1.SystemName = "out_1";
            SignalOutput2.Relationship = "out_2";
            SignalOutput2.SystemName = "out_2";
            SignalOutput3.Relationship = "out_3";
            SignalOutput3.SystemName = "out_3";
            SignalOutput4.Relationship = "out_4";
            SignalOutput4.SystemName = "out_4";

            // Diagnostic signals: presence at 0, configuration-ok at 1, quality index at 2.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 13, 1));
            // The accessor is used right after its own Add; if the naming lines came first, they
            // would address a position that is still empty.
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 14, 1));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";
            // QUALITY INDEX 1 BYTE 0-100%
            Signal qualityIndex = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 15, 1) as Signal;
            // The option is owned by this panel and gets a range of 0.0 to 100.0, one byte read
            // from address 3, WriteAddress -1 and percentage units. UInt32.MaxValue is written out
            // with the invariant culture, so the text is the same on every locale.
            OptionAnalogueSignal qualityIndexOpt = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            qualityIndexOpt.Min_Value = 0.0;
            qualityIndexOpt.Max_Value = 100.0;
            qualityIndexOpt.Priority = SchedulerPriority.LOW_PRIORITY;
            qualityIndexOpt.ReadAddress = 3;
            qualityIndexOpt.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            qualityIndexOpt.WriteAddress = -1;
            qualityIndexOpt.Num_bytes = 1;
            qualityIndexOpt.Multiplier = 1.0;
            qualityIndexOpt.Unit_Exponent = 1;
            qualityIndexOpt.MeasureUnit = MeasureUnits.Percentage;
            qualityIndex.AnalogInfo = qualityIndexOpt;
            ProvidedSignals[SignalDirections.Diagnostic].Add(qualityIndex);
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            // Property OptionIglassDimmer: the only entry.
            Properties.Clear();
            // Clearing first drops whatever the base setup added. IglassDimmerOptionProperties
            // looks up this key, so it sees exactly this option.
            Properties.Add(OptionFamilies.Module__IglassDimmer_Options,
            FactoryOption.GetOption(OptionFamilies.Module__IglassDimmer_Options, this));
        }

        /// <summary>
        /// Option visibility depends on the firmware revision, as on the temperature-display
        /// panels: revisions 0 and 1 hide the buzzer slider, 2 shows it but hides backlight
        /// sensitivity, and 3 and later show backlight sensitivity only in debug mode.
        /// </summary>
        public override void SwitchToRevision(ElementRevision rev)
        {
            // The base revision handling runs before the flags below are set, so for these two
            // flags the values chosen here are the ones left in place.
            base.SwitchToRevision(rev);
            switch (rev.Current)
            {
                case 0x00:
                // Revisions 0 and 1 do not touch WindowBacklightSensitivityIsVisible, so it keeps
                // its previous value. For example, moving from revision 3 in debug mode to
                // revision 1 leaves backlight sensitivity visible.
                case 0x01: IglassDimmerOptionProperties.BuzzerSliderEnabledIsVisible = false; break;
                case 0x02:
                    {
                        IglassDimmerOptionProperties.BuzzerSliderEnabledIsVisible = true;
                        IglassDimmerOptionProperties.WindowBacklightSensitivityIsVisible = false;
                        break;
                    }
                default:
                    {
                        IglassDimmerOptionProperties.BuzzerSliderEnabledIsVisible = true;
                        // Debug mode is read from the Installation singleton at the moment of the
                        // switch. Turning debug mode on later does not change the flag until
                        // SwitchToRevision runs again.
                        IglassDimmerOptionProperties.WindowBacklightSensitivityIsVisible = Installation.Installation.GetInstance().IsDebugMode;
                        break;
                    }
            }
        }

        public OptionIglassDimmer IglassDimmerOptionProperties
        {
            get
            {
                // The as cast yields null when the stored entry is not an OptionIglassDimmer.
                return Properties[OptionFamilies.Module__IglassDimmer_Options] as OptionIglassDimmer;
            }
        }

        /// <summary>
        /// Each accessor indexes the list on every read, so it reflects the current contents; the
        /// position depends only on the Add order in OnInit.
        /// </summary>
        public ModuleSignal SignalInput1 { get { return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; } }
        public ModuleSignal SignalInput2 { get { return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; } }
        public ModuleSignal SignalInput3 { get { return ProvidedSignals[SignalDirections.Input][2] as ModuleSignal; } }
        public ModuleSignal SignalInput4 { get { return ProvidedSignals[SignalDirections.Input][3] as ModuleSignal; } }

        /// <summary>
        /// RelatedSignals position 0 holds the hidden interface because OnInit adds it as the first
        /// and only related signal of each input.
        /// </summary>
        public ModuleSignal SignalInputDimmerInterfaceHidden1 { get { return SignalInput1.RelatedSignals[0] as ModuleSignal; } }
        public ModuleSignal SignalInputDimmerInterfaceHidden2 { get { return SignalInput2.RelatedSignals[0] as ModuleSignal; } }
        public ModuleSignal SignalInputDimmerInterfaceHidden3 { get { return SignalInput3.RelatedSignals[0] as ModuleSignal; } }
        public ModuleSignal SignalInputDimmerInterfaceHidden4 { get { return SignalInput4.RelatedSignals[0] as ModuleSignal; } }

        public ModuleSignal SignalOutput1 { get { return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal; } }
        public ModuleSignal SignalOutput2 { get { return ProvidedSignals[SignalDirections.Output][1] as ModuleSignal; } }
        public ModuleSignal SignalOutput3 { get { return ProvidedSignals[SignalDirections.Output][2] as ModuleSignal; } }
        public ModuleSignal SignalOutput4 { get { return ProvidedSignals[SignalDirections.Output][3] as ModuleSignal; } }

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

        /// <summary>
        /// The hidden dimmer interface that sits behind one of the four inputs; any other signal,
        /// or null, gives null.
        /// </summary>
        public ModuleSignal OnGetMatchingIglassSignal(ModuleSignal inputSignal)
        {
            // A null argument returns null before any comparison is made.
            if (inputSignal == null)
                return null;
            // The argument is compared against the four current inputs in turn. A hidden signal,
            // an LED output or any other signal falls through every test and gives null.
            if (inputSignal == SignalInput1)
                return SignalInputDimmerInterfaceHidden1;
            if (inputSignal == SignalInput2)
                return SignalInputDimmerInterfaceHidden2;
            if (inputSignal == SignalInput3)
                return SignalInputDimmerInterfaceHidden3;
            if (inputSignal == SignalInput4)
                return SignalInputDimmerInterfaceHidden4;
            return null;
        }

        public override ModuleSignal OnGetIglassSignal(ModuleSignal dimmerOutVirtualGroupSignal)
        {
            // Delegates to the matching lookup, so whatever the parameter is named, only one of
            // the four inputs produces a non-null result.
            return OnGetMatchingIglassSignal(dimmerOutVirtualGroupSignal);
        }

        /// <summary>
        /// The panel drives dimmers but has no dimmer channel of its own, so no signal has dimmer
        /// settings here.
        /// </summary>
        public override OptionDimmerModule OnGetDimmerProperty(ModuleSignal dimmerOutVirtualGroupSignal)
        {
            return null;
        }

        /// <summary>
        /// Restores the names for button mode, and clears them in dimmer interface mode. Any other
        /// mode leaves the names unchanged.
        /// </summary>
        public void OnSignalWorkModeChanged(Signal changedSignal)
        {
            // One handler serves all four inputs, so the button branch must work out which input
            // changed before restoring its names.
            switch (changedSignal.CurrentWorkMode)
            {
                case SignalModalities.In_Real_Digital_Button:
                    // Example: when input 3 returns to button mode, only the third test matches
                    // and its names go back to in_3; a signal that is none of the four inputs
                    // keeps its names.
                    if (changedSignal == SignalInput1)
                    {
                        changedSignal.Relationship = "in_1";
                        changedSignal.SystemName = "in_1";
                    }
                    else if (changedSignal == SignalInput2)
                    {
                        changedSignal.Relationship = "in_2";
                        changedSignal.SystemName = "in_2";
                    }
                    else if (changedSignal == SignalInput3)
                    {
                        changedSignal.Relationship = "in_3";
                        changedSignal.SystemName = "in_3";
                    }
                    else if (changedSignal == SignalInput4)
                    {
                        changedSignal.Relationship = "in_4";
                        changedSignal.SystemName = "in_4";
                    }
                    break;

                case SignalModalities.In_Real_Digital_Dimmer_Interface:
                    // Blanking both names here and restoring them in the button branch makes the
                    // names follow the mode each time it flips; any other mode skips both cases.
                    changedSignal.Relationship = string.Empty;
                    changedSignal.SystemName = string.Empty;
                    break;
            }
        }
    }
}
