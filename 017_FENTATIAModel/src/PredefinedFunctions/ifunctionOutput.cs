/*
 * Defines a predefined playback function. In OnSetupFunction, FnPlayback001 builds a Function with
 * one state signal, two additional states, eight function items, three diagnostic signals and four
 * live commands. Its typed properties then fetch those parts back by key. Each function item is
 * stored under the name of an FItems member, and its numeric index equals that member's value, so
 * the enum, the setup calls and the getters have to change together.
 * FnPlayback001SignalStateLabelGenerator, passed to the Function when it is created, turns numeric
 * event and level states into localized labels.
 */
using System.Collections.Generic;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Common;
using FENTATIA.ObjectModel;
using Function = FENTATIA.Model.Core.Function;
using IFunction = FENTATIA.Model.Interfaces.IFunction;

namespace FENTATIA.Model.PredefinedFunctions
{
    #region Class FnPlayback001

    /// <summary>
    /// Playback function whose whole model is built in OnSetupFunction and kept in _function. Every
    /// custom property reads through that field, so none of them can be used until setup or the
    /// RawFunction setter has assigned it.
    /// </summary>
    public class FnPlayback001 : FnBase
    {
        #region Members

        /// <summary>
        /// Concrete Function behind RawFunction; every lookup in this class goes through it.
        /// </summary>
        private Function _function;

        #endregion

        #region Constructor

        #region FnPlayback001

        /// <summary>
        /// The optional function is handed on to FnBase unchanged, and null is the default.
        /// </summary>
        public FnPlayback001(IFunction fun = null)
          : base(fun)
        {

        }

        #endregion

        #endregion   

        #region IFunction

        /// <summary>
        /// Exposes the built Function through the IFunction interface used by FnBase.
        /// </summary>
        public override IFunction RawFunction
        {
            get
            {
                return _function;
            }

            protected set
            {
                // The "as" cast leaves _function null when the value is an IFunction that is not a
                // Function, and every property that reads it would then fail.
                _function = value as Function;
            }
        }

        #region OnSetupFunction

