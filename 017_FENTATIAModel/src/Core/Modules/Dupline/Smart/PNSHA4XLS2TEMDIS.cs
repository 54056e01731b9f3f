/*
 * Builds the signal and option model of a temperature display module on the smart dupline network.
 * OnInit sets the firmware revision data and bus load, then registers two analogue temperature
 * inputs sharing one hidden alarm LED feedback signal, two push-button inputs, four LED outputs,
 * three diagnostic signals and a single module option. The typed accessors at the end read these
 * back by position in ProvidedSignals, so they depend on the exact order of the Add calls in
 * OnInit. GetNewInstance picks the fresh or the id-restoring constructor and stamps the location.
 * After the base switch, SwitchToRevision shows or hides the external-temperature choice on both
 * buttons, clearing that choice when the revision cannot offer it.
 */
using System;
using System.Linq;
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
    /// rel: HwAa/0.1
    /// </summary>
    internal class PNSHA4XLS2TEMDIS : SmartDuplineBase
    {
        #region Ctors & Init

        /// <summary>
        /// Constructor for a newly created element; no id is passed, so the base class decides the
        /// identifier.
        /// </summary>
        public PNSHA4XLS2TEMDIS()
            : base("SHA4XLS2TEMDIS", ElementFamilies.Module__TempDisplay, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// Constructor used when an element is rebuilt with a known identifier, which is handed
        /// unchanged to the base class.
        /// </summary>
        public PNSHA4XLS2TEMDIS(int idToRestore)
            : base("SHA4XLS2TEMDIS", ElementFamilies.Module__TempDisplay, idToRestore, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// Factory entry point: a non-null Uid in the parameter selects the restoring constructor,
        /// otherwise a fresh element is built; either way the location from the parameter is
        /// applied afterwards.
        /// </summary>
        public static PNSHA4XLS2TEMDIS GetNewInstance(InstanceParameter instParam)
        {
            PNSHA4XLS2TEMDIS obj = null;
            if (instParam.Uid != null)
            {
                // Uid is nullable here, so the explicit cast is only reached after the null check
                // above.
                obj = new PNSHA4XLS2TEMDIS((int)instParam.Uid);
            }
            else
            {
                obj = new PNSHA4XLS2TEMDIS();
            }
            // Set after construction rather than in a constructor, so both paths receive the
            // location in the same way.
            obj.CurrentLocation = instParam.Location;
            return obj;
        }

        /// <summary>
        /// Populates the element; the positional accessors below assume the Add order used here, so
        /// new signals must be appended after the existing ones of the same direction.
        /// </summary>
        protected override void OnInit()
        {
            // Runs first so the base setup exists before the revision and signal lists are filled
            // in.
            base.OnInit();
            Revision.TypeFamily = 47;
            Revision.TypeSubFamily = 16;
            // Chained assignment: Current and MaxFwRevision both become 3, so a new element starts
            // at the highest supported revision.
            Revision.Current = Revision.MaxFwRevision = 3;
            Revision.MinFwRevision = 0;
            // Revisions are listed in compatible groups; SwitchToRevision below treats 0 and 1 as
            // one case and everything else as the other.
            Revision.Compatibility.Add("0,1");
            Revision.Compatibility.Add("2,3");          //new revision for Range arrow in the OptionsTemdis new revision [2,2] - USE ONLY save into file

            BusLoad = new BusLoad(2, 4.5);

            //SignalInput 1 - Room temperature ------------------------------------         ID 1;p1;q1
            var i1 = FactorySignal.GetSignal(this,
                                                SignalDirections.Input,
                                                SignalModalities.In_Real_Analogue_Temp_Room,
                                                1,
                                                1) as Signal;
            // Relationship and SystemName are given the same text for every signal in this method.
            i1.Relationship = "temperature";
            i1.SystemName = "temperature";
            //  HIDDEN SIGNAL - Alarm LED feedback------------- always accompanies  input 1
            var i2 = FactorySignal.GetSignal(this,
                                                SignalDirections.Input,
                                                SignalModalities.In_Real_Feedback,
                                                OptionFamilies.Signal_Inverted,
                                                2,
                                                1,
                                                i1)                                         //alarm led feedback is set as related to the Input1 signal
                                                as Signal;

            // Analogue settings for the room temperature reading: a 2-byte value read from address
            // 10, write address -1, scaled by 0.1 and reported in degrees Celsius within -50 to
            // 100.
            var op = FactoryOption.GetOption(OptionFamilies.Module_Temdis_Room, this) as OptionAnalogueSignal;
            op.Min_Value = -50;
            op.Max_Value = 100;
            op.Priority = SchedulerPriority.LOW_PRIORITY;
            op.ReadAddress = 10;
            op.WriteAddress = -1;
            op.Num_bytes = 2;
            // Convert.ToString(short.MaxValue) with the invariant culture yields "32767", the raw
            // value treated as invalid for this reading.
            op.InvalidValue = Convert.ToString(short.MaxValue, CultureInfo.InvariantCulture);
            op.MeasureUnit = MeasureUnits.CelsiusDegrees;
            op.Multiplier = 0.1;
            op.Unit_Exponent = 1;
            i1.AnalogInfo = op;

            // The hidden feedback signal is not added to ProvidedSignals; it is reachable only
            // through RelatedSignals, which is how SignalHiddenFeedback finds it.
            i1.RelatedSignals.Add(i2);
            // First input, index 0, read back by SignalInput1TRoom.
            ProvidedSignals[SignalDirections.Input].Add(i1);

            //SignalInput 2 -System temperature ------------------------------------
            i1 = FactorySignal.GetSignal(this,
                                                SignalDirections.Input,
                                                SignalModalities.In_Real_Analogue_Temp_System,
                                                2,
                                                1) as Signal;
            i1.Relationship = "tsystem";
            i1.SystemName = "tsystem";

            // Same layout as the room reading except for the option family and read address 12.
            op = FactoryOption.GetOption(OptionFamilies.Module_Temdis_System, this) as OptionAnalogueSignal;
            op.Min_Value = -50;
            op.Max_Value = 100;
            op.Priority = SchedulerPriority.LOW_PRIORITY;
            op.ReadAddress = 12;
            op.WriteAddress = -1;
            op.Num_bytes = 2;
            op.InvalidValue = Convert.ToString(short.MaxValue, CultureInfo.InvariantCulture);
            op.MeasureUnit = MeasureUnits.CelsiusDegrees;
            op.Multiplier = 0.1;
            op.Unit_Exponent = 1;
            i1.AnalogInfo = op;

            // The same i2 instance is attached to both temperature inputs, so both share one
            // feedback signal object.
            i1.RelatedSignals.Add(i2);  //alarm led feedback is set as related to the Input2 signal
            // Second input, index 1, read back by SignalInput1TSystem.
            ProvidedSignals[SignalDirections.Input].Add(i1);


            // One setup description is shared by both buttons: each gets a push-button modality
            // with its activation option and an option modality carrying the button options.
            var info = new FactorySignal.SignalSetupInfo();
            info.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation));
            info.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Option, OptionFamilies.Signal_Temdis_Button_Options));

            //SignalButton 1 - ------------------------------------		ID 3;p1;q1
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this,
                                                                                SignalDirections.Input,
                                                                                info,
                                                                                3,
                                                                                1));
            //SignalButton 2 - ------------------------------------		ID 4;p1;q1
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this,
                                                                           SignalDirections.Input,
                                                                           info,
                                                                           4,
                                                                           2));
            // These lines run after both buttons are added, because SignalButton1 and
            // SignalButton2 read indices 2 and 3 of the input list.
            SignalButton1.Relationship = "in_1";
            SignalButton2.Relationship = "in_2";

            SignalButton1.SystemName = "in_1";
            SignalButton2.SystemName = "in_2";

            // Shared setup for all four LEDs: a digital LED modality and an option modality, both
            // carrying the colour and guide-light option families.
            var infoOut = new FactorySignal.SignalSetupInfo();
            infoOut.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_Led_Color_Options, OptionFamilies.Signal_Guide_Light_lsTemdis));
            infoOut.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.Out_Real_Option, OptionFamilies.Signal_Led_Color_Options, OptionFamilies.Signal_Guide_Light_lsTemdis));

            //SignalLed 1 - ------------------------------------		ID 5;p1;q1
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this,
                                                                        SignalDirections.Output,
                                                                        infoOut,
                                                                        5,
                                                                        1));
            //SignalLed 2 - ------------------------------------		ID 6;p1;q1			
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this,
                                                                        SignalDirections.Output,
                                                                        infoOut,
                                                                        6,
                                                                        2));
            //SignalLed 3 - ------------------------------------		ID 7;p1;q1			
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this,
                                                                          SignalDirections.Output,
                                                                          infoOut,
                                                                          7,
                                                                          3));
            //SignalLed 4 - ------------------------------------		ID 8;p1;q1		
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this,
                                                                         SignalDirections.Output,
                                                                         infoOut,
                                                                         8,
                                                                         4));
            // Safe only after all four outputs are added, since the LED accessors read output
            // indices 0 to 3.
            SignalLed1.Relationship = "out_1";
            SignalLed2.Relationship = "out_2";
            SignalLed3.Relationship = "out_3";
            SignalLed4.Relationship = "out_4";

            SignalLed1.SystemName = "out_1";
            SignalLed2.SystemName = "out_2";
            SignalLed3.SystemName = "out_3";
            SignalLed4.SystemName = "out_4";


            //SignalDiagnostic1 ---------------------------------------------------         ID 9;p1;q1
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this,
                                                                                                SignalDirections.Diagnostic,
                                                                                                SignalModalities.In_Real_Digital_Diagnostic_Presence,
                                                                                                SchedulerPriority.LOWEST_PRIORITY,
                                                                                                9,
                                                                                                1));
            // The accessor reads diagnostic index 0, which exists only once the Add above has run.
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            //SignalDiagnostic2  --------------------------------------------------        ID 10;p1;q1
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this,
                                                                                                SignalDirections.Diagnostic,
                                                                                                SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk,
                                                                                                SchedulerPriority.LOWEST_PRIORITY,
                                                                                                10,
                                                                                                1));
            // The second diagnostic entry, index 1, is named the same way as the first.
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            //SignalDiagnostic3  --------------------------------------------------        ID 11;p1;q1
            var diag3 = FactorySignal.GetDiagnosticSignal(this,
                                                              SignalDirections.Diagnostic,
                                                              SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex,
                                                              SchedulerPriority.LOWEST_PRIORITY,
                                                              11,
                                                              1) as Signal;

            // The quality index is a 1-byte value read from address 3, unscaled (multiplier 1) and
            // reported as a percentage from 0 to 100.
            op = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            op.Min_Value = 0;
            op.Max_Value = 100;
            op.Priority = SchedulerPriority.LOW_PRIORITY;
            op.ReadAddress = 3;
            // Here the invalid marker is uint.MaxValue, which converts to "4294967295" with the
            // invariant culture.
            op.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
            op.WriteAddress = -1;
            op.Num_bytes = 1;
            op.Multiplier = 1;
            op.Unit_Exponent = 1;
            op.MeasureUnit = MeasureUnits.Percentage;
            diag3.AnalogInfo = op;

            // Added third, matching index 2 used by SignalDiagnostic3QualityIndex, and only then
            // named.
            ProvidedSignals[SignalDirections.Diagnostic].Add(diag3);
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            //OPTIONS
            Properties.Clear();
            // Properties is cleared on the line before, so whatever the base set up is discarded
            // and this option becomes the only property; OptionTemdis looks it up by the same key.
            var tt = FactoryOption.GetOption(OptionFamilies.Module_Temdis_ls2, this) as OptionLs2TemdisModule;
            Properties.Add(OptionFamilies.Module_Temdis_ls2, tt);
        }

        #endregion

        #region Configuration 

        /// <summary>
        /// Adjusts the button options to the chosen revision after the base class has applied it;
        /// only Current is inspected.
        /// </summary>
        public override void SwitchToRevision(ElementRevision rev)
        {
            base.SwitchToRevision(rev);
            switch (rev.Current)
            {
                // Revisions 0 and 1 cannot offer the external-temperature choice on the buttons.
                case 0:
                case 1:
                    // Only the first option of the consumed-mode type in the current work mode is
                    // touched; if the button has none, nothing changes.
                    var option1 = SignalButton1.OptionsForCurrentWorkMode.FirstOrDefault(p => p is OptionTemdisPushButtonConsumedMode) as OptionTemdisPushButtonConsumedMode;
                    if (option1 != null)
                    {
                        option1.ShowTExternalOption = false;
                        // A button left on TExternal would be invalid for this revision, so it is
                        // moved to NotUsed; e.g. switching from revision 3 to 1 with TExternal set
                        // leaves TExternal false and NotUsed true.
                        if (option1.TExternal == true)
                        {
                            option1.TExternal = false;
                            option1.NotUsed = true;
                        }

                    }
                    // Same treatment for the second button, looked up the same way.
                    var option2 = SignalButton2.OptionsForCurrentWorkMode.FirstOrDefault(p => p is OptionTemdisPushButtonConsumedMode) as OptionTemdisPushButtonConsumedMode;
                    if (option2 != null)
                    {
                        option2.ShowTExternalOption = false;
                        if (option2.TExternal == true)
                        {
                            option2.TExternal = false;
                            option2.NotUsed = true;
                        }
                    }
                    break;

                // Every other value of Current, including 2 and 3, takes this branch and makes the
                // choice visible again.
                default:    //show option T_External

                    var option3 = SignalButton1.OptionsForCurrentWorkMode.FirstOrDefault(p => p is OptionTemdisPushButtonConsumedMode) as OptionTemdisPushButtonConsumedMode;
                    if (option3 != null)
                    {
                        // Only visibility is restored; a button moved to NotUsed by an earlier
                        // switch stays NotUsed.
                        option3.ShowTExternalOption = true;
                    }
                    var option4 = SignalButton2.OptionsForCurrentWorkMode.FirstOrDefault(p => p is OptionTemdisPushButtonConsumedMode) as OptionTemdisPushButtonConsumedMode;
                    if (option4 != null)
                    {
                        option4.ShowTExternalOption = true;
                    }
                    break;
            }
        }

        #endregion

        #region Signals

        /// <summary>
        /// Each accessor casts by position with as, so a changed Add order in OnInit would make it
        /// return a different signal or null rather than fail here.
        /// </summary>
        public ModuleSignal SignalInput1TRoom { get { return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; } }
        public ModuleSignal SignalInput1TSystem { get { return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; } }
        /// <summary>
        /// Follows the room input's first related signal, the feedback signal created in OnInit.
        /// </summary>
        public ModuleSignal SignalHiddenFeedback { get { return ProvidedSignals[SignalDirections.Input][0].RelatedSignals[0] as ModuleSignal; } }
        /// <summary>
        /// Index 2 because the two temperature inputs occupy indices 0 and 1.
        /// </summary>
        public ModuleSignal SignalButton1 { get { return ProvidedSignals[SignalDirections.Input][2] as ModuleSignal; } }
        public ModuleSignal SignalButton2 { get { return ProvidedSignals[SignalDirections.Input][3] as ModuleSignal; } }

        /// <summary>
        /// Output indices 0 to 3 match the order in which the four LEDs are added.
        /// </summary>
        public ModuleSignal SignalLed1 { get { return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal; } }
        public ModuleSignal SignalLed2 { get { return ProvidedSignals[SignalDirections.Output][1] as ModuleSignal; } }
        public ModuleSignal SignalLed3 { get { return ProvidedSignals[SignalDirections.Output][2] as ModuleSignal; } }
        public ModuleSignal SignalLed4 { get { return ProvidedSignals[SignalDirections.Output][3] as ModuleSignal; } }

        /// <summary>
        /// Reads the one entry left in Properties after OnInit cleared it.
        /// </summary>
        public OptionLs2TemdisModule OptionTemdis { get { return Properties[OptionFamilies.Module_Temdis_ls2] as OptionLs2TemdisModule; } }

        /// <summary>
        /// diagnostic_presence
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence { get { return ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; } }

        /// <summary>
        /// diagnostic_configuration_ok
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic2Configuration { get { return ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; } }
        /// <summary>
        /// diagnostic_qi
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex { get { return ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; } }

        #endregion
    }
}
