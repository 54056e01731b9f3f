/*
 * Models the module registered as B5X_LS4_U, with four push-button inputs, four LED outputs and
 * three diagnostic signals. GetNewInstance chooses the restoring or the fresh constructor and sets
 * the location. OnInit builds on the base initialisation to set the revision data, the bus load,
 * the ordered signal lists and the two LED options. SwitchToRevision then toggles those options by
 * revision. Apart from the type string and TypeSubFamily 32, OnInit and SwitchToRevision set the
 * same values as PNB4XLS4U.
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
    internal class PNB5XLS4U : SmartDuplineBase
    {
        public PNB5XLS4U()
            : base("B5X_LS4_U", ElementFamilies.Module__LightSwitch, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// Identical to the parameterless constructor except that idToRestore is passed to the
        /// base. GetNewInstance calls it when a Uid is present.
        /// </summary>
        public PNB5XLS4U(int idToRestore)
            : base("B5X_LS4_U", ElementFamilies.Module__LightSwitch, idToRestore, NetworkFamilies.SmartDupline)
        {
        }

        #region OPTIONS PROPERTIES convenience
        /// <summary>
        /// This is resolved by key on each read, so it reflects whatever Properties holds at the
        /// time. After OnInit that is the intensity option, and an entry of another type gives
        /// null.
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

        public static PNB5XLS4U GetNewInstance(InstanceParameter instParam)
        {
            PNB5XLS4U newinstance = null;

            // A non-null Uid is unwrapped with an explicit cast and restored. Null means a fresh
            // element. For example, Uid = 7 leads to new PNB5XLS4U(7).
            if (instParam.Uid != null)
                newinstance = new PNB5XLS4U((int)instParam.Uid);
            else
                newinstance = new PNB5XLS4U();

            // The location is applied after either constructor, so no path returns an element
            // without instParam.Location.
            newinstance.CurrentLocation = instParam.Location;

            return newinstance;
        }

        protected override void OnInit()
        {
            // The base initialisation must come first, because everything below adds to or clears
            // state that the base sets up.
            base.OnInit();

            Revision.TypeFamily = 0;
            // This value, 32, is where this type departs from PNB4XLS4U, which sets 16.
            Revision.TypeSubFamily = 32;
            // The chained assignment makes Current and MaxFwRevision both 4, so a new element
            // starts on the newest revision.
            Revision.MaxFwRevision = Revision.Current = 4;
            Revision.MinFwRevision = 0;

            // The three compatibility groups mirror the three branches of SwitchToRevision: 0 and
            // 1, 2 and 3, then 4.
            Revision.Compatibility.Add("0,1");
            Revision.Compatibility.Add("2,3");
            Revision.Compatibility.Add("4");

            BusLoad = new BusLoad(2.4, 4.5);

            #region INPUT SIGNALS

            // The order of these Add calls fixes the indexes 0-3 that SignalInput1-4 read. The
            // first number keeps counting across all eleven signals, while the second restarts at
            // 1 in each direction and stays 1 for diagnostics.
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
            // These assignments go through the positional getters, so all four inputs must already
            // be in the list.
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
            // The output list is separate from the input list, so numbers 5-8 land at indexes 0-3
            // of the output list.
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
            // Diagnostic signals carry a scheduler priority instead of an option family. This one
            // takes index 0, read by SignalDiagnostic1Presence.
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

            // The signal is cast to Signal so that AnalogInfo can be assigned before the Add. If
            // the factory returned a different type, that assignment would throw.
            var qiSignal = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                                                               SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex,
                                                               SchedulerPriority.LOWEST_PRIORITY, 11, 1) as Signal;
            // The as cast yields null unless the factory returns an OptionAnalogueSignal, and the
            // next assignment would then throw.
            var qiOption = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            qiOption.Min_Value = 0;
            qiOption.Max_Value = 100;
            qiOption.Priority = SchedulerPriority.LOW_PRIORITY;
            qiOption.ReadAddress = 3;
            // Formatting UInt32.MaxValue with the invariant culture always stores the text
            // 4294967295, whatever the culture settings of the machine.
            qiOption.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            qiOption.WriteAddress = -1;
            qiOption.Num_bytes = 1;
            qiOption.Multiplier = 1;
            qiOption.Unit_Exponent = 1;
            qiOption.MeasureUnit = MeasureUnits.None;
            // The option is attached before the Add, so the quality-index signal is fully set up
            // when it lands at diagnostic index 2.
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
            // Clear leaves only these two keys. The option getters and SwitchToRevision find the
            // LED options through them.
            Properties.Add(OptionFamilies.Module_Led_Color, FactoryOption.GetOption(OptionFamilies.Module_Led_Color, this));
            #endregion
        }

        #region SWITCH REVISIONS

        public override void SwitchToRevision(ElementRevision rev)
        {
            // The base method runs first, and then only rev.Current decides the LED option states.
            base.SwitchToRevision(rev);

            // Example: rev.Current = 1 disables both options, and rev.Current = 2 enables only
            // intensity. Any value outside 0-3, such as 5, reaches default and enables both.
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
        /// Each getter reads a fixed position and casts with as, so it returns null for an entry of
        /// another type. It relies on OnInit having added the entry first.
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

        /// <summary>
        /// The diagnostic getters cast to ModuleSignalDiagnostic, even for index 2, which was added
        /// after a cast to Signal.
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

        /// <summary>
        /// The output getters read indexes 0-3 of the output list, matching the order of the four
        /// output Add calls in OnInit.
        /// </summary>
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
        #endregion SIGNALS CONVENIENCE
    }
}
