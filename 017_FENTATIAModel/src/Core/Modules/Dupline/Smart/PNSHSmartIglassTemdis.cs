/*
 * Builds the shared signal and option layout for a family of Smart Dupline temperature-display
 * panel modules that concrete part-number classes extend. OnInit fills ProvidedSignals in a fixed
 * order: four configurable inputs, a room-temperature analogue input, four LED outputs and three
 * diagnostics. The positional accessors below read those signals back by index, so that order is
 * part of the contract. All four inputs share OnSignalWorkModeChanged, which rewrites their names
 * whenever their work mode switches between button and display-interface use, while
 * SwitchToRevision toggles which fields of the single IglassTemdis option object are visible for
 * the selected firmware revision.
 */
using System;
using System.Globalization;
using FENTATIA.Common;
using FENTATIA.IO;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;


namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    /// <summary>
    /// Abstract base: concrete part-number classes pass their part number and element family
    /// through these constructors and add firmware revision data after calling this OnInit.
    /// </summary>
    internal abstract class PNSHSmartIglassTemdis : SmartDuplineBase
    {
        /// <summary>
        /// Creates a new module with the network family fixed to SmartDupline, so subclasses cannot
        /// choose another network.
        /// </summary>
        protected PNSHSmartIglassTemdis(string partNumber, ElementFamilies family)
               : base(partNumber, family, NetworkFamilies.SmartDupline) { }
        /// <summary>
        /// Restore variant: forwards idToRestore to the base together with the same fixed
        /// SmartDupline network family.
        /// </summary>
        protected PNSHSmartIglassTemdis(string partNumber, ElementFamilies family, int idToRestore)
            : base(partNumber, family, idToRestore, NetworkFamilies.SmartDupline) { }

        protected override void OnInit()
        {
            // Base initialisation runs first; everything below adds to what it set up, and
            // Properties is cleared and refilled at the end.
            base.OnInit();
            BusLoad = new BusLoad(1.0, 4.5);

            // Input signals

            FactorySignal.SignalSetupInfo ssii = new FactorySignal.SignalSetupInfo();
            // One setup description lists the two work modes a push input can take: a digital
            // button with the long/two-click activation option, or the display interface with its
            // consume-mode option. The same ssii object is reused for all four inputs.
            ssii.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Digital_Button, OptionFamilies.Signal_LongTwoClickActivation));
            ssii.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Digital_Temdis_Interface, OptionFamilies.Signal_TemdisInterfaceOptConsumeMode));

            // The four inputs land at indexes 0 to 3, which SignalInput1 to SignalInput4 read back
            // by position, so these adds must keep this order and come before the name assignments
            // below.
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, ssii, 1, 1));
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, ssii, 2, 2));
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, ssii, 3, 3));
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, ssii, 4, 4));
            // Each input starts named in_N, the same value OnSignalWorkModeChanged restores when
            // the input returns to button mode; every input registers that handler.
            SignalInput1.Relationship = "in_1";
            SignalInput1.SystemName = "in_1";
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

            // The room-temperature input is built separately with a single analogue modality. It
            // is added to the list only after its options and related signal are set, which places
            // it at index 4 for SignalTRoom.
            Signal tRoom = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Temp_Room, 9, 1) as Signal;
            tRoom.Relationship = "temperature";
            tRoom.SystemName = "temperature";
            // Analogue options for the reading: range -9.0 to 50.0 °C, two bytes at read address
            // 6, low scheduler priority.
            OptionAnalogueSignal tRoomOpt = FactoryOption.GetOption(OptionFamilies.Module_Temdis_Room, this) as OptionAnalogueSignal;
            tRoomOpt.Min_Value = -9.0;
            tRoomOpt.Max_Value = 50.0;
            tRoomOpt.Priority = SchedulerPriority.LOW_PRIORITY;
            tRoomOpt.ReadAddress = 6;
            tRoomOpt.WriteAddress = -1;
            tRoomOpt.Num_bytes = 2;
            // UInt16.MaxValue / 2 is integer division, 65535 / 2 = 32767, stored as the
            // invariant-culture string "32767" to mark an invalid reading.
            tRoomOpt.InvalidValue = Convert.ToString(UInt16.MaxValue / 2, CultureInfo.InvariantCulture);
            tRoomOpt.MeasureUnit = MeasureUnits.CelsiusDegrees;
            tRoomOpt.Multiplier = 0.1;
            tRoomOpt.Unit_Exponent = 1;
            tRoom.AnalogInfo = tRoomOpt;

            // A feedback signal carrying the Signal_Inverted option is created with tRoom as its
            // source. It is attached only through tRoom.RelatedSignals, so it never becomes an
            // entry of ProvidedSignals itself.
            ISignal tRoomInv = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Feedback, OptionFamilies.Signal_Inverted, 2, 1, tRoom, false);
            tRoom.RelatedSignals.Add(tRoomInv);

            ProvidedSignals[SignalDirections.Input].Add(tRoom);

            // Output signals
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, 5, 1));
            // The LED outputs occupy output indexes 0 to 3, read back by SignalOutput1 to
            // SignalOutput4, so their names are assigned only after all four are added.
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

            // Diagnostic signals
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 10, 1));
            // Diagnostics are named right after each add because each accessor reads a fixed
            // diagnostic index: presence 0, configuration OK 1, quality index 2.
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 11, 1));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";
            // QUALITY INDEX 1 BYTE 0-100%
            Signal qualityIndex = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 12, 1) as Signal;
            // The quality index is a one-byte percentage from 0 to 100, read at address 3 with
            // multiplier 1.0 and low priority.
            OptionAnalogueSignal qualityIndexOpt = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            qualityIndexOpt.Min_Value = 0.0;
            qualityIndexOpt.Max_Value = 100.0;
            qualityIndexOpt.Priority = SchedulerPriority.LOW_PRIORITY;
            qualityIndexOpt.ReadAddress = 3;
            // The invalid marker here is UInt32.MaxValue written as invariant-culture text,
            // "4294967295".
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

            // Property OptionIglassTemdis
            Properties.Clear();
            // After Clear, the IglassTemdis option object is the only property entry;
            // IglassDimmerOptionProperties and SwitchToRevision both read it.
            Properties.Add(OptionFamilies.Module__IglassTemdis_Options,
            FactoryOption.GetOption(OptionFamilies.Module__IglassTemdis_Options, this));
        }

        //Override
        public override void SwitchToRevision(ElementRevision rev)
        {
            // Base revision handling runs first; the switch then only toggles visibility flags on
            // the IglassTemdis option object according to rev.Current.
            base.SwitchToRevision(rev);
            switch (rev.Current)
            {
                // Revisions 0x00 and 0x01 hide the buzzer slider and leave
                // WindowBacklightSensitivityIsVisible at whatever value it already had.
                case 0x00:
                case 0x01: IglassDimmerOptionProperties.BuzzerSliderEnabledIsVisible = false; break;
                // Revision 0x02 shows the buzzer slider and hides window backlight sensitivity.
                case 0x02:
                    {
                        IglassDimmerOptionProperties.BuzzerSliderEnabledIsVisible = true;
                        IglassDimmerOptionProperties.WindowBacklightSensitivityIsVisible = false;
                        break;
                    }
                // Any other revision shows the buzzer slider, and window backlight sensitivity is
                // visible only while the installation singleton reports debug mode.
                default:
                    {
                        IglassDimmerOptionProperties.BuzzerSliderEnabledIsVisible = true;
                        IglassDimmerOptionProperties.WindowBacklightSensitivityIsVisible = Installation.Installation.GetInstance().IsDebugMode;
                        break;
                    }
            }
        }    

        /// <summary>
        /// Returns the option object stored under the IglassTemdis key; the as cast yields null if
        /// that entry holds another type.
        /// </summary>
        public OptionIglassTemdis IglassDimmerOptionProperties
        {
            get
            {
                return Properties[OptionFamilies.Module__IglassTemdis_Options] as OptionIglassTemdis;
            }
        }

        /// <summary>
        /// Input accessors rely on the add order in OnInit: indexes 0 to 3 are the push inputs and
        /// 4 is the room temperature. An entry that is not a ModuleSignal comes back as null.
        /// </summary>
        public ModuleSignal SignalInput1 { get { return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; } }
        public ModuleSignal SignalInput2 { get { return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; } }
        public ModuleSignal SignalInput3 { get { return ProvidedSignals[SignalDirections.Input][2] as ModuleSignal; } }
        public ModuleSignal SignalInput4 { get { return ProvidedSignals[SignalDirections.Input][3] as ModuleSignal; } }
        public ModuleSignal SignalTRoom { get { return ProvidedSignals[SignalDirections.Input][4] as ModuleSignal; } }

        public ModuleSignal SignalOutput1 { get { return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal; } }
        public ModuleSignal SignalOutput2 { get { return ProvidedSignals[SignalDirections.Output][1] as ModuleSignal; } }
        public ModuleSignal SignalOutput3 { get { return ProvidedSignals[SignalDirections.Output][2] as ModuleSignal; } }
        public ModuleSignal SignalOutput4 { get { return ProvidedSignals[SignalDirections.Output][3] as ModuleSignal; } }

        /// <summary>
        /// Diagnostic accessors read indexes 0, 1 and 2, the order in which OnInit adds presence,
        /// configuration and quality index.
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

        public OptionIglassPush OptionBuzzerOptions
        {
            get
            {
                return Properties[OptionFamilies.Module__IglassPush_Options] as OptionIglassPush;
            }
        }

        /// <summary>
        /// Registered as WorkModeChanged on all four inputs. It acts on the signal's new
        /// CurrentWorkMode, and any mode other than the two handled leaves the names untouched.
        /// </summary>
        public void OnSignalWorkModeChanged(Signal changedSignal)
        {
            switch (changedSignal.CurrentWorkMode)
            {
                case SignalModalities.In_Real_Digital_Button:
                    // Button mode restores the in_N names, picking N by comparing the changed
                    // signal with each input accessor in turn; a signal matching none of them is
                    // left as it is.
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

                // Display-interface mode clears both Relationship and SystemName to string.Empty,
                // dropping the in_N name.
                case SignalModalities.In_Real_Digital_Temdis_Interface:
                    changedSignal.Relationship = string.Empty;
                    changedSignal.SystemName = string.Empty;
                    break;

            }
        }
    }
}
