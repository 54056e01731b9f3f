/*
 * Builds the model of a constant-light dimming function. OnSetupFunction creates one Function and
 * attaches to it four additional ids, a state signal, named additional states, many configured
 * function items, six diagnostic signals and a table of live commands. Private static helpers each
 * build one function item: they set its signal filter (accepted modalities, roots, exclusions,
 * signal counts, direction), set the option lists offered per modality, and return it for
 * OnSetupFunction to store under its FItems name. Some items are linked as slaves of a master item
 * created before them, so the creation order inside OnSetupFunction matters. The public properties
 * read back from the shared _function field by the same string keys and list positions, so those
 * keys and positions must stay in step with setup.
 */
using System.Collections.Generic;

using FENTATIA.Common;

using FENTATIA.Model.Common;
using FENTATIA.Model.Configurations;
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
    /// Concrete FnBase subclass. All of its model state lives in _function, which OnSetupFunction
    /// or the RawFunction setter fills. Every property depends on that field being set first.
    /// </summary>
    public class FnLight005 : FnBase
    {
        /// <summary>
        /// Upper bound shared by the state event range, the PIR action, the energy-save action, the
        /// corridor-light action, the S2–S5 scenery values, the sequence set range and the Lux live
        /// command. Changing it moves all of those limits together. The virtual-off threshold and
        /// the calibration ranges use their own literals, so they do not follow it.
        /// </summary>
        private const int Currentluxforconstanlight = 30002;

        /// <summary>
        /// The single model object that every method and property here reads or writes.
        /// OnSetupFunction creates it and the RawFunction setter can replace it.
        /// </summary>
        private Function _function;

        /// <summary>
        /// Each member's ToString() is its key in FunctionItems, and helpers that take an FItems
        /// use its numeric position as the item id (Outputs 0 through RecoverySignal 34). Other
        /// helpers pass literal ids that happen to equal these positions, for example 21 for
        /// MotionDetection and 30 for RelePowerSupply. Inserting or reordering members therefore
        /// shifts the enum-derived ids but not the literals.
        /// </summary>
        public enum FItems
        {
            /// <summary>
            /// Output group
            /// </summary>
            Outputs,

            /// <summary>
            /// Value 1. GetFunctionItem_DimmerOptions builds this item with the literal id 1 and
            /// hangs it under Outputs as a slave.
            /// </summary>
            DimmerOptions,

            /// <summary>
            /// Value 2, which matches the literal id passed by GetFunctionItem_Feedback.
            /// </summary>
            Feedback,

            /// <summary>
            /// Input group
            /// </summary>
            Inputs,

            /// <summary>
            /// Input 100%
            /// </summary>
            Inputs_100P,

            /// <summary>
            /// Input OFF
            /// </summary>
            Inputs_Off,

            Inputs_Off_InfoScenery,

            /// <summary>
            /// Input S1
            /// </summary>
            Inputs_S1,

            Inputs_S1_InfoScenery,

            /// <summary>
            /// Input S2
            /// </summary>
            Inputs_S2,

            /// <summary>
            /// Key for the slave scenery item that holds the S2 lux value, built by the
            /// eight-argument GetFunctionItem_SceneryInfo. The S3, S4 and S5 entries below follow
            /// the same pattern, with defaults 300, 400 and 500.
            /// </summary>
            Inputs_S2_InfoScenery,

            /// <summary>
            /// Input S3
            /// </summary>
            Inputs_S3,

            Inputs_S3_InfoScenery,

            /// <summary>
            /// Input S4
            /// </summary>
            Inputs_S4,

            Inputs_S4_InfoScenery,

            /// <summary>
            /// Input S5
            /// </summary>
            Inputs_S5,

            Inputs_S5_InfoScenery,

            /// <summary>
            /// Value 17. This is the parent info item to which the input items and the S2–S5
            /// scenery values attach as slaves.
            /// </summary>
            SceneryInfo,
            /// <summary>
            /// Value 18, which is the literal id GetFunctionItem_EnergySaveTimeoutWithEvents
            /// passes.
            /// </summary>
            EnergySaveTimeoutWithEvents,
            /// <summary>
            /// SequenceA and SequenceB (values 19 and 20) are built by the same helper and differ
            /// only in name and id.
            /// </summary>
            SequenceA,
            SequenceB,
            /// <summary>
            /// MotionDetection through RelePowerSupply (values 21 to 30) are all built with literal
            /// ids equal to these values.
            /// </summary>
            MotionDetection,
            Luxmeter,
            ConstantLightSettings,
            FunctionStateSetNumber,
            AnalogueOutput,
            Scheduler,

            StopAutomation,

            OverrideOn,

            OverrideOff,
            RelePowerSupply,
            /// <summary>
            /// OutputZone1, OutputZone2, CorridorLight and RecoverySignal (values 31 to 34) take
            /// their ids from (int)fItem, so they follow any change in member order.
            /// </summary>
            OutputZone1,
            OutputZone2,
            CorridorLight,
            RecoverySignal
        };

        #region Additional id names

        public const string IdsName_SecondaryUId = "MultipulseFxUId";
        /// <summary>
        /// Reads the id stored under the key above through .Value. It is meaningful only once
        /// OnSetupFunction, or an assigned raw function, has stored an id under that name.
        /// </summary>
        public int MultipulseFxUId => _function.GetAdditionalId(IdsName_SecondaryUId).Value;

        public const string IdsName_MasterUId = "master_zone";
        /// <summary>
        /// MasterUId, Zone1UId and Zone2UId are independent ids, each taken separately from
        /// UIdHelper during setup. None is derived from another.
        /// </summary>
        public int MasterUId => _function.GetAdditionalId(IdsName_MasterUId).Value;

        public const string IdsName_Zone1UId = "slave_zone_1";
        public int Zone1UId => _function.GetAdditionalId(IdsName_Zone1UId).Value;

        public const string IdsName_Zone2UId = "slave_zone_2";
        public int Zone2UId => _function.GetAdditionalId(IdsName_Zone2UId).Value;

        #endregion

        /// <summary>
        /// Hands the optional existing function to FnBase and does nothing else. _function is not
        /// assigned here.
        /// </summary>
        public FnLight005(IFunction fun = null) : base(fun)
        {
        }

        /// <summary>
        /// Builds the whole model in one pass. Items passed as masters (outputs, scenery info,
        /// luxmeter, stop automation) are created before the items that attach to them. The state
        /// event range is set before GetFunctionItem_MotionDetection copies its minimum, so moving
        /// blocks around can silently change those links and ranges.
        /// </summary>
        protected override void OnSetupFunction()
        {
            // Creates the model with its type code, element family and label generator. Every
            // later step attaches to this object, and the helpers below bind EventStateLabelGetter
            // to its StateLabel, so this line must come first.
            _function = new Function("FN__LGT005", ElementFamilies.Function__LightConstant, new FnLight005SignalStateLabelGenerator());

            #region IDs
            // Each call takes a new id from UIdHelper, so every set-up instance gets its own four
            // ids. The properties in the Additional id names region read them back under the same
            // keys.
            _function.SetAdditionalId(IdsName_SecondaryUId, UIdHelper.GetNewId());
            _function.SetAdditionalId(IdsName_MasterUId, UIdHelper.GetNewId());
            _function.SetAdditionalId(IdsName_Zone1UId, UIdHelper.GetNewId());
            _function.SetAdditionalId(IdsName_Zone2UId, UIdHelper.GetNewId());
            #endregion IDs

            #region Creation of the general function

            #region Provided signals

            // Provided signals
            _function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function,
                SignalModalities.Status_Fx_Predefined_Digital_Lux_Constant, 0d, MeasureUnits.None));

            #endregion Provided signals

            // The event range runs from -1 to Currentluxforconstanlight (30002) with continuous
            // selection. The PIR action later reuses this -1 as its own minimum, and the
            // energy-save and corridor-light actions repeat the same -1..30002 bounds.
            _function.StateOption.InfoEvent.MinValue = -1;
            _function.StateOption.InfoEvent.MaxValue = Currentluxforconstanlight;
            _function.StateOption.InfoEvent.IsContinuousSelection = true;

            // The level range is much narrower, -1 to 1, also with continuous selection.
            _function.StateOption.InfoLevel.MinValue = -1;
            _function.StateOption.InfoLevel.MaxValue = 1;
            _function.StateOption.InfoLevel.IsContinuousSelection = true;

            #region Additional states

            // Each additional state is registered under a key that is repeated as its system name
            // and again in the getters near the end of the class. A rename must be made in all
            // three places, or a getter will look up a key that no longer exists.
            _function.AdditionalStates.Add("energy_save_timer", new FunctionAdditionalState(_function,
                "energy_save_timer", ParameterEditorTypes.Time, MeasureUnits.Seconds, ParameterDataType.unsignedInt, ModelLabels.EnergySaveTimer.Localize()));

            // lux_value, lux_set and current_lux_offset share the same shape: a SliderInt editor,
            // lux units and unsignedInt format. They differ only in key and label.
            _function.AdditionalStates.Add("lux_value", new FunctionAdditionalState(_function,
                "lux_value", ParameterEditorTypes.SliderInt, MeasureUnits.Lux, ParameterDataType.unsignedInt, ModelLabels.LuxValue.Localize()));

            _function.AdditionalStates.Add("lux_set", new FunctionAdditionalState(_function,
                "lux_set", ParameterEditorTypes.SliderInt, MeasureUnits.Lux, ParameterDataType.unsignedInt, ModelLabels.LuxSet.Localize()));

            _function.AdditionalStates.Add("current_lux_offset", new FunctionAdditionalState(_function,
                "current_lux_offset", ParameterEditorTypes.SliderInt, MeasureUnits.Lux, ParameterDataType.unsignedInt, ModelLabels.OffsetValue.Localize()));

            // diagnostic_flags is an unsignedShort value shown in a text box with no unit.
            _function.AdditionalStates.Add("diagnostic_flags", new FunctionAdditionalState(_function,
                "diagnostic_flags", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.DiagnosticFlag.Localize()));

            // Uses a Time editor in seconds, the same shape as energy_save_timer.
            _function.AdditionalStates.Add("automation_enable_timer", new FunctionAdditionalState(_function,
                "automation_enable_timer", ParameterEditorTypes.Time, MeasureUnits.Seconds, ParameterDataType.unsignedInt, ModelLabels.AutogalroTianableTimer.Localize()));

            // One percentage state for the main output, followed by one each for zone 1 and zone
            // 2. All three are unsignedShort values in text boxes.
            _function.AdditionalStates.Add("dimmer_percentage", new FunctionAdditionalState(_function,
                "dimmer_percentage", ParameterEditorTypes.TextBox, MeasureUnits.Percentage, ParameterDataType.unsignedShort, ModelLabels.DimmerPercentage.Localize()));

            _function.AdditionalStates.Add("dimmer_percentage_zone1", new FunctionAdditionalState(_function,
                "dimmer_percentage_zone1", ParameterEditorTypes.TextBox, MeasureUnits.Percentage, ParameterDataType.unsignedShort, ModelLabels.DimmerPercentageZone1.Localize()));
            _function.AdditionalStates.Add("dimmer_percentage_zone2", new FunctionAdditionalState(_function,
                "dimmer_percentage_zone2", ParameterEditorTypes.TextBox, MeasureUnits.Percentage, ParameterDataType.unsignedShort, ModelLabels.DimmerPercentageZone2.Localize()));

            // setup_flags is another unsignedShort text-box state.
            _function.AdditionalStates.Add("setup_flags", new FunctionAdditionalState(_function,
                "setup_flags", ParameterEditorTypes.TextBox, MeasureUnits.VA, ParameterDataType.unsignedShort, ModelLabels.SetupFlags.Localize()));

            // pir_movement and pir_presence are radio-button states passed an empty label.
            // pir_presence is read back through both AddStatePresence and PirPresence.
            _function.AdditionalStates.Add("pir_movement", new FunctionAdditionalState(_function,
                "pir_movement", ParameterEditorTypes.RadioButton, MeasureUnits.VA, ParameterDataType.unsignedShort, ""));

            _function.AdditionalStates.Add("pir_presence", new FunctionAdditionalState(_function,
                "pir_presence", ParameterEditorTypes.RadioButton, MeasureUnits.VA, ParameterDataType.unsignedShort, ""));

            // auto_target and manual_target are unsignedShort text-box states with no unit.
            _function.AdditionalStates.Add("auto_target", new FunctionAdditionalState(_function,
                "auto_target", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.AutoTarget.Localize()));

            _function.AdditionalStates.Add("manual_target", new FunctionAdditionalState(_function,
                "manual_target", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.ManualTarget.Localize()));
            #endregion Additional states

            #region Function items

            // Kept in a local because the dimmer options item needs it as its master.
            var fi_outputs = GetFunctionItem_Outputs(_function);
            _function.FunctionItems.Add(FItems.Outputs.ToString(), fi_outputs);
            // GetFunctionItem_DimmerOptions adds itself to fi_outputs.SlaveItems, so it must run
            // after the outputs item exists.
            _function.FunctionItems.Add(FItems.DimmerOptions.ToString(), GetFunctionItem_DimmerOptions(_function, fi_outputs));

            // Feedback and relay power supply both filter digital outputs. Neither depends on
            // another item.
            _function.FunctionItems.Add(FItems.Feedback.ToString(), GetFunctionItem_Feedback(_function));
            _function.FunctionItems.Add(FItems.RelePowerSupply.ToString(), GetFunctionItem_RelePowerSupply(_function));

            // Kept because it is the master for every input item and every S2–S5 scenery value
            // created next.
            var fi_scenery = GetFunctionItem_SceneryInfo(_function);
            _function.FunctionItems.Add(FItems.SceneryInfo.ToString(), fi_scenery);

            // Each input item passes 0 and 50 signals, the same as the helper's defaults, and
            // becomes a slave of fi_scenery through the helper.
            _function.FunctionItems.Add(FItems.Inputs_Off.ToString(), GetFunctionItem_Inputs(_function, FItems.Inputs_Off, fi_scenery, 0, 50));
            _function.FunctionItems.Add(FItems.Inputs_100P.ToString(), GetFunctionItem_Inputs(_function, FItems.Inputs_100P, fi_scenery, 0, 50));
            _function.FunctionItems.Add(FItems.Inputs_S1.ToString(), GetFunctionItem_Inputs(_function, FItems.Inputs_S1, fi_scenery, 0, 50));

            // Each scenery value is a slave of fi_scenery with minimum 7 and maximum
            // Currentluxforconstanlight. The defaults step by 100 lux (S2 200, S3 300, S4 400, S5
            // 500), the same numbers as the default calibration references LuxRefS2 to LuxRefS5.
            _function.FunctionItems.Add(FItems.Inputs_S2.ToString(), GetFunctionItem_Inputs(_function, FItems.Inputs_S2, fi_scenery, 0, 50));
            _function.FunctionItems.Add(FItems.Inputs_S2_InfoScenery.ToString(), GetFunctionItem_SceneryInfo(_function, FItems.Inputs_S2_InfoScenery, fi_scenery, 200, 7, Currentluxforconstanlight, "S2", "s2_value"));

            _function.FunctionItems.Add(FItems.Inputs_S3.ToString(), GetFunctionItem_Inputs(_function, FItems.Inputs_S3, fi_scenery, 0, 50));
            _function.FunctionItems.Add(FItems.Inputs_S3_InfoScenery.ToString(), GetFunctionItem_SceneryInfo(_function, FItems.Inputs_S3_InfoScenery, fi_scenery, 300, 7, Currentluxforconstanlight, "S3", "s3_value"));

            _function.FunctionItems.Add(FItems.Inputs_S4.ToString(), GetFunctionItem_Inputs(_function, FItems.Inputs_S4, fi_scenery, 0, 50));
            _function.FunctionItems.Add(FItems.Inputs_S4_InfoScenery.ToString(), GetFunctionItem_SceneryInfo(_function, FItems.Inputs_S4_InfoScenery, fi_scenery, 400, 7, Currentluxforconstanlight, "S4", "s4_value"));

            _function.FunctionItems.Add(FItems.Inputs_S5.ToString(), GetFunctionItem_Inputs(_function, FItems.Inputs_S5, fi_scenery, 0, 50));
            _function.FunctionItems.Add(FItems.Inputs_S5_InfoScenery.ToString(), GetFunctionItem_SceneryInfo(_function, FItems.Inputs_S5_InfoScenery, fi_scenery, 500, 7, Currentluxforconstanlight, "S5", "s5_value"));

            // The helper reads StateOption.InfoEvent.MinValue, which was set to -1 above, so this
            // call must stay after that assignment.
            _function.FunctionItems.Add(FItems.MotionDetection.ToString(), GetFunctionItem_MotionDetection(_function));

            // Scheduler uses the literal id 26, equal to FItems.Scheduler. The remaining
            // arguments, including the system name "scheduler", are passed to the FnBase helper.
            _function.FunctionItems.Add(FItems.Scheduler.ToString(), GetFunctionItemBase_Scheduler(_function, 26, FItems.Scheduler.ToString(), true, true, "scheduler"));

            // Need to be stored to easy assing proper labels
            var fi_luxmeter = GetFunctionItem_Luxmeter(_function);
            _function.FunctionItems.Add(FItems.Luxmeter.ToString(), fi_luxmeter);
            // Receives the stored luxmeter item as its master and adds itself to that item's
            // SlaveItems.
            _function.FunctionItems.Add(FItems.ConstantLightSettings.ToString(), GetFunctionItem_ConstantLightSettings(_function, fi_luxmeter));

            // Literal id 24 equals FItems.FunctionStateSetNumber. FunctionSetPercentageEventLink
            // reads this item back under that key.
            _function.FunctionItems.Add(FItems.FunctionStateSetNumber.ToString(), GetFunctionItemBase_FunctionStateSetNumber(_function, 24, FItems.FunctionStateSetNumber.ToString()));

            // The energy-save item uses literal id 18 and is reachable through
            // EnergySaveTimeoutWithEvents.
            _function.FunctionItems.Add(FItems.EnergySaveTimeoutWithEvents.ToString(), GetFunctionItem_EnergySaveTimeoutWithEvents(_function));
            _function.FunctionItems.Add(FItems.AnalogueOutput.ToString(), GetFunctionItem_AnalogueOutput(_function));

            // Both sequence items come from one helper, each accepting up to 10 signals.
            _function.FunctionItems.Add(FItems.SequenceA.ToString(), GetFunctionItem_Sequence(_function, FItems.SequenceA));
            _function.FunctionItems.Add(FItems.SequenceB.ToString(), GetFunctionItem_Sequence(_function, FItems.SequenceB));

            // The zone outputs differ only in id, name and element family. Neither has a master.
            _function.FunctionItems.Add(FItems.OutputZone1.ToString(), GetFunctionItem_OutputsZone(_function, FItems.OutputZone1, ElementFamilies.FunctionItem__Signals__Dimmer__OutZone1));
            _function.FunctionItems.Add(FItems.OutputZone2.ToString(), GetFunctionItem_OutputsZone(_function, FItems.OutputZone2, ElementFamilies.FunctionItem__Signals__Dimmer__OutZone2));

            // The corridor-light and recovery-signal items take their ids from their enum values
            // (33 and 34).
            _function.FunctionItems.Add(FItems.CorridorLight.ToString(), GetFunctionItem_CorridorLight(_function, FItems.CorridorLight));

            _function.FunctionItems.Add(FItems.RecoverySignal.ToString(), GetFunctionItem_RecoverySignal(_function,FItems.RecoverySignal));

            // Created and kept first because the override-on and override-off items receive it as
            // an argument. Its literal ids 27, 28 and 29 equal the enum values.
            var fi_stop_automation = GetFunctionItemBase_DisableAutomatism(_function, 27, FItems.StopAutomation.ToString(), 14, 0, 0, "automation_enable_delay");
            _function.FunctionItems.Add(FItems.StopAutomation.ToString(), fi_stop_automation);
            _function.FunctionItems.Add(FItems.OverrideOn.ToString(), GetFunctionItemBase_OverrideHigh(_function, 28, FItems.OverrideOn.ToString(), fi_stop_automation));
            _function.FunctionItems.Add(FItems.OverrideOff.ToString(), GetFunctionItemBase_OverrideLow(_function, 29, FItems.OverrideOff.ToString(), fi_stop_automation));

            #region Diagnostic signals

            // Six diagnostic signals are added in a fixed order. DiagnosticZoneMaster,
            // DiagnosticZone1 and DiagnosticZone2 read positions 3, 4 and 5 of this list. Those
            // positions hold the master, zone 1 and zone 2 signals only while these additions keep
            // this order and nothing else enters the diagnostic list before them.
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetFunctionDiagnosticSignal(_function, DiagnosticFamily.Automation_Disable, SignalModalities.Diagnostic_Fx_Predefined_Digital_AutomationDisable, SchedulerPriority.MEDIUM_PRIORITY, 3, 1, "automation_disabled", false));
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetFunctionDiagnosticSignal(_function, DiagnosticFamily.Override_High_Active, SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideHighActive, SchedulerPriority.MEDIUM_PRIORITY, 4, 1, "ovr_high_active", false));
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetFunctionDiagnosticSignal(_function, DiagnosticFamily.Override_Low_Active, SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideLowActive, SchedulerPriority.MEDIUM_PRIORITY, 5, 1, "ovr_low_active", false));

            // The three zone signals use analogue diagnostic modalities, unlike the three digital
            // ones above. The getters depend on them staying last.
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetFunctionDiagnosticSignal(_function, DiagnosticFamily.Master_Zone, SignalModalities.Diagnostic_Fx_Predefined_Analogue_Master_Zone, SchedulerPriority.MEDIUM_PRIORITY, 6, 1, "percentage1", false));
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetFunctionDiagnosticSignal(_function, DiagnosticFamily.Slave_Zone_1, SignalModalities.Diagnostic_Fx_Predefined_Analogue_Slave_Zone_1, SchedulerPriority.MEDIUM_PRIORITY, 7, 1, "percentage2", false));
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetFunctionDiagnosticSignal(_function, DiagnosticFamily.Slave_Zone_2, SignalModalities.Diagnostic_Fx_Predefined_Analogue_Slave_Zone_2, SchedulerPriority.MEDIUM_PRIORITY, 8, 1, "percentage3", false));
            #endregion Diagnostic signals

            #endregion Function items

            #endregion

            #region Live commands

            // S1 is the only constant-light command built with the final argument true. TurnOff,
            // S2–S5, Lux and both sequences pass false.
            var lc_s1 = LiveCommandFactory.GetLiveCommandConstantLight(_function, Commands.S1, ParameterEditorTypes.PushButton, true);
            _function.AvailableLiveCommands.Add(Commands.S1, lc_s1);

            // Each command is stored under its Commands key.
            var lc_off = LiveCommandFactory.GetLiveCommandConstantLight(_function, Commands.TurnOff, ParameterEditorTypes.PushButton, false);
            _function.AvailableLiveCommands.Add(Commands.TurnOff, lc_off);

            var lc_s2 = LiveCommandFactory.GetLiveCommandConstantLight(_function, Commands.S2, ParameterEditorTypes.PushButton, false);
            _function.AvailableLiveCommands.Add(Commands.S2, lc_s2);

            var lc_s3 = LiveCommandFactory.GetLiveCommandConstantLight(_function, Commands.S3, ParameterEditorTypes.PushButton, false);
            _function.AvailableLiveCommands.Add(Commands.S3, lc_s3);

            var lc_s4 = LiveCommandFactory.GetLiveCommandConstantLight(_function, Commands.S4, ParameterEditorTypes.PushButton, false);
            _function.AvailableLiveCommands.Add(Commands.S4, lc_s4);

            var lc_s5 = LiveCommandFactory.GetLiveCommandConstantLight(_function, Commands.S5, ParameterEditorTypes.PushButton, false);
            _function.AvailableLiveCommands.Add(Commands.S5, lc_s5);

            // Lux is the only command with a SliderInt editor. Its parameter is configured below
            // before the command is registered.
            var lc_lux = LiveCommandFactory.GetLiveCommandConstantLight(_function, Commands.Lux, ParameterEditorTypes.SliderInt, false);

            // If the factory does not return an OptionSingleValued<int>, the as-cast gives null.
            // The command is then still registered, just without an involved parameter.
            var lux_0_30000 = FactoryOption.GetOption(OptionFamilies.SingleValuedInt) as OptionSingleValued<int>;
            if (lux_0_30000 != null)
            {
                lux_0_30000.MinValue = 0;
                lux_0_30000.MaxValue = Currentluxforconstanlight;
                // The default is 500 lux inside the 0..30002 range, in lux units.
                lux_0_30000.CurrentValue = 500;
                lux_0_30000.MeasureUnit = MeasureUnits.Lux;

                lc_lux.InvolvedParameter = lux_0_30000;
            }
            _function.AvailableLiveCommands.Add(Commands.Lux, lc_lux);

            var lc_squenceA = LiveCommandFactory.GetLiveCommandConstantLight(_function, Commands.SequenceA, ParameterEditorTypes.PushButton, false);
            _function.AvailableLiveCommands.Add(Commands.SequenceA, lc_squenceA);

            var lc_squenceB = LiveCommandFactory.GetLiveCommandConstantLight(_function, Commands.SequenceB, ParameterEditorTypes.PushButton, false);
            _function.AvailableLiveCommands.Add(Commands.SequenceB, lc_squenceB);
            // Enable, Disable, StartMaster and StopMaster use the generic GetLiveCommand instead
            // of the constant-light variant, each as a push button with false as the last
            // argument.
            _function.AvailableLiveCommands.Add(Commands.Enable, LiveCommandFactory.GetLiveCommand(_function, Commands.Enable, ParameterEditorTypes.PushButton, false));

            _function.AvailableLiveCommands.Add(Commands.Disable, LiveCommandFactory.GetLiveCommand(_function, Commands.Disable, ParameterEditorTypes.PushButton, false));

            _function.AvailableLiveCommands.Add(Commands.StartMaster, LiveCommandFactory.GetLiveCommand(_function, Commands.StartMaster, ParameterEditorTypes.PushButton, false));

            _function.AvailableLiveCommands.Add(Commands.StopMaster, LiveCommandFactory.GetLiveCommand(_function, Commands.StopMaster, ParameterEditorTypes.PushButton, false));


            #endregion Live commands
        }

        /// <summary>
        /// Builds one scenery value item, used for S2 to S5. It links the item as a slave of
        /// master, then sets the lux range, the default, the unsignedShort format, the SliderInt
        /// editor and the Scenery group. name fills both Name and DisplayName, so the value shows
        /// as S2, S3 and so on. master must not be null, because its SlaveItems is used directly
        /// and a null master would throw.
        /// </summary>
        private static FunctionItem GetFunctionItem_SceneryInfo(IFunction f, FItems fItem, FunctionItem master, int currentValue, int minValue, int maxValue, string name, string parameterSystemName)
        {
            var f_sceneryInfo = new FunctionItemValuedConstantScenery(f, (int)fItem, fItem.ToString());
            f_sceneryInfo.Family = ElementFamilies.FunctionItem__Constant__SceneryInfo;
            f_sceneryInfo.MasterItem = master;
            // Both sides of the link are set: MasterItem on the child, and the child added to
            // master.SlaveItems.
            master.SlaveItems.Add(f_sceneryInfo);

            f_sceneryInfo.Value.CurrentValue = currentValue;
            f_sceneryInfo.Value.DisplayName = name;
            f_sceneryInfo.Value.MinValue = minValue;
            f_sceneryInfo.Value.MaxValue = maxValue;
            f_sceneryInfo.Value.Name = name;
            f_sceneryInfo.Value.ParameterSystemName = parameterSystemName;
            f_sceneryInfo.Value.MeasureUnit = MeasureUnits.Lux;
            f_sceneryInfo.Value.ParameterDataFormat = ParameterDataType.unsignedShort;
            f_sceneryInfo.Value.EditorType = ParameterEditorTypes.SliderInt;
            // A method group bound to the owning function's StateLabel, so labels come from
            // whichever generator that function holds.
            f_sceneryInfo.Value.EventStateLabelGetter = f.StateLabel.GetEventLabel;
            f_sceneryInfo.Value.ResetUId();
            f_sceneryInfo.Value.ParGroupCategory = ParameterGroupCategory.Scenery;
            return f_sceneryInfo;
        }

        /// <summary>
        /// The getter exposes _function. The setter uses an as-cast, so assigning an IFunction that
        /// is not a Function stores null.
        /// </summary>
        public override IFunction RawFunction
        {
            get => _function;
            protected set => _function = value as Function;
        }

        /// <summary>
        /// Index 0 is the state signal added at the start of OnSetupFunction.
        /// </summary>
        public override ISignal SignalStatus => _function.ProvidedSignals[SignalDirections.State][0];
        public ISignal SignalLuxSet => _function.ProvidedSignals[SignalDirections.State][1];
        /// <summary>
        /// Positional reads into the diagnostic list. They depend on the order in which
        /// OnSetupFunction adds the diagnostic signals.
        /// </summary>
        public ISignal DiagnosticZoneMaster => _function.ProvidedSignals[SignalDirections.Diagnostic][3];
        public ISignal DiagnosticZone1 => _function.ProvidedSignals[SignalDirections.Diagnostic][4];
        public ISignal DiagnosticZone2 => _function.ProvidedSignals[SignalDirections.Diagnostic][5];

        /// <summary>
        /// Each item getter looks up the FItems name and casts with as. A stored item of a
        /// different type yields null rather than an exception.
        /// </summary>
        public FunctionItemSignalMotionDetection MotionDetection => _function.FunctionItems[FnLight005.FItems.MotionDetection.ToString()] as FunctionItemSignalMotionDetection;
        public FunctionItemSignal Outputs => _function.FunctionItems[FnLight005.FItems.Outputs.ToString()] as FunctionItemSignal;
        /// <summary>
        /// Cast to the type GetFunctionItem_DimmerOptions constructs.
        /// </summary>
        public FunctionItemDimmerConstantLightOptions DimmerOptions => _function.FunctionItems[FItems.DimmerOptions.ToString()] as FunctionItemDimmerConstantLightOptions;
        public FunctionItemSignal Feedback => _function.FunctionItems[FItems.Feedback.ToString()] as FunctionItemSignal;
        public FunctionItemSignal RelePowerSupply => _function.FunctionItems[FItems.RelePowerSupply.ToString()] as FunctionItemSignal;
        public FunctionItemInfo Inputs => _function.FunctionItems[FItems.Inputs.ToString()] as FunctionItemInfo;
        public FunctionItemSignal InputsS1 => _function.FunctionItems[FItems.Inputs_S1.ToString()] as FunctionItemSignal;
        public FunctionItemSignal Inputs100P => _function.FunctionItems[FItems.Inputs_100P.ToString()] as FunctionItemSignal;
        public FunctionItemSignal InputsOff => _function.FunctionItems[FItems.Inputs_Off.ToString()] as FunctionItemSignal;
        public FunctionItemSignal InputsS2 => _function.FunctionItems[FItems.Inputs_S2.ToString()] as FunctionItemSignal;
        /// <summary>
        /// The scenery getters cast to FunctionItemValuedConstantScenery, the type the
        /// eight-argument GetFunctionItem_SceneryInfo creates.
        /// </summary>
        public FunctionItemValuedConstantScenery InputsS2InfoScenery => _function.FunctionItems[FItems.Inputs_S2_InfoScenery.ToString()] as FunctionItemValuedConstantScenery;
        public FunctionItemSignal InputsS3 => _function.FunctionItems[FItems.Inputs_S3.ToString()] as FunctionItemSignal;
        public FunctionItemValuedConstantScenery InputsS3InfoScenery => _function.FunctionItems[FItems.Inputs_S3_InfoScenery.ToString()] as FunctionItemValuedConstantScenery;
        public FunctionItemSignal InputsS4 => _function.FunctionItems[FItems.Inputs_S4.ToString()] as FunctionItemSignal;
        public FunctionItemValuedConstantScenery InputsS4InfoScenery => _function.FunctionItems[FItems.Inputs_S4_InfoScenery.ToString()] as FunctionItemValuedConstantScenery;
        public FunctionItemSignal InputsS5 => _function.FunctionItems[FItems.Inputs_S5.ToString()] as FunctionItemSignal;
        public FunctionItemValuedConstantScenery InputsS5InfoScenery => _function.FunctionItems[FItems.Inputs_S5_InfoScenery.ToString()] as FunctionItemValuedConstantScenery;

        /// <summary>
        /// Additional-state getters index by the literal keys registered in OnSetupFunction.
        /// AddStatePresence and PirPresence return the same entry.
        /// </summary>
        public IAdditionalState AddStatePresence => _function.AdditionalStates["pir_presence"];
        public IAdditionalState AddStateEnergySaveTimer => _function.AdditionalStates["energy_save_timer"];
        /// <summary>
        /// Cast to FunctionItemValuedTimeSpanForDimmer, the type the energy-save helper constructs.
        /// </summary>
        public FunctionItemValuedTimeSpanForDimmer EnergySaveTimeoutWithEvents => _function.FunctionItems[FItems.EnergySaveTimeoutWithEvents.ToString()] as FunctionItemValuedTimeSpanForDimmer;
        public FunctionItemSignal AnalogueOutput => _function.FunctionItems[FItems.AnalogueOutput.ToString()] as FunctionItemSignal;
        /// <summary>
        /// The scheduler item comes from the FnBase helper and is cast to
        /// FunctionItemValuedCalendarV2.
        /// </summary>
        public FunctionItemValuedCalendarV2 Scheduler => _function.FunctionItems[FItems.Scheduler.ToString()] as FunctionItemValuedCalendarV2;

        public IAdditionalState AddStateLuxmeter => _function.AdditionalStates["lux_value"];
        public IAdditionalState AddStateLuxSet => _function.AdditionalStates["lux_set"];
        public IAdditionalState AddCurrentLuxOffset => _function.AdditionalStates["current_lux_offset"];

        public IAdditionalState AddStateDiagnosticFalgs => _function.AdditionalStates["diagnostic_flags"];

        public FunctionItemSignal Luxmeter => _function.FunctionItems[FItems.Luxmeter.ToString()] as FunctionItemSignal;
        /// <summary>
        /// ConstantLightSettings is a slave of Luxmeter, but each is also reachable directly by its
        /// own key.
        /// </summary>
        public FunctionItemConstantLightSettings ConstantLightSettings => _function.FunctionItems[FItems.ConstantLightSettings.ToString()] as FunctionItemConstantLightSettings;

        /// <summary>
        /// The property name differs from its key: it reads the FunctionStateSetNumber item.
        /// </summary>
        public FunctionItemSignal FunctionSetPercentageEventLink => _function.FunctionItems[FItems.FunctionStateSetNumber.ToString()] as FunctionItemSignal;

        public IAdditionalState AddStateAutogalroTianableTimer => _function.AdditionalStates["automation_enable_timer"];
        public IAdditionalState AddStateLuxIntervalSystemName => _function.AdditionalStates["lux_interval_system_name"];

        /// <summary>
        /// Percentage states for the main output and for the two zones, in the same order they were
        /// registered.
        /// </summary>
        public IAdditionalState DimmerPercentage => _function.AdditionalStates["dimmer_percentage"];
        public IAdditionalState DimmerPercentageZone1 => _function.AdditionalStates["dimmer_percentage_zone1"];
        public IAdditionalState DimmerPercentageZone2 => _function.AdditionalStates["dimmer_percentage_zone2"];
        public IAdditionalState SetupFlags => _function.AdditionalStates["setup_flags"];

        public IAdditionalState PirMovement => _function.AdditionalStates["pir_movement"];
        public IAdditionalState PirPresence => _function.AdditionalStates["pir_presence"];

        /// <summary>
        /// Both sequence getters cast to FunctionItemSignalSequenceDimmer, the type
        /// GetFunctionItem_Sequence creates.
        /// </summary>
        public FunctionItemSignalSequenceDimmer SequenceA => _function.FunctionItems[FItems.SequenceA.ToString()] as FunctionItemSignalSequenceDimmer;
        public FunctionItemSignalSequenceDimmer SequenceB => _function.FunctionItems[FItems.SequenceB.ToString()] as FunctionItemSignalSequenceDimmer;

        public FunctionItemInfo SceneryInfo => _function.FunctionItems[FItems.SceneryInfo.ToString()] as FunctionItemInfo;

        /// <summary>
        /// Zone output getters cast to FunctionItemSignal, the type GetFunctionItem_OutputsZone
        /// returns.
        /// </summary>
        public FunctionItemSignal OutputZone1 => _function.FunctionItems[FItems.OutputZone1.ToString()] as FunctionItemSignal;
        public FunctionItemSignal OutputZone2 => _function.FunctionItems[FItems.OutputZone2.ToString()] as FunctionItemSignal;

        /// <summary>
        /// CorridorLight, RecoverySignal and StopAutomation all cast to
        /// FunctionItemSignalWithTwoIntRange.
        /// </summary>
        public FunctionItemSignalWithTwoIntRange CorridorLight => _function.FunctionItems[FItems.CorridorLight.ToString()] as FunctionItemSignalWithTwoIntRange;

        public FunctionItemSignalWithTwoIntRange RecoverySignal => _function.FunctionItems[FItems.RecoverySignal.ToString()] as FunctionItemSignalWithTwoIntRange;

        public IAdditionalState AddStateAutoTarget => _function.AdditionalStates["auto_target"];
        public IAdditionalState AddStateManualTarget => _function.AdditionalStates["manual_target"];


        public FunctionItemSignalWithTwoIntRange StopAutomation => _function.FunctionItems[FItems.StopAutomation.ToString()] as FunctionItemSignalWithTwoIntRange;
        /// <summary>
        /// The override items come from FnBase helpers and are read back as plain
        /// FunctionItemSignal.
        /// </summary>
        public FunctionItemSignal OverrideOn => _function.FunctionItems[FItems.OverrideOn.ToString()] as FunctionItemSignal;
        public FunctionItemSignal OverrideOff => _function.FunctionItems[FItems.OverrideOff.ToString()] as FunctionItemSignal;







        /// <summary>
        /// Builds a sequence item that accepts 0 to 10 signals. The nested initializer sets the
        /// counts on the filter instance the item already holds rather than replacing it. Push
        /// buttons and buttons get per-modality EventToggle options, while the Status_Fx,
        /// diagnostic digital and In_Real_Digital roots get EventOn options. Each list is paired
        /// with a Signal_Inverted option.
        /// </summary>
        private static FunctionItem GetFunctionItem_Sequence(IFunction f, FItems fItems)
        {
            var fio_sequence = new FunctionItemSignalSequenceDimmer(f, (int)fItems, fItems.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Sequence_Dimmer,
                #region Define filtering criteria
                SignalsToFilter =
                {
                    MaxNumOfSignals = 10,
                    MinNumOfSignals = 0
                }
            };
            // Direction is set to null here, while every other signal item in this class sets it
            // to Input or Output.
            fio_sequence.SignalsToFilter.Direction = null;
            fio_sequence.SignalsToFilter.FunctionId = f.UId;
            fio_sequence.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_PushButton, false);
            fio_sequence.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Button, false);

            // Three roots are accepted: function status, digital diagnostics and digital real
            // inputs.
            fio_sequence.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx);
            fio_sequence.SignalsToFilter.AddRootModality(SignalModalities.Diagnostic_Fx_Predefined_Digital);
            fio_sequence.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);
            #endregion

            #region Define options for status modes
            // all roots
            //InRealDigital
            fio_sequence.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            // These are the same four exclusions used by the motion-detection, input and recovery
            // items.
            fio_sequence.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            fio_sequence.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
            fio_sequence.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);

            // The In_Real_Digital list is created empty here and filled near the end of the
            // options region. Creation must stay before that fill.
            fio_sequence.OptionsByRootMode.Add(SignalModalities.In_Real_Digital, new List<Option>());

            fio_sequence.OptionsByRootMode.Add(SignalModalities.Status_Fx, new List<Option>());
            // The Status_Fx and diagnostic roots both get EventOn plus Signal_Inverted. Their
            // push-signal option calls differ only in the third boolean.
            fio_sequence.OptionsByRootMode[SignalModalities.Status_Fx].Add(
                FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.EventOn, true, false, false, false, false));
            fio_sequence.OptionsByRootMode[SignalModalities.Status_Fx].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fio_sequence.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());
            fio_sequence.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(
                FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.EventOn, true, false, true, false, false));
            fio_sequence.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            // The per-modality lists for PushButton and Button use EventToggle with the same
            // flags, where the roots use EventOn.
            fio_sequence.OptionsByMode.Add(SignalModalities.In_Real_Digital_PushButton, new List<Option>());
            fio_sequence.OptionsByMode[SignalModalities.In_Real_Digital_PushButton].Add(
                FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.EventToggle, true, false, true, false, false));
            fio_sequence.OptionsByMode[SignalModalities.In_Real_Digital_PushButton].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));


            fio_sequence.OptionsByMode.Add(SignalModalities.In_Real_Digital_Button, new List<Option>());
            fio_sequence.OptionsByMode[SignalModalities.In_Real_Digital_Button].Add(
                FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.EventToggle, true, false, true, false, false));
            fio_sequence.OptionsByMode[SignalModalities.In_Real_Digital_Button].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));


            // Fills the In_Real_Digital root list created earlier with EventOn and
            // Signal_Inverted.
            fio_sequence.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(
                FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.EventOn, true, false, false, false, false));
            fio_sequence.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));
            #endregion


            // MinDelay/MaxDelay and MinDelayMin/MaxDelayMin both span 0..59.
            fio_sequence.MinDelay = 0;
            fio_sequence.MaxDelay = 59;

            fio_sequence.MinDelayMin = 0;
            fio_sequence.MaxDelayMin = 59;

            // The set range spans 0 to Currentluxforconstanlight (30002).
            fio_sequence.MaxSetPercentage = Currentluxforconstanlight;
            fio_sequence.MinSetPercentage = 0;

            return fio_sequence;
        }
        /// <summary>
        /// Builds the dimmer options item with literal id 1 and attaches it as a slave of the
        /// outputs item passed as masterLux, which must not be null. Defaults: a 2 s ramp within
        /// 1..31 s, RLC load selected and LED1–LED3 cleared, saving and changing scenes allowed,
        /// the AlwaysOff fail state, relative limits 10..100 %, and a custom dimming curve.
        /// </summary>
        private static FunctionItem GetFunctionItem_DimmerOptions(IFunction function, FunctionItem masterLux)
        {
            var f_dimmerOptions = new FunctionItemDimmerConstantLightOptions(function, 1, FItems.DimmerOptions.ToString());
            f_dimmerOptions.Family = ElementFamilies.FunctionItem__Signals__Dimmer_Options;
            f_dimmerOptions.MasterItem = masterLux;
            masterLux.SlaveItems.Add(f_dimmerOptions);

            #region Configure Parameters

            // The ramp time is 1..31 s with default 2.
            f_dimmerOptions.RampTime.DisplayName = ModelLabels.RampTime.Localize();
            f_dimmerOptions.RampTime.CurrentValue = 2;
            f_dimmerOptions.RampTime.MinValue = 1;
            f_dimmerOptions.RampTime.MaxValue = 31;
            f_dimmerOptions.RampTime.MeasureUnit = MeasureUnits.Seconds;

            // Only RLC starts true among the four load-type flags, which all share the LoadType
            // label.
            f_dimmerOptions.LoadTypeRLC.CurrentValue = true;
            f_dimmerOptions.LoadTypeRLC.DisplayName = ModelLabels.LoadType.Localize();

            f_dimmerOptions.LoadTypeLED1.CurrentValue = false;
            f_dimmerOptions.LoadTypeLED1.DisplayName = ModelLabels.LoadType.Localize();

            f_dimmerOptions.LoadTypeLED2.CurrentValue = false;
            f_dimmerOptions.LoadTypeLED2.DisplayName = ModelLabels.LoadType.Localize();

            f_dimmerOptions.LoadTypeLED3.CurrentValue = false;
            f_dimmerOptions.LoadTypeLED3.DisplayName = ModelLabels.LoadType.Localize();

            f_dimmerOptions.DisableHWProtection.CurrentValue = true;
            f_dimmerOptions.DisableHWProtection.DisplayName = ModelLabels.EnableHWShortCircuitProtection.Localize();

            // Saving and changing scenes are both allowed by default.
            f_dimmerOptions.DimPermitsSaveScene.CurrentValue = true;
            f_dimmerOptions.DimPermitsSaveScene.DisplayName = ModelLabels.AllowToSaveScene.Localize();

            f_dimmerOptions.DimPermitsChangeScene.CurrentValue = true;
            f_dimmerOptions.DimPermitsChangeScene.DisplayName = ModelLabels.AllowToChangeScene.Localize();

            // Of the three fail-state flags, only AlwaysOff starts true.
            f_dimmerOptions.Dim_Fail_StateAlwaysOff.CurrentValue = true;
            f_dimmerOptions.Dim_Fail_StateAlwaysOff.DisplayName = ModelLabels.AlwaysOff.Localize();

            f_dimmerOptions.Dim_Fail_StateAlwaysOn.CurrentValue = false;
            f_dimmerOptions.Dim_Fail_StateAlwaysOn.DisplayName = ModelLabels.AlwaysOn.Localize();

            f_dimmerOptions.Dim_Fail_StateWithMemory.CurrentValue = false;
            f_dimmerOptions.Dim_Fail_StateWithMemory.DisplayName = ModelLabels.Memory.Localize();

            // FailDaliLevel and PowerOnLevel both allow -1..100 with default 10. RelativeMax and
            // RelativeMin share 10..100, with defaults at the two ends (100 and 10).
            f_dimmerOptions.FailDaliLevel.CurrentValue = 10;
            f_dimmerOptions.FailDaliLevel.MinValue = -1;
            f_dimmerOptions.FailDaliLevel.MaxValue = 100;
            f_dimmerOptions.FailDaliLevel.DisplayName = ModelLabels.FailDaliLevel.Localize();

            f_dimmerOptions.RelativeMax.CurrentValue = 100;
            f_dimmerOptions.RelativeMax.MinValue = 10;
            f_dimmerOptions.RelativeMax.MaxValue = 100;
            f_dimmerOptions.RelativeMax.DisplayName = ModelLabels.RelativeMaxPercentage.Localize();

            f_dimmerOptions.RelativeMin.CurrentValue = 10;
            f_dimmerOptions.RelativeMin.MinValue = 10;
            f_dimmerOptions.RelativeMin.MaxValue = 100;
            f_dimmerOptions.RelativeMin.DisplayName = ModelLabels.RelativeMinPercentage.Localize();

            f_dimmerOptions.PowerOnLevel.CurrentValue = 10;
            f_dimmerOptions.PowerOnLevel.MinValue = -1;
            f_dimmerOptions.PowerOnLevel.MaxValue = 100;
            f_dimmerOptions.PowerOnLevel.DisplayName = ModelLabels.PowerOnLevel.Localize();

            // Customized Points
            f_dimmerOptions.SelectedDimmingCurve = CustomPoints.DimmingCurve.RlcTrailingWired;
            // The curve type is RlcTrailingWired and the angle type is Auto.
            f_dimmerOptions.SelectedAngleType = CustomPoints.AngleType.Auto;
            // Removes any points the item already holds before the loop adds its own.
            f_dimmerOptions.ObsCustomPoints.Clear();

            // Runs for ii from 10 to 100 inclusive, 91 calls in all, each pairing ii with 2 × ii:
            // 10→20, 50→100, 100→200.
            for (var ii=10;ii<=100; ii++)
            {
                f_dimmerOptions.UpdateCustomCurve(ii, ii*2);
            }

            #endregion Configure Parameters
            return f_dimmerOptions;
        }

        /// <summary>
        /// Builds the constant-light settings item with literal id 23 as a slave of fItem, which
        /// OnSetupFunction passes as the luxmeter item and which must not be null. It configures
        /// three groups: a) regulation and manual-mode settings, b) a four-point calibration table,
        /// c) daylight and zone reference settings. Most parameters get a display name, range,
        /// default, unit, system name, data format and editor, then ResetUId and the Settings group
        /// category.
        /// </summary>
        private static FunctionItem GetFunctionItem_ConstantLightSettings(IFunction function, FunctionItem fItem)
        {
            var fci = new FunctionItemConstantLightSettings(function, 23, FItems.ConstantLightSettings.ToString())
            {
                Family = ElementFamilies.FunctionItem__ConstantLightSettings
            };

            fci.MasterItem = fItem;
            fItem.SlaveItems.Add(fci);

            #region a) Configure Parameters
            // The lux difference spans 100..10000 with default 200, stored as
            // max_lux_distance_from_set_to_force_update.
            fci.LuxDiffForceUpdate.DisplayName = ModelLabels.LuxDiffForceUpdate.Localize();
            fci.LuxDiffForceUpdate.MinValue = 100;
            fci.LuxDiffForceUpdate.MaxValue = 10000;
            fci.LuxDiffForceUpdate.CurrentValue = 200;
            fci.LuxDiffForceUpdate.MeasureUnit = MeasureUnits.Lux;
            fci.LuxDiffForceUpdate.ParameterSystemName = "max_lux_distance_from_set_to_force_update";
            fci.LuxDiffForceUpdate.ParameterDataFormat = ParameterDataType.unsignedInt;
            fci.LuxDiffForceUpdate.Name = ModelLabels.LuxDiffForceUpdate.Localize();
            fci.LuxDiffForceUpdate.EditorType = ParameterEditorTypes.SliderInt;
            fci.LuxDiffForceUpdate.ResetUId();
            fci.LuxDiffForceUpdate.ParGroupCategory = ParameterGroupCategory.Settings;

            // Soft start and soft stop share 1..31 with default 2. They get only a display name
            // and range here, with no system name or group.
            fci.SoftStart.DisplayName = ModelLabels.SoftSceneStart.Localize();
            fci.SoftStart.CurrentValue = 2;
            fci.SoftStart.MinValue = 1;
            fci.SoftStart.MaxValue = 31;

            fci.SoftStop.DisplayName = ModelLabels.SoftSceneStop.Localize();
            fci.SoftStop.CurrentValue = 2;
            fci.SoftStop.MinValue = 1;
            fci.SoftStop.MaxValue = 31;


            // Up and down regulation times share 2..15 s, with the default at the minimum, 2.
            fci.UpRegulationTime.DisplayName = ModelLabels.UpRegulationTimeSec.Localize();
            fci.UpRegulationTime.MinValue = 2;
            fci.UpRegulationTime.MaxValue = 15;
            fci.UpRegulationTime.CurrentValue = 2;
            fci.UpRegulationTime.MeasureUnit = MeasureUnits.Seconds;
            fci.UpRegulationTime.ParameterSystemName = "up_regulation_time";
            fci.UpRegulationTime.ParameterDataFormat = ParameterDataType.unsignedInt;
            fci.UpRegulationTime.Name = ModelLabels.UpRegulationTimeSec.Localize();
            fci.UpRegulationTime.EditorType = ParameterEditorTypes.SliderInt;
            fci.UpRegulationTime.ResetUId();
            fci.UpRegulationTime.ParGroupCategory = ParameterGroupCategory.Settings;

            fci.DownRegulationTime.DisplayName = ModelLabels.DownRegulationTimeSec.Localize();
            fci.DownRegulationTime.MinValue = 2;
            fci.DownRegulationTime.MaxValue = 15;
            fci.DownRegulationTime.CurrentValue = 2;
            fci.DownRegulationTime.MeasureUnit = MeasureUnits.Seconds;
            fci.DownRegulationTime.ParameterSystemName = "down_regulation_time";
            fci.DownRegulationTime.ParameterDataFormat = ParameterDataType.unsignedInt;
            fci.DownRegulationTime.Name = ModelLabels.DownRegulationTimeSec.Localize();
            fci.DownRegulationTime.EditorType = ParameterEditorTypes.SliderInt;
            fci.DownRegulationTime.ResetUId();
            fci.DownRegulationTime.ParGroupCategory = ParameterGroupCategory.Settings;

            // The start-on level spans 50..100 % with the default at its minimum, 50. It has no
            // system name set here.
            fci.StartOnLevel.CurrentValue = 50;
            fci.StartOnLevel.MinValue = 50;
            fci.StartOnLevel.MaxValue = 100;
            fci.StartOnLevel.DisplayName = ModelLabels.StartOnLevel.Localize();
            fci.StartOnLevel.MeasureUnit = MeasureUnits.Percentage;

            // A boolean setting, false by default, shown as a radio button.
            fci.StartFromPercentage.DisplayName = ModelLabels.StartFromPercentage.Localize();
            fci.StartFromPercentage.CurrentValue = false;
            fci.StartFromPercentage.MeasureUnit = MeasureUnits.None;
            fci.StartFromPercentage.ParameterSystemName = "start_from_percentage";
            fci.StartFromPercentage.ParameterDataFormat = ParameterDataType.unsignedShort;
            fci.StartFromPercentage.Name = ModelLabels.StartFromPercentage.Localize();
            fci.StartFromPercentage.EditorType = ParameterEditorTypes.RadioButton;
            fci.StartFromPercentage.ResetUId();
            fci.StartFromPercentage.ParGroupCategory = ParameterGroupCategory.Settings;

            // The virtual-off threshold spans 100..30000 lux with default 1000. Its upper bound is
            // a literal, so it does not follow Currentluxforconstanlight.
            fci.VirtualOffLevelThreshold.DisplayName = ModelLabels.VirtualOffLightLevel.Localize();
            fci.VirtualOffLevelThreshold.MinValue = 100;
            fci.VirtualOffLevelThreshold.MaxValue = 30000;
            fci.VirtualOffLevelThreshold.CurrentValue = 1000;
            fci.VirtualOffLevelThreshold.MeasureUnit = MeasureUnits.Lux;
            fci.VirtualOffLevelThreshold.ParameterSystemName = "virtual_off_setpoint";
            fci.VirtualOffLevelThreshold.ParameterDataFormat = ParameterDataType.unsignedInt;
            fci.VirtualOffLevelThreshold.Name = ModelLabels.VirtualOffLightLevel.Localize();
            fci.VirtualOffLevelThreshold.EditorType = ParameterEditorTypes.SliderInt;
            fci.VirtualOffLevelThreshold.ResetUId();
            fci.VirtualOffLevelThreshold.ParGroupCategory = ParameterGroupCategory.Settings;

            // The hysteresis spans 0..50 % with default 10, stored as virtual_off_hysteresis.
            fci.Hysteresys.DisplayName = ModelLabels.VirtualOffHysteresysPerc.Localize();
            fci.Hysteresys.MinValue = 0;
            fci.Hysteresys.MaxValue = 50;
            fci.Hysteresys.CurrentValue = 10;
            fci.Hysteresys.MeasureUnit = MeasureUnits.Percentage;
            fci.Hysteresys.ParameterSystemName = "virtual_off_hysteresis";
            fci.Hysteresys.ParameterDataFormat = ParameterDataType.unsignedInt;
            fci.Hysteresys.Name = ModelLabels.VirtualOffHysteresysPerc.Localize();
            fci.Hysteresys.EditorType = ParameterEditorTypes.SliderInt;
            fci.Hysteresys.ResetUId();
            fci.Hysteresys.ParGroupCategory = ParameterGroupCategory.Settings;

            // DelayOn carries the cloud_filter system name and spans 0..600 s with default 15.
            fci.DelayOn.DisplayName = ModelLabels.VirtualOffCloudFilterSec.Localize();
            fci.DelayOn.MinValue = 0;
            fci.DelayOn.MaxValue = 600;
            fci.DelayOn.CurrentValue = 15;
            fci.DelayOn.MeasureUnit = MeasureUnits.Seconds;
            fci.DelayOn.EditorType = ParameterEditorTypes.SliderInt;
            fci.DelayOn.Name = ModelLabels.VirtualOffCloudFilterSec.Localize();
            fci.DelayOn.ParameterSystemName = "cloud_filter";
            fci.DelayOn.ParameterDataFormat = ParameterDataType.unsignedShort;
            fci.DelayOn.EditorType = ParameterEditorTypes.SliderInt;
            fci.DelayOn.ResetUId();
            fci.DelayOn.ParGroupCategory = ParameterGroupCategory.Settings;

            // FailState spans 0..100 with default 100, stored as dimmer_output_when_lux_invalid.
            fci.FailState.DisplayName = ModelLabels.OutputStatusIfLuxMeterIsFaulty.Localize();
            fci.FailState.MinValue = 0;
            fci.FailState.MaxValue = 100;
            fci.FailState.CurrentValue = 100;
            fci.FailState.MeasureUnit = MeasureUnits.Lux;
            fci.FailState.EditorType = ParameterEditorTypes.SliderInt;
            fci.FailState.Name = ModelLabels.OutputStatusIfLuxMeterIsFaulty.Localize();
            fci.FailState.ParameterSystemName = "dimmer_output_when_lux_invalid";
            fci.FailState.ParameterDataFormat = ParameterDataType.unsignedShort;
            fci.FailState.EditorType = ParameterEditorTypes.SliderInt;
            fci.FailState.ResetUId();
            fci.FailState.ParGroupCategory = ParameterGroupCategory.Settings;

            // The manual-mode timeout spans 0..86399 s, one second under a day (24 × 3600 =
            // 86400), with default 0. The " (s)" suffix is appended to both DisplayName and Name.
            fci.ManualModeTimeout.DisplayName = ModelLabels.ManualModeTimeout.Localize() + " (s)";
            fci.ManualModeTimeout.MinValue = 0;
            fci.ManualModeTimeout.MaxValue = 86399;
            fci.ManualModeTimeout.CurrentValue = 0;
            fci.ManualModeTimeout.MeasureUnit = MeasureUnits.Seconds;
            fci.ManualModeTimeout.EditorType = ParameterEditorTypes.SliderInt;
            fci.ManualModeTimeout.Name = ModelLabels.ManualModeTimeout.Localize() + " (s)";
            fci.ManualModeTimeout.ParameterSystemName = "manual_mode_timeout";
            fci.ManualModeTimeout.ParameterDataFormat = ParameterDataType.unsignedInt;
            fci.ManualModeTimeout.EditorType = ParameterEditorTypes.SliderInt;
            fci.ManualModeTimeout.ResetUId();
            fci.ManualModeTimeout.ParGroupCategory = ParameterGroupCategory.Settings;

            // EditorType is assigned twice here. The later RadioButton value is the one that
            // remains.
            fci.DisableManualWhenOff.DisplayName = ModelLabels.DisableManualWhenOff.Localize();
            fci.DisableManualWhenOff.CurrentValue = false;
            fci.DisableManualWhenOff.MeasureUnit = MeasureUnits.None;
            fci.DisableManualWhenOff.EditorType = ParameterEditorTypes.SliderInt;
            fci.DisableManualWhenOff.Name = ModelLabels.DisableManualWhenOff.Localize();
            fci.DisableManualWhenOff.ParameterSystemName = "disable_manual_when_off";
            fci.DisableManualWhenOff.ParameterDataFormat = ParameterDataType.unsignedShort;
            fci.DisableManualWhenOff.EditorType = ParameterEditorTypes.RadioButton;
            fci.DisableManualWhenOff.ResetUId();
            fci.DisableManualWhenOff.ParGroupCategory = ParameterGroupCategory.Settings;


            // The manual adjustment step spans 1..20 % with default 10.
            fci.ManualAdjustmentStep.DisplayName = ModelLabels.ManualAdjustmentStep.Localize();
            fci.ManualAdjustmentStep.MinValue = 1;
            fci.ManualAdjustmentStep.MaxValue = 20;
            fci.ManualAdjustmentStep.CurrentValue = 10;
            fci.ManualAdjustmentStep.MeasureUnit = MeasureUnits.Percentage;
            fci.ManualAdjustmentStep.ParameterSystemName = "manual_adjustment_step";
            fci.ManualAdjustmentStep.ParameterDataFormat = ParameterDataType.@int;
            fci.ManualAdjustmentStep.Name = ModelLabels.ManualAdjustmentStep.Localize();
            fci.ManualAdjustmentStep.EditorType = ParameterEditorTypes.SliderInt;
            fci.ManualAdjustmentStep.ResetUId();
            fci.ManualAdjustmentStep.ParGroupCategory = ParameterGroupCategory.Settings;

            // The manual adjustment time has fractional bounds of 0.5..3 s with default 1.
            fci.ManualAdjustmentTime.DisplayName = ModelLabels.ManualAdjustmentTime.Localize();
            fci.ManualAdjustmentTime.MinValue = 0.5;
            fci.ManualAdjustmentTime.MaxValue = 3;
            fci.ManualAdjustmentTime.CurrentValue = 1;
            fci.ManualAdjustmentTime.MeasureUnit = MeasureUnits.Seconds;
            fci.ManualAdjustmentTime.ParameterSystemName = "manual_adjustment_time";
            fci.ManualAdjustmentTime.ParameterDataFormat = ParameterDataType.@int;
            fci.ManualAdjustmentTime.Name = ModelLabels.ManualAdjustmentTime.Localize();
            fci.ManualAdjustmentTime.EditorType = ParameterEditorTypes.SliderInt;
            fci.ManualAdjustmentTime.ResetUId();
            fci.ManualAdjustmentTime.ParGroupCategory = ParameterGroupCategory.Settings;
            #endregion a)Configure parameters

            #region b) Calibration lines (read only parameters)
            // The S2–S5 suffixes map to calibration points 1–4 and to system names cal_table_*_1
            // to cal_table_*_4. The references span 100..5000 lux with defaults 200, 300, 400 and
            // 500.
            fci.LuxRefS2.DisplayName = ModelLabels.CalPoint1_reference.Localize();
            fci.LuxRefS2.MinValue = 100;
            fci.LuxRefS2.MaxValue = 5000;
            fci.LuxRefS2.CurrentValue = 200;
            fci.LuxRefS2.Name = ModelLabels.CalPoint1_reference.Localize();
            fci.LuxRefS2.ParameterSystemName = "cal_table_reference_1";
            fci.LuxRefS2.MeasureUnit = MeasureUnits.Lux;
            fci.LuxRefS2.ParameterDataFormat = ParameterDataType.unsignedShort;
            fci.LuxRefS2.EditorType = ParameterEditorTypes.SliderInt;
            fci.LuxRefS2.ResetUId();
            fci.LuxRefS2.ParGroupCategory = ParameterGroupCategory.Settings;

            fci.LuxRefS3.DisplayName = ModelLabels.CalPoint2_reference.Localize();
            fci.LuxRefS3.MinValue = 100;
            fci.LuxRefS3.MaxValue = 5000;
            fci.LuxRefS3.CurrentValue = 300;
            fci.LuxRefS3.Name = ModelLabels.CalPoint2_reference.Localize();
            fci.LuxRefS3.ParameterSystemName = "cal_table_reference_2";
            fci.LuxRefS3.MeasureUnit = MeasureUnits.Lux;
            fci.LuxRefS3.ParameterDataFormat = ParameterDataType.unsignedShort;
            fci.LuxRefS3.EditorType = ParameterEditorTypes.SliderInt;
            fci.LuxRefS3.ResetUId();
            fci.LuxRefS3.ParGroupCategory = ParameterGroupCategory.Settings;

            fci.LuxRefS4.DisplayName = ModelLabels.CalPoint3_reference.Localize();
            fci.LuxRefS4.MinValue = 100;
            fci.LuxRefS4.MaxValue = 5000;
            fci.LuxRefS4.CurrentValue = 400;
            fci.LuxRefS4.Name = ModelLabels.CalPoint3_reference.Localize();
            fci.LuxRefS4.ParameterSystemName = "cal_table_reference_3";
            fci.LuxRefS4.MeasureUnit = MeasureUnits.Lux;
            fci.LuxRefS4.ParameterDataFormat = ParameterDataType.unsignedShort;
            fci.LuxRefS4.EditorType = ParameterEditorTypes.SliderInt;
            fci.LuxRefS4.ResetUId();
            fci.LuxRefS4.ParGroupCategory = ParameterGroupCategory.Settings;

            fci.LuxRefS5.DisplayName = ModelLabels.CalPoint4_reference.Localize();
            fci.LuxRefS5.MinValue = 100;
            fci.LuxRefS5.MaxValue = 5000;
            fci.LuxRefS5.CurrentValue = 500;
            fci.LuxRefS5.Name = ModelLabels.CalPoint4_reference.Localize();
            fci.LuxRefS5.ParameterSystemName = "cal_table_reference_4";
            fci.LuxRefS5.MeasureUnit = MeasureUnits.Lux;
            fci.LuxRefS5.ParameterDataFormat = ParameterDataType.unsignedShort;
            fci.LuxRefS5.EditorType = ParameterEditorTypes.SliderInt;
            fci.LuxRefS5.ResetUId();
            fci.LuxRefS5.ParGroupCategory = ParameterGroupCategory.Settings;

            // Measured values allow -5000..5000 and default to the same numbers as the references
            // (200 to 500), so by default each point's measured value equals its reference.
            fci.LuxCalibratedS2.DisplayName = ModelLabels.CalPoint1_measure.Localize();
            fci.LuxCalibratedS2.MinValue = -5000;
            fci.LuxCalibratedS2.MaxValue = 5000;
            fci.LuxCalibratedS2.CurrentValue = 200;
            fci.LuxCalibratedS2.MeasureUnit = MeasureUnits.Lux;
            fci.LuxCalibratedS2.EditorType = ParameterEditorTypes.SliderInt;
            fci.LuxCalibratedS2.Name = ModelLabels.CalPoint1_measure.Localize();
            fci.LuxCalibratedS2.ParameterSystemName = "cal_table_measured_1";
            fci.LuxCalibratedS2.ParameterDataFormat = ParameterDataType.@short;
            fci.LuxCalibratedS2.EditorType = ParameterEditorTypes.SliderInt;
            fci.LuxCalibratedS2.ResetUId();
            fci.LuxCalibratedS2.ParGroupCategory = ParameterGroupCategory.Settings;

            fci.LuxCalibratedS3.DisplayName = ModelLabels.CalPoint2_measure.Localize();
            fci.LuxCalibratedS3.MinValue = -5000;
            fci.LuxCalibratedS3.MaxValue = 5000;
            fci.LuxCalibratedS3.CurrentValue = 300;
            fci.LuxCalibratedS3.MeasureUnit = MeasureUnits.Lux;
            fci.LuxCalibratedS3.EditorType = ParameterEditorTypes.SliderInt;
            fci.LuxCalibratedS3.Name = ModelLabels.CalPoint2_measure.Localize();
            fci.LuxCalibratedS3.ParameterSystemName = "cal_table_measured_2";
            fci.LuxCalibratedS3.ParameterDataFormat = ParameterDataType.@short;
            fci.LuxCalibratedS3.EditorType = ParameterEditorTypes.SliderInt;
            fci.LuxCalibratedS3.ResetUId();
            fci.LuxCalibratedS3.ParGroupCategory = ParameterGroupCategory.Settings;


            fci.LuxCalibratedS4.DisplayName = ModelLabels.CalPoint3_measure.Localize();
            fci.LuxCalibratedS4.MinValue = -5000;
            fci.LuxCalibratedS4.MaxValue = 5000;
            fci.LuxCalibratedS4.CurrentValue = 400;
            fci.LuxCalibratedS4.MeasureUnit = MeasureUnits.Lux;
            fci.LuxCalibratedS4.EditorType = ParameterEditorTypes.SliderInt;
            fci.LuxCalibratedS4.Name = ModelLabels.CalPoint3_measure.Localize();
            fci.LuxCalibratedS4.ParameterSystemName = "cal_table_measured_3";
            fci.LuxCalibratedS4.ParameterDataFormat = ParameterDataType.@short;
            fci.LuxCalibratedS4.EditorType = ParameterEditorTypes.SliderInt;
            fci.LuxCalibratedS4.ResetUId();
            fci.LuxCalibratedS4.ParGroupCategory = ParameterGroupCategory.Settings;

            fci.LuxCalibratedS5.DisplayName = ModelLabels.CalPoint4_measure.Localize();
            fci.LuxCalibratedS5.MinValue = -5000;
            fci.LuxCalibratedS5.MaxValue = 5000;
            fci.LuxCalibratedS5.CurrentValue = 500;
            fci.LuxCalibratedS5.MeasureUnit = MeasureUnits.Lux;
            fci.LuxCalibratedS5.EditorType = ParameterEditorTypes.SliderInt;
            fci.LuxCalibratedS5.Name = ModelLabels.CalPoint4_measure.Localize();
            fci.LuxCalibratedS5.ParameterSystemName = "cal_table_measured_4";
            fci.LuxCalibratedS5.ParameterDataFormat = ParameterDataType.@short;
            fci.LuxCalibratedS5.EditorType = ParameterEditorTypes.SliderInt;
            fci.LuxCalibratedS5.ResetUId();
            fci.LuxCalibratedS5.ParGroupCategory = ParameterGroupCategory.Settings;

            // Output percentages span 10..100 with defaults rising by 20 per point: 40, 60, 80,
            // 100.
            fci.RefPercentageS2.DisplayName = ModelLabels.CalPoint1_output.Localize();
            fci.RefPercentageS2.MinValue = 10;
            fci.RefPercentageS2.MaxValue = 100;
            fci.RefPercentageS2.CurrentValue = 40;
            fci.RefPercentageS2.MeasureUnit = MeasureUnits.Percentage;
            fci.RefPercentageS2.EditorType = ParameterEditorTypes.SliderInt;
            fci.RefPercentageS2.Name = ModelLabels.CalPoint1_output.Localize();
            fci.RefPercentageS2.ParameterSystemName = "cal_table_percentage_1";
            fci.RefPercentageS2.ParameterDataFormat = ParameterDataType.@short;
            fci.RefPercentageS2.EditorType = ParameterEditorTypes.SliderInt;
            fci.RefPercentageS2.ResetUId();
            fci.RefPercentageS2.ParGroupCategory = ParameterGroupCategory.Settings;

            fci.RefPercentageS3.DisplayName = ModelLabels.CalPoint2_output.Localize();
            fci.RefPercentageS3.MinValue = 10;
            fci.RefPercentageS3.MaxValue = 100;
            fci.RefPercentageS3.CurrentValue = 60;
            fci.RefPercentageS3.MeasureUnit = MeasureUnits.Percentage;
            fci.RefPercentageS3.EditorType = ParameterEditorTypes.SliderInt;
            fci.RefPercentageS3.Name = ModelLabels.CalPoint2_output.Localize();
            fci.RefPercentageS3.ParameterSystemName = "cal_table_percentage_2";
            fci.RefPercentageS3.ParameterDataFormat = ParameterDataType.@short;
            fci.RefPercentageS3.EditorType = ParameterEditorTypes.SliderInt;
            fci.RefPercentageS3.ResetUId();
            fci.RefPercentageS3.ParGroupCategory = ParameterGroupCategory.Settings;


            fci.RefPercentageS4.DisplayName = ModelLabels.CalPoint3_output.Localize();
            fci.RefPercentageS4.MinValue = 10;
            fci.RefPercentageS4.MaxValue = 100;
            fci.RefPercentageS4.CurrentValue = 80;
            fci.RefPercentageS4.MeasureUnit = MeasureUnits.Percentage;
            fci.RefPercentageS4.EditorType = ParameterEditorTypes.SliderInt;
            fci.RefPercentageS4.Name = ModelLabels.CalPoint3_output.Localize();
            fci.RefPercentageS4.ParameterSystemName = "cal_table_percentage_3";
            fci.RefPercentageS4.ParameterDataFormat = ParameterDataType.@short;
            fci.RefPercentageS4.EditorType = ParameterEditorTypes.SliderInt;
            fci.RefPercentageS4.ResetUId();
            fci.RefPercentageS4.ParGroupCategory = ParameterGroupCategory.Settings;

            fci.RefPercentageS5.DisplayName = ModelLabels.CalPoint4_output.Localize();
            fci.RefPercentageS5.MinValue = 10;
            fci.RefPercentageS5.MaxValue = 100;
            fci.RefPercentageS5.CurrentValue = 100;
            fci.RefPercentageS5.MeasureUnit = MeasureUnits.Percentage;
            fci.RefPercentageS5.EditorType = ParameterEditorTypes.SliderInt;
            fci.RefPercentageS5.Name = ModelLabels.CalPoint4_output.Localize();
            fci.RefPercentageS5.ParameterSystemName = "cal_table_percentage_4";
            fci.RefPercentageS5.ParameterDataFormat = ParameterDataType.@short;
            fci.RefPercentageS5.EditorType = ParameterEditorTypes.SliderInt;
            fci.RefPercentageS5.ResetUId();
            fci.RefPercentageS5.ParGroupCategory = ParameterGroupCategory.Settings;

            #endregion
            #region c) Adaptive settigns
            // DayLightK spans 0.1..5 with default 1 and uses a double slider.
            fci.DayLightK.DisplayName = ModelLabels.DayLight_K.Localize();
            fci.DayLightK.MinValue = 0.1;
            fci.DayLightK.MaxValue = 5;
            fci.DayLightK.CurrentValue = 1;
            fci.DayLightK.MeasureUnit = MeasureUnits.VA;
            fci.DayLightK.EditorType = ParameterEditorTypes.SliderDouble;
            fci.DayLightK.Name = ModelLabels.DayLight_K.Localize();
            fci.DayLightK.ParameterSystemName = "daylight_k";
            fci.DayLightK.ParameterDataFormat = ParameterDataType.@int;
            fci.DayLightK.EditorType = ParameterEditorTypes.SliderDouble;
            fci.DayLightK.ResetUId();
            fci.DayLightK.ParGroupCategory = ParameterGroupCategory.Settings;

            // MaxRef spans 10..100 % with default 80, stored as master_zone_max_level.
            fci.MaxRef.DisplayName = ModelLabels.MaxRefPercentage.Localize();
            fci.MaxRef.MinValue = 10;
            fci.MaxRef.MaxValue = 100;
            fci.MaxRef.CurrentValue = 80;
            fci.MaxRef.MeasureUnit = MeasureUnits.Percentage;
            fci.MaxRef.EditorType = ParameterEditorTypes.SliderInt;
            fci.MaxRef.Name = ModelLabels.MaxRefPercentage.Localize();
            fci.MaxRef.ParameterSystemName = "master_zone_max_level";
            fci.MaxRef.ParameterDataFormat = ParameterDataType.unsignedShort;
            fci.MaxRef.EditorType = ParameterEditorTypes.SliderInt;
            fci.MaxRef.ResetUId();
            fci.MaxRef.ParGroupCategory = ParameterGroupCategory.Settings;

            // The master and both slave zone references share 0..100 % with default 40.
            fci.RefPercMaster.DisplayName = ModelLabels.RefZoneMasterPercentage.Localize();
            fci.RefPercMaster.MinValue = 0;
            fci.RefPercMaster.MaxValue = 100;
            fci.RefPercMaster.CurrentValue = 40;
            fci.RefPercMaster.MeasureUnit = MeasureUnits.Percentage;
            fci.RefPercMaster.EditorType = ParameterEditorTypes.SliderInt;
            fci.RefPercMaster.Name = ModelLabels.RefZoneMasterPercentage.Localize();
            fci.RefPercMaster.ParameterSystemName = "master_zone_reference";
            fci.RefPercMaster.ParameterDataFormat = ParameterDataType.unsignedShort;
            fci.RefPercMaster.EditorType = ParameterEditorTypes.SliderInt;
            fci.RefPercMaster.ResetUId();
            fci.RefPercMaster.ParGroupCategory = ParameterGroupCategory.Settings;

            fci.RefPercZone1.DisplayName = ModelLabels.RefZone1Percentage.Localize();
            fci.RefPercZone1.MinValue = 0;
            fci.RefPercZone1.MaxValue = 100;
            fci.RefPercZone1.CurrentValue = 40;
            fci.RefPercZone1.MeasureUnit = MeasureUnits.Percentage;
            fci.RefPercZone1.EditorType = ParameterEditorTypes.SliderInt;
            fci.RefPercZone1.Name = ModelLabels.RefZone1Percentage.Localize();
            fci.RefPercZone1.ParameterSystemName = "slave_zone_1_reference";
            fci.RefPercZone1.ParameterDataFormat = ParameterDataType.unsignedShort;
            fci.RefPercZone1.EditorType = ParameterEditorTypes.SliderInt;
            fci.RefPercZone1.ResetUId();
            fci.RefPercZone1.ParGroupCategory = ParameterGroupCategory.Settings;

            fci.RefPercZone2.DisplayName = ModelLabels.RefZone2Percentage.Localize();
            fci.RefPercZone2.MinValue = 0;
            fci.RefPercZone2.MaxValue = 100;
            fci.RefPercZone2.CurrentValue = 40;
            fci.RefPercZone2.MeasureUnit = MeasureUnits.Percentage;
            fci.RefPercZone2.EditorType = ParameterEditorTypes.SliderInt;
            fci.RefPercZone2.Name = ModelLabels.RefZone2Percentage.Localize();
            fci.RefPercZone2.ParameterSystemName = "slave_zone_2_reference";
            fci.RefPercZone2.ParameterDataFormat = ParameterDataType.unsignedShort;
            fci.RefPercZone2.EditorType = ParameterEditorTypes.SliderInt;
            fci.RefPercZone2.ResetUId();
            fci.RefPercZone2.ParGroupCategory = ParameterGroupCategory.Settings;

            #endregion

            return fci;
        }

        /// <summary>
        /// Builds the PIR item with literal id 21, accepting 0..50 signals. Accepted are PIR and
        /// Dupline PIR modalities, switches and push buttons, digital function status and digital
        /// diagnostics, under the In_Real_Digital root minus four excluded modalities. Every option
        /// list holds only Signal_Inverted. The item also defines the PIR action and the flag for
        /// retriggering only while the dimmer is off.
        /// </summary>
        private static FunctionItem GetFunctionItem_MotionDetection(IFunction f)
        {
            var fci = new FunctionItemSignalMotionDetection(f, 21, FItems.MotionDetection.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Digital_Input_Pir,

                #region Define filtering criteria
                SignalsToFilter = { MinNumOfSignals = 0, MaxNumOfSignals = 50 }
            };
            fci.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Pir, true);
            fci.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Pir_Dupline, true);

            fci.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Switch, false);
            fci.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_PushButton, false);
            fci.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital, true);

            fci.SignalsToFilter.AddSignalCriteria(SignalModalities.Diagnostic_Fx_Predefined_Digital, true);
            #endregion

            // These are the same four exclusions as the sequence, input and recovery items.
            fci.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            fci.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            fci.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
            fci.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);

            fci.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);

            #region Define options for modes
            // InRealDigital
            fci.OptionsByRootMode.Add(SignalModalities.In_Real_Digital_Pir, new List<Option>());
            // Option lists are created for the PIR root, the movement, presence and Dupline PIR
            // modalities, and three further roots. Each list gets one Signal_Inverted option.
            fci.OptionsByRootMode[SignalModalities.In_Real_Digital_Pir].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            // Status and set all subfunction (Signal Inverted)
            fci.OptionsByMode.Add(SignalModalities.In_Real_Digital_Pir_Movment, new List<Option>());
            fci.OptionsByMode.Add(SignalModalities.In_Real_Digital_Pir_Presence, new List<Option>());
            fci.OptionsByMode[SignalModalities.In_Real_Digital_Pir_Presence].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));
            fci.OptionsByMode[SignalModalities.In_Real_Digital_Pir_Movment].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fci.OptionsByMode.Add(SignalModalities.In_Real_Digital_Pir_Dupline, new List<Option>());
            fci.OptionsByMode[SignalModalities.In_Real_Digital_Pir_Dupline].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fci.OptionsByRootMode.Add(SignalModalities.In_Real_Digital, new List<Option>());
            fci.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fci.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined_Digital, new List<Option>());
            fci.OptionsByRootMode[SignalModalities.Status_Fx_Predefined_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fci.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());
            fci.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));
            #endregion

            #region Pir

            fci.EventOnAllDay.DisplayName = ModelLabels.ActionOnPirMov.Localize();
            // Copies the function's event minimum, which is -1 once OnSetupFunction has set it,
            // cast to int. With Currentluxforconstanlight as the maximum, the PIR action covers
            // the same range as the state event.
            fci.EventOnAllDay.MinValue = (int)f.StateOption.InfoEvent.MinValue;
            fci.EventOnAllDay.MaxValue = Currentluxforconstanlight;
            // The default action is 1, chosen through a Select editor whose labels come from the
            // event label getter bound below.
            fci.EventOnAllDay.CurrentValue = 1;
            fci.EventOnAllDay.MeasureUnit = MeasureUnits.Lux;
            fci.EventOnAllDay.ParameterDataFormat = ParameterDataType.@short;
            fci.EventOnAllDay.ParameterSystemName = "pir_action";
            fci.EventOnAllDay.EditorType = ParameterEditorTypes.Select;
            fci.EventOnAllDay.Name = ModelLabels.ActionOnPirMov.Localize();
            fci.EventOnAllDay.ResetUId();
            fci.EventOnAllDay.ParGroupCategory = ParameterGroupCategory.Pir;
            fci.EventOnAllDay.EventStateLabelGetter = f.StateLabel.GetEventLabel;


            // Off by default, shown as a radio button in the PIR group.
            fci.PirRetriggersOnlyIfDimmerIsOff.DisplayName = ModelLabels.PirMovementOnlyWhenOff.Localize();
            fci.PirRetriggersOnlyIfDimmerIsOff.CurrentValue = false;
            fci.PirRetriggersOnlyIfDimmerIsOff.MeasureUnit = MeasureUnits.Lux;
            fci.PirRetriggersOnlyIfDimmerIsOff.ParameterDataFormat = ParameterDataType.unsignedShort;
            fci.PirRetriggersOnlyIfDimmerIsOff.ParameterSystemName = "pir_triggers_only_if_dimmer_is_off";
            fci.PirRetriggersOnlyIfDimmerIsOff.EditorType = ParameterEditorTypes.RadioButton;
            fci.PirRetriggersOnlyIfDimmerIsOff.Name = ModelLabels.PirMovementOnlyWhenOff.Localize();
            fci.PirRetriggersOnlyIfDimmerIsOff.ResetUId();
            fci.PirRetriggersOnlyIfDimmerIsOff.ParGroupCategory = ParameterGroupCategory.Pir;


            #endregion
            return fci;
        }

        /// <summary>
        /// Builds the feedback item with literal id 2. It accepts up to 64 output signals with
        /// ExcludeUsedOutputs set, taking LED, white LED, blue LED and relay modalities under the
        /// Out_Real_Digital root. The carpark pre-down display is excluded. The root carries one
        /// Signal_Inverted option.
        /// </summary>
        private static FunctionItem GetFunctionItem_Feedback(IFunction f)
        {
            var fci = new FunctionItemSignal(f, 2, FItems.Feedback.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Output_Command,

                #region Define filtering criteria
                SignalsToFilter =
                {
                    MaxNumOfSignals = 64,
                    MinNumOfSignals = 0,
                    Direction = SignalDirections.Output,
                    FunctionId = f.UId,
                    ExcludeUsedOutputs = true
                }
            };
            fci.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led, false);
            fci.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_White, false);
            fci.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_Blue, false);
            fci.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Rele, false);

            fci.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital);
            #endregion

            fci.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Carpark_Predown_Display);

            fci.OptionsByRootMode.Add(SignalModalities.Out_Real_Digital, new List<Option>());
            fci.OptionsByRootMode[SignalModalities.Out_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            return fci;
        }

        /// <summary>
        /// Has the same filter shape as feedback, but with literal id 30 and its own element
        /// family. The relay is listed first, yet the same four modalities are accepted.
        /// </summary>
        private static FunctionItem GetFunctionItem_RelePowerSupply(IFunction f)
        {
            var fci = new FunctionItemSignal(f, 30, FItems.RelePowerSupply.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_RelePowerSupply,

                #region Define filtering criteria
                SignalsToFilter =
                {
                    MaxNumOfSignals = 64,
                    MinNumOfSignals = 0,
                    Direction = SignalDirections.Output,
                    FunctionId = f.UId,
                    ExcludeUsedOutputs = true
                }
            };
            fci.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Rele, false);
            fci.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led, false);
            fci.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_White, false);
            fci.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_Blue, false);

            fci.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital);
            #endregion

            fci.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Carpark_Predown_Display);

            fci.OptionsByRootMode.Add(SignalModalities.Out_Real_Digital, new List<Option>());
            fci.OptionsByRootMode[SignalModalities.Out_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            return fci;
        }

        /// <summary>
        /// Builds the analogue output item with literal id 25. It allows up to 10 signals and has
        /// only a root modality and an empty option list.
        /// </summary>
        private static FunctionItem GetFunctionItem_AnalogueOutput(IFunction f)
        {
            var fci = new FunctionItemSignal(f, 25, FItems.AnalogueOutput.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_AnalogueOutput_Command,

                #region Define filtering criteria
                SignalsToFilter =
                {
                    MaxNumOfSignals = 10,
                    MinNumOfSignals = 0,
                    Direction = SignalDirections.Output,
                    FunctionId = f.UId,
                    ExcludeUsedOutputs = true
                }
            };

            fci.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Analogue);
            #endregion

            fci.OptionsByRootMode.Add(SignalModalities.Out_Real_Analogue, new List<Option>());

            return fci;
        }

        /// <summary>
        /// Builds one input item for the given enum value, used for OFF, 100 % and S1–S5.
        /// MasterItem is always assigned; the slave link is skipped only when master is null.
        /// ShowOnlySpecifyModalities is set along with the criteria. Push buttons, buttons and
        /// switches get EventToggle options, the Status_Fx and diagnostic roots get Level options,
        /// and every list also gets Signal_Inverted.
        /// </summary>
        private static FunctionItem GetFunctionItem_Inputs(Function f, FItems fItem, FunctionItem master = null, int minNumOfSig = 0, int maxNumOfSig = 50)
        {
            var fci = new FunctionItemSignal(f, (int)fItem, fItem.ToString());
            fci.Family = ElementFamilies.FunctionItem__Signals__Dimmer__In;
            fci.MasterItem = master;

            if (master != null)
            {
                master.SlaveItems.Add(fci);
            }

            #region Define filtering criteria
            fci.SignalsToFilter.MaxNumOfSignals = maxNumOfSig;
            fci.SignalsToFilter.MinNumOfSignals = minNumOfSig;
            fci.SignalsToFilter.ShowOnlySpecifyModalities = true;

            fci.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_PushButton, false);
            fci.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Button, false);
            fci.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx, true);
            fci.SignalsToFilter.AddSignalCriteria(SignalModalities.Diagnostic_Fx_Predefined_Digital, true);

            // Two scheduler status modalities are excluded in addition to the four exclusions
            // shared with the other input filters.
            fci.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Scheduler_Command);
            fci.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Scheduler_Tilting);

            //InRealDigital
            fci.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            fci.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            fci.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);

            fci.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);

            // Direction is Input and FunctionId is this function's UId.
            fci.SignalsToFilter.Direction = SignalDirections.Input;
            fci.SignalsToFilter.FunctionId = f.UId;
            #endregion

            #region Define options for modes
            // Push button, button and switch options use identical EventToggle flags.
            fci.OptionsByMode.Add(SignalModalities.In_Real_Digital_PushButton, new List<Option>());
            fci.OptionsByMode[SignalModalities.In_Real_Digital_PushButton].Add(
                FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.EventToggle, false, false, true, true, true));
            fci.OptionsByMode[SignalModalities.In_Real_Digital_PushButton].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            // Button
            fci.OptionsByMode.Add(SignalModalities.In_Real_Digital_Button, new List<Option>());
            fci.OptionsByMode[SignalModalities.In_Real_Digital_Button].Add(
                FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.EventToggle, false, false, true, true, true));
            fci.OptionsByMode[SignalModalities.In_Real_Digital_Button].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            // Switch
            fci.OptionsByMode.Add(SignalModalities.In_Real_Digital_Switch, new List<Option>());
            fci.OptionsByMode[SignalModalities.In_Real_Digital_Switch].Add(
                FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.EventToggle, false, false, true, true, true));
            fci.OptionsByMode[SignalModalities.In_Real_Digital_Switch].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            // Status and set all subfunction (Signal Inverted)
            fci.OptionsByRootMode.Add(SignalModalities.Status_Fx, new List<Option>());
            // Both roots use the Level mode with the same flags, unlike the EventOn used by the
            // sequence item.
            fci.OptionsByRootMode[SignalModalities.Status_Fx].Add(
                FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.Level, true, false, false, false, false));
            fci.OptionsByRootMode[SignalModalities.Status_Fx].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fci.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());
            fci.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(
                FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.Level, true, false, false, false, false));
            fci.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));
            #endregion

            return fci;
        }

       
        /// <summary>
        /// Builds the energy-save item with literal id 18 and sets IsInvolved. It configures the
        /// action (ActionOnAllDayTime: -1..30002, default 0, Select editor with event labels) and
        /// the delay (DelayTimeSpan: 0..86399 s, default 0, Time editor). Both belong to the
        /// EnergySave group.
        /// </summary>
        private static FunctionItem GetFunctionItem_EnergySaveTimeoutWithEvents(IFunction f)
        {
            var fci = new FunctionItemValuedTimeSpanForDimmer(f, 18, FItems.EnergySaveTimeoutWithEvents.ToString())
            {
                Family = ElementFamilies.FunctionItem__EnergySaveTimer
            };

            fci.DelayTimeSpan.CurrentValue = 0;
            fci.IsInvolved = true;

            #region Time
            fci.ActionOnAllDayTime.CurrentValue = 0;
            // The chained assignment gives Name and DisplayName the same localized label.
            fci.ActionOnAllDayTime.Name = fci.ActionOnAllDayTime.DisplayName = ModelLabels.ActionOnEnergySave.Localize();
            fci.ActionOnAllDayTime.ParameterSystemName = "energy_save_action";
            fci.ActionOnAllDayTime.ParameterDataFormat = ParameterDataType.@short;
            fci.ActionOnAllDayTime.EditorType = ParameterEditorTypes.Select;
            fci.ActionOnAllDayTime.EventStateLabelGetter = f.StateLabel.GetEventLabel;
            fci.ActionOnAllDayTime.ResetUId();

            fci.ActionOnAllDayTime.MaxValue = Currentluxforconstanlight;
            fci.ActionOnAllDayTime.MinValue = -1;
            fci.ActionOnAllDayTime.ParGroupCategory = ParameterGroupCategory.EnergySave;
            #endregion

            fci.DelayTimeSpan.CurrentValue = 0;
            fci.DelayTimeSpan.Name = ModelLabels.EnergySaveDelay.Localize();
            fci.DelayTimeSpan.ParameterSystemName = "energy_save_delay";
            fci.DelayTimeSpan.ParameterDataFormat = ParameterDataType.unsignedInt;
            fci.DelayTimeSpan.EditorType = ParameterEditorTypes.Time;
            fci.DelayTimeSpan.ResetUId();
            fci.DelayTimeSpan.MaxValue = 86399;
            fci.DelayTimeSpan.MinValue = 0;
            fci.DelayTimeSpan.MeasureUnit = MeasureUnits.Seconds;
            fci.DelayTimeSpan.ParGroupCategory = ParameterGroupCategory.EnergySave;

            return fci;
        }

        /// <summary>
        /// Builds the recovery-signal item. The constructor gets the refresh-timeout label with "
        /// (min)", the numbers 0, 60 and 5, and unit M. RangeOne is then named refresh_timeout with
        /// unsignedShort format and a slider. The filter takes 0..20 input signals: switches, push
        /// buttons, buttons, digital function status and scheduler level status, under three roots.
        /// Push and button modes get a light-group push option, and the roots get a light-group
        /// switch option.
        /// </summary>
        private static FunctionItem GetFunctionItem_RecoverySignal(Function f, FItems fItem, FunctionItem master = null, int minNumOfSig = 0, int maxNumOfSig = 50)
        {
            var fci = new FunctionItemSignalWithTwoIntRange(f, (int)fItem, fItem.ToString(), ModelLabels.RefreshTimeout.Localize() + " (min)", 0, 60, MeasureUnits.M, 5);
            fci.Family = ElementFamilies.FunctionItem__Signals__RecoverySignal;

            fci.RangeOne.ParameterSystemName = "refresh_timeout";
            fci.RangeOne.ParameterDataFormat = ParameterDataType.unsignedShort;
            // The " (min)" suffix matches the label passed to the constructor.
            fci.RangeOne.Name = ModelLabels.RefreshTimeout.Localize() + " (min)";
            fci.RangeOne.EditorType = ParameterEditorTypes.SliderInt;
            fci.RangeOne.ResetUId();
            fci.RangeOne.ParGroupCategory = ParameterGroupCategory.Settings;

            #region Define filtering criteria
            fci.SignalsToFilter.MinNumOfSignals = 0;
            fci.SignalsToFilter.MaxNumOfSignals = 20;

            fci.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Switch, false);
            fci.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_PushButton, false);
            fci.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Button, false);

            fci.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital, true);
            fci.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Scheduler_Level, false);

            fci.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            fci.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            fci.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);

            fci.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);

            fci.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx_Predefined_Digital);
            fci.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);
            fci.SignalsToFilter.AddRootModality(SignalModalities.Diagnostic_Fx_Predefined_Digital);

            fci.SignalsToFilter.Direction = SignalDirections.Input;
            #endregion

            #region Define options for modes
            fci.OptionsByMode.Add(SignalModalities.In_Real_Digital_PushButton, new List<Option>());
            // Each mode gets its own option object from a separate factory call, with
            // IsActionVisible turned off before it is added.
            var push = FactoryOption.GetOption(OptionFamilies.Signal_LightGroupPushWorkMode) as OptionLightGroupPushCommandFxConsumedMode;
            push.IsActionVisible = false;

            fci.OptionsByMode[SignalModalities.In_Real_Digital_PushButton].Add(push);

            fci.OptionsByMode.Add(SignalModalities.In_Real_Digital_Button, new List<Option>());
            var pushN = FactoryOption.GetOption(OptionFamilies.Signal_LightGroupPushWorkMode) as OptionLightGroupPushCommandFxConsumedMode;
            pushN.IsActionVisible = false;
            fci.OptionsByMode[SignalModalities.In_Real_Digital_Button].Add(pushN);

            fci.OptionsByRootMode.Add(SignalModalities.In_Real_Digital, new List<Option>());
            var light = FactoryOption.GetOption(OptionFamilies.Signal_LightGroupSwitchWorkMode) as OptionLightGroupSwitchCommandFxConsumedMode;
            light.IsActionVisible = false;

            fci.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(light);

            fci.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined, new List<Option>());
            var lightPr = FactoryOption.GetOption(OptionFamilies.Signal_LightGroupSwitchWorkMode) as OptionLightGroupSwitchCommandFxConsumedMode;
            lightPr.IsActionVisible = false;

            fci.OptionsByRootMode[SignalModalities.Status_Fx_Predefined].Add(lightPr);

            fci.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());
            var lightDig = FactoryOption.GetOption(OptionFamilies.Signal_LightGroupSwitchWorkMode) as OptionLightGroupSwitchCommandFxConsumedMode;
            lightDig.IsActionVisible = false;

            fci.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(lightDig);

            #endregion

            return fci;
        }

        /// <summary>
        /// Builds the corridor-light item. RangeOne (near_presence_action) spans
        /// -1..Currentluxforconstanlight with default -1, a short data format and the function's
        /// event labels, in the CorridorLight group. The filter takes 0..50 input signals: three
        /// lux status modalities plus Status_Fx and the digital and analogue diagnostic families.
        /// Each root gets an empty option list.
        /// </summary>
        private static FunctionItem GetFunctionItem_CorridorLight(IFunction f, FItems fItem)
        {
            // The constructor receives the LightLevel label, -1, Currentluxforconstanlight, lux
            // and 6 * 1000 (6000). The nested RangeOne initializer then assigns its own name,
            // range and default on the existing RangeOne instance.
            var fci = new FunctionItemSignalWithTwoIntRange(f, (int)fItem, fItem.ToString(), ModelLabels.LightLevel.Localize(), -1, Currentluxforconstanlight, MeasureUnits.Lux, 6 * 1000)
            {
                Family = ElementFamilies.FunctionItem__Signals_CorridorLight,

                RangeOne =
                {
                    DisplayName = ModelLabels.NearPresenceAction.Localize(),
                    MinValue = -1,
                    MaxValue = Currentluxforconstanlight,
                    CurrentValue = -1,
                    MeasureUnit = MeasureUnits.Lux,
                    ParameterSystemName = "near_presence_action",
                    ParameterDataFormat = ParameterDataType.@short,
                    Name = ModelLabels.NearPresenceAction.Localize(),
                    EditorType = ParameterEditorTypes.SliderInt
                }
            };

            // ResetUId runs after the initializer has set ParameterSystemName, the same order used
            // for the other parameters in this class.
            fci.RangeOne.ResetUId();
            fci.RangeOne.EventStateLabelGetter = f.StateLabel.GetEventLabel;
            fci.RangeOne.ParGroupCategory = ParameterGroupCategory.CorridorLight;


            #region Define filtering criteria
            fci.SignalsToFilter.Direction = SignalDirections.Input;
            fci.SignalsToFilter.FunctionId = f.UId;
            fci.SignalsToFilter.MaxNumOfSignals = 50;
            fci.SignalsToFilter.MinNumOfSignals = 0;



            #region Lux---------------------------------
            // The three lux status modalities, including this class's own
            // Status_Fx_Predefined_Digital_Lux_Constant, are accepted alongside the generic roots
            // below.
            fci.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital_Lux_Constant, false);
            fci.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital_Lux_Dimmer, false);
            fci.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital_Lux, false);
            #endregion--------------------------------------------------

            fci.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx, true);
            fci.SignalsToFilter.AddSignalCriteria(SignalModalities.Diagnostic_Fx_Predefined_Digital, true);
            fci.SignalsToFilter.AddSignalCriteria(SignalModalities.Diagnostic_Fx_Predefined_Analogue, true);

            #endregion

            #region Define options for modes
            // Status and set all subfunction (Signal Inverted)
            fci.OptionsByRootMode.Add(SignalModalities.Status_Fx, new List<Option>());
            fci.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());
            fci.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Analogue, new List<Option>());
            #endregion

            return fci;
        }

        /// <summary>
        /// Builds the luxmeter item with literal id 22, accepting 0..50 input signals of this
        /// function. It takes In_Real_Analogue_Lux under analogue input, analogue function status
        /// and analogue diagnostic roots, with TempDat and carpark counter excluded. All four
        /// option lists are empty. It returns FunctionItemSignal so OnSetupFunction can pass it as
        /// master to the constant-light settings.
        /// </summary>
        private static FunctionItemSignal GetFunctionItem_Luxmeter(IFunction f)
        {
            var fci = new FunctionItemSignal(f, 22, FItems.Luxmeter.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Analogue_Input_Luxmeter,

                #region Define filtering criteria
                SignalsToFilter =
                {
                    Direction = SignalDirections.Input,
                    FunctionId = f.UId,
                    MaxNumOfSignals = 50,
                    MinNumOfSignals = 0
                }
            };

            fci.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Analogue_Lux, false);

            fci.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Analogue);
            fci.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx_Predefined_Analogue);
            fci.SignalsToFilter.AddRootModality(SignalModalities.Diagnostic_Fx_Predefined_Analogue);
            #endregion

            fci.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
            fci.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);

            #region Define options for modes
            fci.OptionsByMode.Add(SignalModalities.In_Real_Analogue_Lux, new List<Option>());
            fci.OptionsByMode.Add(SignalModalities.In_Real_Analogue, new List<Option>());
            fci.OptionsByMode.Add(SignalModalities.Status_Fx_Predefined_Analogue, new List<Option>());
            fci.OptionsByMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Analogue, new List<Option>());
            #endregion

            return fci;
        }

        /// <summary>
        /// Builds the parent info item with id 17 (the SceneryInfo value), null as the last
        /// constructor argument, and a fixed Info text. The eight-argument overload of the same
        /// name creates the scenery value slaves that attach to it.
        /// </summary>
        private static FunctionItem GetFunctionItem_SceneryInfo(IFunction f)
        {
            return new FunctionItemInfo(f, (int)FItems.SceneryInfo, FItems.SceneryInfo.ToString(), null)
            {
                Family = ElementFamilies.FunctionItem__OverrideInformation,
                Info = "TEST Scenery Information"
            };
        }

        /// <summary>
        /// Builds the main dimmer output item with id 0. It needs at least 1 and allows at most 100
        /// output signals of this function. AllowMutipleSubnetResult and
        /// AllowMultipleWorkModeResult are false; ExcludeUsedSignals and ExcludeUsedOutputs are
        /// true. ShowOnlySpecifyModalities limits it to the four dimmer modalities, each with an
        /// empty option list. The returned item is the master for DimmerOptions.
        /// </summary>
        private static FunctionItemSignal GetFunctionItem_Outputs(IFunction f)
        {
            var fci = new FunctionItemSignal(f, 0, FItems.Outputs.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals__Dimmer__Out,

                #region Define filtering criteria
                SignalsToFilter =
                {
                    MaxNumOfSignals = 100,
                    MinNumOfSignals = 1,
                    Direction = SignalDirections.Output,
                    FunctionId = f.UId,
                    AllowMutipleSubnetResult = false,
                    AllowMultipleWorkModeResult = false,
                    ExcludeUsedSignals = true,
                    ExcludeUsedOutputs = true
                }
            };
            fci.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Dimmer, false);
            fci.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Dimmer_0_10, false);
            fci.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_DimmerDali, false);
            fci.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Dimmer_Wireless, false);
            #endregion

            // Set after the criteria, as in the input and zone items.
            fci.SignalsToFilter.ShowOnlySpecifyModalities = true;

            fci.OptionsByMode.Add(SignalModalities.Out_Real_Dimmer, new List<Option>());
            fci.OptionsByMode.Add(SignalModalities.Out_Real_Dimmer_0_10, new List<Option>());
            fci.OptionsByMode.Add(SignalModalities.Out_Real_Dimmer_Wireless, new List<Option>());
            fci.OptionsByMode.Add(SignalModalities.Out_Real_DimmerDali, new List<Option>());

            return fci;
        }

        /// <summary>
        /// Builds a zone output item with the same filter and options as Outputs. The id, name and
        /// family come from the arguments, and ExcludeUsedSignals is left unset. It is not linked
        /// to any master.
        /// </summary>
        private static FunctionItemSignal GetFunctionItem_OutputsZone(IFunction f, FItems fiEnum, ElementFamilies fiFamily)
        {
            var fci = new FunctionItemSignal(f, (int)fiEnum, fiEnum.ToString())
            {
                Family = fiFamily,

                #region Define filtering criteria
                SignalsToFilter =
                {
                    MaxNumOfSignals = 100,
                    MinNumOfSignals = 1,
                    Direction = SignalDirections.Output,
                    FunctionId = f.UId,
                    AllowMutipleSubnetResult = false,
                    AllowMultipleWorkModeResult = false,
                    ExcludeUsedOutputs = true
                }
            };
            // These are the same four dimmer modalities as the main outputs, so the zone and main
            // outputs choose from one signal family.
            fci.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Dimmer, false);
            fci.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Dimmer_0_10, false);
            fci.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_DimmerDali, false);
            fci.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Dimmer_Wireless, false);
            #endregion

            fci.SignalsToFilter.ShowOnlySpecifyModalities = true;

            fci.OptionsByMode.Add(SignalModalities.Out_Real_Dimmer, new List<Option>());
            fci.OptionsByMode.Add(SignalModalities.Out_Real_Dimmer_0_10, new List<Option>());
            fci.OptionsByMode.Add(SignalModalities.Out_Real_Dimmer_Wireless, new List<Option>());
            fci.OptionsByMode.Add(SignalModalities.Out_Real_DimmerDali, new List<Option>());

            return fci;
        }

    }
}
