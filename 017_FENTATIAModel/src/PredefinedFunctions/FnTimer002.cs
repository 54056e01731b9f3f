/*
 * Defines a recycling timer function and the text labels for its state values. OnSetupFunction
 * builds a new Function and gives it one provided state signal, event and level ranges of -1..+1,
 * three additional states, six function items and three live commands, each registered under a
 * string key. The typed properties (SignalStatus, Start, Stop, StartStop, Outputs, Settings,
 * OnOffTimeouts and the AddState accessors) look those entries up again in the shared _function
 * field. They therefore work only after setup has run or after RawFunction has been given a
 * Function. The static builders each return a new item, setting which signal modalities it lists
 * and which options each modality or root modality carries. FnTimer002SignalStateLabelGenerator,
 * passed to the Function at creation, turns state values into labels.
 */
namespace FENTATIA.Model.PredefinedFunctions
{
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

    /// <summary>
    /// Every member below reads or writes _function, so this wrapper holds no timer state of its
    /// own.
    /// </summary>
    public class FnTimer002 : FnBase
    {
        #region Privates

        /// <summary>
        /// Stays null until OnSetupFunction runs or RawFunction is assigned; an IFunction that is
        /// not a Function is also stored as null by the setter's as-cast.
        /// </summary>
        private Function _function;

        #endregion

        #region Constructors

        /// <summary>
        /// The optional existing function goes to the FnBase constructor unchanged; this
        /// constructor does no work of its own.
        /// </summary>
        public FnTimer002(IFunction fun = null)
            : base(fun)
        {
        }

        #endregion

        #region Public Functions

        public override IFunction RawFunction
        {
            get { return _function; }
            // The as-cast does not throw on another IFunction type; it stores null, and every
            // accessor below would then throw NullReferenceException.
            protected set { _function = value as Function; }
        }

        #endregion

        #region Protected Functions

        /// <summary>
        /// Each call replaces _function with a new Function, so anything registered by an earlier
        /// setup is discarded, not merged.
        /// </summary>
        protected override void OnSetupFunction()
        {
            // The label generator is bound here. The state signal added right after is the first
            // entry of the State list, and SignalStatus reads that entry as index 0.
            _function = new Function("FN__Timer002",
                ElementFamilies.Function__TimerRecycling,
                new FnTimer002SignalStateLabelGenerator());


            // ReSharper disable once PossibleInvalidOperationException
            _function.ProvidedSignals[SignalDirections.State].Add(
                FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Digital_Timer_Recycling,
                    0));


            // Event and level values are bounded to -1..+1, the values the label generator names.
            // For events, -1 is no action, 0 is off and 1 is on. For levels, 1 shows automation
            // disabled.
            _function.StateOption.InfoEvent.MinValue = -1;
            _function.StateOption.InfoEvent.MaxValue = +1;
            _function.StateOption.InfoLevel.MinValue = -1;
            _function.StateOption.InfoLevel.MaxValue = +1;


            // These three keys are the same strings the AddState properties index with, so
            // renaming one means changing both places. The two delays are unsigned-int seconds
            // edited as times; timer_type is an unsigned short typed into a text box.
            _function.AdditionalStates.Add("delay_on_timer",
                new FunctionAdditionalState(_function, "delay_on_timer", ParameterEditorTypes.Time,
                    MeasureUnits.Seconds,
                    ParameterDataType.unsignedInt, ModelLabels.DelayOnTimer.Localize()));

            _function.AdditionalStates.Add("delay_off_timer",
                new FunctionAdditionalState(_function, "delay_off_timer", ParameterEditorTypes.Time,
                    MeasureUnits.Seconds,
                    ParameterDataType.unsignedInt, ModelLabels.DelayOffTimer.Localize()));

            _function.AdditionalStates.Add("timer_type",
                new FunctionAdditionalState(_function, "timer_type", ParameterEditorTypes.TextBox, MeasureUnits.Number,
                    ParameterDataType.unsignedShort, ModelLabels.TimerType.Localize()));