        /// <summary>
        /// Creates a new Function on each run and fills it step by step. The disable-automatism
        /// item is created before the two override items because both of them take it as an
        /// argument.
        /// </summary>
        protected override void OnSetupFunction()
        {
            #region Function

            // The label generator given here is the one that names the numeric states limited by
            // the StateOption ranges set below.
            _function = new Function("FN__Playback001", ElementFamilies.Function__Playback, new FnPlayback001SignalStateLabelGenerator());

            #endregion


            #region Signals

            #region SignalState

            // This is the only State signal added, so it sits at position 0, the position
            // SignalStatus reads.
            _function.ProvidedSignals[SignalDirections.State].Add(
                Factories.FactorySignal.GetSignalState(
                    _function,
                    SignalModalities.Status_Fx_Predefined_Playback,
                    0,
                    MeasureUnits.UnknownUnit
                    )
                );
            // Level states run from -1 to 1 and event states from -1 to 2. These are exactly the
            // values for which the label generator below has named branches.
            _function.StateOption.InfoLevel.MinValue = -1;
            _function.StateOption.InfoLevel.MaxValue = 1;
            _function.StateOption.InfoEvent.MinValue = -1;
            _function.StateOption.InfoEvent.MaxValue = 2;
            // Event states are discrete choices, not a continuous range, so only the whole values
            // -1, 0, 1 and 2 are meant.
            _function.StateOption.InfoEvent.IsContinuousSelection = false;
            #endregion

            #endregion

            #region Additional States
            //Custom additional states
            _function.AdditionalStates.Add("diagnostic_flags",
                new FunctionAdditionalState(
                    _function,
                    "diagnostic_flags",
                    ParameterEditorTypes.TextBox,
                    MeasureUnits.UnknownUnit,
                    ParameterDataType.unsignedShort,
                    ModelLabels.DiagnosticFlag.Localize())
            );
            _function.AdditionalStates.Add("automation_enable_timer",
                new FunctionAdditionalState(
                    _function,
                    "automation_enable_timer",
                    ParameterEditorTypes.Time,
                    MeasureUnits.Milliseconds,
                    ParameterDataType.unsignedInt,
                    ModelLabels.AutogalroTianableTimer.Localize())
            );
            #endregion

            #region Function Items

            // Playback SWITCH
            _function.FunctionItems.Add(FItems.PlayStop.ToString(), GetFunctionItem_PlayStop(_function));
            // Each item is keyed by its FItems name, for example "Outputs", and the property
            // getters use the same key to find it again.
            _function.FunctionItems.Add(FItems.Outputs.ToString(), GetFunctionItem_Outputs(_function));
            _function.FunctionItems.Add(FItems.Feedback.ToString(), GetFunctionItem_Feedback(_function));
            // Index 2 matches FItems.Scheduler. The two trailing flags are passed through to the
            // base helper as they stand.
            _function.FunctionItems.Add(FItems.Scheduler.ToString(), GetFunctionItemBase_Scheduler(_function, 2, FItems.Scheduler.ToString(),false,true));
            _function.FunctionItems.Add(FItems.FunctionStateSetNumber.ToString(), GetFunctionItemBase_FunctionStateSetNumber(_function, 7, FItems.FunctionStateSetNumber.ToString()));
            // Created first and kept in dai so that the same instance is both stored under
            // StopAutomation and handed to the two override items.
            var dai = GetFunctionItemBase_DisableAutomatism(_function, 4, FItems.StopAutomation.ToString(),4,0,0,"automation_enable_delay");
            _function.FunctionItems.Add(FItems.StopAutomation.ToString(), dai);
            // The override items take the disable-automatism item, so they are linked to that
            // exact instance rather than to a copy looked up by key.
            _function.FunctionItems.Add(FItems.OverrideOn.ToString(), GetFunctionItemBase_OverrideHigh(_function, 5, FItems.OverrideOn.ToString(), dai));
            _function.FunctionItems.Add(FItems.OverrideOff.ToString(), GetFunctionItemBase_OverrideLow(_function, 6, FItems.OverrideOff.ToString(), dai));

            #endregion

            #region Provided signals

            #region Automation/Override 
            //1) Stop automation
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(
                 Factories.FactorySignal.GetFunctionDiagnosticSignal(
                    _function,
                    DiagnosticFamily.Automation_Disable,
                    SignalModalities.Diagnostic_Fx_Predefined_Digital_AutomationDisable,
                    SchedulerPriority.MEDIUM_PRIORITY,
                    1,
                    1,
                    "automation_disabled",
                    false
                    )
             );
            //2) HIGH override
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(
               Factories.FactorySignal.GetFunctionDiagnosticSignal(
                  _function,
                  DiagnosticFamily.Override_High_Active,
                  SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideHighActive_Playback,
                  SchedulerPriority.MEDIUM_PRIORITY,
                  2,
                  1,
                  "ovr_high_active",
                  false
                  )
           );
            //3) LOW override
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(
             Factories.FactorySignal.GetFunctionDiagnosticSignal(
                _function,
                DiagnosticFamily.Override_Low_Active,
                SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideLowActive_Playback,
                 SchedulerPriority.MEDIUM_PRIORITY,
                 3,
                 1,
                 "ovr_low_active",
                 false
                 )
            );
            #endregion

            #endregion
            #region Live commands

            // TurnOn is the only command created with the extra true argument. The other three use
            // the factory's default for that parameter.
            _function.AvailableLiveCommands.Add(Commands.TurnOn, LiveCommands.LiveCommandFactory.GetLiveCommandPlayback(_function, Commands.TurnOn,ParameterEditorTypes.PushButton,true));
            _function.AvailableLiveCommands.Add(Commands.TurnOff, LiveCommands.LiveCommandFactory.GetLiveCommandPlayback(_function, Commands.TurnOff, ParameterEditorTypes.PushButton));
            _function.AvailableLiveCommands.Add(Commands.Enable, LiveCommands.LiveCommandFactory.GetLiveCommandPlayback(_function, Commands.Enable, ParameterEditorTypes.PushButton));
            _function.AvailableLiveCommands.Add(Commands.Disable, LiveCommands.LiveCommandFactory.GetLiveCommandPlayback(_function, Commands.Disable, ParameterEditorTypes.PushButton));

            #endregion
        }

