/*
 * Builds the model of a module with four push-button inputs, four LED outputs and three diagnostic
 * signals, under the type string B4X_LS4_U. GetNewInstance picks the restoring or the fresh
 * constructor and then sets the location. OnInit runs after the base initialisation and fills the
 * revision data, the bus load, the three signal lists and the two LED option properties. The
 * Signal* and Option* properties read those lists and properties back by position or by key, so
 * they work only once OnInit has added the matching entries. SwitchToRevision enables or disables
 * the two LED options according to the revision it is given.
 */
using System;
using System.Globalization;

using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    internal class PNB4XLS4U : SmartDuplineBase
    {
        public PNB4XLS4U()
            : base("B4X_LS4_U", ElementFamilies.Module__LightSwitch, NetworkFamilies.SmartDupline)
        {
        }
        /// <summary>
        /// Takes the same arguments as the parameterless constructor plus idToRestore, which
        /// GetNewInstance supplies when the instance parameter carries a Uid.
        /// </summary>
        public PNB4XLS4U(int idToRestore)
            : base("B4X_LS4_U", ElementFamilies.Module__LightSwitch, idToRestore, NetworkFamilies.SmartDupline)
        {
        }

        public static PNB4XLS4U GetNewInstance(InstanceParameter instParam)
        {
            PNB4XLS4U newinstance = null;

            // Uid is nullable. A value selects the restoring constructor with that id, and null
            // creates a fresh element. For example, Uid = 12 gives new PNB4XLS4U(12).
            if (instParam.Uid != null)
                newinstance = new PNB4XLS4U((int)instParam.Uid);
            else
                newinstance = new PNB4XLS4U();

            // Both branches reach this assignment, so every returned element carries
            // instParam.Location.
            newinstance.CurrentLocation = instParam.Location;

            return newinstance;
        }


        protected override void OnInit()
        {
            // The base initialisation runs first. Any properties it leaves behind are discarded by
            // Properties.Clear further down, before the two LED options are added.
            base.OnInit();

            Revision.TypeFamily = 0;
            // This is the only revision value in OnInit that differs from PNB5XLS4U, which sets
            // 32.
            Revision.TypeSubFamily = 16;
            // Chained assignment: Current becomes 4, and that same value is stored in
            // MaxFwRevision, so a new element starts at the highest revision.
            Revision.MaxFwRevision = Revision.Current = 4;
            Revision.MinFwRevision = 0;

            // Each entry groups revisions as a comma-separated string. The groups 0,1, then 2,3,
            // then 4 match the cases that SwitchToRevision treats alike.
            Revision.Compatibility.Add("0,1");
            Revision.Compatibility.Add("2,3");
            Revision.Compatibility.Add("4");

            BusLoad = new BusLoad(2.4, 4.5);

            #region INPUT SIGNALS

            // Signals are appended in order, and SignalInput1-4 read them back as indexes 0-3, so
            // reordering these calls changes which button each property returns. The first number
            // runs 1-11 across all eleven signals in this method. The second counts 1-4 within
            // inputs and within outputs, and it is 1 for every diagnostic signal.
            ProvidedSignals[SignalDirections.Input].Add( FactorySignal.GetSignal(this, SignalDirections.Input,
                                                                                    SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation, 1, 1) );

            ProvidedSignals[SignalDirections.Input].Add( FactorySignal.GetSignal(this, SignalDirections.Input,
                                                                                    SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation, 2, 2) );

            ProvidedSignals[SignalDirections.Input].Add( FactorySignal.GetSignal(this, SignalDirections.Input,
                                                                                    SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation, 3, 3) );

            ProvidedSignals[SignalDirections.Input].Add( FactorySignal.GetSignal(this, SignalDirections.Input,
                                                                                    SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation, 4, 4) );

            // A single instance of this module has 4 input signals
            // specify also ones
            SignalInput1.Relationship = "in_1";
            // The Relationship and SystemName assignments reach the signals through the
            // index-based properties, so they must follow the four Add calls above.
            SignalInput2.Relationship = "in_2";
            SignalInput3.Relationship = "in_3";
            SignalInput4.Relationship = "in_4";

            // specify system names (which are indpendent from the relationships)
            // relationships change from one product to another, while systemnames remain the...
            SignalInput1.SystemName = "in_1";
            SignalInput2.SystemName = "in_2";
            SignalInput3.SystemName = "in_3";
            SignalInput4.SystemName = "in_4";
            #endregion

            #region OUTPUT SIGNAL
            // Outputs go into their own list, so SignalOutput1 is index 0 there even though its
            // first number is 5.
            ProvidedSignals[SignalDirections.Output].Add( FactorySignal.GetSignal(this, SignalDirections.Output,
                                                                                    SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_Guide_Light, 5, 1) );

            ProvidedSignals[SignalDirections.Output].Add( FactorySignal.GetSignal(this, SignalDirections.Output,
                                                                                    SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_Guide_Light, 6, 2) );

            ProvidedSignals[SignalDirections.Output].Add( FactorySignal.GetSignal(this, SignalDirections.Output,
                                                                                    SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_Guide_Light, 7, 3) );

            ProvidedSignals[SignalDirections.Output].Add( FactorySignal.GetSignal(this, SignalDirections.Output,
                                                                                    SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_Guide_Light, 8, 4) );

            // A single instance of this module has 4 output signals
            // specify also ones
            SignalOutput1.Relationship = "out_1";
            SignalOutput2.Relationship = "out_2";
            SignalOutput3.Relationship = "out_3";
            SignalOutput4.Relationship = "out_4";
            // specify system names (which are indpendent from the relationships)
            // relationships change from one product to another, while systemnames remain the...
            SignalOutput1.SystemName = "out_1";
            SignalOutput2.SystemName = "out_2";
            SignalOutput3.SystemName = "out_3";
            SignalOutput4.SystemName = "out_4";
            #endregion

            #region DIAGNOSTIC SIGNALS
            // Diagnostic signals come from GetDiagnosticSignal, which takes a scheduler priority
            // where inputs and outputs take an option family. This first one becomes index 0,
            // which SignalDiagnostic1Presence returns.
            ProvidedSignals[SignalDirections.Diagnostic].Add( FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                                                                                                   SignalModalities.In_Real_Digital_Diagnostic_Presence,
                                                                                                   SchedulerPriority.LOWEST_PRIORITY,9,1) );
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            ProvidedSignals[SignalDirections.Diagnostic].Add( FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                                                                                                   SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk,
                                                                                                   SchedulerPriority.LOWEST_PRIORITY, 10, 1) );
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            // The quality-index signal is kept in a local so its analogue settings can be attached
            // before it is added. It is cast to Signal with as; if the factory returned another
            // type, the AnalogInfo assignment below would throw.
            var qiSignal = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                                                               SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex,
                                                               SchedulerPriority.LOWEST_PRIORITY, 11, 1) as Signal;
            // The factory must return an OptionAnalogueSignal here. Otherwise as yields null and
            // the first property assignment throws a NullReferenceException.
            var qiOption = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            qiOption.Min_Value = 0;
            qiOption.Max_Value = 100;
            qiOption.Priority = SchedulerPriority.LOW_PRIORITY;
            qiOption.ReadAddress = 3;
            // The invalid marker is stored as text. UInt32.MaxValue formatted with the invariant
            // culture always gives 4294967295, whatever the culture settings of the machine.
            qiOption.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            qiOption.WriteAddress = -1;
            qiOption.Num_bytes = 1;
            qiOption.Multiplier = 1;
            qiOption.Unit_Exponent = 1;
            qiOption.MeasureUnit = MeasureUnits.None;
            // Attaching the option before the Add means the signal is complete when it enters the
            // diagnostic list at index 2.
            qiSignal.AnalogInfo = qiOption;

            ProvidedSignals[SignalDirections.Diagnostic].Add( qiSignal );
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";
            #endregion

            #region ELEMENT PROPERTIES
            // clean the default element properties
            Properties.Clear();

            // assign
            Properties.Add(OptionFamilies.Module_Led_Intensity, FactoryOption.GetOption(OptionFamilies.Module_Led_Intensity, this));
            // Only these two entries remain after Clear. The OptionLedIntesity and OptionLedColor
            // getters look them up by the same keys, so SwitchToRevision depends on both being
            // present.
            Properties.Add(OptionFamilies.Module_Led_Color, FactoryOption.GetOption(OptionFamilies.Module_Led_Color, this));

            #endregion
        }

        #region SWITCH REVISIONS

        public override void SwitchToRevision(ElementRevision rev)
        {
            // The base handling runs before the LED options are toggled, and the switch below
            // reads only rev.Current.
            base.SwitchToRevision(rev);

            // Example: rev.Current = 3 falls into the 2/3 case, which enables intensity and
            // disables colour. A value of 9 or -1 reaches default and enables both, the same as 4.
            switch (rev.Current)
            {
                // rev_0 and rev_1 is the same
                case 0:
                case 1:
                    {
                        OptionLedIntesity.IsEnabled = false;
                        OptionLedColor.IsEnabled = false;
                        break;
                    }
                case 2:
                case 3:
                    {
                        OptionLedIntesity.IsEnabled = true;
                        OptionLedColor.IsEnabled = false;
                        break;
                    }
                case 4:
                default:
                    {
                        OptionLedIntesity.IsEnabled = true;
                        OptionLedColor.IsEnabled = true;
                        break;
                    }
            }
        }
        #endregion  

        #region SIGNALS CONVENIENCE
        /// <summary>
        /// Each convenience getter indexes a provided list by position and casts with as. It
        /// returns null if the entry has another type, and it cannot find an entry before OnInit
        /// has added it.
        /// </summary>
        public ModuleSignal SignalInput1
        {
            get { return (ProvidedSignals[SignalDirections.Input][0]) as ModuleSignal; }
        }
        public ModuleSignal SignalInput2
        {
            get { return (ProvidedSignals[SignalDirections.Input][1]) as ModuleSignal; }
        }
        public ModuleSignal SignalInput3
        {
            get { return (ProvidedSignals[SignalDirections.Input][2]) as ModuleSignal; }
        }
        public ModuleSignal SignalInput4
        {
            get { return (ProvidedSignals[SignalDirections.Input][3]) as ModuleSignal; }
        }

        public ModuleSignal SignalOutput1
        {
            get { return (ProvidedSignals[SignalDirections.Output][0]) as ModuleSignal; }
        }
        public ModuleSignal SignalOutput2
        {
            get { return (ProvidedSignals[SignalDirections.Output][1]) as ModuleSignal; }
        }
        public ModuleSignal SignalOutput3
        {
            get { return (ProvidedSignals[SignalDirections.Output][2]) as ModuleSignal; }
        }
        public ModuleSignal SignalOutput4
        {
            get { return (ProvidedSignals[SignalDirections.Output][3]) as ModuleSignal; }
        }

        /// <summary>
        /// The diagnostic getters cast to ModuleSignalDiagnostic, including index 2, which was
        /// added as the quality-index signal after being cast to Signal.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence
        {
            get { return (ProvidedSignals[SignalDirections.Diagnostic][0]) as ModuleSignalDiagnostic; }
        }
        public ModuleSignalDiagnostic SignalDiagnostic2Configuration
        {
            get { return (ProvidedSignals[SignalDirections.Diagnostic][1]) as ModuleSignalDiagnostic; }
        }
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex
        {
            get { return (ProvidedSignals[SignalDirections.Diagnostic][2]) as ModuleSignalDiagnostic; }
        }
        #endregion SIGNALS CONVENIENCE

        #region OPTIONS PROPERTIES convenience
        /// <summary>
        /// This is a keyed lookup into Properties. After OnInit it yields the intensity option
        /// added there, and a differently typed entry gives null.
        /// </summary>
        public OptionLedIntensityModule OptionLedIntesity
        {
            get { return Properties[OptionFamilies.Module_Led_Intensity] as OptionLedIntensityModule; }
        }

        public OptionLedColor OptionLedColor
        {
            get { return Properties[OptionFamilies.Module_Led_Color] as OptionLedColor; }
        }
        #endregion
    }

}