            // Items are keyed by the FItems member name via ToString, and the typed properties
            // index with the same call, so enum names act as the keys.
            _function.FunctionItems.Add(FItems.Settings.ToString(), GetFunctionItem_Settings(_function));

            // Start and Stop share one builder and differ only in id, name and element family;
            // StartStop uses a separate builder with fewer options.
            _function.FunctionItems.Add(FItems.Start.ToString(), GetFunctionItem_StartStopToggle(_function, FItems.Start,
                (ElementFamilies.FunctionItem__Signals_Digital_Start_Command)));
            _function.FunctionItems.Add(FItems.Stop.ToString(), GetFunctionItem_StartStopToggle(_function, FItems.Stop,
                (ElementFamilies.FunctionItem__Signals_Digital_Stop_Command)));
            _function.FunctionItems.Add(FItems.StartStop.ToString(), GetFunctionItem_StartStop(_function,
                FItems.StartStop,
                (ElementFamilies.FunctionItem__Signals_Digital_StartStop_Command)));
            _function.FunctionItems.Add(FItems.Outputs.ToString(), GetFunctionItem_Outputs(_function));

            // The OnOffTimeouts builder hard-codes item id 4, which equals
            // (int)FItems.OnOffTimeouts, so reordering FItems would put the two out of step.
            _function.FunctionItems.Add(FItems.OnOffTimeouts.ToString(), GetFunctionItem_OnOffTimeouts(_function));


            // All three live commands use push-button editors; only Toggle passes the trailing
            // true to GetLiveCommandTimer.
            _function.AvailableLiveCommands.Add(Commands.TurnOn,
                LiveCommandFactory.GetLiveCommandTimer(
                    _function,
                    Commands.TurnOn,
                    ParameterEditorTypes.PushButton));
            _function.AvailableLiveCommands.Add(Commands.TurnOff,
                LiveCommandFactory.GetLiveCommandTimer(
                    _function,
                    Commands.TurnOff,
                    ParameterEditorTypes.PushButton));
            // Toggle is the only command given the extra true argument.
            _function.AvailableLiveCommands.Add(Commands.Toggle,
                LiveCommandFactory.GetLiveCommandTimer(
                    _function,
                    Commands.Toggle,
                    ParameterEditorTypes.PushButton,
                    true));
        }


        /// <summary>
        /// Returns the single state signal registered in OnSetupFunction; before setup, _function
        /// is null and this throws.
        /// </summary>
        public override ISignal SignalStatus
        {
            get { return _function.ProvidedSignals[SignalDirections.State][0]; }
        }

        #endregion

        #region FunctionItems

        /// <summary>
        /// Values serve as item ids through an (int) cast and as FunctionItems keys through
        /// ToString: Settings 0, Start 1, Stop 2, Outputs 3, OnOffTimeouts 4, StartStop 5.
        /// Reordering changes ids; renaming changes keys and breaks the lookups below.
        /// </summary>
        public enum FItems
        {
            Settings = 0,
            Start,
            Stop,
            Outputs,
            OnOffTimeouts,
            StartStop
        }

        /// <summary>
        /// Each accessor uses an as-cast, so it yields null if the stored item's runtime type
        /// differs; the types here match what the builders create (FunctionItemSignal for the
        /// signal items).
        /// </summary>
        public FunctionItemSignal Outputs =>
            _function.FunctionItems[FItems.Outputs.ToString()] as FunctionItemSignal;

        public FunctionItemSignal Stop =>
            _function.FunctionItems[FItems.Stop.ToString()] as FunctionItemSignal;

        public FunctionItemSignal Start =>
            _function.FunctionItems[FItems.Start.ToString()] as FunctionItemSignal;

        public FunctionItemSignal StartStop =>
            _function.FunctionItems[FItems.StartStop.ToString()] as FunctionItemSignal;


        /// <summary>
        /// Settings is built as FunctionItemTimerModalityOption and OnOffTimeouts as
        /// FunctionItemSignalWithTwoIntRange, matching these casts.
        /// </summary>
        public FunctionItemTimerModalityOption Settings =>
            _function.FunctionItems[FItems.Settings.ToString()] as FunctionItemTimerModalityOption;

