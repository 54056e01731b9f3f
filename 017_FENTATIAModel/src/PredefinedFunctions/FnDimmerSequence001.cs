/*
 * Builds the model definition of a predefined dimmer-sequence function and exposes typed shortcuts
 * to its parts. OnSetupFunction creates the Function with its event and level label generator, one
 * state signal, four additional states, nine function items keyed by FItems names, three hidden
 * diagnostic signals and five live commands. The static GetFunctionItem_ helpers configure the
 * signal filters and per-modality options for each item. The shortcut properties read back the
 * entries OnSetupFunction stored, using the same keys. They only work once _function has been
 * assigned, either by OnSetupFunction or through the RawFunction setter.
 */
using System.Collections.Generic;
using FENTATIA.Common;
using FENTATIA.Extensions;
using FENTATIA.IO.LiveSignals.LiveSignalInfoObject;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Model.Options;
using FENTATIA.Model.Extensions;
using Function = FENTATIA.Model.Core.Function;
using IFunction = FENTATIA.Model.Interfaces.IFunction;

namespace FENTATIA.Model.PredefinedFunctions
{
    /// <summary>
    /// Example of a predefined function to be used also as a lighting option.
    /// </summary>
    public class FnDimmerSequence001 : FnBase
    {
        /// <summary>
        /// Each member does two jobs. Its ordinal becomes the item's index, and its name becomes
        /// the item's key in FunctionItems. For example, Scheduler gives index 4 and key
        /// "Scheduler". Reordering members therefore changes the indexes stored in every item.
        /// </summary>
        public enum FItems
        {
            StartStopInput,
            StartPauseInput,
            ManagedDimmerFunctions,
            Feedback,
            Scheduler,
            FunctionStateSetNumber,
            StopAutomation,
            OverrideOn,
            OverrideOff,
        }

        /// <summary>
        /// Parameter system names of the sequence's function items.
        /// </summary>
        private enum s_SequenceFunctionItemLabels
        {
            /// <summary>
            /// The member's name is used as text: ToString() turns it into the parameter system
            /// name passed when the StopAutomation item is built.
            /// </summary>
            automation_enable_delay
        }

        /// <summary>
        /// The backing field for RawFunction, which every shortcut property reads. It stays null
        /// until OnSetupFunction runs or RawFunction is set.
        /// </summary>
        private Function _function;

        public FnDimmerSequence001(IFunction fun = null) : base(fun) { }

        public override IFunction RawFunction
        {
            get => _function;
            // The setter uses an `as` cast, so any value that is not a Function leaves _function
            // null. The shortcuts would then throw NullReferenceException.
            protected set => _function = value as Function;
        }

        protected override void OnSetupFunction()
        {
            //-------------------------------------------------------
            // INIT FUNCTION
            //-------------------------------------------------------
            _function = new Function("FN__DimmerSequence001", ElementFamilies.Function__DimmerSequence, new FnDimmerSequence001SignalStateLabelGenerator());
            // This is the only signal added to the State list here. SignalStatus reads it back at
            // index 0.
            _function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Digital_Dimmer_Sequence));

            //The state section coulde be overwritten
            _function.StateOption.InfoLevel.MinValue = -1;
            _function.StateOption.InfoLevel.MaxValue = 1;

            // The event range -1..2 covers NoAction, StopSequence, StartSequence and PauseSequence
            // in the label generator. Its label for 3 lies outside this range.
            _function.StateOption.InfoEvent.MinValue = -1;
            _function.StateOption.InfoEvent.MaxValue = 2;
            // Setting IsContinuousSelection to false makes the event choice a set of discrete
            // steps instead of a continuous range.
            _function.StateOption.InfoEvent.IsContinuousSelection = false;

