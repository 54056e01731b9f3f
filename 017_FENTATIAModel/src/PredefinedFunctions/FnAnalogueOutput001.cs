/*
 * Defines a predefined analogue-output function. OnSetupFunction builds the underlying Function
 * with one state signal, a "reset_output" additional state, three signal items, two reset live
 * commands and one diagnostic signal. The public properties then read those parts back, either by
 * list position or by string key. Each static GetFunctionItem_* helper builds a FunctionItemSignal
 * whose SignalsToFilter decides which signals may be linked as input, reset or output, and which
 * option lists each accepted modality carries. FnAnalogueOutput001SignalStateLabelGenerator turns
 * numeric event and level states into display text. Every getter depends on _function having been
 * filled first, either by OnSetupFunction or through the RawFunction setter.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Model.Options;
using Function = FENTATIA.Model.Core.Function;
using IFunction = FENTATIA.Model.Interfaces.IFunction;

namespace FENTATIA.Model.PredefinedFunctions
{
    /// <summary>
    /// Wraps a Function configured for analogue output; the wrapped instance lives in _function and
    /// every accessor below reads from it.
    /// </summary>
    public class FnAnalogueOutput001 : FnBase
    {
        private Function _function;
        public override IFunction RawFunction
        {
            get
            {
                return _function;
            }

            // The as cast stores null when the assigned IFunction is not a Function, so a value of
            // any other type is stored as null rather than kept.
            protected set
            {
                _function = value as Function;
            }

        }


        /// <summary>
        /// The member names, via ToString(), are both the keys under which OnSetupFunction stores
        /// the items and the keys the item getters look up, so renaming a member changes both sides
        /// together; the ordinals 0, 1, 2 match the index passed to each FunctionItemSignal
        /// constructor.
        /// </summary>
        public enum FItems
        {
            InputSignals,
            ResetSignals,
            OutputSignals
        }

        public FnAnalogueOutput001(IFunction fun = null)
          : base(fun)
        {

        }

        /// <summary>
        /// Fills the new Function in a fixed sequence; the state and diagnostic signals are later
        /// read back by list index, so the order of the Add calls on ProvidedSignals matters.
        /// </summary>
        protected override void OnSetupFunction()
        {
            // Creamos la función.
            this._function = new Function(
                "FN__AnalogueOutput001",
                ElementFamilies.Function__AnalogueOutput,
                new FnAnalogueOutput001SignalStateLabelGenerator());

            // Signal Output
            this._function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(
                this._function,
                SignalModalities.Status_Fx_Predefined_Analogue_Output,
                0,
                MeasureUnits.UnknownUnit));

            // Configuramos los límites para los retardos.
            this._function.StateOption.InfoEvent.MinValue = -1;
            this._function.StateOption.InfoEvent.MaxValue = 100000.0;

            // Level states are limited to -1..1, a far narrower band than the event range above;
            // OnGetLevelLabel in the label generator maps recognised level values to text and
            // everything else to NoLabel.
            this._function.StateOption.InfoLevel.MinValue = -1;
            this._function.StateOption.InfoLevel.MaxValue = 1;

            // Reset output
            this._function.AdditionalStates.Add("reset_output", new FunctionAdditionalState(this._function,
                "reset_output",
                ParameterEditorTypes.SliderDouble,
                MeasureUnits.UnknownUnit,
                ParameterDataType.@int,
                ModelLabels.ResetOutput.Localize()
                ));

            // Creamos los items de la función.
            this._function.FunctionItems.Add(FItems.InputSignals.ToString(), FnAnalogueOutput001.GetFunctionItem_InputSignals(this._function));

            this._function.FunctionItems.Add(FItems.ResetSignals.ToString(), FnAnalogueOutput001.GetFunctionItem_ResetSignals(this._function));

            this._function.FunctionItems.Add(FItems.OutputSignals.ToString(), FnAnalogueOutput001.GetFunctionItem_OutputSignals(this._function));

            // LiveCommands
            this._function.AvailableLiveCommands.Add(Commands.Reset0, LiveCommandFactory.GetLiveCommandCounter(this._function, Commands.Reset0, ParameterEditorTypes.PushButton, true));
            // Reset0 and Reset100 come from the same counter factory and differ only in the
            // command id and the final boolean, which is true for Reset0 and false for Reset100.
            this._function.AvailableLiveCommands.Add(Commands.Reset100, LiveCommandFactory.GetLiveCommandCounter(this._function, Commands.Reset100, ParameterEditorTypes.PushButton, false));

            // DiagnosticSignals
            this._function.ProvidedSignals[SignalDirections.Diagnostic].Add(
                FactorySignal.GetFunctionDiagnosticSignal(this._function,
                DiagnosticFamily.Reset_Output_Value,
                SignalModalities.Diagnostic_Fx_Predefined_Analogue_Reset_Output_Value,
                SchedulerPriority.MEDIUM_PRIORITY,
                2,
                2,
                "automation_disabled",
                true));
        }

        /// <summary>
        /// Returns the first State signal, which is the one added in OnSetupFunction as long as
        /// nothing is inserted ahead of it.
        /// </summary>
        public override ISignal SignalStatus
        {
            get
            {
                return this._function.ProvidedSignals[SignalDirections.State][0];
            }
        }

        #region Local

        /// <summary>
        /// Both diagnostic accessors pick by position in the Diagnostic list, index 0 here and
        /// index 1 below, so their results depend on the order in which diagnostic signals are
        /// added to that list.
        /// </summary>
        public ISignal AnaloguePidValueSignal
        {
            get
            {
                return this._function.ProvidedSignals[SignalDirections.Diagnostic][0];
            }
        }
        public ISignal AnaloguePidInputValueSignal
        {
            get
            {
                return this._function.ProvidedSignals[SignalDirections.Diagnostic][1];
            }
        }


        /// <summary>
        /// Looks the item up by its enum name; the as cast yields null if the stored item is not a
        /// FunctionItemSignal.
        /// </summary>
        public FunctionItemSignal InputSignals
        {
            get
            {
                return _function.FunctionItems[FItems.InputSignals.ToString()] as FunctionItemSignal;
            }
        }

        public FunctionItemSignal ResetSignals
        {
            get
            {
                return _function.FunctionItems[FItems.ResetSignals.ToString()] as FunctionItemSignal;
            }
        }

        public FunctionItemSignal OutputSignals
        {
            get
            {
                return _function.FunctionItems[FItems.OutputSignals.ToString()] as FunctionItemSignal;
            }
        }

        /// <summary>
        /// Uses the same "reset_output" key that OnSetupFunction registers, so the two strings must
        /// stay identical.
        /// </summary>
        public IAdditionalState ResetOutput
        {
            get
            {
                return _function.AdditionalStates["reset_output"];
            }
        }


        /// <summary>
        /// Builds the output item at index 2: up to ten output-direction signals, none required,
        /// skipping outputs already in use (ExcludeUsedOutputs) and tagged with this function's
        /// UId, with AllowMultipleWorkModeResult turned off.
        /// </summary>
        static FunctionItem GetFunctionItem_OutputSignals(Function f)
        {
            // Create function item.
            FunctionItemSignal opt = new FunctionItemSignal(f, 2, "OutputSignals")
            {
                Family = ElementFamilies.FunctionItem__Signals_Output_Command,
                SignalsToFilter =
                {
                    ExcludeUsedOutputs = true,
                    MinNumOfSignals = 0,
                    MaxNumOfSignals = 10,
                    Direction = SignalDirections.Output,
                    FunctionId = f.UId,
                    AllowMultipleWorkModeResult=false
                }
            };

            // Three root modalities are accepted, and the two exclusions below then remove
            // specific modalities, so an Out_Real_Analogue_Temp_Sync signal is rejected even if
            // its root is one of the three.
            opt.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Analogue);
            opt.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital_Motor);
            opt.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital_Motor_Rotation);
            opt.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Analogue_Temp_Sync);
            opt.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);

            // Each accepted root gets an empty option list, so signals linked under these roots
            // carry no extra options.
            opt.OptionsByRootMode.Add(SignalModalities.Out_Real_Analogue, new List<Option>());
            opt.OptionsByRootMode.Add(SignalModalities.Out_Real_Digital_Motor, new List<Option>());
            opt.OptionsByRootMode.Add(SignalModalities.Out_Real_Digital_Motor_Rotation, new List<Option>());

            return opt;
        }

        /// <summary>
        /// Builds the input item at index 0, which allows no signal at all or at most one;
        /// MasterItem is set to null explicitly.
        /// </summary>
        static FunctionItem GetFunctionItem_InputSignals(Function f)
        {
            FunctionItemSignal opt = new FunctionItemSignal(f, 0, "InputSignals")
            {
                Family = ElementFamilies.FunctionItem__Signals_Analogue,
                SignalsToFilter =
                {
                    MaxNumOfSignals=1,
                    MinNumOfSignals=0,
                },
                MasterItem = null
            };

            //Mode1 
            opt.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Analogue, true);
            //Mode2 
            opt.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx);
            // Removes TempDat analogue inputs from what the modes in this filter would otherwise
            // accept.
            opt.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
            //Mode3 
            opt.SignalsToFilter.AddRootModality(SignalModalities.Diagnostic_Fx_Predefined_Analogue);

            // Remove modes
            opt.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);

            // Options here are keyed by modality through OptionsByMode rather than by root, and
            // each list is empty, so the three input modes add no options.
            opt.OptionsByMode.Add(SignalModalities.In_Real_Analogue, new List<Option>());
            opt.OptionsByMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Analogue, new List<Option>());
            opt.OptionsByMode.Add(SignalModalities.Status_Fx, new List<Option>());

            return opt;

        }

        /// <summary>
        /// Builds the reset item at index 1: zero to ten input-direction signals drawn from
        /// physical digital inputs, predefined digital status and predefined digital diagnostics,
        /// each with reset-related options.
        /// </summary>
        static FunctionItem GetFunctionItem_ResetSignals(Function f)
        {
            FunctionItemSignal opt = new FunctionItemSignal(f, 1, "ResetSignals")
            {
                Family = ElementFamilies.FunctionItem__Signals_Digital_InputReset_Command,
                SignalsToFilter =
                {
                    MinNumOfSignals = 0,
                    MaxNumOfSignals = 10,
                    Direction = SignalDirections.Input
                }
            };

            /*
            * Modalidad Pulsador.
            * Modalidad Button.
            * Modalidad Switch.
            * Modalidad Pir.
            * Modalidad Estado Predefinida Digital.
            * Modalidad Estado Predefinida Scheduler Nivel.
            * Modalidad Diagnostico Predefinida Digital.
            *
            */
            // Modo predefinido Digital
            opt.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_PushButton, false);
            // Of these criteria only Status_Fx_Predefined_Digital is passed true; PushButton,
            // Button, Switch, Pir and the scheduler level criterion pass false.
            opt.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Button, false);
            opt.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Switch, false);
            opt.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Pir, false);
            opt.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital, true);
            opt.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Scheduler_Level, false);

            // The exclusion list removes specific modalities from the accepted set; for example, a
            // dimmer interface input is not offered even if it falls under the In_Real_Digital
            // root added below.
            opt.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            opt.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            opt.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
            opt.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);

            //Modo 1
            opt.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx_Predefined_Digital);
            //Modo 2 y 3
            opt.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);
            opt.SignalsToFilter.AddRootModality(SignalModalities.Diagnostic_Fx_Predefined_Digital);

            //Sólo entradas físicas
            opt.SignalsToFilter.Direction = SignalDirections.Input;

            #region Options Mode
            // Modo predefinido Digital
            opt.OptionsByMode.Add(SignalModalities.In_Real_Digital_PushButton, new List<Option>());
            // PushButton and Button get their own per-modality lists; every list in this region
            // holds the same three options in the same order: action work mode, force reset,
            // inverted.
            opt.OptionsByMode[SignalModalities.In_Real_Digital_PushButton].Add(FactoryOption.GetOption(OptionFamilies.Signal_ResetOptionsActionWorkMode));
            opt.OptionsByMode[SignalModalities.In_Real_Digital_PushButton].Add(FactoryOption.GetOption(OptionFamilies.Signal_ForceReset));
            opt.OptionsByMode[SignalModalities.In_Real_Digital_PushButton].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            opt.OptionsByMode.Add(SignalModalities.In_Real_Digital_Button, new List<Option>());
            opt.OptionsByMode[SignalModalities.In_Real_Digital_Button].Add(FactoryOption.GetOption(OptionFamilies.Signal_ResetOptionsActionWorkMode));
            opt.OptionsByMode[SignalModalities.In_Real_Digital_Button].Add(FactoryOption.GetOption(OptionFamilies.Signal_ForceReset));
            opt.OptionsByMode[SignalModalities.In_Real_Digital_Button].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            // Modo 2
            opt.OptionsByRootMode.Add(SignalModalities.In_Real_Digital, new List<Option>());
            opt.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_ResetOptionsActionWorkMode));
            opt.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_ForceReset));
            opt.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            // Modo 1
            opt.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined, new List<Option>());
            opt.OptionsByRootMode[SignalModalities.Status_Fx_Predefined].Add(FactoryOption.GetOption(OptionFamilies.Signal_ResetOptionsActionWorkMode));
            opt.OptionsByRootMode[SignalModalities.Status_Fx_Predefined].Add(FactoryOption.GetOption(OptionFamilies.Signal_ForceReset));
            opt.OptionsByRootMode[SignalModalities.Status_Fx_Predefined].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            // Modo Diagnostic_Fx_Predefined_Digital
            opt.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());
            opt.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_ResetOptionsActionWorkMode));
            opt.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_ForceReset));
            opt.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));
            #endregion

            return opt;

        }
        #endregion
    }

    /// <summary>
    /// Label generator for FnAnalogueOutput001: events show the numeric value in invariant culture
    /// unless it carries the invalid marker, tilt events get an empty label, and levels map to
    /// fixed localized texts.
    /// </summary>
    public class FnAnalogueOutput001SignalStateLabelGenerator : FunctionSignalStateLabelGenerator
    {
        /// <summary>
        /// Matched as a substring of the value's invariant text, so any double whose text contains
        /// E-308 is treated as invalid; for example, -2E-308 formats as "-2E-308" and gets the
        /// InvalidState label.
        /// </summary>
        private const string INVALIDSTATE = "E-308"; //"-2,000000000000000E-308";

        protected override string OnGetEventLabel(double state)
        {

            // Invariant culture keeps the formatting independent of the machine's locale, so both
            // the marker check and the returned label look the same everywhere; 1234.5 returns
            // "1234.5".
            if (state.ToString(CultureInfo.InvariantCulture).Contains(INVALIDSTATE))
            {
                return ModelLabels.InvalidState.Localize();
            }
            else
            {
                return state.ToString(CultureInfo.InvariantCulture);
            }
        }


        protected override string OnGetEventTiltLabel(double state)
        {
            // Tilt events always get an empty label.
            return "";
        }

        protected override string OnGetLevelLabel(double state)
        {
            // Exact comparisons against the enum values cast to double: NoAction and Off both
            // produce the NoAction text, On produces AutomationDisabled, and any other value, such
            // as 0.5, falls through to NoLabel.
            if (state == (double)FunctionSignalStateOptions.NoAction)
                return FunctionSignalStateOptions.NoAction.Localize();
            else if (state == (double)FunctionSignalStateOptions.Off)
                return FunctionSignalStateOptions.NoAction.Localize();
            else if (state == (double)FunctionSignalStateOptions.On)
                return FunctionSignalStateOptions.AutomationDisabled.Localize();

            return FunctionSignalStateOptions.NoLabel.Localize();
        }

    }

}
