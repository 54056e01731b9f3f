/*
 * Models one Smart Dupline decentral module type. It covers construction, firmware revision data,
 * bus load, its signals and one fire-damper options object. GetNewInstance picks the restoring or
 * fresh constructor. OnInit then fills ProvidedSignals with four switch inputs, two relay outputs
 * and three diagnostic signals in a fixed order. The Signal* properties read those lists by
 * position, so they work only after OnInit has added the entries and must match the Add order.
 * Each input sends its work-mode changes to OnSignalWorkModeChanged, which restores that input's
 * "in_N" relationship when it is back in switch mode.
 */
using System;
using System.Globalization;
using System.Linq;

using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Extensions;
using FENTATIA.Remote;
using FENTATIA.ObjectModel.OptionModels.FireDamper;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.Model.Templates;


namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    class PNSBB4I2O230B : SmartDuplineBase
    {

        /// <summary>
        /// Set in OnInit from UId; ModuleOptions matches options against it, so it must be the
        /// identifier the options object was created with.
        /// </summary>
        protected OptionIdentifier _optionId;

        public PNSBB4I2O230B()
            : base("SBB4I2O230B", ElementFamilies.Module__DecentralUnits, NetworkFamilies.SmartDupline)
        {
        }

        public PNSBB4I2O230B(int idToRestore)
            : base("SBB4I2O230B", ElementFamilies.Module__DecentralUnits, idToRestore, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// If instParam.Uid has a value, the module is rebuilt under that id; otherwise the id-less
        /// constructor is used. CurrentLocation is copied from instParam in both cases.
        /// </summary>
        public static PNSBB4I2O230B GetNewInstance(InstanceParameter instParam)
        {
            PNSBB4I2O230B module = null;
            if (instParam.Uid.HasValue)
                module = new PNSBB4I2O230B(instParam.Uid.Value);
            else
                module = new PNSBB4I2O230B();

            module.CurrentLocation = instParam.Location;

            return module;
        }

        protected override void OnInit()
        {
            base.OnInit();
            #region Revision

            Revision.TypeFamily = 39;
            Revision.TypeSubFamily = 112;
            // The chained assignment sets both Current and MaxFwRevision to 2, so a new module
            // starts at the highest revision; MinFwRevision stays below it at 0.
            Revision.Current = Revision.MaxFwRevision = 2;
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add("0,1");
            Revision.Compatibility.Add("2");

            #endregion

            #region Electrical Features

            this.BusLoad = new BusLoad(3.2, 4.5);

            #endregion

            #region Signals

            // Input Signals
            var inputSignalSetupInfo = new FactorySignal.SignalSetupInfo();
            // This setup item is built once and shared by all four inputs, so each input gets the
            // switch modality with the same two option families.
            inputSignalSetupInfo.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Digital_Switch, OptionFamilies.Signal_Normally_DefaultOpen, OptionFamilies.Signal_OptionIntSingleValueOnSpinEdit));

            var in1 = FactorySignal.GetSignal(
                this,
                SignalDirections.Input,
                inputSignalSetupInfo,
                1,
                1) as Signal;
            // The chained assignment gives Relationship and SystemName both "in_1";
            // OnSignalWorkModeChanged later resets only Relationship to this value.
            in1.Relationship = in1.SystemName = "in_1";
            //set WorkModeChanged on input
            in1.WorkModeChanged = OnSignalWorkModeChanged;

            var in2 = FactorySignal.GetSignal(
                this,
                SignalDirections.Input,
               inputSignalSetupInfo,
                2,
                2) as Signal;
            in2.Relationship = in2.SystemName = "in_2";
            //set WorkModeChanged on input
            in2.WorkModeChanged = OnSignalWorkModeChanged;

            var in3 = FactorySignal.GetSignal(
                this,
                SignalDirections.Input,
                inputSignalSetupInfo,
                3,
                3) as Signal;
            in3.Relationship = in3.SystemName = "in_3";
            //set WorkModeChanged on input
            in3.WorkModeChanged = OnSignalWorkModeChanged;

            var in4 = FactorySignal.GetSignal(
                this,
                SignalDirections.Input,
                inputSignalSetupInfo,
                4,
                4) as Signal;
            in4.Relationship = in4.SystemName = "in_4";
            //set WorkModeChanged on input
            in4.WorkModeChanged = OnSignalWorkModeChanged;

            // The input getters read by index, so this order makes SignalInput1 return in1 through
            // SignalInput4 return in4, which the handler depends on.
            ProvidedSignals[SignalDirections.Input].Add(in1);
            ProvidedSignals[SignalDirections.Input].Add(in2);
            ProvidedSignals[SignalDirections.Input].Add(in3);
            ProvidedSignals[SignalDirections.Input].Add(in4);

            // Output Signals
            var rele11 = FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Rele,
                OptionFamilies.Signal_FailStateDefaultOpen,
                5,
                1);
            // The fail-state option gets the localized label only when the relay modality exists
            // and its fail-state option is an OptionExclusiveSelectionValued<bool>. The
            // ContainsKey test guards the lookup; in any other case the option keeps its name.
            if (rele11.AvailableOptions.ContainsKey(SignalModalities.Out_Real_Digital_Rele)
                && rele11.AvailableOptions[SignalModalities.Out_Real_Digital_Rele].FirstOrDefault(p => p.OptionFamily == OptionFamilies.Signal_FailStateDefaultOpen) is OptionExclusiveSelectionValued<bool> xop)
                xop.DisplayName = FENTATIA.Model.Common.ModelLabels.FailState.Localize();
            ProvidedSignals[SignalDirections.Output].Add(rele11);

            var rele12 = FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Rele,
                OptionFamilies.Signal_FailStateDefaultOpen,
                6,
                2);
            if (rele12.AvailableOptions.ContainsKey(SignalModalities.Out_Real_Digital_Rele)
                && rele12.AvailableOptions[SignalModalities.Out_Real_Digital_Rele].FirstOrDefault(p => p.OptionFamily == OptionFamilies.Signal_FailStateDefaultOpen) is OptionExclusiveSelectionValued<bool> xop2)
                xop2.DisplayName = FENTATIA.Model.Common.ModelLabels.FailState.Localize();
            ProvidedSignals[SignalDirections.Output].Add(rele12);

            // These getters index the output list, so naming can only happen after both relays are
            // added: rele11 is at position 0 and rele12 at position 1.
            SignalOutput1.Relationship = "out_1";
            SignalOutput2.Relationship = "out_2";
            SignalOutput1.SystemName = "out_1";
            SignalOutput2.SystemName = "out_2";

            // Internal Diagnostics
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY,
                7,
                1,
                true));
            // Presence is diagnostic entry 0, so it can be named through its getter right after
            // its Add; configuration and quality index follow at positions 1 and 2.
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY,
                8,
                1,
                true));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            // QI
            var qi = FactorySignal.GetDiagnosticSignal(this,
                 SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY,
                9,
                1, true) as Signal;

            // The quality index is an analogue diagnostic ranging from 0 to 100. Its invalid
            // marker is UInt32.MaxValue written with the invariant culture, "4294967295", so the
            // text does not change with the current culture.
            OptionAnalogueSignal op = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            op.Min_Value = 0;
            op.Max_Value = 100;
            op.Priority = SchedulerPriority.LOW_PRIORITY;
            op.ReadAddress = 3;
            op.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            op.WriteAddress = -1;
            op.Num_bytes = 1;
            op.Multiplier = 1;
            op.Unit_Exponent = 1;
            op.MeasureUnit = MeasureUnits.Number;

            // The option is attached before qi is added, so diagnostic entry 2 already carries its
            // analogue settings when named.
            qi.AnalogInfo = op;

            ProvidedSignals[SignalDirections.Diagnostic].Add(qi);
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            #endregion

            #region Options

            // Both collections are emptied first, so AvailableOptions ends with one entry whose
            // identifier is _optionId, as ModuleOptions' single-match lookup expects.
            Properties.Clear();

            _optionId = new OptionIdentifier(UId, "Options.FireDamperModule", "ModuleProperty");
            //remove default from the smartdupline
            AvailableOptions.Clear();
            AvailableOptions.Add(OptionsFactory.Instance.GetOption<FireDamperModuleOptions>(_optionId, true));
            #endregion

        }

        public FireDamperModuleOptions ModuleOptions
        {
            get
            {
                // SingleOrDefault returns null if nothing matches and throws if several match; the
                // as cast also gives null if the match is not FireDamperModuleOptions.
                return AvailableOptions.SingleOrDefault(o => _optionId.Equals(o.Identifier)) as FireDamperModuleOptions;
            }
        }

        public ModuleSignal SignalInput1
        {
            get
            {
                // Index 0 of the input list, cast with as, so the result is null if that entry is
                // not a ModuleSignal; the other positional getters behave the same way.
                return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal;
            }
        }

        public ModuleSignal SignalInput2
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal;
            }
        }

        public ModuleSignal SignalInput3
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][2] as ModuleSignal;
            }
        }

        public ModuleSignal SignalInput4
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][3] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput1
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput2
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][1] as ModuleSignal;
            }
        }

        public ModuleSignalDiagnostic SignalDiagnostic1Presence
        {
            get
            {
                return ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic;
            }
        }

        public ModuleSignalDiagnostic SignalDiagnostic2Configuration
        {
            get
            {
                return ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic;
            }
        }

        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex
        {
            get
            {
                return ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic;
            }
        }

        /// <summary>
        /// Assigned as the WorkModeChanged handler of all four inputs. It acts only when the new
        /// mode is In_Real_Digital_Switch. It then finds the changed input by comparing it with the
        /// positional getters and writes back its "in_N" relationship. In other modes, or for a
        /// signal that is none of the four, nothing changes, and SystemName is never touched.
        /// </summary>
        public void OnSignalWorkModeChanged(Signal changedSignal)
        {
            if (changedSignal.CurrentWorkMode == SignalModalities.In_Real_Digital_Switch)
            {
                if (changedSignal == SignalInput1)
                {
                    changedSignal.Relationship = "in_1";
                }
                else if (changedSignal == SignalInput2)
                {
                    changedSignal.Relationship = "in_2";
                }
                else if (changedSignal == SignalInput3)
                {
                    changedSignal.Relationship = "in_3";
                }
                else if (changedSignal == SignalInput4)
                {
                    changedSignal.Relationship = "in_4";
                }
            }
        }
    }
}