        #endregion

        #endregion

        #region Custom properties

        #region SignalState

        /// <summary>
        /// Returns the first State signal, which is the one added at the start of OnSetupFunction.
        /// </summary>
        public override ISignal SignalStatus
        {
            get { return _function.ProvidedSignals[SignalDirections.State][0]; }
        }

        #endregion

        #region Individual function Items

        /// <summary>
        /// Each getter looks up its item by FItems name and casts it with "as", so it returns null
        /// if the stored item is of another type.
        /// </summary>
        public FunctionItemSignal PlayStop
        {
            get
            {
                return _function.FunctionItems[FItems.PlayStop.ToString()] as FunctionItemSignal;
            }
        }
        public FunctionItemSignal Outputs
        {
            get
            {
                return _function.FunctionItems[FItems.Outputs.ToString()] as FunctionItemSignal;
            }
        }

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
        public FunctionItemSignal FunctionStateSetNumber
        {
            get
            {
                return _function.FunctionItems[FItems.FunctionStateSetNumber.ToString()] as FunctionItemSignal;
            }
        }

        #endregion

        #region AdditionalStates
        /// <summary>
        /// The keys here must match the strings used when the additional states were added in
        /// OnSetupFunction.
        /// </summary>
        public IAdditionalState AddStateDiagnosticFalgs
        {
            get { return _function.AdditionalStates["diagnostic_flags"]; }
        }

        public IAdditionalState AddStateAutogalroTianableTimer
        {
            get { return _function.AdditionalStates["automation_enable_timer"]; }
        }
        #endregion

        #region Automation/Override
        /// <summary>
        /// Typed as FunctionItemSignalWithTwoIntRange, the kind of item the disable-automatism
        /// helper is expected to return. A different kind would make this property null.
        /// </summary>
        public FunctionItemSignalWithTwoIntRange StopAutomation
        {
            get { return _function.FunctionItems[FItems.StopAutomation.ToString()] as FunctionItemSignalWithTwoIntRange; }
        }
        public FunctionItemSignal OverrideOn
        {
            get { return _function.FunctionItems[FItems.OverrideOn.ToString()] as FunctionItemSignal; }
        }
        public FunctionItemSignal OverrideOff
        {
            get { return _function.FunctionItems[FItems.OverrideOff.ToString()] as FunctionItemSignal; }
        }
        #endregion
        #endregion

        #region Internal

        #region Enums

        /// <summary>
        /// Member values double as the indices passed when each item is created, for example
        /// PlayStop = 1 in GetFunctionItem_PlayStop. Member names double as the dictionary keys.
        /// </summary>
        public enum FItems
        {
            Feedback = 0,
            PlayStop = 1,
            Scheduler = 2,
            Outputs = 3,
            StopAutomation = 4,
            OverrideOn = 5,
            OverrideOff = 6,
            FunctionStateSetNumber = 7            
        }

        #endregion

        #region Getter

