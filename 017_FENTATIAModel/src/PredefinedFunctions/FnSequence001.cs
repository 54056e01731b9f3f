/*
 * Builds the model of a predefined sequence function. OnSetupFunction creates the core Function
 * and fills it in: its status signal, the ranges of its info values, four additional states, nine
 * function items, three hidden diagnostic signals and five live commands. The static helpers build
 * the input, output and feedback items, each with a signal filter and options per modality. The
 * typed properties find those same objects again by the enum names or string keys used at setup,
 * so they depend on OnSetupFunction having filled _function first; before that they would
 * dereference a null field.
 */
using System.Collections.Generic;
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
    /// Predefined sequence function: the Functions item lists the outputs to drive, the two input
    /// items start, stop or pause it, and the Feedback item lists the outputs that mirror its
    /// state.
    /// </summary>
    public class FnSequence001 : FnBase
    {
        /// <summary>
        /// Holds the function built in OnSetupFunction; it is also the backing store that
        /// RawFunction reads and writes.
        /// </summary>
        private Core.Function _function;

        /// <summary>
        /// Each member's name, through ToString, is the key of its item in FunctionItems. Its
        /// integer value is passed as the item id, for example Scheduler is 4, StopAutomation 6 and
        /// OverrideOff 8. Reordering or inserting members therefore changes the ids given to the
        /// items.
        /// </summary>
        public enum FItems
        {
            StartStopInput,
            StartPauseInput,
            Functions,            
            Feedback,
            Scheduler,
            FunctionStateSetNumber,
            StopAutomation,
            OverrideOn,
            OverrideOff,
        }

        /// <summary>
        /// Passes the optional existing function straight to FnBase; this class adds no logic of
        /// its own here.
        /// </summary>
        public FnSequence001(IFunction fun = null) : base(fun)
        {
        }

        public override IFunction RawFunction
        {
            get
            {
                return _function;
            }
            // The setter casts with as, so assigning an IFunction that is not a Core.Function
            // leaves _function null, and every accessor below then fails.
            protected set
            {
                _function = value as Function;
            }
        }

        protected override void OnSetupFunction()
        {
            // Must run first because every later step adds to this object. It also replaces any
            // function that was assigned before.
            _function = new Function("FN__Sequence001", ElementFamilies.Function__Sequence, new FnSequence001SignalStateLabelGenerator(), false, null);

            

            // The state list's first entry is the sequence status signal that SignalStatus
            // returns, so nothing may be inserted ahead of it.
            _function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Digital_Sequence, 0));

            // RawFunction returns _function, so these limits go on the object created above.
            // InfoLevel spans -1 to 1, and InfoEvent takes the discrete values -1 to 2 rather than
            // a continuous range.
            RawFunction.StateOption.InfoLevel.MinValue = -1;
            RawFunction.StateOption.InfoLevel.MaxValue = 1;
            RawFunction.StateOption.InfoEvent.MinValue = -1;
            RawFunction.StateOption.InfoEvent.MaxValue = 2;
            RawFunction.StateOption.InfoEvent.IsContinuousSelection = false;

            // The string keys here must match those used by the AddState properties below. The
            // flag and step states are unsigned shorts, and both timers are unsigned ints measured
            // in seconds.
            _function.AdditionalStates.Add("diagnostic_flags", new FunctionAdditionalState(_function, "diagnostic_flags", ParameterEditorTypes.TextBox, MeasureUnits.Number, ParameterDataType.unsignedShort, ModelLabels.DiagnosticFlag.Localize()));
            _function.AdditionalStates.Add("active_step", new FunctionAdditionalState(_function, "active_step", ParameterEditorTypes.TextBox, MeasureUnits.Number, ParameterDataType.unsignedShort, ModelLabels.ActiveStep.Localize()));
            _function.AdditionalStates.Add("countdown_timer", new FunctionAdditionalState(_function, "countdown_timer", ParameterEditorTypes.Time, MeasureUnits.Seconds, ParameterDataType.unsignedInt, ModelLabels.StepDelaySec.Localize()));
            _function.AdditionalStates.Add("automation_enable_timer", new FunctionAdditionalState(_function, "automation_enable_timer", ParameterEditorTypes.Time, MeasureUnits.Seconds, ParameterDataType.unsignedInt, ModelLabels.AutogalroTianableTimer.Localize()));


            //function items
            _function.FunctionItems.Add(FItems.StartStopInput.ToString(), GetFunctionItem_StartStopPauseInput(_function, FItems.StartStopInput, ElementFamilies.FunctionItem__Signals_Digital_Input_Command));
            // Uses the same builder as the start/stop input, with only the item id and element
            // family changed, so both inputs accept the same sources and options.
            _function.FunctionItems.Add(FItems.StartPauseInput.ToString(), GetFunctionItem_StartStopPauseInput(_function, FItems.StartPauseInput, ElementFamilies.FunctionItem__Signals_Digital_Input_Pause_Command));

            _function.FunctionItems.Add(FItems.Functions.ToString(), GetFunctionItem_Functions(_function));
            _function.FunctionItems.Add(FItems.Feedback.ToString(), GetFunctionItem_Feedback(_function));

            _function.FunctionItems.Add(FItems.Scheduler.ToString(), GetFunctionItemBase_Scheduler(_function, (int)FItems.Scheduler, FItems.Scheduler.ToString(), true, true, "scheduler"));
            _function.FunctionItems.Add(FItems.FunctionStateSetNumber.ToString(), GetFunctionItemBase_FunctionStateSetNumber(_function,(int)FItems.FunctionStateSetNumber, FItems.FunctionStateSetNumber.ToString()));
            // The StopAutomation item is held in a local because both override items take a
            // reference to it. It therefore has to be built before them.
            var f= GetFunctionItemBase_DisableAutomatism(_function, (int)FItems.StopAutomation, FItems.StopAutomation.ToString(), 4, 0, 0, "automation_enable_delay");
            _function.FunctionItems.Add(FItems.StopAutomation.ToString(), f);
            // OverrideOn and OverrideOff are linked to the StopAutomation item created just above,
            // not to a fresh one.
            _function.FunctionItems.Add(FItems.OverrideOn.ToString(), GetFunctionItemBase_OverrideHigh(_function, (int)FItems.OverrideOn, FItems.OverrideOn.ToString(), f));
            _function.FunctionItems.Add(FItems.OverrideOff.ToString(), GetFunctionItemBase_OverrideLow(_function, (int)FItems.OverrideOff, FItems.OverrideOff.ToString(), f));


            //Diagnostic Provided Signals
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetFunctionDiagnosticSignal(_function, DiagnosticFamily.Automation_Disable, SignalModalities.Diagnostic_Fx_Predefined_Digital_AutomationDisable, SchedulerPriority.MEDIUM_PRIORITY, 1, 1, "automation_disabled", false));
            // The three diagnostic signals are passed ids 1, 2 and 3 in the same order as the
            // DiagnosticFamily values they report.
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetFunctionDiagnosticSignal(_function, DiagnosticFamily.Override_High_Active, SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideHighActive_Sequence, SchedulerPriority.MEDIUM_PRIORITY, 2, 1, "ovr_high_active", false));
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetFunctionDiagnosticSignal(_function, DiagnosticFamily.Override_Low_Active, SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideLowActive_Sequence, SchedulerPriority.MEDIUM_PRIORITY, 3, 1, "ovr_low_active", false));

            // These signals are hidden by position in the Diagnostic list. The three indexes
            // follow the order of the Add calls above, and inserting another diagnostic signal
            // before them would change which ones get hidden.
            _function.ProvidedSignals[SignalDirections.Diagnostic][0].Visibility = Visibilities.HiddenToTheUser;
            _function.ProvidedSignals[SignalDirections.Diagnostic][1].Visibility = Visibilities.HiddenToTheUser;
            _function.ProvidedSignals[SignalDirections.Diagnostic][2].Visibility = Visibilities.HiddenToTheUser;


            // Each live command is keyed by its Commands value. TurnOn is the only one created
            // with the final flag set to true.
            _function.AvailableLiveCommands.Add(Commands.TurnOn, LiveCommandFactory.GetLiveCommandSequence(_function, Commands.TurnOn, ParameterEditorTypes.PushButton, true));
            _function.AvailableLiveCommands.Add(Commands.TurnOff, LiveCommandFactory.GetLiveCommandSequence(_function, Commands.TurnOff, ParameterEditorTypes.PushButton, false));
            _function.AvailableLiveCommands.Add(Commands.Pause, LiveCommandFactory.GetLiveCommandSequence(_function, Commands.Pause, ParameterEditorTypes.PushButton, false));
            _function.AvailableLiveCommands.Add(Commands.Enable, LiveCommandFactory.GetLiveCommandSequence(_function, Commands.Enable, ParameterEditorTypes.PushButton, false));
            _function.AvailableLiveCommands.Add(Commands.Disable, LiveCommandFactory.GetLiveCommandSequence(_function, Commands.Disable, ParameterEditorTypes.PushButton, false));
        }

        /// <summary>
        /// Returns the first state signal, which is the sequence status signal registered in
        /// OnSetupFunction.
        /// </summary>
        public override ISignal SignalStatus
        {
            get
            {
                return _function.ProvidedSignals[SignalDirections.State][0];
            }
        }

        /// <summary>
        /// Like the other item properties, this looks the item up by its enum name and casts it
        /// with as. The result is null if the stored object is of another type.
        /// </summary>
        public FunctionItemSignalSequenceControlledOutput Functions
        {
            get
            {
                return _function.FunctionItems[FItems.Functions.ToString()] as FunctionItemSignalSequenceControlledOutput;
            }
        }
        /// <summary>
        /// GetFunctionItem_Feedback is declared to return FunctionItem, but it builds a
        /// FunctionItemSignal, so this cast succeeds.
        /// </summary>
        public FunctionItemSignal Feedback
        {
            get
            {
                return _function.FunctionItems[FItems.Feedback.ToString()] as FunctionItemSignal;
            }
        }
        public FunctionItemValuedCalendarV2 Scheduler
        {
            get
            {
                return _function.FunctionItems[FItems.Scheduler.ToString()] as FunctionItemValuedCalendarV2;
            }
        }
        /// <summary>
        /// The start/stop and start/pause items both come from GetFunctionItem_StartStopPauseInput,
        /// which builds a FunctionItemSignal, so both casts succeed.
        /// </summary>
        public FunctionItemSignal StartStopInput
        {
            get
            {
                return _function.FunctionItems[FItems.StartStopInput.ToString()] as FunctionItemSignal;
            }
        }
        public FunctionItemSignal StartPauseInput
        {
            get
            {
                return _function.FunctionItems[FItems.StartPauseInput.ToString()] as FunctionItemSignal;
            }
        }
    

        public FunctionItemSignal FunctionStateSetNumber
        {
            get
            {
                return _function.FunctionItems[FItems.FunctionStateSetNumber.ToString()] as FunctionItemSignal;
            }
        }

        /// <summary>
        /// The object stored here is the one from GetFunctionItemBase_DisableAutomatism, which the
        /// override items also hold a reference to. The property returns null if that object is not
        /// a FunctionItemSignalWithTwoIntRange.
        /// </summary>
        public FunctionItemSignalWithTwoIntRange StopAutomation
        {
            get
            {
                return _function.FunctionItems[FItems.StopAutomation.ToString()] as FunctionItemSignalWithTwoIntRange;
            }
        }
        public FunctionItemSignal OverrideOn
        {
            get
            {
                return _function.FunctionItems[FItems.OverrideOn.ToString()] as FunctionItemSignal;
            }
        }

        public FunctionItemSignal OverrideOff
        {
            get
            {
                return _function.FunctionItems[FItems.OverrideOff.ToString()] as FunctionItemSignal;
            }
        }

        /// <summary>
        /// Reads by the same string key as in setup; the key is countdown_timer, in seconds, as an
        /// unsigned int.
        /// </summary>
        public IAdditionalState AddStateCountDownTimer
        {
            get
            {
                return _function.AdditionalStates["countdown_timer"];
            }
        }

        public IAdditionalState AddStateDiagnosticFalgs
        {
            get
            {
                return _function.AdditionalStates["diagnostic_flags"];
            }
        }

        /// <summary>
        /// Despite its name, this property returns the state registered under the active_step key.
        /// </summary>
        public IAdditionalState AddStateActiveOutput
        {
            get
            {
                return _function.AdditionalStates["active_step"];
            }
        }
        /// <summary>
        /// Returns the automation_enable_timer state, in seconds as an unsigned int, added during
        /// setup.
        /// </summary>
        public IAdditionalState AddStateAutogalroTianableTimer
        {
            get
            {
                return _function.AdditionalStates["automation_enable_timer"];
            }
        }
        /// <summary>
        /// Builds the list of outputs the sequence drives. Between 1 and 50 function status signals
        /// may be chosen. Signals provided by this same function are excluded by its UId, so a
        /// sequence cannot list its own status among its steps.
        /// </summary>
        private static FunctionItemSignalSequenceControlledOutput GetFunctionItem_Functions(Function f)
        {
            FunctionItemSignalSequenceControlledOutput functionItem = new FunctionItemSignalSequenceControlledOutput(f, (int)FItems.Functions, FItems.Functions.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Output_Command,              
                SignalsToFilter =
                {                                       
                    MaxNumOfSignals = 50,
                    MinNumOfSignals = 1,
                    ExludeProvidedbyOwnerId = f.UId
                }

            };

            // Accepts status signals of the Status_Fx family. The exclusion list that follows then
            // removes specific predefined modalities from that set.
            functionItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx, true);


            // An empty option list for the predefined root mode means that signals of that root
            // are offered without any extra options.
            functionItem.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined, new List<Option>());

            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Digital_IntruderAlarmZone);
            // Also excluded is the sequence status modality that this class gives its own state
            // signal, so other sequence functions cannot be chosen as steps.
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Digital_Sequence);
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Digital_Temp_Sys_Cooling);
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Digital_Temp_Sys_Heating);
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Digital_Rollerblind);
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Digital_Rollerblind_NoTilt);
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Digital_Window);
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Digital_Alarm_Smoke);
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Digital_Alarm_Water);
            // The scheduler status modality and its command, level and tilting variants below are
            // all excluded from the steps.
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Scheduler);
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Digital_Multigate);
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Digital_AnalogueComparator);
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Simulated_Habitation);

            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Scheduler_Command);
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Scheduler_Level);
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Scheduler_Tilting);

            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Digital_LightGroupCommand);

            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_HourCounter);
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_Counter);
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_MathAnalogue);
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_TwinAnalogueOutputGroup);
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_TwinDigitalOutputGroup);
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_TwinOutput);

            // The twin output, car heating and analogue helper modalities below are removed as
            // well; anything not listed here and matching Status_Fx stays selectable.
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Digital_TwinOutput);
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Digital_CarHeating);
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Digital_CarHeating_Feedback);
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_Min_Input);
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_Max_Input);
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_Diff_ab_Input);
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_Avg_OffsetConverted);
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_RemoteModbusVariable);
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_Output);
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_Pid);
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Digital_Chiller);

            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Digital_Siren);
            // Set after the criteria and exclusions so that only the listed modalities are shown
            // to the user.
            functionItem.SignalsToFilter.ShowOnlySpecifyModalities = true;


            // Defaults for the sequence settings: recycle, reset and energy-save retrigger all
            // start off. The recycle timer starts at 0, and its limits are 0 to 300.
            functionItem.SequenceRecycle.DisplayName = ModelLabels.SequenceRecycle.Localize();
            functionItem.SequenceRecycle.CurrentValue = false;
            functionItem.SequenceReset.DisplayName = ModelLabels.SequenceReset.Localize();
            functionItem.SequenceReset.CurrentValue = false;
            functionItem.EnableRetriggerEnergySave.DisplayName = ModelLabels.EnableRetriggerEnergySave.Localize();
            functionItem.EnableRetriggerEnergySave.CurrentValue = false;            
            functionItem.RecycleTimer.DisplayName = ModelLabels.RecycleDelay.Localize();
            functionItem.RecycleTimer.CurrentValue = 0;
            functionItem.RecycleTimer.MinValue = 0;
            functionItem.RecycleTimer.MaxValue = 300;

            return functionItem;
        }

        /// <summary>
        /// Builds the optional feedback outputs. Zero to 50 digital outputs are allowed, so the
        /// sequence works with no feedback at all, and outputs already used elsewhere are filtered
        /// out.
        /// </summary>
        private static FunctionItem GetFunctionItem_Feedback(Function f)
        {
            FunctionItemSignal functionItemSignal = new FunctionItemSignal(f, (int)FItems.Feedback, FItems.Feedback.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Output_Command,
                SignalsToFilter =
                {
                    MaxNumOfSignals = 50,
                    MinNumOfSignals = 0,
                    ExcludeUsedOutputs =true
                }

            };
            // The three LED kinds and the relay are the named outputs, with Out_Real_Digital as
            // their root modality. The carpark predown display is the one digital output excluded.
            functionItemSignal.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led);
            functionItemSignal.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_White);
            functionItemSignal.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_Blue);
            functionItemSignal.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Rele);
            functionItemSignal.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital);
            functionItemSignal.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Carpark_Predown_Display);


            //Led
            functionItemSignal.OptionsByMode.Add(SignalModalities.Out_Real_Digital_Led, new List<Option>());
            // Every accepted modality, including the root entry below, gets its own list holding a
            // single inverted-signal option.
            functionItemSignal.OptionsByMode[SignalModalities.Out_Real_Digital_Led].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            //Led White
            functionItemSignal.OptionsByMode.Add(SignalModalities.Out_Real_Digital_Led_White, new List<Option>());
            functionItemSignal.OptionsByMode[SignalModalities.Out_Real_Digital_Led_White].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            //Led Blue
            functionItemSignal.OptionsByMode.Add(SignalModalities.Out_Real_Digital_Led_Blue, new List<Option>());
            functionItemSignal.OptionsByMode[SignalModalities.Out_Real_Digital_Led_Blue].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            //Rele
            functionItemSignal.OptionsByMode.Add(SignalModalities.Out_Real_Digital_Rele, new List<Option>());
            functionItemSignal.OptionsByMode[SignalModalities.Out_Real_Digital_Rele].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            // The root digital output entry also gets an inverted option, separate from the named
            // LED and relay entries above it.
            functionItemSignal.OptionsByMode.Add(SignalModalities.Out_Real_Digital, new List<Option>());
            functionItemSignal.OptionsByMode[SignalModalities.Out_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            return functionItemSignal;
        }

        /// <summary>
        /// Shared builder for the start/stop and start/pause inputs. Between 1 and 50 input signals
        /// are accepted, and MasterItem is null, so the item does not depend on another item.
        /// </summary>
        private static FunctionItem GetFunctionItem_StartStopPauseInput(Function f, FItems fItem, ElementFamilies elemFam)
        {
            var functionItemSignal = new FunctionItemSignal(f, (int)fItem, fItem.ToString())
            {
                Family = elemFam,
                SignalsToFilter =
                {
                    MaxNumOfSignals = 50,
                    MinNumOfSignals = 1,
                },
                MasterItem = null
            };
            // The physical sources are push buttons, buttons and switches; the scheduler level
            // status is also accepted as a source.
            functionItemSignal.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_PushButton);
            functionItemSignal.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Button);
            functionItemSignal.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Switch);
            functionItemSignal.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Scheduler_Level);

            // These two criteria pass true, unlike the specific modalities above, to take in
            // predefined digital function statuses and digital diagnostics as a whole.
            functionItemSignal.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital, true);
            functionItemSignal.SignalsToFilter.AddSignalCriteria(SignalModalities.Diagnostic_Fx_Predefined_Digital, true);

            // The dimmer and temperature display interfaces, the temperature data input and the
            // carpark counter are removed from the physical inputs.
            functionItemSignal.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            functionItemSignal.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            functionItemSignal.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
            functionItemSignal.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);

            functionItemSignal.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx_Predefined_Digital);
            functionItemSignal.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);

            // The filter looks only at input-direction signals, even though function status and
            // diagnostic modalities are accepted above.
            functionItemSignal.SignalsToFilter.Direction = SignalDirections.Input;


            //PushButton
            functionItemSignal.OptionsByMode.Add(SignalModalities.In_Real_Digital_PushButton, new List<Option>());
            // Push buttons and buttons act as event toggles. They share the flag pattern true,
            // false, true, false, false and also get an inverted option.
            functionItemSignal.OptionsByMode[SignalModalities.In_Real_Digital_PushButton].Add(FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.EventToggle, true, false, true, false, false));
            functionItemSignal.OptionsByMode[SignalModalities.In_Real_Digital_PushButton].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            //ButtonGroup
            functionItemSignal.OptionsByMode.Add(SignalModalities.In_Real_Digital_Button, new List<Option>());
            functionItemSignal.OptionsByMode[SignalModalities.In_Real_Digital_Button].Add(FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.EventToggle, true, false, true, false, false));
            functionItemSignal.OptionsByMode[SignalModalities.In_Real_Digital_Button].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            //Switch
            functionItemSignal.OptionsByMode.Add(SignalModalities.In_Real_Digital_Switch, new List<Option>());
            // Switches also use event-toggle mode, but with the third flag false, unlike push
            // buttons and buttons.
            functionItemSignal.OptionsByMode[SignalModalities.In_Real_Digital_Switch].Add(FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.EventToggle, true, false, false, false, false));
            functionItemSignal.OptionsByMode[SignalModalities.In_Real_Digital_Switch].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));


            //Fxs.Status Level
            functionItemSignal.OptionsByRootMode.Add(SignalModalities.Status_Fx, new List<Option>());
            // Function status signals are read as levels rather than events. This option list is
            // keyed by the Status_Fx root mode, not by a single modality.
            functionItemSignal.OptionsByRootMode[SignalModalities.Status_Fx].Add(FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.Level, true, false, false, false, false));
            functionItemSignal.OptionsByRootMode[SignalModalities.Status_Fx].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));


            //Diagnostic
            functionItemSignal.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());
            // Digital diagnostics get the same level mode and inverted option as function
            // statuses, under their own root-mode key.
            functionItemSignal.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.Level, true, false, false, false, false));
            functionItemSignal.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));




            // Returned through the FunctionItem base type; the StartStopInput and StartPauseInput
            // properties cast it back to FunctionItemSignal.
            return functionItemSignal;
        }

      
    }
}