        public FunctionItemSignalWithTwoIntRange OnOffTimeouts =>
            _function.FunctionItems[FItems.OnOffTimeouts.ToString()] as FunctionItemSignalWithTwoIntRange;

        #endregion

        #region Additional States


        /// <summary>
        /// Indexes AdditionalStates with the keys added in OnSetupFunction; a mismatch in either
        /// place breaks the lookup.
        /// </summary>
        public IAdditionalState AddStateDelayOnTimer => _function.AdditionalStates["delay_on_timer"];

        public IAdditionalState AddStateDelayOffTimer => _function.AdditionalStates["delay_off_timer"];

        public IAdditionalState AddStateTimerType => _function.AdditionalStates["timer_type"];

        #endregion


        #region Function items

        /// <summary>
        /// Builds the output item with ExcludeUsedOutputs set. Relay and LED modalities (plain,
        /// white, blue) are signal criteria, Out_Real_Digital is a root modality, and the carpark
        /// predown display is on the exclusion list.
        /// </summary>
        private static FunctionItem GetFunctionItem_Outputs(Function f)
        {
            var item = new FunctionItemSignal(f, (int)FItems.Outputs, FItems.Outputs.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Output_Command,
                SignalsToFilter =
                {
                    ExcludeUsedOutputs = true
                }
            };
            // The four modalities added as criteria here get their own OptionsByMode entries
            // below.
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Rele);
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led);
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_White);
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_Blue);

            // The predown display is excluded even though it falls under the Out_Real_Digital
            // root.
            item.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Carpark_Predown_Display);

            // Each list is added before the next line fetches it by the same key. Every output
            // modality, including the Out_Real_Digital root keyed in OptionsByMode, carries only a
            // Signal_Inverted option.
            item.OptionsByMode.Add(SignalModalities.Out_Real_Digital_Rele, new List<Option>());
            item.OptionsByMode[SignalModalities.Out_Real_Digital_Rele]
                .Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            item.OptionsByMode.Add(SignalModalities.Out_Real_Digital_Led, new List<Option>());
            item.OptionsByMode[SignalModalities.Out_Real_Digital_Led]
                .Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            item.OptionsByMode.Add(SignalModalities.Out_Real_Digital_Led_White, new List<Option>());
            item.OptionsByMode[SignalModalities.Out_Real_Digital_Led_White]
                .Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            item.OptionsByMode.Add(SignalModalities.Out_Real_Digital_Led_Blue, new List<Option>());
            item.OptionsByMode[SignalModalities.Out_Real_Digital_Led_Blue]
                .Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            item.OptionsByMode.Add(SignalModalities.Out_Real_Digital, new List<Option>());
            item.OptionsByMode[SignalModalities.Out_Real_Digital]
                .Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            return item;
        }


        /// <summary>
        /// Builds the Start or Stop input item, accepting 0 to 50 signals in the Input direction.
        /// Push buttons, buttons, switches and scheduler level are criteria; dimmer and temdis
        /// interfaces, analogue temperature data and the carpark counter are excluded; four root
        /// modalities are added.
        /// </summary>
        private static FunctionItem GetFunctionItem_StartStopToggle(Function f, FItems fItem, ElementFamilies elemFam)
        {
            var item = new FunctionItemSignal(f, (int)fItem, fItem.ToString())
            {
                Family = elemFam,
                SignalsToFilter =
                {
                    MinNumOfSignals = 0,
                    MaxNumOfSignals = 50
                }
            };
            // Switch and scheduler-level criteria get no OptionsByMode entry; only push button and
            // button get per-mode options below.
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_PushButton);
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Button);
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Switch);
            item.SignalsToFilter
                .AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Scheduler_Level);
            item.SignalsToFilter.AddToModalitiesExclusionList(
                SignalModalities.In_Real_Digital_Dimmer_Interface);
            item.SignalsToFilter.AddToModalitiesExclusionList(
                SignalModalities.In_Real_Digital_Temdis_Interface);
            item.SignalsToFilter.AddToModalitiesExclusionList(
                SignalModalities.In_Real_Analogue_TempDat);
            item.SignalsToFilter.AddToModalitiesExclusionList(
                SignalModalities.In_Real_Digital_Carpark_Counter);
            item.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx_Predefined_Digital);
            item.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);
            item.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx);
            item.SignalsToFilter.AddRootModality(SignalModalities.Diagnostic_Fx_Predefined_Digital);
            // Direction is set after the criteria, roots and exclusions.
            item.SignalsToFilter.Direction = SignalDirections.Input;

            // Push buttons and buttons use EventToggle with flags true,false,true,false,true. The
            // root entries below pass true,false,false,false,true, so the third flag is the only
            // difference.
            item.OptionsByMode.Add(SignalModalities.In_Real_Digital_PushButton, new List<Option>());
            item.OptionsByMode[SignalModalities.In_Real_Digital_PushButton]
                .Add(FactoryOption.GetOptionPushSignalConsumedMode(
                    OptionSignalPushConsumedMode.Modes.EventToggle, true, false, true, false, true));
            item.OptionsByMode[SignalModalities.In_Real_Digital_PushButton]
                .Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            item.OptionsByMode.Add(SignalModalities.In_Real_Digital_Button, new List<Option>());
            item.OptionsByMode[SignalModalities.In_Real_Digital_Button]
                .Add(FactoryOption.GetOptionPushSignalConsumedMode(
                    OptionSignalPushConsumedMode.Modes.EventToggle, true, false, true, false, true));
            item.OptionsByMode[SignalModalities.In_Real_Digital_Button]
                .Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            // Root options live in OptionsByRootMode, a separate map from OptionsByMode. The
            // In_Real_Digital root uses Level mode rather than EventToggle, and each root entry
            // also gets Signal_Inverted.
            item.OptionsByRootMode.Add(SignalModalities.In_Real_Digital, new List<Option>());
            item.OptionsByRootMode[SignalModalities.In_Real_Digital]
                .Add(FactoryOption
                    .GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.Level, true, false, false, false,
                        true));
            item.OptionsByRootMode[SignalModalities.In_Real_Digital]
                .Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            // Status_Fx_Predefined and Status_Fx use EventToggle;
            // Diagnostic_Fx_Predefined_Digital, like In_Real_Digital, uses Level.
            item.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined, new List<Option>());
            item.OptionsByRootMode[SignalModalities.Status_Fx_Predefined]
                .Add(FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.EventToggle, true,
                    false, false, false, true));
            item.OptionsByRootMode[SignalModalities.Status_Fx_Predefined]
                .Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            item.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());
            item.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital]
                .Add(FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.Level, true, false,
                    false, false, true));
            item.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital]
                .Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            item.OptionsByRootMode.Add(SignalModalities.Status_Fx, new List<Option>());
            item.OptionsByRootMode[SignalModalities.Status_Fx].Add(FactoryOption
                .GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.EventToggle, true, false, false, false,
                    true));
            item.OptionsByRootMode[SignalModalities.Status_Fx]
                .Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            return item;
        }

        /// <summary>
        /// Shares the Start/Stop builder's 0 to 50 signal limits, exclusions, roots and Input
        /// direction. The plain Button modality is left out of the criteria, and no consumed-mode
        /// option is added.
        /// </summary>
        private static FunctionItem GetFunctionItem_StartStop(Function f, FItems fItem, ElementFamilies elemFam)
        {
            var item = new FunctionItemSignal(f, (int)fItem, fItem.ToString())
            {
                Family = elemFam,
                SignalsToFilter =
                {
                    MinNumOfSignals = 0,
                    MaxNumOfSignals = 50
                }
            };
            // Only push button and switch are direct device criteria here, with scheduler level as
            // the third criterion.
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_PushButton);
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Switch);
            item.SignalsToFilter
                .AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Scheduler_Level);
            item.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx_Predefined_Digital);
            item.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);
            item.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx);
            item.SignalsToFilter.AddRootModality(SignalModalities.Diagnostic_Fx_Predefined_Digital);
            item.SignalsToFilter.AddToModalitiesExclusionList(
                SignalModalities.In_Real_Digital_Dimmer_Interface);
            item.SignalsToFilter.AddToModalitiesExclusionList(
                SignalModalities.In_Real_Digital_Temdis_Interface);
            item.SignalsToFilter.AddToModalitiesExclusionList(
                SignalModalities.In_Real_Analogue_TempDat);
            item.SignalsToFilter.AddToModalitiesExclusionList(
                SignalModalities.In_Real_Digital_Carpark_Counter);
            item.SignalsToFilter.Direction = SignalDirections.Input;


            // Each mode and root entry in this item holds only Signal_Inverted, with no
            // push-consumed mode option.
            item.OptionsByMode.Add(SignalModalities.In_Real_Digital_PushButton, new List<Option>());
            item.OptionsByMode[SignalModalities.In_Real_Digital_PushButton]
                .Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            item.OptionsByRootMode.Add(SignalModalities.In_Real_Digital, new List<Option>());
            item.OptionsByRootMode[SignalModalities.In_Real_Digital]
                .Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            item.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined, new List<Option>());
            item.OptionsByRootMode[SignalModalities.Status_Fx_Predefined]
                .Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            item.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());
            item.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital]
                .Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            item.OptionsByRootMode.Add(SignalModalities.Status_Fx, new List<Option>());
            item.OptionsByRootMode[SignalModalities.Status_Fx]
                .Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            return item;
        }


        /// <summary>
        /// Builds the mode settings with recycler (oscillator) mode on and both DelayOnDelayOff and
        /// Interval off. Of the edge options only eOn is true, and StartWithOn is true while
        /// StartWithOff is false. The literal id 0 equals (int)FItems.Settings.
        /// </summary>
        private static FunctionItem GetFunctionItem_Settings(Function f)
        {
            // The tab labels name the panes for each mode. Oscillator mode has three tabs, delay
            // mode has two, and interval mode sets only tabs 1 and 3.
            var item = new FunctionItemTimerModalityOption(f, 0, FItems.Settings.ToString())
            {
                OscillatorTypeTab1Label = ModelLabels.TOn.Localize(),
                OscillatorTypeTab2Label = ModelLabels.TOff.Localize(),
                OscillatorTypeTab3Label = ModelLabels.Options.Localize(),

                DelayTypeTab1Label = ModelLabels.DelayOn.Localize(),
                DelayTypeTab2Label = ModelLabels.DelayOff.Localize(),

                IntervalTypeTab1Label = ModelLabels.Interval.Localize(),
                IntervalTypeTab3Label = ModelLabels.Options.Localize(),

                DelayOnDelayOff =
                {
                    DisplayName = ModelLabels.DelayType.Localize(),
                    CurrentValue = false
                },
                Recycler =
                {
                    DisplayName = ModelLabels.OscillatorType.Localize(),
                    CurrentValue = true
                },
                Interval =
                {
                    DisplayName = ModelLabels.IntervalType.Localize(),
                    CurrentValue = false
                },
                Family = ElementFamilies.FunctionItem__TimeSpan__DelayOff,

                EOffOnOption =
                {
                    DisplayName = ModelLabels.EveryChange.Localize(),
                    CurrentValue = false
                },
                EOnOption =
                {
                    DisplayName = ModelLabels.eOn.Localize(),
                    CurrentValue = true
                },
                EOffOption =
                {
                    DisplayName = ModelLabels.eOff.Localize(),
                    CurrentValue = false
                },
                StartWithOff =
                {
                    DisplayName = ModelLabels.StartWithOff.Localize(),
                    CurrentValue = false
                },
                StartWithOn =
                {
                    DisplayName = ModelLabels.StartWithOn.Localize(),
                    CurrentValue = true
                }
            };

            return item;
        }

        /// <summary>
        /// The constructor first sets both ranges to 0..59 with current value 0. Every range field
        /// is then overwritten below, ending at 1..86399 seconds, which is 24*3600-1, or 23 h 59
        /// min 59 s.
        /// </summary>
        private static FunctionItem GetFunctionItem_OnOffTimeouts(Function f)
        {
            const int maxValue = 86399;
            const int minValue = 1;
            const MeasureUnits unit = MeasureUnits.Seconds;

            // The arguments per range are label, min 0, max 59, unit and current 0, for on-time
            // then off-time.
            var item = new FunctionItemSignalWithTwoIntRange(f, 4, FItems.OnOffTimeouts.ToString(),
                ModelLabels.TOnSec.Localize(),
                0,
                59,
                unit,
                0,
                ModelLabels.TOffSec.Localize(),
                0,
                59,
                unit,
                0)
            {
                Family = ElementFamilies.FunctionItem__TimeSpan__DelayOff
            };

            // These assignments replace the constructor's 0..59 range; the current value stays at
            // 0.
            item.RangeOne.MaxValue = maxValue;
            item.RangeOne.MinValue = minValue;
            item.RangeOne.CurrentValue = 0;
            item.RangeOne.MeasureUnit = unit;
            item.RangeOne.DisplayName = ModelLabels.TOnSec.Localize();
            // The parameter names timer_delay_on and timer_delay_off differ from the
            // additional-state keys delay_on_timer and delay_off_timer; the two sets are separate.
            item.RangeOne.ParameterSystemName = "timer_delay_on";
            item.RangeOne.ParameterDataFormat = ParameterDataType.unsignedInt;
            item.RangeOne.Name = ModelLabels.TOnSec.Localize();
            item.RangeOne.EditorType = ParameterEditorTypes.Time;
            // ResetUId runs once name, format and editor are set, and before the group category is
            // assigned.
            item.RangeOne.ResetUId();
            item.RangeOne.ParGroupCategory = ParameterGroupCategory.Settings;

            item.RangeTwo.MaxValue = maxValue;
            item.RangeTwo.MinValue = minValue;
            item.RangeTwo.CurrentValue = 0;
            item.RangeTwo.MeasureUnit = unit;
            item.RangeTwo.DisplayName = ModelLabels.TOffSec.Localize();
            // RangeTwo mirrors RangeOne exactly except for its off-time labels and parameter name.
            item.RangeTwo.ParameterSystemName = "timer_delay_off";
            item.RangeTwo.ParameterDataFormat = ParameterDataType.unsignedInt;
            item.RangeTwo.Name = ModelLabels.TOffSec.Localize();
            item.RangeTwo.EditorType = ParameterEditorTypes.Time;
            item.RangeTwo.ResetUId();
            item.RangeTwo.ParGroupCategory = ParameterGroupCategory.Settings;

            return item;
        }

        #endregion
    }

    /// <summary>
    /// Turns recycling-timer state values into labels. Event and level values are handled
    /// independently, and tilt events have no label.
    /// </summary>
    public class FnTimer002SignalStateLabelGenerator : FunctionSignalStateLabelGenerator
    {
        /// <summary>
        /// Event labels: -1 is no action, 0 is the recycling-off key, and any other value is the on
        /// key. So 1, and also an out-of-range value such as 2, shows on.
        /// </summary>
        protected override string OnGetEventLabel(double state)
        {
            if (state == -1)
            {
                return FunctionSignalStateOptions.NoAction.Localize();
            }

            if (state == 0)
            {
                // The off and on texts are returned as the key constants themselves, not passed
                // through Localize() as the NoAction label is.
                return FENTATIA.Localization.Keys.Function.Timer.Recycling.StateOff;
            }

            return FENTATIA.Localization.Keys.Function.Timer.Recycling.StateOn;
        }

        protected override string OnGetEventTiltLabel(double state)
        {
            return string.Empty;
        }

        /// <summary>
        /// Level labels use exact double equality. -1 and 0 both mean no action, 1 means automation
        /// disabled, and any other value, such as 0.5, gets no label.
        /// </summary>
        protected override string OnGetLevelLabel(double state)
        {
            if (state == -1)
            {
                return FunctionSignalStateOptions.NoAction.Localize();
            }

            if (state == 0)
            {
                return FunctionSignalStateOptions.NoAction.Localize();
            }

            if (state == 1)
            {
                return FunctionSignalStateOptions.AutomationDisabled.Localize();
            }

            return FunctionSignalStateOptions.NoLabel.Localize();
        }
    }
}
