/*
 * Defines a two-input Smart Dupline decentral module type. The constructors and the factory method
 * choose between a fresh identity and a restored one. OnInit fills in revision data, bus load and
 * the signal lists. A work-mode handler writes each input's names back when that input is set to
 * digital switch mode. The typed signal properties read ProvidedSignals by position, so they
 * depend on the order in which OnInit adds signals.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Common;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    internal class PNSBB2I : SmartDuplineBase
    {
        #region Constructors

        public PNSBB2I() : base("SBB2I", ElementFamilies.Module__DecentralUnits, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// Passes the saved id to the base constructor so a restored module keeps its identity
        /// instead of being treated as a new one.
        /// </summary>
        public PNSBB2I(int idToRestore) : base("SBB2I", ElementFamilies.Module__DecentralUnits, idToRestore, NetworkFamilies.SmartDupline)
        {
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Picks the constructor from the nullable Uid: with a value, the module is rebuilt under
        /// that id; without one, the parameterless constructor is used.
        /// </summary>
        public static PNSBB2I GetNewInstance(InstanceParameter instParam)
        {
            PNSBB2I newInstance = null;

            if (instParam.Uid != null)
            {
                newInstance = new PNSBB2I(instParam.Uid.Value);
            }
            else
            {
                newInstance = new PNSBB2I();
            }

            // Location is set only after either constructor has run, so both paths end with the
            // same placement.
            newInstance.CurrentLocation = instParam.Location;

            return newInstance;
        }

        #endregion Public Methods

        #region Properties

        #region Signal Bindings

        public ModuleSignal SignalInput1
        {
            // Positional lookup: index 0 is whichever input OnInit added first, so reordering the
            // Add calls changes which signal each property returns.
            get { return this.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; }
        }

        public ModuleSignal SignalInput2
        {
            get { return this.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; }
        }

        public ModuleSignalDiagnostic SignalDiagnostic1Presence
        {
            // The three diagnostic properties map to indexes 0, 1 and 2, in the order in which
            // OnInit adds the presence, configuration and quality-index signals.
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
            this.Revision.TypeFamily= 52;
            this.Revision.TypeSubFamily= 32;

            // The chained assignment sets both the current and the maximum firmware revision to 1.
            this.Revision.Current = this.Revision.MaxFwRevision = 1;

            this.Revision.MinFwRevision = 0;
            this.Revision.Compatibility.Add("0,1");
            #endregion

            #region Bus Load
            this.BusLoad = new BusLoad(1.1, 4.5);
            #endregion Bus Load

            #region Signal Setup
            FactorySignal.SignalSetupInfo setupInfo = new FactorySignal.SignalSetupInfo();
            // One setup item is shared by both inputs, so each input gets the same modality and
            // the same option families.
            setupInfo.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Digital_Switch, OptionFamilies.Signal_Normally_DefaultOpen, OptionFamilies.Signal_OptionIntSingleValueOnSpinEdit));

            // The numbers passed for the inputs are 1 and 2, and the diagnostic signals below
            // continue the sequence with 3, 4 and 5.
            Signal inputSignal1 = FactorySignal.GetSignal(this, SignalDirections.Input, setupInfo, 1, 1) as Signal;
            inputSignal1.Relationship = "in_1";
            inputSignal1.SystemName = "in_1";
            // The same handler is attached to both inputs, and it tells them apart by comparing
            // against SignalInput1 and SignalInput2.
            inputSignal1.WorkModeChanged = OnSignalWorkModeChanged;

            Signal inputSignal2 = FactorySignal.GetSignal(this, SignalDirections.Input, setupInfo, 2, 2) as Signal;
            inputSignal2.Relationship = "in_2";
            inputSignal2.SystemName = "in_2";
            inputSignal2.WorkModeChanged = OnSignalWorkModeChanged;

            this.ProvidedSignals[SignalDirections.Input].Add(inputSignal1);
            this.ProvidedSignals[SignalDirections.Input].Add(inputSignal2);
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 3, 1));
            // The property reads diagnostic index 0, so it resolves to the signal just added only
            // if the diagnostic list held nothing before this Add.
            this.SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            this.SignalDiagnostic1Presence.SystemName = "diagnostic_presence";
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 4, 1));
            this.SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            this.SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            Signal signalDiagnostic3 = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 5, 1) as Signal;

            // The quality-index signal gets an analogue option bounded 0 to 100 in percent, read
            // from address 3 as a single byte with multiplier 1.
            FENTATIA.Model.Options.OptionAnalogueSignal temptureOption = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as FENTATIA.Model.Options.OptionAnalogueSignal;
            temptureOption.Min_Value = 0;
            temptureOption.Max_Value = 100;
            temptureOption.Priority = SchedulerPriority.LOW_PRIORITY;
            temptureOption.ReadAddress = 3;
            // The invalid-value marker is uint.MaxValue, formatted as text with the invariant
            // culture so it does not depend on the machine's locale.
            temptureOption.InvalidValue = Convert.ToString(uint.MaxValue, System.Globalization.CultureInfo.InvariantCulture);
            temptureOption.WriteAddress = -1;
            temptureOption.Num_bytes = 1;
            temptureOption.Multiplier = 1;
            temptureOption.Unit_Exponent = 1;
            temptureOption.MeasureUnit = FENTATIA.Common.MeasureUnits.Percentage;
            signalDiagnostic3.AnalogInfo = temptureOption;

            // This signal is added third, after the presence and configuration signals, which
            // matches the index 2 used by SignalDiagnostic3QualityIndex.
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(signalDiagnostic3);
            this.SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            this.SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            #endregion Signal Setup

            // Runs last and empties Properties after the base initialization and the signal setup
            // have run.
            this.Properties.Clear();
        }
        #region behavior
        public void OnSignalWorkModeChanged(Signal changedSignal)
        {
            // Only a change into digital switch mode rewrites names; a change into any other mode
            // leaves Relationship and SystemName as they are.
            if (changedSignal.CurrentWorkMode == SignalModalities.In_Real_Digital_Switch)
            {
                // A signal that matches neither input falls through both branches unchanged.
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
            }
        }
        #endregion
    }
}