            //Ex of additional state
            _function.AdditionalStates.Add("diagnostic_flags", new FunctionAdditionalState(_function, "diagnostic_flags", ParameterEditorTypes.TextBox, MeasureUnits.sign, FENTATIA.Model.Common.ParameterDataType.unsignedShort, ModelLabels.DiagnosticFlag.Localize()));
            _function.AdditionalStates.Add("active_step", new FunctionAdditionalState(_function, "active_step", ParameterEditorTypes.TextBox, MeasureUnits.sign, FENTATIA.Model.Common.ParameterDataType.unsignedShort, ModelLabels.ActiveOutput.Localize()));
            _function.AdditionalStates.Add("countdown_timer", new FunctionAdditionalState(_function, "countdown_timer", ParameterEditorTypes.Time, MeasureUnits.s, FENTATIA.Model.Common.ParameterDataType.unsignedInt, ModelLabels.DelaySec.Localize()));
            _function.AdditionalStates.Add("automation_enable_timer", new FunctionAdditionalState(_function, "automation_enable_timer", ParameterEditorTypes.Time, MeasureUnits.s, FENTATIA.Model.Common.ParameterDataType.unsignedInt, ModelLabels.AutogalroTianableTimer.Localize()));

            //-------------------------------------------------------
            // INIT ITEMS
            //-------------------------------------------------------
            _function.FunctionItems.Add(FItems.StartStopInput.ToString(), GetFunctionItem_StartPauseInput(_function, FItems.StartStopInput, ElementFamilies.FunctionItem__Signals_Digital_Input_Command));
            // StartStopInput is built by the same GetFunctionItem_StartPauseInput helper as
            // StartPauseInput. The two items differ only in their FItems member and their
            // ElementFamilies value.
            _function.FunctionItems.Add(FItems.StartPauseInput.ToString(), GetFunctionItem_StartPauseInput(_function, FItems.StartPauseInput, ElementFamilies.FunctionItem__Signals_Digital_Input_Pause_Command));
            _function.FunctionItems.Add(FItems.ManagedDimmerFunctions.ToString(), GetFunctionItem_Functions(_function));
            _function.FunctionItems.Add(FItems.Feedback.ToString(), GetFunctionItem_Feedback(_function));
            // The scheduler item takes its position from the FItems ordinal (4), its name from the
            // enum member, and "scheduler" as its parameter system name.
            _function.FunctionItems.Add(FItems.Scheduler.ToString(), GetFunctionItemBase_Scheduler(_function, pos: (int)FItems.Scheduler, name: FItems.Scheduler.ToString(), isContinuousSelection: true, isSteadySelectionEnabled: true, paramSystemName: "scheduler"));
            _function.FunctionItems.Add(FItems.FunctionStateSetNumber.ToString(), GetFunctionItemBase_FunctionStateSetNumber(_function, (int)FItems.FunctionStateSetNumber, FItems.FunctionStateSetNumber.ToString()));

            //-------------------------------------------------------
            // ADD NEXT ITEMS DEFINED
            //-------------------------------------------------------
            FunctionItemSignalWithTwoIntRange automationStop = GetFunctionItemBase_DisableAutomatism(_function, (int)FItems.StopAutomation, FItems.StopAutomation.ToString(), (int)SignalDirections.State, 0, 0, s_SequenceFunctionItemLabels.automation_enable_delay.ToString());
            // automationStop is built and stored before the two override items because both of
            // them receive it as an argument. Moving these lines after the overrides would leave
            // nothing to pass.
            _function.FunctionItems.Add(FItems.StopAutomation.ToString(), automationStop);
            _function.FunctionItems.Add(FItems.OverrideOn.ToString(), GetFunctionItemBase_OverrideHigh(_function, (int)FItems.OverrideOn, FItems.OverrideOn.ToString(), automationStop));
            _function.FunctionItems.Add(FItems.OverrideOff.ToString(), GetFunctionItemBase_OverrideLow(_function, (int)FItems.OverrideOff, FItems.OverrideOff.ToString(), automationStop));

