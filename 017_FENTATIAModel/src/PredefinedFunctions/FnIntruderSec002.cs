/*
 * Defines the model of a predefined secondary intruder-alarm function. OnSetupFunction builds one
 * Function with a single state signal, three additional states, ten function items, three
 * diagnostic signals and two live commands. The public properties then look those parts back up by
 * key or list position. They return valid data only after OnSetupFunction, or the RawFunction
 * setter, has filled _function, and only while the keys used here match the ones used when adding.
 * The private factory methods build each item: the signal kinds it accepts or rejects, how many
 * signals it takes, its ranges, and the options offered per root modality.
 */
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using System.Collections.Generic;
using FENTATIA.Model.LiveCommands;
using Function = FENTATIA.Model.Core.Function;
using IFunction = FENTATIA.Model.Interfaces.IFunction;

namespace FENTATIA.Model.PredefinedFunctions
{
    /// <summary>
    /// The predefined function whose whole configuration is assembled in OnSetupFunction; every
    /// other member either reads that configuration back or helps build it.
    /// </summary>
    public class FnIntruderSec002 : FnBase
    {
        #region Sub-Classes

        /// <summary>
        /// Each member's ToString() is the key under which its item is stored in FunctionItems and
        /// later read back. The ordinal of each member equals the literal index passed to its
        /// item's constructor: AlarmSignals is 0 and OverrideOff is 9. Those indexes are typed as
        /// literals, so reordering the members does not update them.
        /// </summary>
        public enum FItems
        {
            AlarmSignals,
            Feedbacks_Feedback,
            Feedbacks_Buzzer,
            Feedbacks_AlarmStatus,
            Feedbacks_StressLight,
            Feedbacks_FeedbackOptions,
            Feedbacks_BuzzerOptions,
            Feedbacks_AlarmStatusOptions,
            OverrideOn,
            OverrideOff
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Backing store for RawFunction and the single instance every property reads from. It
        /// stays null until OnSetupFunction assigns it or RawFunction's setter is called.
        /// </summary>
        private Function _function;

        /// <summary>
        /// The optional function argument defaults to null and is only forwarded to FnBase.
        /// </summary>
        public FnIntruderSec002(IFunction fun = default(IFunction)) : base(fun) { }

        #endregion

        #region FnBase implementation

        /// <summary>
        /// Exposes the configured Function through the IFunction interface expected by FnBase.
        /// </summary>
        public override IFunction RawFunction
        {
            get { return _function; }
            // The "as" cast stores null when the assigned IFunction is not a Function, so every
            // property below would then fail on the null field.
            protected set { _function = value as Function; }
        }

        /// <summary>
        /// Builds the complete function in a fixed order. The Function is created first, because
        /// every later step adds signals, states, items or commands to that same instance and
        /// passes it to the factories.
        /// </summary>
        protected override void OnSetupFunction()
        {
            // The label generator given here belongs to this function type. The family value marks
            // the Function as a secondary intruder alarm.
            _function = new Function("FN__IntruderSec002", ElementFamilies.Function__IntruderAlarmSecondary, new FnIntruderSec002SignalStateLabelGenerator());

            //--- Setup Provided Signals ---
            _function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Digital_IntruderAlarmZone));
            // InfoEvent and InfoLevel get identical settings: the range -1 to 1 with continuous
            // selection enabled.
            _function.StateOption.InfoEvent.MinValue = -1;
            _function.StateOption.InfoEvent.MaxValue = 1;
            _function.StateOption.InfoEvent.IsContinuousSelection = true;
            // Same range and selection mode as InfoEvent just above, so the level and the event
            // accept the same values.
            _function.StateOption.InfoLevel.MinValue = -1;
            _function.StateOption.InfoLevel.MaxValue = 1;
            _function.StateOption.InfoLevel.IsContinuousSelection = true;