        /// <summary>
        /// Builds the input item that drives play and stop. It accepts 0 to 50 input signals from
        /// buttons, switches, PIRs, scheduler levels and digital status or diagnostic signals, each
        /// with options chosen by its root modality.
        /// </summary>
        private static FunctionItem GetFunctionItem_PlayStop(Function f)
        {
            // The nested initializer sets properties on the SignalsToFilter object the constructor
            // already made; it does not replace that object.
            FunctionItemSignal rv = new FunctionItemSignal(f, 1, FItems.PlayStop.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Digital_Input_Command,
                SignalsToFilter = { MinNumOfSignals = 0, MaxNumOfSignals = 50 },
                
            };

            rv.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_PushButton);
            rv.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Switch);
            rv.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Pir);
            rv.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Scheduler_Level);
            // These modalities are excluded even though they fall under the In_Real_Digital and
            // analogue families.
            rv.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            rv.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            rv.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
            rv.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);
            rv.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx_Predefined_Digital);
            rv.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);
            rv.SignalsToFilter.AddRootModality(SignalModalities.Diagnostic_Fx_Predefined_Digital);
            // Limits candidates to input-direction signals. Outputs, by contrast, filters on
            // State.
            rv.SignalsToFilter.Direction = SignalDirections.Input;
            // Each option list is added under its root modality before the indexer is used to fill
            // it, because the indexer expects the key to be present.
            rv.OptionsByRootMode.Add(SignalModalities.In_Real_Digital, new List<Options.Option>());
            // Real digital inputs get Level consumed-push mode with the flags true, false, true,
            // false, false. The other roots below use true, false, false, false, false.
            rv.OptionsByRootMode[SignalModalities.In_Real_Digital]
                .Add(Factories.FactoryOption.GetOptionPushSignalConsumedMode(Options.OptionSignalPushConsumedMode.Modes.Level, true, false, true, false, false));

            rv.OptionsByRootMode[SignalModalities.In_Real_Digital]
             .Add(Factories.FactoryOption.GetOption(OptionFamilies.Signal_Inverted, null));
            rv.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined, new List<Options.Option>());
            rv.OptionsByRootMode[SignalModalities.Status_Fx_Predefined]
                .Add(Factories.FactoryOption.GetOptionPushSignalConsumedMode(Options.OptionSignalPushConsumedMode.Modes.Level, true, false, false, false, false));
            rv.OptionsByRootMode[SignalModalities.Status_Fx_Predefined]
             .Add(Factories.FactoryOption.GetOption(OptionFamilies.Signal_Inverted, null));

            // PIR signals get only the Level consumed-push option and no Signal_Inverted option.
            rv.OptionsByRootMode.Add(SignalModalities.In_Real_Digital_Pir, new List<Options.Option>());
            rv.OptionsByRootMode[SignalModalities.In_Real_Digital_Pir]
                .Add(Factories.FactoryOption.GetOptionPushSignalConsumedMode(Options.OptionSignalPushConsumedMode.Modes.Level, true, false, false, false, false));

            rv.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Options.Option>());
            rv.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital]
                .Add(Factories.FactoryOption.GetOptionPushSignalConsumedMode(Options.OptionSignalPushConsumedMode.Modes.Level, true, false, false, false, false));
            rv.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital]
             .Add(Factories.FactoryOption.GetOption(OptionFamilies.Signal_Inverted, null));

            return rv;
        }

        /// <summary>
        /// Builds the item listing up to 50 state signals of other predefined functions, such as
        /// lux, dimmer, roller blind, window, siren and timer. Raw inputs, raw outputs and the DALI
        /// lux status are excluded.
        /// </summary>
        private static FunctionItem GetFunctionItem_Outputs(Function f)
        {
            // Direction State together with FunctionId = f.UId narrows the filter using this
            // function's own id, and it runs alongside the six root modalities below.
            FunctionItemSignal rv = new FunctionItemSignal(f, 3, FItems.Outputs.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Output_Command,
                SignalsToFilter = { MinNumOfSignals = 0, MaxNumOfSignals = 50, Direction = SignalDirections.State, FunctionId = f.UId }
            };
            rv.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx_Predefined_Digital_Lux);
            rv.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx_Predefined_Digital_Lux_Dimmer);
            rv.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx_Predefined_Digital_Rollerblind);
            rv.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx_Predefined_Digital_Window);
            rv.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx_Predefined_Digital_Siren);
            rv.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx_Predefined_Digital_Timer);           
            rv.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue);
            rv.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital);
            rv.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital);
            rv.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Analogue);
            rv.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Digital_Lux_Dali);
            // Every accepted root modality gets an empty option list, so no per-signal options are
            // offered for outputs.
            rv.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined_Digital_Lux, new List<Options.Option>());
            rv.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined_Digital_Lux_Dimmer, new List<Options.Option>());
            rv.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined_Digital_Rollerblind, new List<Options.Option>());
            rv.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined_Digital_Window, new List<Options.Option>());
            rv.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined_Digital_Siren, new List<Options.Option>());
            rv.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined_Digital_Timer, new List<Options.Option>());            
            return rv;
        }



        private static FunctionItem GetFunctionItem_Feedback(Function f)
        {
            // Builds the item for real digital outputs that show feedback, such as LEDs, relays
            // and buzzers. ExcludeUsedOutputs is set so that outputs already in use are kept out
            // of the candidates.
            FunctionItemSignal rv = new FunctionItemSignal(f, 0, FItems.Feedback.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Output_Command,
                SignalsToFilter = { ExcludeUsedOutputs = true}
            };

            rv.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led);
            rv.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_White);
            rv.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_Blue);
            rv.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Rele);
            rv.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Buzzer);
            rv.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital);
            // The car-park pre-down display is an Out_Real_Digital modality, but it is excluded
            // here.
            rv.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Carpark_Predown_Display);
            
            // Only the Signal_Inverted option is offered for feedback outputs.
            rv.OptionsByRootMode.Add(SignalModalities.Out_Real_Digital, new List<Options.Option>());
            rv.OptionsByRootMode[SignalModalities.Out_Real_Digital]
             .Add(Factories.FactoryOption.GetOption(OptionFamilies.Signal_Inverted, null));

            return rv;
        }
        #endregion

        #endregion
    }
    #endregion

    #region PlaybackSignalStateLabelGenerator

    /// <summary>
    /// Maps numeric playback states to localized labels, using exact equality on the double value.
    /// </summary>
    public class FnPlayback001SignalStateLabelGenerator : FENTATIA.Model.Common.FunctionSignalStateLabelGenerator
    {
        /// <summary>
        /// Event -1 gives NoAction, 0 gives Stop, 1 gives Play, and every other value, including 2
        /// and any fraction such as 0.5, gives PauseSequence.
        /// </summary>
        protected override string OnGetEventLabel(double state)
        {
            if (state == -1)
            {
                return FunctionSignalStateOptions.NoAction.Localize();
            }
            else if (state == 0)
            {
                return FunctionSignalStateOptions.Stop.Localize();
            }
            else if (state == 1)
            {
                return FunctionSignalStateOptions.Play.Localize();
            }
            else
            {
                return FunctionSignalStateOptions.PauseSequence.Localize();
            }
        }

        /// <summary>
        /// Ignores the state, so every value yields the same tilt label.
        /// </summary>
        protected override string OnGetEventTiltLabel(double state)
        {
            return "";
        }

        /// <summary>
        /// Level -1 and 0 both give NoAction, and 1 gives AutomationDisabled. Any other value, such
        /// as 2 or 0.5, falls through to NoLabel.
        /// </summary>
        protected override string OnGetLevelLabel(double state)
        {
            if (state == -1)
            {
                return FunctionSignalStateOptions.NoAction.Localize();
            }
            else if (state == 0)
            {
                return FunctionSignalStateOptions.NoAction.Localize();
            }
            else if (state == 1)
            {
                return FunctionSignalStateOptions.AutomationDisabled.Localize();
            }
            else
            {
                return FunctionSignalStateOptions.NoLabel.Localize();
            }
        }
    }

    #endregion
}
