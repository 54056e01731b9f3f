/*
 * Defines a Smart Dupline module type with four digital switch inputs, two relay outputs, three
 * diagnostic signals and one block of fire damper module options. GetNewInstance creates the
 * object, reusing a stored id when one is given. OnInit then fills ProvidedSignals list by list in
 * a fixed order. The SignalInputN, SignalOutputN and SignalDiagnostic shortcuts read those lists
 * back by position, so they only work after OnInit has run. Each input routes its WorkModeChanged
 * callback to OnSignalWorkModeChanged, which restores the input's relationship name when the input
 * returns to switch mode.
 */
using System;
using System.Globalization;
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.FireDamper;
using FENTATIA.Model.Extensions;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    /// <summary>
    /// Fire Damper Dupline module with 4 inputs and 2 outputs
    /// </summary>
    internal class PNSBB4I2O230 : SmartDuplineBase
    {
        /// <summary>
        /// Option identifier
        /// </summary>
        protected OptionIdentifier _optionId;

        /// <summary>
        /// Constructor
        /// </summary>
        public PNSBB4I2O230()
            : base("SBB4I2O230", ElementFamilies.Module__DecentralUnits, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="idToRestore"></param>
        public PNSBB4I2O230(int idToRestore)
            : base("SBB4I2O230", ElementFamilies.Module__DecentralUnits, idToRestore, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// Generate new instance
        /// </summary>
        /// <param name="instParam"></param>
        /// <returns></returns>
        public static PNSBB4I2O230 GetNewInstance(InstanceParameter instParam)
        {
            // A Uid in the parameter selects the restoring constructor, so the stored id is kept.
            // Without a Uid the plain constructor is used. In both cases the location from the
            // parameter is copied onto the new instance.
            PNSBB4I2O230 instance = null;
            if (instParam.Uid.HasValue)
            {
                instance = new PNSBB4I2O230(instParam.Uid.Value);
            }
            else
            {
                instance = new PNSBB4I2O230();
            }

            instance.CurrentLocation = instParam.Location;

            return instance;
        }

        /// <summary>
        /// base.OnInit runs first, and the rest of this method writes to Revision, ProvidedSignals,
        /// Properties and AvailableOptions after it. Signals must be added before their shortcut
        /// properties are used to name them.
        /// </summary>
        protected override void OnInit()
        {
            #region base
            base.OnInit();

            // firmware
            Revision.TypeFamily = 0x27; //39
            Revision.TypeSubFamily = 0x10; //16

            ModuleRevision moduleRevision = Revision;
            ModuleRevision moduleRevisionTwo = Revision;
            int fwVersion = 0x2;
            byte versionByte = (byte)fwVersion;
            moduleRevisionTwo.MaxFwRevision = (byte)fwVersion;

            moduleRevision.Current = versionByte;
            Revision.MinFwRevision = 0x0;
            // Two compatibility entries are added: the literal "0,1", and the firmware version
            // rendered as text, which is "2" for the value 2.
            Revision.Compatibility.Add("0,1");
            Revision.Compatibility.Add(fwVersion.ToString());
            BusLoad = new BusLoad(3.2, 4.5);
            #endregion base

            // Setup info of signals. Inputs signals
            FactorySignal.SignalSetupInfo setupInfoInput = new FactorySignal.SignalSetupInfo();
            // This single setup item is shared by all four inputs, so each one gets the same
            // switch modality and the same two option families.
            setupInfoInput.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Digital_Switch,
                                                                                           OptionFamilies.Signal_Normally_DefaultOpen,
                                                                                           OptionFamilies.Signal_OptionIntSingleValueOnSpinEdit));

            // The first number runs across the whole module: inputs use 1 to 4, outputs 5 and 6,
            // diagnostics 7 to 9. The second number restarts within each group.
            var signalIn1 = FactorySignal.GetSignal(this, SignalDirections.Input, setupInfoInput, 1, 1) as Signal;
            signalIn1.Relationship = "in_1";
            signalIn1.SystemName = "in_1";
            signalIn1.WorkModeChanged = OnSignalWorkModeChanged;

            var signalIn2 = FactorySignal.GetSignal(this, SignalDirections.Input, setupInfoInput, 2, 2) as Signal;
            signalIn2.Relationship = "in_2";
            signalIn2.SystemName = "in_2";
            signalIn2.WorkModeChanged = OnSignalWorkModeChanged;

            var signalIn3 = FactorySignal.GetSignal(this, SignalDirections.Input, setupInfoInput, 3, 3) as Signal;
            signalIn3.Relationship = "in_3";
            signalIn3.SystemName = "in_3";
            signalIn3.WorkModeChanged = OnSignalWorkModeChanged;

            var signalIn4 = FactorySignal.GetSignal(this, SignalDirections.Input, setupInfoInput, 4, 4) as Signal;
            signalIn4.Relationship = "in_4";
            signalIn4.SystemName = "in_4";
            signalIn4.WorkModeChanged = OnSignalWorkModeChanged;

            // The Add order fixes the shortcut indices. For example, signalIn3 is the third item,
            // index 2, and SignalInput3 reads that index.
            ProvidedSignals[SignalDirections.Input].Add(signalIn1);
            ProvidedSignals[SignalDirections.Input].Add(signalIn2);
            ProvidedSignals[SignalDirections.Input].Add(signalIn3);
            ProvidedSignals[SignalDirections.Input].Add(signalIn4);

            // output signals
            var signalOut1 = FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Rele,
                                                     OptionFamilies.Signal_FailStateDefaultOpen, 5, 1
                                                    );
            // The option is only renamed when the relay modality has an option list.
            // FirstOrDefault takes the first FailState option in that list. If none exists, or if
            // it is not an OptionExclusiveSelectionValued<bool>, optionToSet is null and the
            // factory's display name stays.
            if (signalOut1.AvailableOptions.ContainsKey(SignalModalities.Out_Real_Digital_Rele))
            {
                var optionToSet = signalOut1.AvailableOptions[SignalModalities.Out_Real_Digital_Rele].FirstOrDefault(p => p.OptionFamily == OptionFamilies.Signal_FailStateDefaultOpen) as OptionExclusiveSelectionValued<bool>;
                if (optionToSet != null) {
                    optionToSet.DisplayName = ModelLabels.FailState.Localize();
                }
            }
            ProvidedSignals[SignalDirections.Output].Add(signalOut1);

            var signalOut2 = FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Rele,
                                                     OptionFamilies.Signal_FailStateDefaultOpen, 6, 2
                                                    );
            if (signalOut2.AvailableOptions.ContainsKey(SignalModalities.Out_Real_Digital_Rele))
            {
                var optionToSet = signalOut2.AvailableOptions[SignalModalities.Out_Real_Digital_Rele].FirstOrDefault(p => p.OptionFamily == OptionFamilies.Signal_FailStateDefaultOpen) as OptionExclusiveSelectionValued<bool>;
                if (optionToSet != null) {
                    optionToSet.DisplayName = ModelLabels.FailState.Localize();
                }
            }
            ProvidedSignals[SignalDirections.Output].Add(signalOut2);

            // These assignments must come after both outputs are added, because SignalOutput1 and
            // SignalOutput2 read positions 0 and 1 of the output list.
            SignalOutput1.Relationship = "out_1";
            SignalOutput2.Relationship = "out_2";
            SignalOutput1.SystemName = "out_1";
            SignalOutput2.SystemName = "out_2";

            //diagnostics
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                                                             SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 7, 1));
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                                                             SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 8, 1));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            // The quality index signal is kept in a local because its analogue info has to be
            // attached before it is added to the list.
            Signal signal = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex,
                                                              SchedulerPriority.LOWEST_PRIORITY, 9, 1) as Signal;
            OptionAnalogueSignal optionQualityIndex = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            optionQualityIndex.Priority = SchedulerPriority.LOW_PRIORITY;
            optionQualityIndex.ReadAddress = 3;
            // The invalid value is UInt32.MaxValue written with the invariant culture, so the text
            // is "4294967295" whatever the current culture is.
            optionQualityIndex.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            optionQualityIndex.WriteAddress = -1;
            optionQualityIndex.Num_bytes = 1;
            optionQualityIndex.Multiplier = 1;
            optionQualityIndex.Unit_Exponent = 1;
            optionQualityIndex.MeasureUnit = FENTATIA.Common.MeasureUnits.Percentage;
            // The range 0 to 100 percent fits in the single byte set in Num_bytes.
            optionQualityIndex.Min_Value = 0;
            optionQualityIndex.Max_Value = 100;
            signal.AnalogInfo = optionQualityIndex;
            ProvidedSignals[SignalDirections.Diagnostic].Add(signal);

            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";
            #region Module options

            // Both collections are emptied, so the fire damper options added below are the only
            // entry in AvailableOptions.
            Properties.Clear();

            // The identifier is built from UId, and ModuleOptions looks the options up by this
            // identifier.
            _optionId = new OptionIdentifier(UId, "Options.FireDamperModule", "ModuleProperty");

            AvailableOptions.Clear();
            AvailableOptions.Add(OptionsFactory.Instance.GetOption<FireDamperModuleOptions>(_optionId, true));
            #endregion Module options
            
        }

        public FireDamperModuleOptions ModuleOptions
        {
            // Returns null if no option matches or the match is not a FireDamperModuleOptions.
            // SingleOrDefault throws if two options share the identifier.
            get { return AvailableOptions.SingleOrDefault(o => _optionId.Equals(o.Identifier)) as FireDamperModuleOptions; }
        }

        #region Signal lists shortcuts

        public ModuleSignal SignalInput1
        {
            // Reads a list entry by index, so it fails before OnInit has added the signals. The as
            // cast returns null if the entry is not a ModuleSignal.
            get { return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; }
        }

        public ModuleSignal SignalInput2
        {
            get { return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; }
        }

        public ModuleSignal SignalInput3
        {
            get { return ProvidedSignals[SignalDirections.Input][2] as ModuleSignal; }
        }

        public ModuleSignal SignalInput4
        {
            get { return ProvidedSignals[SignalDirections.Input][3] as ModuleSignal; }
        }

        public ModuleSignal SignalOutput1
        {
            get { return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal; }
        }

        public ModuleSignal SignalOutput2
        {
            get { return ProvidedSignals[SignalDirections.Output][1] as ModuleSignal; }
        }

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
        #endregion

        /// <summary>
        /// Signals are matched by reference against the four input shortcuts. Only Relationship is
        /// reset here, and SystemName is left unchanged. Other work modes and signals that are not
        /// one of the four inputs leave everything as it is.
        /// </summary>
        public void OnSignalWorkModeChanged(Signal changedSignal )
        {
            if ( changedSignal.CurrentWorkMode == SignalModalities.In_Real_Digital_Switch )
            {
                if ( changedSignal == SignalInput1 ) {
                    changedSignal.Relationship = "in_1";
                }
                else if ( changedSignal == SignalInput2 ) {
                    changedSignal.Relationship = "in_2";
                }
                else if ( changedSignal == SignalInput3 ) {
                    changedSignal.Relationship = "in_3";
                }
                else if ( changedSignal == SignalInput4 ) {
                    changedSignal.Relationship = "in_4";
                }
            }
        }
        
    }
}