            //--- Setup Additional States ---
            _function.AdditionalStates.Add("diagnostic_flags", new FunctionAdditionalState(_function, "diagnostic_flags", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.DiagnosticFlag.Localize()));
            // The "arming_timer" key must match the string read by AddStateArmingTimer. It is
            // edited as a time in seconds and stored as an unsigned short, so 0 to 65535 seconds.
            _function.AdditionalStates.Add("arming_timer", new FunctionAdditionalState(_function, "arming_timer", ParameterEditorTypes.Time, MeasureUnits.Seconds, ParameterDataType.unsignedShort, ModelLabels.ArmingTimerSec.Localize()));
            // The "disarming_timer" key is read back by AddStateDisarmingTimer and uses the same
            // time editor, unit and data type as the arming timer.
            _function.AdditionalStates.Add("disarming_timer", new FunctionAdditionalState(_function, "disarming_timer", ParameterEditorTypes.Time, MeasureUnits.Seconds, ParameterDataType.unsignedShort, ModelLabels.DisarmingTimerSec.Localize()));

            //--- Setup Function Items ---
            _function.FunctionItems.Add(FItems.AlarmSignals.ToString(), GetFunctionItem_AlarmSignals(_function));
            // Items are added by name, not by position, so this insertion order differs from the
            // enum order without affecting lookups. Each item's numeric index is set inside its
            // own factory method.
            _function.FunctionItems.Add(FItems.Feedbacks_Feedback.ToString(), GetFunctionItem_Feedbacks_Feedback(_function));
            // The options item for the Feedback signals gets index 5, which matches its enum
            // ordinal even though it is added third.
            _function.FunctionItems.Add(FItems.Feedbacks_FeedbackOptions.ToString(), GetFunctionItem_Feedbacks_FeedbackOptions(_function));
            _function.FunctionItems.Add(FItems.Feedbacks_Buzzer.ToString(), GetFunctionItem_Feedbacks_Buzzer(_function));
            _function.FunctionItems.Add(FItems.Feedbacks_BuzzerOptions.ToString(), GetFunctionItem_Feedbacks_BuzzerOptions(_function));
            _function.FunctionItems.Add(FItems.Feedbacks_AlarmStatus.ToString(), GetFunctionItem_Feedbacks_AlarmStatus(_function));
            _function.FunctionItems.Add(FItems.Feedbacks_AlarmStatusOptions.ToString(), GetFunctionItem_Feedbacks_AlarmStatusOptions(_function));
            _function.FunctionItems.Add(FItems.Feedbacks_StressLight.ToString(), GetFunctionItem_Feedbacks_StressLight(_function));
            // The override items come from FnBase helpers rather than local factories. The
            // explicit index 8 keeps them in step with the enum ordinals.
            _function.FunctionItems.Add(FItems.OverrideOn.ToString(), GetFunctionItemBase_OverrideHigh(_function, 8, FItems.OverrideOn.ToString()));
            // Index 9, the last one, pairs with OverrideOff in the same way that 8 pairs with
            // OverrideOn.
            _function.FunctionItems.Add(FItems.OverrideOff.ToString(), GetFunctionItemBase_OverrideLow(_function, 9, FItems.OverrideOff.ToString()));

