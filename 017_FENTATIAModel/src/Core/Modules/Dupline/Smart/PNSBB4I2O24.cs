/*
 * Defines a Smart Dupline module type with four digital switch inputs, two relay outputs, three
 * diagnostic signals and a fire damper options block. GetNewInstance chooses the constructor from
 * the optional Uid and sets the location. OnInit then sets revision data and adds signals to
 * ProvidedSignals in a set order, and the shortcut properties read that order back by index. When
 * an input is switched back to switch mode, its WorkModeChanged callback calls
 * OnSignalWorkModeChanged, which puts back both names that OnInit gave that input.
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
    internal class PNSBB4I2O24 : SmartDuplineBase
    {
        /// <summary>
        /// Option identifier
        /// </summary>
        protected OptionIdentifier _optionId;

        /// <summary>
        /// Constructor
        /// </summary>
        public PNSBB4I2O24()
            : base("SBB4I2O24", ElementFamilies.Module__DecentralUnits, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="idToRestore"></param>
        public PNSBB4I2O24(int idToRestore)
            : base("SBB4I2O24", ElementFamilies.Module__DecentralUnits, idToRestore, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// Generate new instance
        /// </summary>
        /// <param name="instParam"></param>
        /// <returns></returns>
        public static PNSBB4I2O24 GetNewInstance(InstanceParameter instParam)
        {
            // With a Uid the restoring constructor keeps the stored id, and without one the plain
            // constructor is used. The location is set afterwards in either case.
            PNSBB4I2O24 instance = null;
            if (instParam.Uid.HasValue)
            {
                instance = new PNSBB4I2O24(instParam.Uid.Value);
            }
            else
            {
                instance = new PNSBB4I2O24();
            }

            instance.CurrentLocation = instParam.Location;

            return instance;
        }

        /// <summary>
        /// Runs base.OnInit before the revision, signal and option setup. Each signal's list
        /// position is fixed by the Add calls below.
        /// </summary>
        protected override void OnInit()
        {
            #region base
            base.OnInit();

            // firmware
            Revision.TypeFamily = 0x27; //39
            Revision.TypeSubFamily = 0x20; //32

            ModuleRevision moduleRevision = Revision;
            ModuleRevision moduleRevisionTwo = Revision;
            int fwVersion = 0x2;
            byte versionByte = (byte)fwVersion;
            moduleRevisionTwo.MaxFwRevision = (byte)fwVersion;

            moduleRevision.Current = versionByte;
            Revision.MinFwRevision = 0x0;
            Revision.Compatibility.Add("0,1");
            // The compatibility list receives "0,1" and then "2", which is the text of fwVersion.
            Revision.Compatibility.Add(fwVersion.ToString());
            BusLoad = new BusLoad(3.2, 4.5);
            #endregion base

            // Setup info of signals. Inputs signals
            FactorySignal.SignalSetupInfo setupInfoInput = new FactorySignal.SignalSetupInfo();
            // All four inputs are built from this one setup item, so they share modality and
            // option families.
            setupInfoInput.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Digital_Switch,
                                                                                           OptionFamilies.Signal_Normally_DefaultOpen,
                                                                                           OptionFamilies.Signal_OptionIntSingleValueOnSpinEdit));

            // The first number counts across the module (inputs 1 to 4, outputs 5 and 6,
            // diagnostics 7 to 9). The second number counts within the group.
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

            // Adding in this order puts signalIn1 at index 0 and signalIn4 at index 3, matching
            // SignalInput1 to SignalInput4.
            ProvidedSignals[SignalDirections.Input].Add(signalIn1);
            ProvidedSignals[SignalDirections.Input].Add(signalIn2);
            ProvidedSignals[SignalDirections.Input].Add(signalIn3);
            ProvidedSignals[SignalDirections.Input].Add(signalIn4);

            // output signals
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Rele,
                                                                                 OptionFamilies.Signal_FailStateDefaultOpen, 5, 1));
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Rele,
                                                                                 OptionFamilies.Signal_FailStateDefaultOpen, 6, 2));
            // This naming works only after both Adds above, because the output shortcuts index
            // positions 0 and 1.
            SignalOutput1.Relationship = "out_1";
            SignalOutput1.SystemName = "out_1";
            SignalOutput2.Relationship = "out_2";
            SignalOutput2.SystemName = "out_2";

            //diagnostics
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                                                             SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 7, 1));
            // The presence signal was added first, so it is at diagnostic index 0.
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                                                             SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 8, 1));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            // The quality index signal is held in a local so its AnalogInfo can be set before it
            // is added at diagnostic index 2.
            Signal signal = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex,
                                                              SchedulerPriority.LOWEST_PRIORITY, 9, 1) as Signal;
            OptionAnalogueSignal optionQualityIndex = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            optionQualityIndex.Priority = SchedulerPriority.LOW_PRIORITY;
            optionQualityIndex.ReadAddress = 3;
            // The invalid marker is the invariant-culture text of UInt32.MaxValue, "4294967295".
            optionQualityIndex.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            optionQualityIndex.WriteAddress = -1;
            optionQualityIndex.Num_bytes = 1;
            optionQualityIndex.Multiplier = 1;
            optionQualityIndex.Unit_Exponent = 1;
            optionQualityIndex.MeasureUnit = FENTATIA.Common.MeasureUnits.Percentage;
            // A 0 to 100 percent range fits within the one byte given by Num_bytes.
            optionQualityIndex.Min_Value = 0;
            optionQualityIndex.Max_Value = 100;
            signal.AnalogInfo = optionQualityIndex;
            ProvidedSignals[SignalDirections.Diagnostic].Add(signal);

            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";
            #region Module options

            // Clearing both collections leaves the fire damper options block as the only available
            // option.
            Properties.Clear();

            // The identifier combines UId with fixed strings. ModuleOptions finds the block again
            // by comparing against it.
            _optionId = new OptionIdentifier(UId, "Options.FireDamperModule", "ModuleProperty");

            AvailableOptions.Clear();
            AvailableOptions.Add(OptionsFactory.Instance.GetOption<FireDamperModuleOptions>(_optionId, true));
            #endregion Module options
        }

        public FireDamperModuleOptions ModuleOptions
        {
            // SingleOrDefault returns null on no match and throws if more than one option has this
            // identifier. The as cast also returns null for a match of another type.
            get { return AvailableOptions.SingleOrDefault(o => _optionId.Equals(o.Identifier)) as FireDamperModuleOptions; }
        }

        #region Signal lists shortcuts

        public ModuleSignal SignalInput1
        {
            // This shortcut depends on OnInit having filled the input list. It returns null if the
            // entry is not a ModuleSignal.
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
        /// Compares the changed signal by reference with each input shortcut, and restores both
        /// Relationship and SystemName for the matching input. No other work mode and no other
        /// signal triggers a change.
        /// </summary>
        public void OnSignalWorkModeChanged(Signal changedSignal)
        {
            if (changedSignal.CurrentWorkMode == SignalModalities.In_Real_Digital_Switch)
            {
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
            }
        }
        
    }
}