            /////////
            ///Ex of diagnostic signal
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetFunctionDiagnosticSignal(_function, DiagnosticFamily.Automation_Disable, SignalModalities.Diagnostic_Fx_Predefined_Digital_AutomationDisable, SchedulerPriority.MEDIUM_PRIORITY, 1, 1, "automation_disabled"));
            // The last three arguments differ per diagnostic signal: positions 1, 2 and 3, the
            // same value 1, and distinct system names.
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetFunctionDiagnosticSignal(_function, DiagnosticFamily.Override_High_Active, SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideHighActive_Sequence, SchedulerPriority.MEDIUM_PRIORITY, 2, 1, "ovr_high_active"));
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetFunctionDiagnosticSignal(_function, DiagnosticFamily.Override_Low_Active, SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideLowActive_Sequence, SchedulerPriority.MEDIUM_PRIORITY, 3, 1, "ovr_low_active"));

            // Indexes 0 to 2 are assumed to be the three diagnostic signals just added. That holds
            // only while the Diagnostic list starts empty and nothing else is inserted before
            // them.
            _function.ProvidedSignals[SignalDirections.Diagnostic][0].Visibility = Visibilities.HiddenToTheUser;
            _function.ProvidedSignals[SignalDirections.Diagnostic][1].Visibility = Visibilities.HiddenToTheUser;
            _function.ProvidedSignals[SignalDirections.Diagnostic][2].Visibility = Visibilities.HiddenToTheUser;

            //-------------------------------------------------------
            // INIT Live commands
            //-------------------------------------------------------
            _function.AvailableLiveCommands.Add(Commands.TurnOn, LiveCommandFactory.GetLiveCommandSequence(_function, Commands.TurnOn, ParameterEditorTypes.PushButton, true));
            _function.AvailableLiveCommands.Add(Commands.TurnOff, LiveCommandFactory.GetLiveCommandSequence(_function, Commands.TurnOff, ParameterEditorTypes.PushButton, false));
            _function.AvailableLiveCommands.Add(Commands.Pause, LiveCommandFactory.GetLiveCommandSequence(_function, Commands.Pause, ParameterEditorTypes.PushButton, false));
            _function.AvailableLiveCommands.Add(Commands.Enable, LiveCommandFactory.GetLiveCommandSequence(_function, Commands.Enable, ParameterEditorTypes.PushButton, false));
            _function.AvailableLiveCommands.Add(Commands.Disable, LiveCommandFactory.GetLiveCommandSequence(_function, Commands.Disable, ParameterEditorTypes.PushButton, false));
        }

        #region ABSTRACT implementation
        /// <summary>
        /// This returns the state signal added in OnSetupFunction. The State list gets no other
        /// entry here, so index 0 is that signal.
        /// </summary>
        public override ISignal SignalStatus => _function.ProvidedSignals[SignalDirections.State][0];
        #endregion

        #region S_SPECIFIC
        #region ITEMS SHORTUT
        /// <summary>
        /// Each shortcut looks up its item by the FItems name and casts it with `as`. A stored item
        /// of a different type therefore yields null rather than an exception from the cast.
        /// </summary>
        public FunctionItemSignalSequenceDimmer ManagedDimmerFunctions => _function.FunctionItems[FItems.ManagedDimmerFunctions.ToString()] as FunctionItemSignalSequenceDimmer;
        public FunctionItemSignal Feedback => _function.FunctionItems[FItems.Feedback.ToString()] as FunctionItemSignal;
        public FunctionItemValuedCalendarV2 Scheduler => _function.FunctionItems[FItems.Scheduler.ToString()] as FunctionItemValuedCalendarV2;
        public FunctionItemSignal StartStopInput => _function.FunctionItems[FItems.StartStopInput.ToString()] as FunctionItemSignal;
        public FunctionItemSignal StartPauseInput => _function.FunctionItems[FItems.StartPauseInput.ToString()] as FunctionItemSignal;
        public FunctionItemSignal FunctionStateSetNumber => _function.FunctionItems[FItems.FunctionStateSetNumber.ToString()] as FunctionItemSignal;
        public FunctionItemSignalWithTwoIntRange StopAutomation => _function.FunctionItems[FItems.StopAutomation.ToString()] as FunctionItemSignalWithTwoIntRange;
        public FunctionItemSignal OverrideOn => _function.FunctionItems[FItems.OverrideOn.ToString()] as FunctionItemSignal;
        public FunctionItemSignal OverrideOff => _function.FunctionItems[FItems.OverrideOff.ToString()] as FunctionItemSignal;
        #endregion

        #region ADD STATE SHORTCUT
        /// <summary>
        /// These keys repeat the literals used when the additional states were added in
        /// OnSetupFunction.
        /// </summary>
        public IAdditionalState AddStateCountDownTimer => _function.AdditionalStates["countdown_timer"];
        public IAdditionalState AddStateDiagnosticFalgs => _function.AdditionalStates["diagnostic_flags"];
        public IAdditionalState AddStateActiveOutput => _function.AdditionalStates["active_step"];
        public IAdditionalState AddStateAutogalroTianableTimer => _function.AdditionalStates["automation_enable_timer"];
        #endregion                

        #region FUNC ITEMS
        /// <summary>
        /// The item selects the dimmer functions this sequence drives. It filters only the dimmer
        /// status modality, requires between 1 and 50 signals, and skips signals provided by the
        /// owner itself (ExludeProvidedbyOwnerId = f.UId), so the sequence cannot list its own
        /// state.
        /// </summary>
        private static FunctionItemSignalSequenceDimmer GetFunctionItem_Functions(Function f)
        {
            FunctionItemSignalSequenceDimmer statesManagedFun = new FunctionItemSignalSequenceDimmer(owner: f, index: (int)FItems.ManagedDimmerFunctions, name: FItems.ManagedDimmerFunctions.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Output_Command,
                SignalsToFilter = { MaxNumOfSignals = 50, MinNumOfSignals = 1, ExludeProvidedbyOwnerId = f.UId },
            };
            statesManagedFun.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital_Lux_Dimmer);
            // With this flag set, only the modality added just above is offered, not other
            // modalities under the same root.
            statesManagedFun.SignalsToFilter.ShowOnlySpecifyModalities = true;
            // This registers the Status_Fx_Predefined root mode with an empty option list.
            // Selected functions of that root therefore carry no extra options.
            statesManagedFun.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined, new List<Option>());
            // Both delay ranges run from 0 to 59, so each part of a step delay stays within one
            // unit of the next larger one.
            statesManagedFun.MinDelay = 0;
            statesManagedFun.MaxDelay = 59;
            statesManagedFun.MinDelayMin = 0;
            statesManagedFun.MaxDelayMin = 59;
            statesManagedFun.SequenceRecycle.DisplayName = ModelLabels.SequenceRecycle.Localize();
            statesManagedFun.SequenceRecycle.CurrentValue = false;
            // The dimmer set point is expressed as a percentage from 0 to 100.
            statesManagedFun.MaxSetPercentage = 100;
            statesManagedFun.MinSetPercentage = 0;

            // Intelligent sequencing starts enabled and recycling starts disabled, with a recycle
            // delay of 0 within an allowed range of 0 to 300.
            statesManagedFun.EnableIntelligentSequence.CurrentValue = true;
            statesManagedFun.EnableIntelligentSequence.DisplayName = ModelLabels.EnableIntelligentSequence.Localize();
            statesManagedFun.RecycleTimer.DisplayName = ModelLabels.RecycleDelay.Localize();
            statesManagedFun.RecycleTimer.CurrentValue = 0;
            statesManagedFun.RecycleTimer.MinValue = 0;
            statesManagedFun.RecycleTimer.MaxValue = 300;
            return statesManagedFun;
        }
        /// <summary>
        /// The feedback outputs are optional (0 to 50), and outputs already used elsewhere are
        /// excluded. Four specific digital output modalities are allowed, plus the whole
        /// Out_Real_Digital root minus two excluded carpark modalities.
        /// </summary>
        private static FunctionItem GetFunctionItem_Feedback(Function f)
        {
            FunctionItemSignal statesLight = new FunctionItemSignal(f, (int)FItems.Feedback, FItems.Feedback.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Output_Command,
                SignalsToFilter = { MaxNumOfSignals = 50, MinNumOfSignals = 0, ExcludeUsedOutputs = true },
            };
            statesLight.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led, noDiagnostic: false);
            statesLight.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_White, noDiagnostic: false);
            statesLight.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_Blue, noDiagnostic: false);
            statesLight.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Rele, noDiagnostic: false);

            ////////////////////////////////
            //Allow all the digital output from free configuration 
            //but prohibit modalities not for this specific function                

            //allow all digital out interface modalities
            statesLight.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital);

            ////prohitic specif digital out interface modalities
            statesLight.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);
            statesLight.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Carpark_Predown_Display);

            // Each accepted modality, including the Out_Real_Digital root, gets its own option
            // list holding only the Signal_Inverted option.
            statesLight.OptionsByMode.Add(SignalModalities.Out_Real_Digital_Led, new List<Option>());
            statesLight.OptionsByMode[SignalModalities.Out_Real_Digital_Led].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            statesLight.OptionsByMode.Add(SignalModalities.Out_Real_Digital_Led_White, new List<Option>());
            statesLight.OptionsByMode[SignalModalities.Out_Real_Digital_Led_White].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            statesLight.OptionsByMode.Add(SignalModalities.Out_Real_Digital_Led_Blue, new List<Option>());
            statesLight.OptionsByMode[SignalModalities.Out_Real_Digital_Led_Blue].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            statesLight.OptionsByMode.Add(SignalModalities.Out_Real_Digital_Rele, new List<Option>());
            statesLight.OptionsByMode[SignalModalities.Out_Real_Digital_Rele].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            statesLight.OptionsByMode.Add(SignalModalities.Out_Real_Digital, new List<Option>());
            statesLight.OptionsByMode[SignalModalities.Out_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));
            return statesLight;
        }
        /// <summary>
        /// This helper builds a command input item shared by StartStopInput and StartPauseInput. It
        /// accepts 1 to 50 signals from physical digital inputs and from predefined function states
        /// or diagnostics. Signals flagged internal are left out for those last two.
        /// </summary>
        private static FunctionItem GetFunctionItem_StartPauseInput(Function f, FItems fItem, ElementFamilies fItemFamily)
        {
            // The local name automationStop is only a variable here. The item it holds is the
            // start/stop or start/pause input passed in through fItem.
            FunctionItemSignal automationStop = new FunctionItemSignal(f, (int)fItem, fItem.ToString())
            {
                Family = fItemFamily,
                SignalsToFilter = { MaxNumOfSignals = 50, MinNumOfSignals = 1 },
                MasterItem = null
            };

            automationStop.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_PushButton, noDiagnostic: false);
            automationStop.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Button, noDiagnostic: false);
            automationStop.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Switch, noDiagnostic: false);
            // noInternal: true on these two criteria keeps internal function and diagnostic
            // signals out of the selectable list.
            automationStop.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined, noInternal: true);
            automationStop.SignalsToFilter.AddSignalCriteria(SignalModalities.Diagnostic_Fx_Predefined_Digital, noInternal: true);

            ////prohitic specif digital in interface modalities
            automationStop.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            automationStop.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            automationStop.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
            automationStop.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Scheduler_Tilting);
            automationStop.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Scheduler_Command);
            automationStop.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);

            //allow all from these root modalities
            automationStop.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx_Predefined);
            automationStop.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);
            // The filter is restricted to the input direction, so only input signals qualify.
            automationStop.SignalsToFilter.Direction = SignalDirections.Input;

            automationStop.OptionsByMode.Add(SignalModalities.In_Real_Digital_PushButton, new List<Option>());
            // Push buttons and buttons use EventToggle with only the left event enabled. Each
            // press therefore toggles the command.
            automationStop.OptionsByMode[SignalModalities.In_Real_Digital_PushButton].Add(FactoryOption.GetOptionPushSignalConsumedMode(mode: OptionSignalPushConsumedMode.Modes.EventToggle, isEventAvailable: true, isLevelAvailable: false, leftEvent: true, rightEvent: false, anyEvent: false));
            automationStop.OptionsByMode[SignalModalities.In_Real_Digital_PushButton].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            automationStop.OptionsByMode.Add(SignalModalities.In_Real_Digital_Button, new List<Option>());
            automationStop.OptionsByMode[SignalModalities.In_Real_Digital_Button].Add(FactoryOption.GetOptionPushSignalConsumedMode(mode: OptionSignalPushConsumedMode.Modes.EventToggle, isEventAvailable: true, isLevelAvailable: false, leftEvent: true, rightEvent: false, anyEvent: false));
            automationStop.OptionsByMode[SignalModalities.In_Real_Digital_Button].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            automationStop.OptionsByMode.Add(SignalModalities.In_Real_Digital_Switch, new List<Option>());
            // Switches also use EventToggle, but with every event flag set to false, unlike the
            // buttons above.
            automationStop.OptionsByMode[SignalModalities.In_Real_Digital_Switch].Add(FactoryOption.GetOptionPushSignalConsumedMode(mode: OptionSignalPushConsumedMode.Modes.EventToggle, isEventAvailable: true, isLevelAvailable: false, leftEvent: false, rightEvent: false, anyEvent: false));
            automationStop.OptionsByMode[SignalModalities.In_Real_Digital_Switch].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            automationStop.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined, new List<Option>());
            // Signals from function states and diagnostics are consumed in Level mode, so the
            // command follows their level. Every modality also gets a Signal_Inverted option.
            automationStop.OptionsByRootMode[SignalModalities.Status_Fx_Predefined].Add(FactoryOption.GetOptionPushSignalConsumedMode(mode: OptionSignalPushConsumedMode.Modes.Level, isEventAvailable: true, isLevelAvailable: false, leftEvent: false, rightEvent: false, anyEvent: false));
            automationStop.OptionsByRootMode[SignalModalities.Status_Fx_Predefined].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            automationStop.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());
            automationStop.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(FactoryOption.GetOptionPushSignalConsumedMode(mode: OptionSignalPushConsumedMode.Modes.Level, isEventAvailable: true, isLevelAvailable: false, leftEvent: false, rightEvent: false, anyEvent: false));
            automationStop.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));
            return automationStop;
        }
        #endregion
        #endregion
    }

    /// <summary>
    /// Maps numeric event and level states of this function to localized labels. Event states map
    /// -1 to NoAction, 0 to StopSequence, 1 to StartSequence, 2 to PauseSequence and 3 to
    /// RestoreSequence.
    /// </summary>
    class FnDimmerSequence001SignalStateLabelGenerator : FunctionSignalStateLabelGenerator
    {
        protected override string OnGetEventLabel(double state)
        {
            // The comparisons are exact, so a value such as 1.5 falls through to NoLabel.
            if (state == -1)
                return FunctionSignalStateOptions.NoAction.Localize();
            else if (state == 0)
                return FunctionSignalStateOptions.StopSequence.Localize();
            else if (state == 1)
                return FunctionSignalStateOptions.StartSequence.Localize();
            else if (state == 2)
                return FunctionSignalStateOptions.PauseSequence.Localize();
            else if (state == 3)
                return FunctionSignalStateOptions.RestoreSequence.Localize();

            return FunctionSignalStateOptions.NoLabel.Localize();
        }
        protected override string OnGetEventTiltLabel(double state)
        {
            // Tilt events have no label for this function, so an empty string is returned for
            // every state.
            return string.Empty;
        }
        protected override string OnGetLevelLabel(double state)
        {
            // Both -1 and 0 give NoAction, only 1 gives AutomationDisabled, and any other value
            // gives NoLabel.
            if (state == -1)
                return FunctionSignalStateOptions.NoAction.Localize();
            else if (state == 0)
                return FunctionSignalStateOptions.NoAction.Localize();
            else if (state == 1)
                return FunctionSignalStateOptions.AutomationDisabled.Localize();

            return FunctionSignalStateOptions.NoLabel.Localize();
        }
    }

}