            //--- Setup Diagnostic Signals ---
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetFunctionDiagnosticSignal(_function, DiagnosticFamily.Automation_Disable, SignalModalities.Diagnostic_Fx_Predefined_Digital_AlarmAutomationDisable, SchedulerPriority.MEDIUM_PRIORITY, 1, 1, "automation_disabled"));
            // The three diagnostic signals share the same factory call and medium priority. They
            // differ in diagnostic family, modality, the number 1, 2 or 3 in the fifth argument,
            // and the system name in the last argument.
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetFunctionDiagnosticSignal(_function, DiagnosticFamily.Override_High_Active, SignalModalities.Diagnostic_Fx_Predefined_Digital_AlarmArmed, SchedulerPriority.MEDIUM_PRIORITY, 2, 1, "ovr_high_active"));
            // This last diagnostic signal has the system name "ovr_low_active" and pairs with the
            // low override item added above.
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetFunctionDiagnosticSignal(_function, DiagnosticFamily.Override_Low_Active, SignalModalities.Diagnostic_Fx_Predefined_Digital_AlarmDisarmed, SchedulerPriority.MEDIUM_PRIORITY, 3, 1, "ovr_low_active"));

            // Turn On
            _function.AvailableLiveCommands.Add(Commands.TurnOn, LiveCommandFactory.GetLiveCommandZoneAlarm(_function, Commands.TurnOn, ParameterEditorTypes.PushButton, true));
            // Turn Off
            _function.AvailableLiveCommands.Add(Commands.TurnOff, LiveCommandFactory.GetLiveCommandZoneAlarm(_function, Commands.TurnOff, ParameterEditorTypes.PushButton, false));
        }

        #endregion

        #region Provided Signals

        /// <summary>
        /// Returns the first entry of the State list. It relies on the status signal having been
        /// the first, and only, state signal added during setup.
        /// </summary>
        public override ISignal SignalStatus => _function.ProvidedSignals[SignalDirections.State][0];

        #endregion Provided Signals
        #region Function Items

        /// <summary>
        /// Reads the item stored under the AlarmSignals key. The "as" cast yields null if that key
        /// holds an item of another type.
        /// </summary>
        public FunctionItemSignalWithTwoIntRange AlarmSignals => _function.FunctionItems[FItems.AlarmSignals.ToString()] as FunctionItemSignalWithTwoIntRange;

        public FunctionItemInfo Feedbacks => _function.FunctionItems[FItems.Feedbacks_AlarmStatusOptions.ToString()] as FunctionItemInfo;
        /// <summary>
        /// Reads the options item built with index 7 that holds the on/off values for the
        /// alarm-status outputs.
        /// </summary>
        public FunctionItemAlarmOutputOptions Feedbacks_AlarmStatusOptions => _function.FunctionItems[FItems.Feedbacks_AlarmStatusOptions.ToString()] as FunctionItemAlarmOutputOptions;
        /// <summary>
        /// Lookups here use the same enum ToString keys as setup. The property names drop the
        /// underscore, but the keys do not.
        /// </summary>
        public FunctionItemSignal FeedbacksFeedback => _function.FunctionItems[FItems.Feedbacks_Feedback.ToString()] as FunctionItemSignal;
        /// <summary>
        /// Options item for the general Feedback outputs, built with the same per-state values as
        /// the alarm-status options.
        /// </summary>
        public FunctionItemAlarmOutputOptions Feedbacks_FeedbackOptions => _function.FunctionItems[FItems.Feedbacks_FeedbackOptions.ToString()] as FunctionItemAlarmOutputOptions;
        public FunctionItemSignal FeedbacksBuzzer => _function.FunctionItems[FItems.Feedbacks_Buzzer.ToString()] as FunctionItemSignal;
        /// <summary>
        /// Options item for the buzzer outputs. In it, several states have their on and off values
        /// swapped compared with the other two options items.
        /// </summary>
        public FunctionItemAlarmOutputOptions Feedbacks_BuzzerOptions => _function.FunctionItems[FItems.Feedbacks_BuzzerOptions.ToString()] as FunctionItemAlarmOutputOptions;
        public FunctionItemSignal FeedbacksAlarmStatus => _function.FunctionItems[FItems.Feedbacks_AlarmStatus.ToString()] as FunctionItemSignal;
        /// <summary>
        /// The stress-light item is built as a two-range item, so it is cast to that type rather
        /// than to FunctionItemSignal.
        /// </summary>
        public FunctionItemSignalWithTwoIntRange FeedbacksStressLight => _function.FunctionItems[FItems.Feedbacks_StressLight.ToString()] as FunctionItemSignalWithTwoIntRange;

        #endregion

        #region Additional States

        /// <summary>
        /// Each additional-state property indexes by the same literal key used when the state was
        /// added. A mismatched key would fail only at lookup time.
        /// </summary>
        public IAdditionalState AddStateArmingTimer => _function.AdditionalStates["arming_timer"];
        public IAdditionalState AddStateDisarmingTimer => _function.AdditionalStates["disarming_timer"];
        /// <summary>
        /// The property name keeps its spelling as it stands. It reads the "diagnostic_flags"
        /// state, which is stored as an unsigned short and edited in a text box.
        /// </summary>
        public IAdditionalState AddStateDiagnosticFalgs => _function.AdditionalStates["diagnostic_flags"];

        #endregion

        #region Function Itmes

        /// <summary>
        /// The override items are read by the same enum-name keys used when FnBase's helpers
        /// created them at indexes 8 and 9.
        /// </summary>
        public FunctionItemSignal OverrideOn => _function.FunctionItems[FItems.OverrideOn.ToString()] as FunctionItemSignal;
        public FunctionItemSignal OverrideOff => _function.FunctionItems[FItems.OverrideOff.ToString()] as FunctionItemSignal;

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds the options item at index 7. Every On and Off value accepts 0 to 16. The
        /// deactivated states default to 0 for both On and Off, and Arming defaults to 1 for both.
        /// Armed, AllArmed, Warning, PreAlarm, Alarm and Ack default to 16 for On and 0 for Off.
        /// These defaults are the same as the Feedback options and differ only in family and index.
        /// </summary>
        private FunctionItem GetFunctionItem_Feedbacks_AlarmStatusOptions(Function f)
        {
            return new FunctionItemAlarmOutputOptions(f, 7, FItems.Feedbacks_AlarmStatusOptions.ToString())
            {
                Family = ElementFamilies.FunctionItem__Alarm_Output_Options,
                DeactivatedWithoutMovementOn = { DisplayName = ModelLabels.DeactivatedWithoutMovement.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                DeactivatedWithoutMovementOff = { DisplayName = ModelLabels.DeactivatedWithoutMovement.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                DeactivatedWithMovementOn = { DisplayName = ModelLabels.DeactivatedWithMovement.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                DeactivatedWithMovementOff = { DisplayName = ModelLabels.DeactivatedWithMovement.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                ArmingOn = { DisplayName = ModelLabels.Arming.Localize(), CurrentValue = 1, MinValue = 0, MaxValue = 16 },
                ArmingOff = { DisplayName = ModelLabels.Arming.Localize(), CurrentValue = 1, MinValue = 0, MaxValue = 16 },
                ArmedOn = { DisplayName = ModelLabels.Armed.Localize(), CurrentValue = 16, MinValue = 0, MaxValue = 16 },
                ArmedOff = { DisplayName = ModelLabels.Armed.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                AllArmedOn = { DisplayName = ModelLabels.AllArmed.Localize(), CurrentValue = 16, MinValue = 0, MaxValue = 16 },
                AllArmedOff = { DisplayName = ModelLabels.AllArmed.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                WarningOn = { DisplayName = ModelLabels.Warning.Localize(), CurrentValue = 16, MinValue = 0, MaxValue = 16 },
                WarningOff = { DisplayName = ModelLabels.Warning.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                PreAlarmOn = { DisplayName = ModelLabels.PreAlarm.Localize(), CurrentValue = 16, MinValue = 0, MaxValue = 16 },
                PreAlarmOff = { DisplayName = ModelLabels.PreAlarm.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                AlarmOn = { DisplayName = ModelLabels.Alarm.Localize(), CurrentValue = 16, MinValue = 0, MaxValue = 16 },
                AlarmOff = { DisplayName = ModelLabels.Alarm.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                AckOn = { DisplayName = ModelLabels.PendingACK.Localize(), CurrentValue = 16, MinValue = 0, MaxValue = 16 },
                AckOff = { DisplayName = ModelLabels.PendingACK.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 }
            };
        }
        /// <summary>
        /// Builds the buzzer options item at index 6, with the same 0 to 16 limits. Armed, AllArmed
        /// and Warning are reversed relative to the other options: On defaults to 0 and Off to 16.
        /// PreAlarm, Alarm and Ack keep 16 for On and 0 for Off, and Arming stays 1 for both.
        /// </summary>
        private FunctionItem GetFunctionItem_Feedbacks_BuzzerOptions(Function f)
        {
            return new FunctionItemAlarmOutputOptions(f, 6, FItems.Feedbacks_BuzzerOptions.ToString())
            {
                Family = ElementFamilies.FunctionItem__Feedbacks_BuzzerOptions,
                DeactivatedWithoutMovementOn = { DisplayName = ModelLabels.DeactivatedWithoutMovement.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                DeactivatedWithoutMovementOff = { DisplayName = ModelLabels.DeactivatedWithoutMovement.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                DeactivatedWithMovementOn = { DisplayName = ModelLabels.DeactivatedWithMovement.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                DeactivatedWithMovementOff = { DisplayName = ModelLabels.DeactivatedWithMovement.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                ArmingOn = { DisplayName = ModelLabels.Arming.Localize(), CurrentValue = 1, MinValue = 0, MaxValue = 16 },
                ArmingOff = { DisplayName = ModelLabels.Arming.Localize(), CurrentValue = 1, MinValue = 0, MaxValue = 16 },
                ArmedOn = { DisplayName = ModelLabels.Armed.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                ArmedOff = { DisplayName = ModelLabels.Armed.Localize(), CurrentValue = 16, MinValue = 0, MaxValue = 16 },
                AllArmedOn = { DisplayName = ModelLabels.AllArmed.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                AllArmedOff = { DisplayName = ModelLabels.AllArmed.Localize(), CurrentValue = 16, MinValue = 0, MaxValue = 16 },
                WarningOn = { DisplayName = ModelLabels.Warning.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                WarningOff = { DisplayName = ModelLabels.Warning.Localize(), CurrentValue = 16, MinValue = 0, MaxValue = 16 },
                PreAlarmOn = { DisplayName = ModelLabels.PreAlarm.Localize(), CurrentValue = 16, MinValue = 0, MaxValue = 16 },
                PreAlarmOff = { DisplayName = ModelLabels.PreAlarm.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                AlarmOn = { DisplayName = ModelLabels.Alarm.Localize(), CurrentValue = 16, MinValue = 0, MaxValue = 16 },
                AlarmOff = { DisplayName = ModelLabels.Alarm.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                AckOn = { DisplayName = ModelLabels.PendingACK.Localize(), CurrentValue = 16, MinValue = 0, MaxValue = 16 },
                AckOff = { DisplayName = ModelLabels.PendingACK.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 }
            };
        }
        /// <summary>
        /// Builds the Feedback options item at index 5. Its default values match the alarm-status
        /// options item exactly, so changing one without the other makes the two output groups
        /// behave differently.
        /// </summary>
        private FunctionItem GetFunctionItem_Feedbacks_FeedbackOptions(Function f)
        {
            return new FunctionItemAlarmOutputOptions(f, 5, FItems.Feedbacks_FeedbackOptions.ToString())
            {
                Family = ElementFamilies.FunctionItem__Feedbacks_FeedbackOptions,
                DeactivatedWithoutMovementOn = { DisplayName = ModelLabels.DeactivatedWithoutMovement.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                DeactivatedWithoutMovementOff = { DisplayName = ModelLabels.DeactivatedWithoutMovement.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                DeactivatedWithMovementOn = { DisplayName = ModelLabels.DeactivatedWithMovement.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                DeactivatedWithMovementOff = { DisplayName = ModelLabels.DeactivatedWithMovement.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                ArmingOn = { DisplayName = ModelLabels.Arming.Localize(), CurrentValue = 1, MinValue = 0, MaxValue = 16 },
                ArmingOff = { DisplayName = ModelLabels.Arming.Localize(), CurrentValue = 1, MinValue = 0, MaxValue = 16 },
                ArmedOn = { DisplayName = ModelLabels.Armed.Localize(), CurrentValue = 16, MinValue = 0, MaxValue = 16 },
                ArmedOff = { DisplayName = ModelLabels.Armed.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                AllArmedOn = { DisplayName = ModelLabels.AllArmed.Localize(), CurrentValue = 16, MinValue = 0, MaxValue = 16 },
                AllArmedOff = { DisplayName = ModelLabels.AllArmed.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                WarningOn = { DisplayName = ModelLabels.Warning.Localize(), CurrentValue = 16, MinValue = 0, MaxValue = 16 },
                WarningOff = { DisplayName = ModelLabels.Warning.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                PreAlarmOn = { DisplayName = ModelLabels.PreAlarm.Localize(), CurrentValue = 16, MinValue = 0, MaxValue = 16 },
                PreAlarmOff = { DisplayName = ModelLabels.PreAlarm.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                AlarmOn = { DisplayName = ModelLabels.Alarm.Localize(), CurrentValue = 16, MinValue = 0, MaxValue = 16 },
                AlarmOff = { DisplayName = ModelLabels.Alarm.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 },
                AckOn = { DisplayName = ModelLabels.PendingACK.Localize(), CurrentValue = 16, MinValue = 0, MaxValue = 16 },
                AckOff = { DisplayName = ModelLabels.PendingACK.Localize(), CurrentValue = 0, MinValue = 0, MaxValue = 16 }
            };
        }
        /// <summary>
        /// Builds item 0, the input signals that drive the alarm. It accepts zero to 50 signals and
        /// carries two ranges, arming and disarming delay. Each range runs 0 to 300 seconds,
        /// defaults to 0, and is stored under the parameter names "arming_delay" and
        /// "disarming_delay" as an unsigned short. For example, a 120 s arming delay fits inside
        /// both the range and the data type.
        /// </summary>
        private static FunctionItem GetFunctionItem_AlarmSignals(Function f)
        {
            FunctionItemSignalWithTwoIntRange fi = new FunctionItemSignalWithTwoIntRange(f, 0, FItems.AlarmSignals.ToString(),
                                                                                                ModelLabels.ArmingTimeSec.Localize(), 0, 300, MeasureUnits.Seconds, 0,
                                                                                                ModelLabels.DisarmingTimeSec.Localize(), 0, 300, MeasureUnits.Seconds, 0
            )
            {
                Family = ElementFamilies.FunctionItem__Signals__Alarm,
                SignalsToFilter = { MaxNumOfSignals = 50, MinNumOfSignals = 0 },
                RangeOne = { ParameterSystemName = "arming_delay", ParameterDataFormat = ParameterDataType.unsignedShort, Name = ModelLabels.ArmingTimeSec.Localize() },
                RangeTwo = { ParameterSystemName = "disarming_delay", ParameterDataFormat = ParameterDataType.unsignedShort, Name = ModelLabels.DisarmingTimeSec.Localize() }
            };
            // Fix some tedious property
            fi.RangeOne.ResetUId();
            // These settings are applied after the object initializer and after ResetUId. Both
            // ranges end with an integer slider editor in the Settings group.
            fi.RangeOne.EditorType = ParameterEditorTypes.SliderInt;
            fi.RangeOne.ParGroupCategory = ParameterGroupCategory.Settings;
            fi.RangeTwo.ResetUId();
            // RangeTwo gets the same reset, editor and group as RangeOne, so the two delays look
            // and behave alike in the editor.
            fi.RangeTwo.EditorType = ParameterEditorTypes.SliderInt;
            fi.RangeTwo.ParGroupCategory = ParameterGroupCategory.Settings;

            // Accepted kinds: PIR and switch inputs, scheduler-level status, and predefined
            // digital status and diagnostic signals. Only the last two are added with the extra
            // true argument.
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Pir);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Switch);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Scheduler_Level);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital, true);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Diagnostic_Fx_Predefined_Digital, true);
            // These four kinds are listed for exclusion even though they fall under the
            // In_Real_Digital root added below. This lets dimmer, Temdis, temperature-data and
            // carpark-counter inputs be rejected individually.
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);
            // Sets In_Real_Digital as the root modality, with the filter direction Output and the
            // filter bound to this function's UId. That means f must already have its UId when
            // this runs.
            fi.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);
            fi.SignalsToFilter.Direction = SignalDirections.Output;
            // The filter is tied to the function being built, which is why f is passed into the
            // factory rather than read from the field.
            fi.SignalsToFilter.FunctionId = f.UId;

            // Three root modes each get their own list with the same two options, filter delay and
            // inverted. The status key is the broader Status_Fx_Predefined rather than the digital
            // modality used in the criteria.
            fi.OptionsByRootMode.Add(SignalModalities.In_Real_Digital, new List<Options.Option>());
            fi.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Filter_Delay));
            fi.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));
            // Option list for predefined status sources: the same filter delay and inverted
            // options as for the real digital inputs.
            fi.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined, new List<Options.Option>());
            fi.OptionsByRootMode[SignalModalities.Status_Fx_Predefined].Add(FactoryOption.GetOption(OptionFamilies.Signal_Filter_Delay));
            fi.OptionsByRootMode[SignalModalities.Status_Fx_Predefined].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));
            // Option list for predefined diagnostic sources, again filter delay followed by
            // inverted.
            fi.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Options.Option>());
            fi.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Filter_Delay));
            fi.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            return fi;
        }
        /// <summary>
        /// Builds item 1, the general feedback outputs. It takes up to 10 real digital outputs:
        /// LEDs in three variants, buzzers and relays. Motor outputs are excluded.
        /// </summary>
        private static FunctionItem GetFunctionItem_Feedbacks_Feedback(Function f)
        {
            FunctionItemSignal fi = new FunctionItemSignal(f, 1, FItems.Feedbacks_Feedback.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals__Feedbacks,
                SignalsToFilter = { MaxNumOfSignals = 10, MinNumOfSignals = 0, ExcludeUsedOutputs = true },
            };
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_White);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_Blue);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Buzzer);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Rele);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Motor);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Motor_Rotation);
            // The existing reason applies to this line and the next one, which together keep
            // carpark-related signals out of this item.
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter); // to prevent binding with the system function items
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Carpark_Predown_Display); // to prevent binding with the system function items
            fi.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital);
            fi.SignalsToFilter.Direction = SignalDirections.Output;
            fi.SignalsToFilter.FunctionId = f.UId;
            // ExcludeUsedOutputs is set here as well as in the initializer, so the value is true
            // no matter which assignment runs last.
            fi.SignalsToFilter.ExcludeUsedOutputs = true;

            // Outputs get only the inverted option, with no filter delay, unlike the input signals
            // of item 0.
            fi.OptionsByRootMode.Add(SignalModalities.Out_Real_Digital, new List<Options.Option>());
            fi.OptionsByRootMode[SignalModalities.Out_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            return fi;
        }
        /// <summary>
        /// Builds item 2 for buzzer feedback. It accepts the same five output kinds as item 1,
        /// listed with buzzer and relay first. Its exclusions, limits and options are also the same
        /// as item 1.
        /// </summary>
        private static FunctionItem GetFunctionItem_Feedbacks_Buzzer(Function f)
        {
            FunctionItemSignal fi = new FunctionItemSignal(f, 2, FItems.Feedbacks_Buzzer.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals__Feedbacks,
                SignalsToFilter = { MaxNumOfSignals = 10, MinNumOfSignals = 0, ExcludeUsedOutputs = true },
            };
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Buzzer);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Rele);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_White);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_Blue);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Motor);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Motor_Rotation);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter); // to prevent binding with the system function items
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Carpark_Predown_Display); // to prevent binding with the system function items
            fi.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital);
            fi.SignalsToFilter.Direction = SignalDirections.Output;
            fi.SignalsToFilter.FunctionId = f.UId;
            // As in item 1, ExcludeUsedOutputs is assigned both in the initializer and here.
            fi.SignalsToFilter.ExcludeUsedOutputs = true;

            fi.OptionsByRootMode.Add(SignalModalities.Out_Real_Digital, new List<Options.Option>());
            fi.OptionsByRootMode[SignalModalities.Out_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));
            return fi;
        }
        /// <summary>
        /// Builds item 3 for alarm-status outputs, with up to 10 outputs of the same five kinds. It
        /// excludes motors and carpark counters, and offers only the inverted option.
        /// </summary>
        private static FunctionItem GetFunctionItem_Feedbacks_AlarmStatus(Function f)
        {
            FunctionItemSignal fi = new FunctionItemSignal(f, 3, FItems.Feedbacks_AlarmStatus.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals__Feedbacks,
                SignalsToFilter = { MaxNumOfSignals = 10, MinNumOfSignals = 0, ExcludeUsedOutputs = true }
            };
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_White);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_Blue);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Rele);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Buzzer);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Motor);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Motor_Rotation);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter); // to prevent binding with the system function items
            // The root modality, direction and function binding follow the same pattern as the
            // other two feedback items.
            fi.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital);
            fi.SignalsToFilter.Direction = SignalDirections.Output;
            fi.SignalsToFilter.FunctionId = f.UId;
            fi.SignalsToFilter.ExcludeUsedOutputs = true;

            fi.OptionsByRootMode.Add(SignalModalities.Out_Real_Digital, new List<Options.Option>());
            fi.OptionsByRootMode[SignalModalities.Out_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));
            return fi;
        }
        /// <summary>
        /// Builds item 4, the stress-light targets. RangeOne is a flashing time of 0 to 60 seconds,
        /// defaulting to 1. RangeTwo is first configured as a read-only off delay of 0 to 600
        /// seconds (10 × 60).
        /// </summary>
        private static FunctionItem GetFunctionItem_Feedbacks_StressLight(Function f)
        {
            FunctionItemSignalWithTwoIntRange fi = new FunctionItemSignalWithTwoIntRange(f, 4, FItems.Feedbacks_StressLight.ToString(), ModelLabels.FlashingTimeSec.Localize(), 0, 60, MeasureUnits.Seconds, 1)
            {
                Family = ElementFamilies.FunctionItem__Signals__Feedbacks_StressLight,
                IsRangeTwoEnabled = true,
                RangeTwo =
                {
                    IsEnabled = true,
                    MinValue = 0,
                    MaxValue = (10 * 60),
                    CurrentValue = 0,
                    MeasureUnit = MeasureUnits.Seconds,
                    DisplayName = ModelLabels.DelayOff.Localize(),
                    IsEditable = false,
                },
            };
            // These two assignments run after the initializer. They leave RangeTwo and its
            // item-level flag disabled while keeping the limits set above.
            fi.RangeTwo.IsEnabled = false;
            fi.IsRangeTwoEnabled = false;

            // Accepts zero to 50 signals, matching item 0's limit rather than the 10 used by the
            // feedback output items.
            fi.SignalsToFilter.MaxNumOfSignals = 50;
            fi.SignalsToFilter.MinNumOfSignals = 0;
            // The stress light binds to the status signals of five lux-type functions, not to
            // physical outputs. Unlike the other items, this one sets no root modality and no
            // direction.
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital_Lux);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital_Lux_Dimmer);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital_Lux_Constant);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital_Lux_Compatibility_Dimmer);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital_Lux_Dali);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);   // to prevent binding with the system function items
            // Limits the offered signals to the modalities added just above. The carpark-counter
            // exclusion stays in place as a further filter.
            fi.SignalsToFilter.ShowOnlySpecifyModalities = true;

            // As in the feedback items, outputs already in use are left out of the choices.
            fi.SignalsToFilter.ExcludeUsedOutputs = true;
            fi.SignalsToFilter.FunctionId = f.UId;

            //------- Options -------
            fi.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined_Digital_Lux, new List<Options.Option>());
            // Every lux modality gets its own entry with an empty list, so no per-signal options
            // are offered for any of them.
            fi.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined_Digital_Lux_Dimmer, new List<Options.Option>());
            fi.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined_Digital_Lux_Constant, new List<Options.Option>());
            fi.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined_Digital_Lux_Compatibility_Dimmer, new List<Options.Option>());
            fi.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined_Digital_Lux_Dali, new List<Options.Option>());

            // The item is returned with RangeTwo disabled and no options in any of its five lists.
            return fi;
        }
        
        #endregion
    }
}
