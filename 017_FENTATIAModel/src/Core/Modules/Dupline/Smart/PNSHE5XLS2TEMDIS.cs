/*
 * Builds the model of a smart-bus module with two analogue temperature inputs in °C, two
 * push-button inputs, four LED outputs and three diagnostic signals. Construction goes through
 * GetNewInstance, which picks the fresh or restoring constructor. OnInit then fills the signal
 * lists and the module property. The accessors read those lists by position, so they depend on the
 * order of the Add calls in OnInit. SwitchToRevision shows the push buttons' external-temperature
 * choice only on revisions 2 and later, and clears it on 0 and 1.
 */
using System.Globalization;
using System.Linq;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    /// <summary>
    /// Everything specific to this module is set in OnInit and SwitchToRevision; the rest comes
    /// from SmartDuplineBase.
    /// </summary>
    internal class PNSHE5XLS2TEMDIS : SmartDuplineBase
    {
        #region Constructor
        /// <summary>
        /// Used for a new element; the base class gets the part number, element family and network
        /// family but no stored id.
        /// </summary>
        public PNSHE5XLS2TEMDIS() : base(partNumber: "SHE5XLS2TEMDIS", ElementFamilies.Module__TempDisplay, nf: FENTATIA.Model.Common.NetworkFamilies.SmartDupline)
        {

        }

        /// <summary>
        /// Used when reloading a saved element, so the stored id passed to the base is kept rather
        /// than a new one being assigned.
        /// </summary>
        public PNSHE5XLS2TEMDIS(int idToRestore) : base(partNumber: "SHE5XLS2TEMDIS", ElementFamilies.Module__TempDisplay, idToRestore, nf: FENTATIA.Model.Common.NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// Factory entry point used in place of calling a constructor directly; it is the only
        /// place here that also sets the location.
        /// </summary>
        public static PNSHE5XLS2TEMDIS GetNewInstance(InstanceParameter instParam)
        {
           
            PNSHE5XLS2TEMDIS result = null;
            // A Uid in the parameters means a restore, e.g. Uid 42 reaches the restoring
            // constructor with 42, while a null Uid creates a fresh element.
            if (instParam.Uid.HasValue)
            {
                result = new PNSHE5XLS2TEMDIS(instParam.Uid.Value);
            }
            else
            {
                result = new PNSHE5XLS2TEMDIS();
            }

            // Location is copied for both branches, so a restored element takes the location given
            // now rather than keeping an earlier one.
            result.CurrentLocation = instParam.Location;

            return result;
        }

        #endregion

        /// <summary>
        /// Defines the revision range and creates every signal and the module property; the order
        /// of the Add calls below fixes the indexes the accessors at the end read.
        /// </summary>
        protected override void OnInit()
        {
            // The base runs first, so the values set below replace any it gives and
            // ProvidedSignals and Properties exist before they are filled.
            base.OnInit();

            #region Revision

            // The family of the A4X variant (47); E5X is its second sub-family, as with the other
            // A4X/E5X temperature-display pairs.
            this.Revision.TypeFamily = 47;
            this.Revision.TypeSubFamily = 32;

            // A fresh element starts at the highest firmware revision, 3, inside the allowed range
            // 0 to 3.
            this.Revision.MaxFwRevision = 3;
            this.Revision.Current = 3;

            this.Revision.MinFwRevision = 0;

            // Revisions listed in one entry are grouped together: 0 with 1, and 2 with 3. The same
            // split decides which branch SwitchToRevision takes.
            this.Revision.Compatibility.Add("0,1");
            this.Revision.Compatibility.Add("2,3");

            #endregion

            BusLoad = new BusLoad(2, 4.5);


            #region Input: Signal 1.1: Analogue T Ambient
            // Becomes index 0 of the input list, which SignalInput1TRoom and SignalHiddenFeedback
            // rely on.
            Signal i1Ambient = FactorySignal.GetSignal(this, SignalDirections.Input, FENTATIA.Model.Common.SignalModalities.In_Real_Analogue_Temp_Room, 1, 1, null, isVisible: true) as Signal;

            i1Ambient.Relationship = "temperature";
            i1Ambient.SystemName = "temperature";

            OptionAnalogueSignal i1Analog = FactoryOption.GetOption(FENTATIA.Model.Common.OptionFamilies.Module_Temdis_Room, this) as OptionAnalogueSignal;
            // The range is in °C after scaling, so raw readings of -500 to 1000 cover -50 to 100
            // °C.
            i1Analog.Min_Value = -50;
            i1Analog.Max_Value = 100;
            i1Analog.Priority = SchedulerPriority.LOW_PRIORITY;
            i1Analog.ReadAddress = 10;
            i1Analog.WriteAddress = -1;
            i1Analog.Num_bytes = 2;
            // A raw 32767, the largest signed 16-bit value, marks the reading as invalid instead
            // of being scaled to 3276.7 °C. Invariant culture keeps the stored text the same on
            // every system locale.
            i1Analog.InvalidValue = 32767.ToString(CultureInfo.InvariantCulture);
            i1Analog.MeasureUnit = MeasureUnits.CelsiusDegrees; ;
            // Converts the raw register to degrees, e.g. a raw 235 becomes 23.5 °C.
            i1Analog.Multiplier = 0.1;
            i1Analog.Unit_Exponent = 1;

            i1Ambient.AnalogInfo = i1Analog;

            // A hidden companion signal whose seventh argument is the ambient signal. It is not
            // added to the input list itself, so it takes no index there.
            ISignal i1AmbientHidden = FactorySignal.GetSignal(this, SignalDirections.Input, FENTATIA.Model.Common.SignalModalities.In_Real_Feedback, OptionFamilies.Signal_Inverted, 2, 1, i1Ambient, isVisible: false);
            // SignalHiddenFeedback reads this as RelatedSignals[0] of input 0, so it must remain
            // the first related signal added.
            i1Ambient.RelatedSignals.Add(i1AmbientHidden);

            this.ProvidedSignals[SignalDirections.Input].Add(i1Ambient);
            #endregion

            #region Input: Signal 1.2: Analogue T System
            // Added second, at index 1, which SignalInput1TSystem reads.
            Signal i1System = FactorySignal.GetSignal(this, SignalDirections.Input, FENTATIA.Model.Common.SignalModalities.In_Real_Analogue_Temp_System, 2, 1, null, isVisible: true) as Signal;

            i1System.Relationship = "tsystem";
            i1System.SystemName = "tsystem";

            OptionAnalogueSignal i2Analog = FactoryOption.GetOption(FENTATIA.Model.Common.OptionFamilies.Module_Temdis_System, this) as OptionAnalogueSignal;
            i2Analog.Min_Value = -50;
            i2Analog.Max_Value = 100;
            i2Analog.Priority = SchedulerPriority.LOW_PRIORITY;
            // Same scaling, range and invalid marker as the ambient input; only the read address
            // (12 against 10) and the option family differ.
            i2Analog.ReadAddress = 12;
            i2Analog.WriteAddress = -1;
            i2Analog.Num_bytes = 2;
            i2Analog.InvalidValue = 32767.ToString(CultureInfo.InvariantCulture);
            i2Analog.MeasureUnit = MeasureUnits.CelsiusDegrees; ;
            i2Analog.Multiplier = 0.1;
            i2Analog.Unit_Exponent = 1;

            i1System.AnalogInfo = i2Analog;
            // The same hidden instance used by the ambient input is shared here, so both
            // temperature inputs point to one object.
            i1System.RelatedSignals.Add(i1AmbientHidden);

            this.ProvidedSignals[SignalDirections.Input].Add(i1System);
            #endregion

            #region Input: Signal 3: PushButton1
            // One setup is reused for both buttons; each gets the push-button mode and an option
            // mode, with their option families.
            FactorySignal.SignalSetupInfo button1Option
                 = new FactorySignal.SignalSetupInfo();
            button1Option.Infos.Add(
            new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(FENTATIA.Model.Common.SignalModalities.In_Real_Digital_PushButton, FENTATIA.Model.Common.OptionFamilies.Signal_LongTwoClickActivation));          
            button1Option.Infos.Add(
            new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(FENTATIA.Model.Common.SignalModalities.In_Real_Option, FENTATIA.Model.Common.OptionFamilies.Signal_Temdis_Button_Options));


            // The two button inputs must follow the two temperature inputs so they land at indexes
            // 2 and 3, where SignalButton1 and SignalButton2 look.
            this.ProvidedSignals[SignalDirections.Input].Add(
              FactorySignal.GetSignal(this, SignalDirections.Input, button1Option,
              3, 1, null, isVisible: true, energyMeterMeasureTag: null
              , false));


            // Fourth and fifth arguments follow the pattern of the other calls: signal number 4
            // and index 2, against 3 and 1 for the first button.
            this.ProvidedSignals[SignalDirections.Input].Add(
              FactorySignal.GetSignal(this, SignalDirections.Input, button1Option,
              4, 2, null, isVisible: true, energyMeterMeasureTag: null
              , false));
            // The accessors resolve only because both buttons were added just above; moving this
            // before the Add calls would index past the end of the input list.
            SignalButton1.Relationship = "in_1";
            SignalButton1.SystemName = "in_1";

            SignalButton2.Relationship = "in_2";
            SignalButton2.SystemName = "in_2";

            #endregion

            #region Output: Signal 5-8: Leds
            // Shared by all four LEDs; each gets a LED mode and an option mode, both with the
            // colour and guide-light option families.
            FactorySignal.SignalSetupInfo outDigOption
                = new FactorySignal.SignalSetupInfo();
            outDigOption.Infos.Add(
                new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(FENTATIA.Model.Common.SignalModalities.Out_Real_Digital_Led, FENTATIA.Model.Common.OptionFamilies.Signal_Led_Color_Options, FENTATIA.Model.Common.OptionFamilies.Signal_Guide_Light_lsTemdis));
            outDigOption.Infos.Add(
                new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(FENTATIA.Model.Common.SignalModalities.Out_Real_Option, FENTATIA.Model.Common.OptionFamilies.Signal_Led_Color_Options, FENTATIA.Model.Common.OptionFamilies.Signal_Guide_Light_lsTemdis));

            // Output indexes 0 to 3 follow this call order, and SignalLed1 to SignalLed4 read them
            // in that order.
            this.ProvidedSignals[SignalDirections.Output].Add(
           FactorySignal.GetSignal(this, SignalDirections.Output, outDigOption,
           5, 1, null, isVisible: true, energyMeterMeasureTag: null
           , false));

            this.ProvidedSignals[SignalDirections.Output].Add(
             FactorySignal.GetSignal(this, SignalDirections.Output, outDigOption,
             6, 2, null, isVisible: true, energyMeterMeasureTag: null
             , false));

            this.ProvidedSignals[SignalDirections.Output].Add(
              FactorySignal.GetSignal(this, SignalDirections.Output, outDigOption,
              7, 3, null, isVisible: true, energyMeterMeasureTag: null
              , false));

            this.ProvidedSignals[SignalDirections.Output].Add(
              FactorySignal.GetSignal(this, SignalDirections.Output, outDigOption,
              8, 4, null, isVisible: true, energyMeterMeasureTag: null
              , false));

            // The names out_1 to out_4 follow the order of addition, so reordering the Add calls
            // would move a name to another LED.
            SignalLed1.Relationship = "out_1";
            SignalLed1.SystemName = "out_1";

            SignalLed2.Relationship = "out_2";
            SignalLed2.SystemName = "out_2";

            SignalLed3.Relationship = "out_3";
            SignalLed3.SystemName = "out_3";

            SignalLed4.Relationship = "out_4";
            SignalLed4.SystemName = "out_4";

            #endregion

            #region Diagnostics Signal 9-11
            // Diagnostic list order is presence, configuration, quality index, matching the
            // indexes 0 to 2 used by the diagnostic accessors.
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, FENTATIA.Model.Common.SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 9, 1));
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, FENTATIA.Model.Common.SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 10, 1));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            // Kept in a local, unlike the two signals above, because its analogue option has to be
            // attached before it is added to the list.
            Signal qi = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, FENTATIA.Model.Common.SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 11, 1) as Signal;

            // A one-byte reading at address 3 shown as a percentage from 0 to 100.
            OptionAnalogueSignal digiHubQi = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            digiHubQi.Min_Value = 0;
            digiHubQi.Max_Value = 100;
            digiHubQi.Priority = SchedulerPriority.LOW_PRIORITY;
            digiHubQi.ReadAddress = 3;
            digiHubQi.InvalidValue = uint.MaxValue.ToString(CultureInfo.InvariantCulture);
            digiHubQi.WriteAddress = -1;
            digiHubQi.Num_bytes = 1;
            // A multiplier of 1 passes the raw byte through unchanged, e.g. 87 reads as 87 %.
            digiHubQi.Multiplier = 1;
            digiHubQi.Unit_Exponent = 1;
            digiHubQi.MeasureUnit = MeasureUnits.Percentage;

            qi.AnalogInfo = digiHubQi;

            // Added last, so it sits at diagnostic index 2 where SignalDiagnostic3QualityIndex
            // looks.
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(qi);

            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            #endregion

            #region Properties

            // Clearing first leaves the ls2 module option as the only entry, whatever the base put
            // into Properties.
            Properties.Clear();

            // The OptionTemdis accessor reads this same family key, so both places must use the
            // same key.
            OptionLs2TemdisModule opt = FactoryOption.GetOption(OptionFamilies.Module_Temdis_ls2, this) as OptionLs2TemdisModule;            
            Properties.Add(OptionFamilies.Module_Temdis_ls2, opt);

            #endregion

        }

        /// <summary>
        /// Runs the base switch, then sets whether each button's external-temperature choice is
        /// shown, based on the revision number.
        /// </summary>
        public override void SwitchToRevision(ElementRevision rev)
        {
            // The base switch runs first, and the buttons' option lists are read after it.
            base.SwitchToRevision(rev);
            switch (rev.Current)
            {
                // On revisions 0 and 1 the external-temperature choice is hidden, and a button
                // that had it selected falls back to not used.
                case 0:
                case 1:
                    // FirstOrDefault with the type test gives null when the button's current work
                    // mode has no such option, and the null check skips that button.
                    OptionTemdisPushButtonConsumedMode option = SignalButton1.OptionsForCurrentWorkMode.FirstOrDefault(p => p is OptionTemdisPushButtonConsumedMode) as OptionTemdisPushButtonConsumedMode;
                    if (option != null)
                    {
                        option.ShowTExternalOption = false;
                        // Only a selected TExternal is reset; switching back to 2 or later shows
                        // the choice again but does not restore the old selection.
                        if (option.TExternal)
                        {
                            option.TExternal = false;
                            option.NotUsed = true;
                        }
                    }
                    OptionTemdisPushButtonConsumedMode option2 = SignalButton2.OptionsForCurrentWorkMode.FirstOrDefault(p => p is OptionTemdisPushButtonConsumedMode) as OptionTemdisPushButtonConsumedMode;
                    if (option2 != null)
                    {
                        option2.ShowTExternalOption = false;
                        if (option2.TExternal)
                        {
                            option2.TExternal = false;
                            option2.NotUsed = true;
                        }
                    }
                    break;
                // Every revision from 2 upward only makes the choice visible again and leaves the
                // current selection as it is.
                default: // 2, 3 or any later revision
                    OptionTemdisPushButtonConsumedMode option1 = SignalButton1.OptionsForCurrentWorkMode.FirstOrDefault(p => p is OptionTemdisPushButtonConsumedMode) as OptionTemdisPushButtonConsumedMode;
                    if (option1 != null)
                    {
                        option1.ShowTExternalOption = true;
                    }
                    OptionTemdisPushButtonConsumedMode option3 = SignalButton2.OptionsForCurrentWorkMode.FirstOrDefault(p => p is OptionTemdisPushButtonConsumedMode) as OptionTemdisPushButtonConsumedMode;
                    if (option3 != null)
                    {
                        option3.ShowTExternalOption = true;
                    }
                    break;
            }
        }

        #region Signal Accessors

        /// <summary>
        /// Each accessor reads a fixed position in the lists filled by OnInit. It returns null when
        /// the item there is not a ModuleSignal, and fails if called before OnInit has added that
        /// item.
        /// </summary>
        public ModuleSignal SignalInput1TRoom
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal;
            }
        }
        public ModuleSignal SignalInput1TSystem
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal;
            }
        }

        /// <summary>
        /// Reaches the hidden companion through the ambient input, since it is not stored in the
        /// input list itself.
        /// </summary>
        public ModuleSignal SignalHiddenFeedback
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][0].RelatedSignals[0] as ModuleSignal;
            }
        }


        /// <summary>
        /// Input index 2, the third signal added in OnInit.
        /// </summary>
        public ModuleSignal SignalButton1
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][2] as ModuleSignal;
            }
        }

        public ModuleSignal SignalButton2
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][3] as ModuleSignal;
            }

        }
        /// <summary>
        /// Output index 0; the four LED accessors map indexes 0 to 3 in the order the LEDs were
        /// added.
        /// </summary>
        public ModuleSignal SignalLed1
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal;
            }
        }
        public ModuleSignal SignalLed2
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][1] as ModuleSignal;
            }
        }
        public ModuleSignal SignalLed3
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][2] as ModuleSignal;
            }
        }
        public ModuleSignal SignalLed4
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][3] as ModuleSignal;
            }
        }
     

        /// <summary>
        /// Looks up the single entry left in Properties by OnInit; it is null if that entry is not
        /// an OptionLs2TemdisModule.
        /// </summary>
        public OptionLs2TemdisModule OptionTemdis
        {
            get { return Properties[OptionFamilies.Module_Temdis_ls2] as OptionLs2TemdisModule; }
        }
        /// <summary>
        /// Diagnostic indexes 0, 1 and 2 here match the order of addition in OnInit: presence,
        /// configuration, quality index.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence
        {
            get { return this.ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; }
        }
        public ModuleSignalDiagnostic SignalDiagnostic2Configuration
        {
            get { return this.ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; }
        }
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex
        {
            get { return this.ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; }
        }

        #endregion
    }
}
