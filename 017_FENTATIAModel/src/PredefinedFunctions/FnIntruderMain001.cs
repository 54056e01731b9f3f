/*
 * Builds the model of an intruder-alarm main function that gathers intruder-zone status signals
 * and drives digital outputs as feedback. OnSetupFunction fills the _function field in one pass.
 * It adds a single digital state signal, value ranges on the state option, two additional states,
 * the function items, two hidden diagnostic signals and four live commands. Each function item is
 * stored under the name of an FItems member and built with that member's integer as its index, so
 * enum order fixes the indexes and the member name fixes the lookup key. The public properties
 * read those keys back with `as` casts, so they rely on OnSetupFunction having run first and yield
 * null when a stored item has another type.
 */
namespace FENTATIA.Model.PredefinedFunctions
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using Core.Functions;
    using Core;
    using Dispatcher.Library;
    using Factories;
    using Interfaces;
    using LiveCommands;

    using FENTATIA.Common;
    using FENTATIA.Model.Common;
    using FENTATIA.Model.Extensions;
    using FENTATIA.Model.Options;
    using IFunction = FENTATIA.Model.Interfaces.IFunction;

    /// <summary>
    /// FunctionFnIntruderMain001
    /// </summary>
    public class FnIntruderMain001 : FnBase
    {
        #region Enum Indexes

        /// <summary>
        /// The f items.
        /// </summary>
        public enum FItems
        {
            /// <summary>
            /// The arming signal
            /// </summary>
            ArmingSignal,

            /// <summary>
            /// The scheduler
            /// </summary>
            Scheduler,

            /// <summary>
            /// The zone function collector
            /// </summary>
            ZoneFunctionCollector,

            /// <summary>
            /// The feedbacks
            /// </summary>
            Feedbacks,

            /// <summary>
            /// The feedback
            /// </summary>
            Feedbacks_Feedback,

            /// <summary>
            /// The buzzer
            /// </summary>
            Feedbacks_Buzzer,

            /// <summary>
            /// The alert status
            /// </summary>
            Feedbacks_AlarmStatus,

            /// <summary>
            /// The feedback options
            /// </summary>
            Feedbacks_FeedbackOptions,

            /// <summary>
            /// The buzzer options
            /// </summary>
            Feedbacks_BuzzerOptions,

            /// <summary>
            /// The alert status options
            /// </summary>
            Feedbacks_AlarmStatusOptions,

            /// <summary>
            /// The Stop Automation
            /// </summary>
            StopAutomation,

            /// <summary>
            /// The Override On
            /// </summary>
            OverrideOn,

            /// <summary>
            /// The Override Off
            /// </summary>
            OverrideOff,
            /// <summary>
            /// The function state set number
            /// </summary>
            FunctionStateSetNumber

        }

        #endregion

        /// <summary>
        /// The function
        /// </summary>
        private Core.Function _function;

        /// <summary>Initializes a new instance of the <see cref="FnIntruderMain001" /> class.</summary>
        /// <param name="fun">The fun.</param>
        public FnIntruderMain001(IFunction fun = null)
            : base(fun)
        {
        }

        /// <summary>Gets or sets the raw function.</summary>
        /// <value>The raw function.</value>
        public override IFunction RawFunction { get => _function; protected set => _function = value as Core.Function; }

        /// <summary>Called when [set up function].</summary>
        protected override void OnSetupFunction()
        {
            // initialize Function
            _function = new FENTATIA.Model.Core.Function(
            partNumber: "FN__IntruderMain001",
            family: ElementFamilies.Function__IntruderAlarmMain,
            labelGenerator: new FnIntruderMain001SignalStateLabelGenerator());

            // Create Provided Signals
            _function.ProvidedSignals[SignalDirections.State].Add(
                FactorySignal.GetSignalState(
                    provider: _function,
                    mode: SignalModalities.Status_Fx_Predefined_Digital_IntruderAlarmMain,
                    defValue: 0,
                    currentMeasureUnit: FENTATIA.Common.MeasureUnits.None));

            // The event info of the state option spans -1 to 1 with continuous selection turned
            // on. The InfoLevel block below is given the identical span, so a change to one does
            // not carry over to the other.
            _function.StateOption.InfoEvent.MinValue = -1;
            _function.StateOption.InfoEvent.MaxValue = 1;
            _function.StateOption.InfoEvent.IsContinuousSelection = true;

            // Same -1 to 1 span and continuous selection as InfoEvent, set separately on the level
            // info of the state option.
            _function.StateOption.InfoLevel.MinValue = -1;
            _function.StateOption.InfoLevel.MaxValue = 1;
            _function.StateOption.InfoLevel.IsContinuousSelection = true;


            // ====== Add Parameters =========
            _function.AdditionalStates.Add(
                "diagnostic_flags",
                new FunctionAdditionalState(
                    owner: _function,
                    systemName: "diagnostic_flags",
                    editorType: FENTATIA.Model.Common.ParameterEditorTypes.TextBox,
                    measureUnit: FENTATIA.Common.MeasureUnits.None,
                    dataFormat: FENTATIA.Model.Common.ParameterDataType.unsignedShort,
                    displayName: ModelLabels.DiagnosticFlag.Localize()));

            // The key string here must match the one AddStateGroupAutogalroTianableTimer reads. A
            // change to one side alone breaks the property lookup. The value is an unsigned int in
            // seconds and is edited as a time.
            _function.AdditionalStates.Add(
                "group_automation_enable_timer",
                new FunctionAdditionalState(
                    owner: _function,
                    systemName: "group_automation_enable_timer",
                    editorType: FENTATIA.Model.Common.ParameterEditorTypes.Time,
                    measureUnit: FENTATIA.Common.MeasureUnits.Seconds,
                    dataFormat: FENTATIA.Model.Common.ParameterDataType.unsignedInt,
                    displayName: ModelLabels.AutogalroTianableTimer.Localize()));

            // ====== Function Items ========
            _function.FunctionItems.Add(
                        FItems.ArmingSignal.ToString(),
                        GetFunctionItem_ArmingSignal(_function));

            // The scheduler's index and key both come from FItems.Scheduler: index 1, key
            // "Scheduler". The two flags and the literal "scheduler" are handed unchanged to the
            // base builder, whose code decides what they do.
            _function.FunctionItems.Add(
                FItems.Scheduler.ToString(),
                GetFunctionItemBase_Scheduler(_function, (int)FItems.Scheduler, FItems.Scheduler.ToString(), true, false, "scheduler"));

            // Zone collector, index 2, key "ZoneFunctionCollector". Its builder narrows the
            // candidates to intruder-zone status signals only, which is how the zone functions
            // feed this main function.
            _function.FunctionItems.Add(
                FItems.ZoneFunctionCollector.ToString(),
                GetFunctionItem_ZoneFunctionCollector(_function));

            // The plain feedback outputs are stored under key "Feedbacks_Feedback" with index 4.
            // The FeedbacksFeedback property looks them up by the same enum name, so renaming the
            // member keeps both ends in step.
            _function.FunctionItems.Add(
                FItems.Feedbacks_Feedback.ToString(),
                GetFunctionItem_Feedbacks(_function));

            // Default on/off values for the feedback outputs added just above. Its index, 7, comes
            // from the enum position and not from the order of these Add calls.
            _function.FunctionItems.Add(
                FItems.Feedbacks_FeedbackOptions.ToString(),
                GetFunctionItem_Feedbacks_FeedbackOptions(_function));

            // Added sixth but built with index 13, its position in FItems. Moving this call
            // changes only insertion order, while reordering the enum changes the index passed
            // here.
            _function.FunctionItems.Add(
              FItems.FunctionStateSetNumber.ToString(),
              GetFunctionItemBase_FunctionStateSetNumber(_function, (int)FItems.FunctionStateSetNumber, FItems.FunctionStateSetNumber.ToString()));

            // Buzzer outputs, index 5, key "Feedbacks_Buzzer". Its filter accepts the same output
            // modalities as the feedback item, listed in a different order.
            _function.FunctionItems.Add(
                FItems.Feedbacks_Buzzer.ToString(),
                GetFunctionItem_Feedbacks_Buzzer(_function));

            // Default on/off values for the buzzer outputs, index 8. The values match the other
            // two options items; only the family differs.
            _function.FunctionItems.Add(
                FItems.Feedbacks_BuzzerOptions.ToString(),
                GetFunctionItem_Feedbacks_BuzzerOptions(_function));

            // Alarm-status outputs, index 6, key "Feedbacks_AlarmStatus". This is the third output
            // item and shares the feedback family with the other two.
            _function.FunctionItems.Add(
                FItems.Feedbacks_AlarmStatus.ToString(),
                GetFunctionItem_Feedbacks_AlarmStatus(_function));

            // Default on/off values for the alarm-status outputs, index 9. This is the only
            // options item that uses the generic alarm-output family instead of a Feedbacks_ one.
            _function.FunctionItems.Add(
                FItems.Feedbacks_AlarmStatusOptions.ToString(),
                GetFunctionItem_Feedbacks_AlarmStatusOptions(_function));

            // The stop-automation item is kept in a local because the same instance is added under
            // StopAutomation and also passed to both override builders below. The three numbers
            // and the string go straight to the base builder, whose code gives them meaning.
            var stopAutomation = GetFunctionItemBase_DisableAutomatism(
                _function,
                (int)FItems.StopAutomation,
                FItems.StopAutomation.ToString(),
                4,
                0,
                1,
                "group_automation_enable_delay");

            // Stored under key "StopAutomation" with index 10. The StopAutomation property reads
            // it back as FunctionItemSignalWithTwoIntRange, so the base builder must keep
            // returning that type, or the property yields null.
            _function.FunctionItems.Add(
               FItems.StopAutomation.ToString(),
               stopAutomation);

            // Override-on, index 11, receives the stopAutomation reference created above, not a
            // new item. Both override items therefore work with the very object stored under
            // StopAutomation.
            _function.FunctionItems.Add(
               FItems.OverrideOn.ToString(),
               GetFunctionItemBase_OverrideHigh(_function, (int)FItems.OverrideOn, FItems.OverrideOn.ToString(), stopAutomation));

            // Override-off, index 12, gets the same stopAutomation instance as override-on.
            _function.FunctionItems.Add(
               FItems.OverrideOff.ToString(),
               GetFunctionItemBase_OverrideLow(_function, (int)FItems.OverrideOff, FItems.OverrideOff.ToString(), stopAutomation));

            // ====== Provided Signals ========
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(
                FactorySignal.GetFunctionDiagnosticSignal(
                    provider: _function,
                    dFam: DiagnosticFamily.Override_High_Active,
                    mode: SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideHighActive_Alarm_Intruder,
                    priority: SchedulerPriority.MEDIUM_PRIORITY,
                    prog: 1,
                    progByType: 1,
                    isVisible: false,
                    relationshipName: "ovr_high_active"));

            // The second diagnostic signal differs from the first only in diagnostic family,
            // modality, prog (2 against 1) and relationship name. Both have progByType 1, medium
            // priority and are hidden.
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(
                FactorySignal.GetFunctionDiagnosticSignal(
                    provider: _function,
                    dFam: DiagnosticFamily.Override_Low_Active,
                    mode: SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideLowActive_Alarm_Intruder,
                    priority: SchedulerPriority.MEDIUM_PRIORITY,
                    prog: 2,
                    progByType: 1,
                    isVisible: false,
                    relationshipName: "ovr_low_active"));

            // Live commands
            _function.AvailableLiveCommands.Add(
                Commands.TurnOn,
                LiveCommandFactory.GetLiveCommandGroupAlarm(
                    _function,
                    Commands.TurnOn,
                    FENTATIA.Model.Common.ParameterEditorTypes.PushButton,
                    isDefault: true));

            // TurnOff, Enable and Disable are all registered with isDefault false. That leaves
            // TurnOn as the only default among the four live commands.
            _function.AvailableLiveCommands.Add(
                Commands.TurnOff,
                LiveCommandFactory.GetLiveCommandGroupAlarm(
                    _function,
                    Commands.TurnOff,
                    FENTATIA.Model.Common.ParameterEditorTypes.PushButton,
                    isDefault: false));

            // Enable is built like the other commands through GetLiveCommandGroupAlarm with a
            // push-button editor. Only the command value changes.
            _function.AvailableLiveCommands.Add(
                Commands.Enable,
                LiveCommandFactory.GetLiveCommandGroupAlarm(
                    _function,
                    Commands.Enable,
                    FENTATIA.Model.Common.ParameterEditorTypes.PushButton,
                    isDefault: false));

            // Disable is the last of the four commands. The dictionary is keyed by Commands
            // values, so each command appears once.
            _function.AvailableLiveCommands.Add(
                Commands.Disable,
                LiveCommandFactory.GetLiveCommandGroupAlarm(
                    _function,
                    Commands.Disable,
                    FENTATIA.Model.Common.ParameterEditorTypes.PushButton,
                    isDefault: false));
        }

        /// <summary>
        /// Gets the status signal.
        /// </summary>
        /// <value>
        /// The status signal.
        /// </value>
        public override ISignal SignalStatus => _function.ProvidedSignals[SignalDirections.State][0];

        #region Public Methods

        /// <summary>
        /// Gets the arming signals.
        /// </summary>
        /// <value>
        /// The arming signals.
        /// </value>
        public FunctionItemSignal ArmingSignals => _function.FunctionItems[FItems.ArmingSignal.ToString()] as FunctionItemSignal;

        /// <summary>
        /// Gets the zone function collector.
        /// </summary>
        /// <value>
        /// The zone function collector.
        /// </value>
        public FunctionItemSignal ZoneFunctionCollector => _function.FunctionItems[FItems.ZoneFunctionCollector.ToString()] as FunctionItemSignal;

        /// <summary>
        /// Gets the feedbacks.
        /// </summary>
        /// <value>
        /// The feedbacks.
        /// </value>
        public FunctionItemInfo Feedbacks => _function.FunctionItems[FItems.Feedbacks_AlarmStatusOptions.ToString()] as FunctionItemInfo;

        /// <summary>
        /// Gets the feedbacks alert status options.
        /// </summary>
        /// <value>
        /// The feedbacks alert status options.
        /// </value>
        public FunctionItemAlarmOutputOptions Feedbacks_AlarmStatusOptions => _function.FunctionItems[FItems.Feedbacks_AlarmStatusOptions.ToString()] as FunctionItemAlarmOutputOptions;

        /// <summary>
        /// Gets the feedbacks feedback.
        /// </summary>
        /// <value>
        /// The feedbacks feedback.
        /// </value>
        public FunctionItemSignal FeedbacksFeedback => _function.FunctionItems[FItems.Feedbacks_Feedback.ToString()] as FunctionItemSignal;

        /// <summary>
        /// Gets the feedbacks feedback options.
        /// </summary>
        /// <value>
        /// The feedbacks feedback options.
        /// </value>
        public FunctionItemAlarmOutputOptions Feedbacks_FeedbackOptions => _function.FunctionItems[FItems.Feedbacks_FeedbackOptions.ToString()] as FunctionItemAlarmOutputOptions;

        /// <summary>
        /// Gets the feedbacks buzzer.
        /// </summary>
        /// <value>
        /// The feedbacks buzzer.
        /// </value>
        public FunctionItemSignal FeedbacksBuzzer => _function.FunctionItems[FItems.Feedbacks_Buzzer.ToString()] as FunctionItemSignal;

        /// <summary>
        /// Gets the feedbacks buzzer options.
        /// </summary>
        /// <value>
        /// The feedbacks buzzer options.
        /// </value>
        public FunctionItemAlarmOutputOptions Feedbacks_BuzzerOptions => _function.FunctionItems[FItems.Feedbacks_BuzzerOptions.ToString()] as FunctionItemAlarmOutputOptions;

        /// <summary>
        /// Gets the feedbacks alert status.
        /// </summary>
        /// <value>
        /// The feedbacks alert status.
        /// </value>
        public FunctionItemSignal FeedbacksAlarmStatus => _function.FunctionItems[FItems.Feedbacks_AlarmStatus.ToString()] as FunctionItemSignal;

        /// <summary>
        /// Gets the scheduler.
        /// </summary>
        /// <value>
        /// The scheduler.
        /// </value>
        public FunctionItemValuedCalendarV2 Scheduler => _function.FunctionItems[FItems.Scheduler.ToString()] as FunctionItemValuedCalendarV2;

        /// <summary>
        /// Gets the added state group automation enable timer.
        /// </summary>
        /// <value>
        /// The added state group automation enable timer.
        /// </value>
        public IAdditionalState AddStateGroupAutogalroTianableTimer => _function.AdditionalStates["group_automation_enable_timer"];

        /// <summary>
        /// Gets the added state diagnostic flags.
        /// </summary>
        /// <value>
        /// The added state diagnostic flags.
        /// </value>
        public IAdditionalState AddStateDiagnosticFalgs => _function.AdditionalStates["diagnostic_flags"];

        /// <summary>
        /// Gets the function item function state set number
        /// </summary>
        public FunctionItemSignal FunctionStateSetNumber => _function.FunctionItems[FItems.FunctionStateSetNumber.ToString()] as FunctionItemSignal;

        /// <summary>
        /// Gets the function item Stop Automation
        /// </summary>
        public FunctionItemSignalWithTwoIntRange StopAutomation => _function.FunctionItems[FItems.StopAutomation.ToString()] as FunctionItemSignalWithTwoIntRange;

        /// <summary>
        /// Gets the function item Override On
        /// </summary>
        public FunctionItemSignal OverrideOn => _function.FunctionItems[FItems.OverrideOn.ToString()] as FunctionItemSignal;

        /// <summary>
        /// Gets the function item Override Off
        /// </summary>
        public FunctionItemSignal OverrideOff => _function.FunctionItems[FItems.OverrideOff.ToString()] as FunctionItemSignal;

        #endregion

        #region Private Methods

        /// <summary>
        /// Gets the function item feedbacks alert status options.
        /// </summary>
        /// <param name="f">The f.</param>
        /// <returns></returns>
        private FunctionItem GetFunctionItem_Feedbacks_AlarmStatusOptions(Core.Function f)
        {
            // The three options builders set the same nine state pairs with identical ranges and
            // defaults; only Family and index differ. With every range 0 to 16, the On defaults
            // are 0 for both deactivated states, 1 for arming and 16 for the rest. The Off
            // defaults are 1 for arming and 0 for the rest. Because these values are copied here
            // and not shared, a default changed in one builder does not reach the other two.
            return new FunctionItemAlarmOutputOptions(f, (int)FItems.Feedbacks_AlarmStatusOptions, FItems.Feedbacks_AlarmStatusOptions.ToString())
            {
                Family = ElementFamilies.FunctionItem__Alarm_Output_Options,

                // On
                DeactivatedWithoutMovementOn = { DisplayName = ModelLabels.DeactivatedWithoutMovement.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                DeactivatedWithMovementOn = { DisplayName = ModelLabels.DeactivatedWithMovement.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                ArmingOn = { DisplayName = ModelLabels.ArmingInAtLeastOneZone.Localize(), CurrentValue = 1, MinValue = 0, MaxValue = 16 },
                ArmedOn = { DisplayName = ModelLabels.ArmedInAtLeastOneZone.Localize(), CurrentValue = 16, MinValue = 0, MaxValue = 16 },
                AllArmedOn = { DisplayName = ModelLabels.ArmedInAllTheZones.Localize(), CurrentValue = 16, MinValue = 0, MaxValue = 16 },
                WarningOn = { DisplayName = ModelLabels.ArmingWithOneSensorActive.Localize(), CurrentValue = 16, MinValue = 0, MaxValue = 16 },
                PreAlarmOn = { DisplayName = ModelLabels.Disarming.Localize(), CurrentValue = 16, MinValue = 0, MaxValue = 16 },
                AlarmOn = { DisplayName = ModelLabels.InAlarmInAtLeastOneZone.Localize(), CurrentValue = 16, MinValue = 0, MaxValue = 16 },
                AckOn = { DisplayName = ModelLabels.WaitingForAResetAndWasInAlarm.Localize(), CurrentValue = 16, MinValue = 0, MaxValue = 16 },
                // Off
                DeactivatedWithoutMovementOff = { DisplayName = ModelLabels.DeactivatedWithoutMovement.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                DeactivatedWithMovementOff = { DisplayName = ModelLabels.DeactivatedWithMovement.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                ArmingOff = { DisplayName = ModelLabels.ArmingInAtLeastOneZone.Localize(), CurrentValue = 1, MinValue = 0, MaxValue = 16 },
                ArmedOff = { DisplayName = ModelLabels.ArmedInAtLeastOneZone.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                AllArmedOff = { DisplayName = ModelLabels.ArmedInAllTheZones.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                WarningOff = { DisplayName = ModelLabels.ArmingWithOneSensorActive.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                PreAlarmOff = { DisplayName = ModelLabels.Disarming.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                AlarmOff = { DisplayName = ModelLabels.InAlarmInAtLeastOneZone.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                AckOff = { DisplayName = ModelLabels.WaitingForAResetAndWasInAlarm.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
            };
        }

        /// <summary>
        /// Gets the function item feedbacks buzzer options.
        /// </summary>
        /// <param name="f">The f.</param>
        /// <returns></returns>
        private FunctionItem GetFunctionItem_Feedbacks_BuzzerOptions(Core.Function f)
        {
            // Identical value table to the alarm-status options. Only the index, 8, and the
            // FunctionItem__Feedbacks_BuzzerOptions family mark it as the buzzer's options.
            return new FunctionItemAlarmOutputOptions(f, (int)FItems.Feedbacks_BuzzerOptions, FItems.Feedbacks_BuzzerOptions.ToString())
            {
                Family = ElementFamilies.FunctionItem__Feedbacks_BuzzerOptions,

                // On
                DeactivatedWithoutMovementOn = { DisplayName = ModelLabels.DeactivatedWithoutMovement.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                DeactivatedWithMovementOn = { DisplayName = ModelLabels.DeactivatedWithMovement.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                ArmingOn = { DisplayName = ModelLabels.ArmingInAtLeastOneZone.Localize(), CurrentValue = 1, MinValue = 0, MaxValue = 16 },
                ArmedOn = { DisplayName = ModelLabels.ArmedInAtLeastOneZone.Localize(), CurrentValue = 16, MinValue = 0, MaxValue = 16 },
                AllArmedOn = { DisplayName = ModelLabels.ArmedInAllTheZones.Localize(), CurrentValue = 16, MinValue = 0, MaxValue = 16 },
                WarningOn = { DisplayName = ModelLabels.ArmingWithOneSensorActive.Localize(), CurrentValue = 16, MinValue = 0, MaxValue = 16 },
                PreAlarmOn = { DisplayName = ModelLabels.Disarming.Localize(), CurrentValue = 16, MinValue = 0, MaxValue = 16 },
                AlarmOn = { DisplayName = ModelLabels.InAlarmInAtLeastOneZone.Localize(), CurrentValue = 16, MinValue = 0, MaxValue = 16 },
                AckOn = { DisplayName = ModelLabels.WaitingForAResetAndWasInAlarm.Localize(), CurrentValue = 16, MinValue = 0, MaxValue = 16 },
                // Off
                DeactivatedWithoutMovementOff = { DisplayName = ModelLabels.DeactivatedWithoutMovement.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                DeactivatedWithMovementOff = { DisplayName = ModelLabels.DeactivatedWithMovement.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                ArmingOff = { DisplayName = ModelLabels.ArmingInAtLeastOneZone.Localize(), CurrentValue = 1, MinValue = 0, MaxValue = 16 },
                ArmedOff = { DisplayName = ModelLabels.ArmedInAtLeastOneZone.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                AllArmedOff = { DisplayName = ModelLabels.ArmedInAllTheZones.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                WarningOff = { DisplayName = ModelLabels.ArmingWithOneSensorActive.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                PreAlarmOff = { DisplayName = ModelLabels.Disarming.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                AlarmOff = { DisplayName = ModelLabels.InAlarmInAtLeastOneZone.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                AckOff = { DisplayName = ModelLabels.WaitingForAResetAndWasInAlarm.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
            };
        }

        /// <summary>
        /// Gets the function item feedbacks feedback options.
        /// </summary>
        /// <param name="f">The f.</param>
        /// <returns></returns>
        private FunctionItem GetFunctionItem_Feedbacks_FeedbackOptions(Core.Function f)
        {
            // Same table again, indexed 7 and tagged with the
            // FunctionItem__Feedbacks_FeedbackOptions family. It pairs with the plain feedback
            // outputs.
            return new FunctionItemAlarmOutputOptions(f, (int)FItems.Feedbacks_FeedbackOptions, FItems.Feedbacks_FeedbackOptions.ToString())
            {
                Family = ElementFamilies.FunctionItem__Feedbacks_FeedbackOptions,

                // On
                DeactivatedWithoutMovementOn = { DisplayName = ModelLabels.DeactivatedWithoutMovement.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                DeactivatedWithMovementOn = { DisplayName = ModelLabels.DeactivatedWithMovement.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                ArmingOn = { DisplayName = ModelLabels.ArmingInAtLeastOneZone.Localize(), CurrentValue = 1, MinValue = 0, MaxValue = 16 },
                ArmedOn = { DisplayName = ModelLabels.ArmedInAtLeastOneZone.Localize(), CurrentValue = 16, MinValue = 0, MaxValue = 16 },
                AllArmedOn = { DisplayName = ModelLabels.ArmedInAllTheZones.Localize(), CurrentValue = 16, MinValue = 0, MaxValue = 16 },
                WarningOn = { DisplayName = ModelLabels.ArmingWithOneSensorActive.Localize(), CurrentValue = 16, MinValue = 0, MaxValue = 16 },
                PreAlarmOn = { DisplayName = ModelLabels.Disarming.Localize(), CurrentValue = 16, MinValue = 0, MaxValue = 16 },
                AlarmOn = { DisplayName = ModelLabels.InAlarmInAtLeastOneZone.Localize(), CurrentValue = 16, MinValue = 0, MaxValue = 16 },
                AckOn = { DisplayName = ModelLabels.WaitingForAResetAndWasInAlarm.Localize(), CurrentValue = 16, MinValue = 0, MaxValue = 16 },
                // Off
                DeactivatedWithoutMovementOff = { DisplayName = ModelLabels.DeactivatedWithoutMovement.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                DeactivatedWithMovementOff = { DisplayName = ModelLabels.DeactivatedWithMovement.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                ArmingOff = { DisplayName = ModelLabels.ArmingInAtLeastOneZone.Localize(), CurrentValue = 1, MinValue = 0, MaxValue = 16 },
                ArmedOff = { DisplayName = ModelLabels.ArmedInAtLeastOneZone.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                AllArmedOff = { DisplayName = ModelLabels.ArmedInAllTheZones.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                WarningOff = { DisplayName = ModelLabels.ArmingWithOneSensorActive.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                PreAlarmOff = { DisplayName = ModelLabels.Disarming.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                AlarmOff = { DisplayName = ModelLabels.InAlarmInAtLeastOneZone.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                AckOff = { DisplayName = ModelLabels.WaitingForAResetAndWasInAlarm.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
            };
        }

        /// <summary>
        /// Gets the function item arming signal.
        /// </summary>
        /// <param name="f">The f.</param>
        /// <returns></returns>
        private static FunctionItem GetFunctionItem_ArmingSignal(Core.Function f)
        {
            // The arming item accepts from 0 to 500 input signals, so a function with no arming
            // source is still valid. Unlike the output items, it sets no ExcludeUsedOutputs.
            var functionItem = new FunctionItemSignal(f, (int)FItems.ArmingSignal, FItems.ArmingSignal.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Arming,
                SignalsToFilter = { MaxNumOfSignals = 500, MinNumOfSignals = 0 }
            };

            // Accepted modalities: keypad, switch, push button, button, PIR and scheduler level.
            // The two predefined-digital families below are added with the extra true argument,
            // unlike these six.
            functionItem.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_KeyPad);
            functionItem.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Switch);
            functionItem.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_PushButton);
            functionItem.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Button);
            functionItem.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Pir);
            functionItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Scheduler_Level);
            // These are the only two criteria here that pass true as the second argument; the
            // first six use its default.
            functionItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital, true);
            functionItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Diagnostic_Fx_Predefined_Digital, true);

            // The exclusion list drops dimmer and Temdis interfaces, analogue temperature and
            // carpark counters, even where a broader criterion would otherwise admit them.
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);  // Temperatura
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);
            // Registers In_Real_Digital as a root modality, the same key that the
            // OptionsByRootMode entry further down supplies options for.
            functionItem.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);
            // Only input-direction signals are offered. FunctionId carries this function's UId
            // into the filter.
            functionItem.SignalsToFilter.Direction = SignalDirections.Input;
            functionItem.SignalsToFilter.FunctionId = f.UId;

            // Push buttons get the EventToggle consume mode with standard behaviour selectable and
            // level disabled, plus an inverted-signal option. Each mode gets its own new list, so
            // options are never shared between modes.
            functionItem.OptionsByMode.Add(SignalModalities.In_Real_Digital_PushButton, new List<Option>());
            functionItem.OptionsByMode[SignalModalities.In_Real_Digital_PushButton].Add(FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.EventToggle, isOnEnabled: true, isOnToggleEnabled: false, isStandardBehaviourSelectable: true, isLevelEnabled: false, isEventDiscreteNegativeEnabled: false));
            functionItem.OptionsByMode[SignalModalities.In_Real_Digital_PushButton].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            // Button receives exactly the same two options as push button.
            functionItem.OptionsByMode.Add(SignalModalities.In_Real_Digital_Button, new List<Option>());
            functionItem.OptionsByMode[SignalModalities.In_Real_Digital_Button].Add(FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.EventToggle, isOnEnabled: true, isOnToggleEnabled: false, isStandardBehaviourSelectable: true, isLevelEnabled: false, isEventDiscreteNegativeEnabled: false));
            functionItem.OptionsByMode[SignalModalities.In_Real_Digital_Button].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            // Switches use Level mode with standard behaviour not selectable, plus the inverted
            // option.
            functionItem.OptionsByMode.Add(SignalModalities.In_Real_Digital_Switch, new List<Option>());
            functionItem.OptionsByMode[SignalModalities.In_Real_Digital_Switch].Add(FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.Level, isOnEnabled: true, isOnToggleEnabled: false, isStandardBehaviourSelectable: false, isLevelEnabled: false, isEventDiscreteNegativeEnabled: false));
            functionItem.OptionsByMode[SignalModalities.In_Real_Digital_Switch].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            // PIR gets only the Level consume mode. It is the one per-mode entry without an
            // inverted-signal option.
            functionItem.OptionsByMode.Add(SignalModalities.In_Real_Digital_Pir, new List<Option>());
            functionItem.OptionsByMode[SignalModalities.In_Real_Digital_Pir].Add(FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.Level, isOnEnabled: true, isOnToggleEnabled: false, isStandardBehaviourSelectable: false, isLevelEnabled: false, isEventDiscreteNegativeEnabled: false));

            // Root-mode options apply by modality family, next to the per-mode entries above. The
            // keypad root uses EventToggle with standard behaviour selectable, plus inversion.
            functionItem.OptionsByRootMode.Add(SignalModalities.In_Real_Digital_KeyPad, new List<Option>());
            functionItem.OptionsByRootMode[SignalModalities.In_Real_Digital_KeyPad].Add(FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.EventToggle, isOnEnabled: true, isOnToggleEnabled: false, isStandardBehaviourSelectable: true, isLevelEnabled: false, isEventDiscreteNegativeEnabled: false));
            functionItem.OptionsByRootMode[SignalModalities.In_Real_Digital_KeyPad].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            // The generic In_Real_Digital root falls back to Level mode with standard behaviour
            // selectable, plus inversion.
            functionItem.OptionsByRootMode.Add(SignalModalities.In_Real_Digital, new List<Option>());
            functionItem.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.Level, isOnEnabled: true, isOnToggleEnabled: false, isStandardBehaviourSelectable: true, isLevelEnabled: false, isEventDiscreteNegativeEnabled: false));
            functionItem.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            // Predefined status signals from other functions are read as Level, standard behaviour
            // not selectable, with inversion available.
            functionItem.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined, new List<Option>());
            functionItem.OptionsByRootMode[SignalModalities.Status_Fx_Predefined].Add(FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.Level, isOnEnabled: true, isOnToggleEnabled: false, isStandardBehaviourSelectable: false, isLevelEnabled: false, isEventDiscreteNegativeEnabled: false));
            functionItem.OptionsByRootMode[SignalModalities.Status_Fx_Predefined].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            // Predefined digital diagnostics get the same Level, not-selectable setup as
            // predefined status, again with inversion.
            functionItem.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());
            functionItem.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.Level, isOnEnabled: true, isOnToggleEnabled: false, isStandardBehaviourSelectable: false, isLevelEnabled: false, isEventDiscreteNegativeEnabled: false));
            functionItem.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            // The caller stores this under key "ArmingSignal". ArmingSignals casts it back to
            // FunctionItemSignal.
            return functionItem;
        }

        /// <summary>
        /// Gets the function item zone function collector.
        /// </summary>
        /// <param name="f">The f.</param>
        /// <returns></returns>
        private static FunctionItem GetFunctionItem_ZoneFunctionCollector(Core.Function f)
        {
            // Accepts from 0 to 500 zone signals, so a main function with no zones attached is
            // allowed.
            var functionItem = new FunctionItemSignal(f, (int)FItems.ZoneFunctionCollector, FItems.ZoneFunctionCollector.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_AlarmZoneCollector,
                SignalsToFilter = { MaxNumOfSignals = 500, MinNumOfSignals = 0 }
            };

            // The single accepted modality is the intruder-zone status. Together with
            // ShowOnlySpecifyModalities, it keeps the list to zone functions.
            functionItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital_IntruderAlarmZone);

            // The carpark counter exclusion is the only one this item sets.
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);
            // Shows only the modalities named in the criteria. Unlike the other signal items, this
            // one sets no root modality, Direction or FunctionId.
            functionItem.SignalsToFilter.ShowOnlySpecifyModalities = true;

            // The zone-status root gets an empty options list, so zone signals carry no
            // consume-mode or inversion options.
            functionItem.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined_Digital_IntruderAlarmZone, new List<Option>());

            // Stored under key "ZoneFunctionCollector" and read back by the property of the same
            // name.
            return functionItem;
        }

        /// <summary>
        /// Gets the function item feedbacks.
        /// </summary>
        /// <param name="f">The f.</param>
        /// <returns></returns>
        private static FunctionItem GetFunctionItem_Feedbacks(Core.Function f)
        {
            // Up to 50 output signals, none required. ExcludeUsedOutputs is set in the
            // initializer, so the filter leaves out outputs it marks as used.
            var functionItem = new FunctionItemSignal(f, (int)FItems.Feedbacks_Feedback, FItems.Feedbacks_Feedback.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals__Feedbacks,
                SignalsToFilter = { MaxNumOfSignals = 50, MinNumOfSignals = 0, ExcludeUsedOutputs = true }
            };

            // Accepted outputs: LED in plain, white and blue, buzzer and relay. The buzzer and
            // alarm-status items accept the same five.
            functionItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led);
            functionItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_White);
            functionItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_Blue);
            functionItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Buzzer);
            functionItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Rele);

            // Excluded modalities: motor, motor rotation, carpark counter and carpark pre-down
            // display. The other two output items repeat this exact list.
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Motor);
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Motor_Rotation);
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Carpark_Predown_Display);
            // Restricts the filter to the Out_Real_Digital root, output direction, and this
            // function's UId.
            functionItem.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital);
            functionItem.SignalsToFilter.Direction = SignalDirections.Output;
            functionItem.SignalsToFilter.FunctionId = f.UId;

            // All outputs under the Out_Real_Digital root share one options list holding just the
            // inverted-signal option.
            functionItem.OptionsByRootMode.Add(SignalModalities.Out_Real_Digital, new List<Option>());
            functionItem.OptionsByRootMode[SignalModalities.Out_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            // The item was built with index Feedbacks_Feedback. The caller stores it under that
            // same name.
            return functionItem;
        }

        /// <summary>
        /// Gets the function item feedbacks buzzer.
        /// </summary>
        /// <param name="f">The f.</param>
        /// <returns></returns>
        private static FunctionItem GetFunctionItem_Feedbacks_Buzzer(Core.Function f)
        {
            // Same limits as the feedback item: 0 to 50 outputs, used outputs excluded. Only the
            // index and key mark it as the buzzer.
            var functionItem = new FunctionItemSignal(f, (int)FItems.Feedbacks_Buzzer, FItems.Feedbacks_Buzzer.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals__Feedbacks,
                SignalsToFilter = { MaxNumOfSignals = 50, MinNumOfSignals = 0, ExcludeUsedOutputs = true }
            };

            // The same five output modalities as the feedback item, with buzzer and relay first;
            // nothing in this code ties order to behaviour.
            functionItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Buzzer);
            functionItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Rele);
            functionItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led);
            functionItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_White);
            functionItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_Blue);

            // Same four exclusions as the feedback item.
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Motor);
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Motor_Rotation);
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Carpark_Predown_Display);
            // Root, direction and function id match the feedback item.
            functionItem.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital);
            functionItem.SignalsToFilter.Direction = SignalDirections.Output;
            functionItem.SignalsToFilter.FunctionId = f.UId;
            functionItem.SignalsToFilter.ExcludeUsedOutputs = true;

            // Only option: signal inversion for any Out_Real_Digital output.
            functionItem.OptionsByRootMode.Add(SignalModalities.Out_Real_Digital, new List<Option>());
            functionItem.OptionsByRootMode[SignalModalities.Out_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            // Stored under key "Feedbacks_Buzzer". FeedbacksBuzzer casts it back to
            // FunctionItemSignal.
            return functionItem;
        }

        /// <summary>
        /// Gets the function item feedbacks alert status.
        /// </summary>
        /// <param name="f">The f.</param>
        /// <returns></returns>
        private static FunctionItem GetFunctionItem_Feedbacks_AlarmStatus(Core.Function f)
        {
            // The third output item: 0 to 50 outputs, used outputs excluded, same feedback family.
            // Index 6 and its key separate it from the other two.
            var functionItem = new FunctionItemSignal(f, (int)FItems.Feedbacks_AlarmStatus, FItems.Feedbacks_AlarmStatus.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals__Feedbacks,
                SignalsToFilter = { MaxNumOfSignals = 50, MinNumOfSignals = 0, ExcludeUsedOutputs = true }
            };

            // Accepts the same five modalities and excludes the same four as the other output
            // items.
            functionItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led);
            functionItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_White);
            functionItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_Blue);
            functionItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Rele);
            functionItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Buzzer);
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Motor);
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Motor_Rotation);
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);
            functionItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Carpark_Predown_Display);
            // Out_Real_Digital root, output direction, and this function's UId, as in the other
            // output items.
            functionItem.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital);
            functionItem.SignalsToFilter.Direction = SignalDirections.Output;
            functionItem.SignalsToFilter.FunctionId = f.UId;
            functionItem.SignalsToFilter.ExcludeUsedOutputs = true;

            // Inversion is the only option offered for these outputs.
            functionItem.OptionsByRootMode.Add(SignalModalities.Out_Real_Digital, new List<Option>());
            functionItem.OptionsByRootMode[SignalModalities.Out_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));
            // Stored under key "Feedbacks_AlarmStatus". FeedbacksAlarmStatus reads it back by that
            // key.
            return functionItem;
        }

        #endregion
    }
}
