/*
 * Defines a four-input Smart Dupline decentral module type built the same way as the two-input
 * variant. The constructors and the factory method choose between a fresh identity and a restored
 * one. OnInit fills in revision data, bus load, four digital inputs and three diagnostic signals.
 * A work-mode handler writes an input's names back when that input is set to digital switch mode.
 * Every typed signal property reads ProvidedSignals by list position, so the order of the Add
 * calls in OnInit fixes what each property returns.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Common;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    internal class PNSBB4I : SmartDuplineBase
    {
        #region Constructors

        public PNSBB4I() : base("SBB4I", ElementFamilies.Module__DecentralUnits, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// Hands the saved id to the base constructor, so a module rebuilt from stored data keeps
        /// its original identity.
        /// </summary>
        public PNSBB4I(int idToRestore) : base("SBB4I", ElementFamilies.Module__DecentralUnits, idToRestore, NetworkFamilies.SmartDupline)
        {
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// The nullable Uid decides the path: with a value, the restore constructor is called; with
        /// null, a new module is created through the parameterless constructor.
        /// </summary>
        public static PNSBB4I GetNewInstance(InstanceParameter instParam)
        {
            PNSBB4I newInstance = null;

            if (instParam.Uid != null)
            {
                newInstance = new PNSBB4I(instParam.Uid.Value);
            }
            else
            {
                newInstance = new PNSBB4I();
            }

            // Location is assigned after construction on both paths, so callers always get a
            // placed instance back.
            newInstance.CurrentLocation = instParam.Location;

            return newInstance;
        }
        #endregion Public Methods


        #region Properties

        #region Signal Bindings

        public ModuleSignal SignalInput1
        {
            // Indexes 0 to 3 of the input list correspond to the inputs in the order OnInit adds
            // them, so reordering the Add calls changes which signal each property returns.
            get { return this.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; }
        }

        public ModuleSignal SignalInput2
        {
            get { return this.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; }
        }

        public ModuleSignal SignalInput3
        {
            get { return this.ProvidedSignals[SignalDirections.Input][2] as ModuleSignal; }
        }

        public ModuleSignal SignalInput4
        {
            get { return this.ProvidedSignals[SignalDirections.Input][3] as ModuleSignal; }
        }

        public ModuleSignalDiagnostic SignalDiagnostic1Presence
        {
            // Diagnostic indexes 0, 1 and 2 hold the presence, configuration and quality-index
            // signals, in the order in which OnInit appends them.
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

        #endregion Signal Bindings

        #endregion Properties
        protected override void OnInit()
        {
            base.OnInit();

            #region Revision
            this.Revision.TypeFamily = 52;
            this.Revision.TypeSubFamily= 16;

            // The chained assignment gives both the current and the maximum firmware revision the
            // value 1.
            this.Revision.Current = this.Revision.MaxFwRevision = 1;

            this.Revision.MinFwRevision = 0;
            this.Revision.Compatibility.Add("0,1");
            #endregion

            #region Bus Load
            this.BusLoad = new BusLoad(1.1, 4.5);
            #endregion Bus Load

            #region Signal Setup
            FactorySignal.SignalSetupInfo setupInfo = new FactorySignal.SignalSetupInfo();
            // One setup item serves all four inputs, so each input gets the same modality and the
            // same option families.
            setupInfo.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Digital_Switch, OptionFamilies.Signal_Normally_DefaultOpen, OptionFamilies.Signal_OptionIntSingleValueOnSpinEdit));

            // The inputs are created with numbers 1 to 4, and the diagnostic signals below
            // continue with 5, 6 and 7, two higher than in the two-input module.
            Signal inputSignal1 = FactorySignal.GetSignal(this, SignalDirections.Input, setupInfo, 1, 1) as Signal;
            inputSignal1.Relationship = "in_1";
            inputSignal1.SystemName = "in_1";
            // The same handler is attached to all four inputs, and it identifies the caller by
            // comparing against the four input properties.
            inputSignal1.WorkModeChanged = OnSignalWorkModeChanged;

            Signal inputSignal2 = FactorySignal.GetSignal(this, SignalDirections.Input, setupInfo, 2, 2) as Signal;
            inputSignal2.Relationship = "in_2";
            inputSignal2.SystemName = "in_2";
            inputSignal2.WorkModeChanged = OnSignalWorkModeChanged;

            Signal inputSignal3 = FactorySignal.GetSignal(this, SignalDirections.Input, setupInfo, 3, 3) as Signal;
            inputSignal3.Relationship = "in_3";
            inputSignal3.SystemName = "in_3";
            inputSignal3.WorkModeChanged = OnSignalWorkModeChanged;

            Signal inputSignal4 = FactorySignal.GetSignal(this, SignalDirections.Input, setupInfo, 4, 4) as Signal;
            inputSignal4.Relationship = "in_4";
            inputSignal4.SystemName = "in_4";
            inputSignal4.WorkModeChanged = OnSignalWorkModeChanged;

            // The Add order is what makes SignalInput1 to SignalInput4 resolve to inputSignal1 to
            // inputSignal4.
            this.ProvidedSignals[SignalDirections.Input].Add(inputSignal1);
            this.ProvidedSignals[SignalDirections.Input].Add(inputSignal2);
            this.ProvidedSignals[SignalDirections.Input].Add(inputSignal3);
            this.ProvidedSignals[SignalDirections.Input].Add(inputSignal4);

            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 5, 1));
            // Reads diagnostic index 0 immediately after the first Add, which gives the presence
            // signal only if the diagnostic list was empty before.
            this.SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            this.SignalDiagnostic1Presence.SystemName = "diagnostic_presence";


            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 6, 1));
            this.SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            this.SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            Signal signalDiagnostic3 = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 7, 1) as Signal;
            // The quality index gets an analogue option bounded 0 to 100 in percent, read from
            // address 3 as one byte with multiplier 1, the same settings as in the two-input
            // module.
            FENTATIA.Model.Options.OptionAnalogueSignal temptureOption = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as FENTATIA.Model.Options.OptionAnalogueSignal;
            temptureOption.Min_Value = 0;
            temptureOption.Max_Value = 100;
            temptureOption.Priority = SchedulerPriority.LOW_PRIORITY;
            temptureOption.ReadAddress = 3;
            // uint.MaxValue becomes the invalid-value marker, formatted with the invariant culture
            // so the stored text is the same whatever the machine's locale.
            temptureOption.InvalidValue = Convert.ToString(uint.MaxValue, System.Globalization.CultureInfo.InvariantCulture);
            temptureOption.WriteAddress = -1;
            temptureOption.Num_bytes = 1;
            temptureOption.Multiplier = 1;
            temptureOption.Unit_Exponent = 1;
            temptureOption.MeasureUnit = FENTATIA.Common.MeasureUnits.Percentage;
            signalDiagnostic3.AnalogInfo = temptureOption;

            // Appended third, so SignalDiagnostic3QualityIndex at index 2 returns this signal.
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(signalDiagnostic3);
            this.SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            this.SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            #endregion Signal Setup

            // Empties Properties as the final step, after both base initialization and signal
            // setup have finished.
            this.Properties.Clear();
        }
        #region behavior
        public void OnSignalWorkModeChanged(Signal changedSignal)
        {
            // Names are restored only when the new mode is digital switch; any other mode leaves
            // Relationship and SystemName untouched.
            if (changedSignal.CurrentWorkMode == SignalModalities.In_Real_Digital_Switch)
            {
                // The checks run in input order and stop at the first match; a signal that matches
                // none of the four inputs passes through unchanged.
                if (changedSignal == this.SignalInput1)
                {
                    changedSignal.Relationship = "in_1";
                    changedSignal.SystemName = "in_1";
                }
                else if (changedSignal == this.SignalInput2)
                {
                    changedSignal.Relationship = "in_2";
                    changedSignal.SystemName = "in_2";
                }
                else if (changedSignal == this.SignalInput3)
                {
                    changedSignal.Relationship = "in_3";
                    changedSignal.SystemName = "in_3";
                }
                else if (changedSignal == this.SignalInput4)
                {
                    changedSignal.Relationship = "in_4";
                    changedSignal.SystemName = "in_4";
                }
            }
        }

        #endregion
    }
}
