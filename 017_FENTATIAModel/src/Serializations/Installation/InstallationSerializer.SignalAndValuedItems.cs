/*
 * Turns signal and valued function-item objects into XML text by appending lines to a shared
 * StringBuilder, as part of the partial InstallationSerializer. Each signal method writes one
 * wrapper element and fills it with child elements. Option-typed properties go through
 * SerializePropertyOption, which drops any null option. Plain values go through GetAsXML and are
 * always appended. The valued entry point writes a common wrapper, casts the item with "as" to
 * many concrete types, and calls the overload chosen by each cast's static type; overloads whose
 * argument is null write nothing. Every method appends to the same builder, so open and close tags
 * must stay paired and in call order for the text to nest correctly.
 */
using System;
using System.Linq;
using System.Text;
using FENTATIA.IO;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Serializations.Installation
{
    public partial class InstallationSerializer : Serializer<InstallationTags>
    {

        #region Serialization methods for FunctionItemSignalMotionDetection

        /// <summary>
        /// Writes one motion-detection wrapper element holding up to five option children. Each
        /// child appears only when its Option is non-null, because SerializePropertyOption returns
        /// before writing any tag for a null option.
        /// </summary>
        private void SubSerializeFunctionItem_Signal_MotionDetection(StringBuilder sb, FunctionItemSignalMotionDetection fMD)
        {
            // A null item writes nothing, not even an empty wrapper, so callers can hand over a
            // possibly missing signal item without their own check; the signal methods below all
            // share this early return.
            if (fMD == null)
                return;
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_signal_motiondetection_parameters));
            // These calls run in sequence on the same builder, so their order here is the order of
            // the child elements inside the wrapper.
            this.SerializePropertyOption(sb, InstallationTags.allow_pir_to_switch_on, fMD.AllowPirToSwitchOn);
            this.SerializePropertyOption(sb, InstallationTags.pir_retriggers_only_if_dimmer_is_off, fMD.PirRetriggersOnlyIfDimmerIsOff);
            this.SerializePropertyOption(sb, InstallationTags.event_on_night_begin, fMD.EventOnNightBegin);
            this.SerializePropertyOption(sb, InstallationTags.event_on_night_end, fMD.EventOnNightEnd);
            this.SerializePropertyOption(sb, InstallationTags.event_on_all_day, fMD.EventOnAllDay);
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_signal_motiondetection_parameters));
        }
        #endregion

        #region Serialization methods for FunctionItemSignalLuxmeter
        /// <summary>
        /// Writes the luxmeter wrapper with up to eight option children. Unlike the other signal
        /// methods, it also reads the owning function, so the item must be attached to an owner
        /// before it is serialized.
        /// </summary>
        private void SubSerializeFunctionItem_Signal_Luxmeter(StringBuilder sb, FunctionItemSignalLuxmeter fLux)
        {
            if (fLux == null)
                return;
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_signal_luxmeter_parameters));
            // The tag name and the property name differ in wording; the value of
            // IsPirEnabledDuringDay is stored under the is_pir_disable_during_day tag exactly as
            // written, so a reader must use that tag to get it back.
            this.SerializePropertyOption(sb, InstallationTags.is_pir_disable_during_day, fLux.IsPirEnabledDuringDay);
            this.SerializePropertyOption(sb, InstallationTags.event_on_night_begin, fLux.EventOnNightBegin);
            this.SerializePropertyOption(sb, InstallationTags.event_on_night_end, fLux.EventOnNightEnd);
            this.SerializePropertyOption(sb, InstallationTags.fail_state, fLux.FailState);
            this.SerializePropertyOption(sb, InstallationTags.night_level_threshold, fLux.NightLevelThreshold);
            this.SerializePropertyOption(sb, InstallationTags.delay_on, fLux.DelayOn);
            this.SerializePropertyOption(sb, InstallationTags.hysteresis, fLux.Hysteresys);
            // string.Equals(string) is an ordinal, case-sensitive match. An owner part number of
            // exactly FN__LGT005 leaves out the luxmeter_offset element, and any other value
            // writes it when the option is non-null. OwnerFunction and its PartNumber are
            // dereferenced without a null check, so both must be set before this method is called.
            if (!fLux.OwnerFunction.PartNumber.Equals("FN__LGT005"))
                this.SerializePropertyOption(sb, InstallationTags.luxmeter_offset, fLux.LuxmeterOffset);
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_signal_luxmeter_parameters));
        }
        #endregion

        #region Serialization Methods for SequenceDimmer
        /// <summary>
        /// Writes the sequence-dimmer wrapper: three option children first, then a dimmer_actions
        /// container with one element per action, each produced by the action method below.
        /// </summary>
        private void SubSerializeFunctionItem_Signal_SequenceDimmer(StringBuilder sb, FunctionItemSignalSequenceDimmer fSeqDimmer)
        {
            if (fSeqDimmer == null)
                return;
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_signal_sequncedimmer_parameters));
            this.SerializePropertyOption(sb, InstallationTags.enable_intelligent_sequence, fSeqDimmer.EnableIntelligentSequence);
            this.SerializePropertyOption(sb, InstallationTags.sequence_recycle, fSeqDimmer.SequenceRecycle);
            this.SerializePropertyOption(sb, InstallationTags.recycler_timer, fSeqDimmer.RecycleTimer);
            // The container is opened even when Actions is empty, so zero actions gives an empty
            // dimmer_actions open/close pair rather than no element.
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.dimmer_actions));
            // Actions is enumerated directly, so it must be non-null. A null entry inside it is
            // skipped by the action method, and the other entries keep their enumeration order.
            // For example, actions A, null, B produce two action elements, A then B.
            foreach (var action in fSeqDimmer.Actions)
            {
                SubSerializeFunctionItem_Signal_SequenceDimmer_Action(sb, action);
            }
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.dimmer_actions));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_signal_sequncedimmer_parameters));
        }
        #endregion

        #region Serialization Methods for SequenceDimmer DALI
        /// <summary>
        /// The DALI sequence variant has no top-level option children of its own. Its wrapper holds
        /// only the dimmer_dali_actions container, which is written even when there are no actions.
        /// </summary>
        private void SubSerializeFunctionItem_Signal_SequenceForDali(StringBuilder sb, FunctionItemSignalSequenceDimmerForDali fSeqDimmer)
        {
            if (fSeqDimmer == null)
                return;
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_signal_sequncedimmer_dali_parameters));
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.dimmer_dali_actions));
            // The same enumeration rules as the non-DALI sequence apply: Actions must be non-null,
            // and null entries are skipped by the action method.
            foreach (var action in fSeqDimmer.Actions)
            {
                SubSerializeFunctionItem_Signal_SequenceDimmerDali_Action(sb, action);
            }
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.dimmer_dali_actions));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_signal_sequncedimmer_dali_parameters));
        }

        /// <summary>
        /// Writes one DALI action element. Order is written as a plain value and is always present.
        /// Delay, level, option and color go through SerializePropertyOption and may be left out
        /// when null. The label part number is always appended.
        /// </summary>
        private void SubSerializeFunctionItem_Signal_SequenceDimmerDali_Action(StringBuilder sb, SequenceDimmerForDaliAction dimmerAction)
        {
            if (dimmerAction == null)
                return;
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_signal_sequncedimmer_for_dali_action_parameters));
            // Order is written with GetAsXML, not as an Option, so every action element carries it
            // regardless of the other fields.
            sb.AppendLine(GetAsXML(InstallationTags.order, dimmerAction.Order));
            this.SerializePropertyOption(sb, InstallationTags.delay, dimmerAction.Delay);
            this.SerializePropertyOption(sb, InstallationTags.level_set, dimmerAction.LevelSet);
            this.SerializePropertyOption(sb, InstallationTags.selected_option, dimmerAction.SelectedOption);
            this.SerializePropertyOption(sb, InstallationTags.color_set, dimmerAction.ColorSet);
            // Uses the three-argument GetAsXML form with false, the same form used for the label
            // part number in the non-DALI action and for the measure unit type further down.
            sb.AppendLine(GetAsXML(InstallationTags.label_generator_part_number, dimmerAction.LabelGeneratorPartNumber, false));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_signal_sequncedimmer_for_dali_action_parameters));
        }


        /// <summary>
        /// Writes one non-DALI action element. Every field goes through GetAsXML, so this method
        /// skips none of them. Compared with the DALI action it adds percentage and delay_min and
        /// has no level or color option.
        /// </summary>
        private void SubSerializeFunctionItem_Signal_SequenceDimmer_Action(StringBuilder sb, FunctionItemSignalSequenceDimmer.SequenceDimmerAction dimmerAction)
        {
            if (dimmerAction == null)
                return;

            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_signal_sequncedimmer_action_parameters));
            sb.AppendLine(GetAsXML(InstallationTags.order, dimmerAction.Order));
            sb.AppendLine(GetAsXML(InstallationTags.percentage, dimmerAction.SetPercentage));
            sb.AppendLine(GetAsXML(InstallationTags.delay_min, dimmerAction.DelayMin));
            sb.AppendLine(GetAsXML(InstallationTags.delay, dimmerAction.Delay));
            sb.AppendLine(GetAsXML(InstallationTags.selected_option, dimmerAction.SelectedOption));
            sb.AppendLine(GetAsXML(InstallationTags.label_generator_part_number, dimmerAction.LabelGeneratorPartNumber, false));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_signal_sequncedimmer_action_parameters));
        }
        #endregion

        #region FunctionItemSignalCarHeatingTemperature
        /// <summary>
        /// Writes the car-heating temperature wrapper with low and high temperature and long and
        /// short time as option children; each is omitted when null.
        /// </summary>
        private void SubSerializeFunctionItem_Signal_CarHeatingTemperature(StringBuilder sb, FunctionItemSignalCarHeatingTemperature fCarTemp)
        {
            if (fCarTemp == null)
                return;
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_signal_carheating_temperature_parameters));
            this.SerializePropertyOption(sb, InstallationTags.temperature_low, fCarTemp.TemperatureLow);
            this.SerializePropertyOption(sb, InstallationTags.temperature_high, fCarTemp.TemperatureHigh);
            this.SerializePropertyOption(sb, InstallationTags.time_long, fCarTemp.TimeLong);
            this.SerializePropertyOption(sb, InstallationTags.time_short, fCarTemp.TimeShort);
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_signal_carheating_temperature_parameters));
        }
        #endregion

        #region FunctionItemSignalSequenceControlledOutput
        /// <summary>
        /// Writes the sequence-controlled-output wrapper. It uses the same sequence_recycle and
        /// recycler_timer tags as the sequence dimmer, so readers tell the two apart only by the
        /// enclosing wrapper tag.
        /// </summary>
        private void SubSerializeFunctionItem_Signal_SequenceControlledOutput(StringBuilder sb, FunctionItemSignalSequenceControlledOutput fSeqOut)
        {
            if (fSeqOut == null)
                return;
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_signal_sequence_controlledoutput_parameters));
            this.SerializePropertyOption(sb, InstallationTags.sequence_reset, fSeqOut.SequenceReset);
            this.SerializePropertyOption(sb, InstallationTags.enable_retrigger_energy_save, fSeqOut.EnableRetriggerEnergySave);
            this.SerializePropertyOption(sb, InstallationTags.sequence_recycle, fSeqOut.SequenceRecycle);
            this.SerializePropertyOption(sb, InstallationTags.recycler_timer, fSeqOut.RecycleTimer);
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_signal_sequence_controlledoutput_parameters));
        }
        #endregion

        #region FunctionItemSignalWithOneBoolOption
        /// <summary>
        /// Writes a wrapper holding one optional option child and one plain flag.
        /// </summary>
        private void SubSerializeFunctionItem_Signal_OneBoolOption(StringBuilder sb, FunctionItemSignalWithOneBoolOption fBool)
        {
            if (fBool == null)
                return;
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_signal_one_bool_opt_parameters));
            this.SerializePropertyOption(sb, InstallationTags.option_one, fBool.OptionOne);
            // IsRangeOneEnabled is passed to GetAsXML directly, so it is written on every call,
            // while option_one may be absent.
            sb.AppendLine(GetAsXML(InstallationTags.is_range_one_enable, fBool.IsRangeOneEnabled));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_signal_one_bool_opt_parameters));
        }
        #endregion

        #region FunctionItemSignalMotionDetectionCompatibility
        /// <summary>
        /// Writes the motion-detection compatibility wrapper: an auto-scenario switch, the PIR
        /// switch-on option and two scenario options, each written only when non-null.
        /// </summary>
        private void SubSerializeFunctionItem_Signal_MotionDetectionCompatibility(StringBuilder sb, FunctionItemSignalMotionDetectionCompatibility fismdc)
        {
            if (fismdc == null)
                return;
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_signal_motion_detection_compatibility));
            // allow_pir_to_switch_on is the same tag the plain motion-detection method uses, and
            // here it sits inside a different wrapper element.
            this.SerializePropertyOption(sb, InstallationTags.use_auto_scenarios, fismdc.UseAutoScenarios);
            this.SerializePropertyOption(sb, InstallationTags.allow_pir_to_switch_on, fismdc.AllowPirToSwitchOn);
            this.SerializePropertyOption(sb, InstallationTags.scenario1, fismdc.Scenario1);
            this.SerializePropertyOption(sb, InstallationTags.scenario2, fismdc.Scenario2);
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_signal_motion_detection_compatibility));
        }
        #endregion

        #region FunctionItemSignalRollerblind_Rain
        /// <summary>
        /// Writes the rain-sensor wrapper: start and stop positions, the override flag and the off
        /// and on delays, each omitted when its option is null.
        /// </summary>
        private void SubSerializeFunctionItem__Signals__RollerBlind__Rain(StringBuilder sb, FunctionItemSignalRainSensor fBool)
        {
            if (fBool == null)
                return;
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_signal_rollerblind_rain));
            this.SerializePropertyOption(sb, InstallationTags.starting_rain_position, fBool.StartRainingPosition);
            this.SerializePropertyOption(sb, InstallationTags.stopping_rain_position, fBool.StopRainingPosition);
            this.SerializePropertyOption(sb, InstallationTags.override_other_automations, fBool.OverwriteOtherAutomations);
            this.SerializePropertyOption(sb, InstallationTags.delay_off, fBool.DelayOff);
            this.SerializePropertyOption(sb, InstallationTags.delay_on, fBool.DelayOn);
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_signal_rollerblind_rain));
        }
        #endregion

        #region FunctionItemSignalCompatibilityRollerblindWindSpeed
        /// <summary>
        /// Writes the wind-speed compatibility wrapper as three down settings followed by three up
        /// settings (cloud time, enabled, threshold), each written only when non-null.
        /// </summary>
        private void SubSerializeFunctionItem__Signals__CompatibilityRollerblindWindSpeed(StringBuilder sb, FunctionItemSignalCompatibilityRollerblindWindSpeed fiscrwp)
        {
            if (fiscrwp == null)
                return;
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_signal_rollerblind_wind_speed));
            this.SerializePropertyOption(sb, InstallationTags.wind_speed_down_cloud_time, fiscrwp.WindSpeedDownCloudTime);
            this.SerializePropertyOption(sb, InstallationTags.wind_speed_down_enabled, fiscrwp.WindSpeedDownEnabled);
            this.SerializePropertyOption(sb, InstallationTags.wind_speed_down_threshold, fiscrwp.WindSpeedDownThreshold);
            this.SerializePropertyOption(sb, InstallationTags.wind_speed_up_cloud_time, fiscrwp.WindSpeedUpCloudTime);
            this.SerializePropertyOption(sb, InstallationTags.wind_speed_up_enabled, fiscrwp.WindSpeedUpEnabled);
            this.SerializePropertyOption(sb, InstallationTags.wind_speed_up_threshold, fiscrwp.WindSpeedUpThreshold);
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_signal_rollerblind_wind_speed));
        }
        #endregion

        #region FunctionItemSignalRoomPresence
        /// <summary>
        /// Writes the room-presence wrapper as two groups of four options, the on group first and
        /// the off group second, each holding a signal-check switch, a level, a color and an
        /// option.
        /// </summary>
        private void SubSerializeFunctionItem_Signal_RoomPresence(StringBuilder sb, FunctionItemSignalRoomPresence fi)
        {
            if (fi == null)
                return;
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_signal_room_presence));
            this.SerializePropertyOption(sb, InstallationTags.enable_automation_signal_check_es_on, fi.EnableAutomationSignalCheckEsOn);
            this.SerializePropertyOption(sb, InstallationTags.level_set_on, fi.LevelSetOn);
            this.SerializePropertyOption(sb, InstallationTags.color_set_on, fi.ColorSetOn);
            this.SerializePropertyOption(sb, InstallationTags.option_on, fi.OptionOn);
            this.SerializePropertyOption(sb, InstallationTags.enable_automation_signal_check_es_off, fi.EnableAutomationSignalCheckEsOff);
            this.SerializePropertyOption(sb, InstallationTags.level_set_off, fi.LevelSetOff);
            this.SerializePropertyOption(sb, InstallationTags.color_set_off, fi.ColorSetOff);
            this.SerializePropertyOption(sb, InstallationTags.option_off, fi.OptionOff);
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_signal_room_presence));
        }
        #endregion

        #region FunctionItemSignalCorridorLight
        /// <summary>
        /// Writes the corridor-light wrapper with level and color options only; either may be
        /// absent.
        /// </summary>
        private void SubSerializeFunctionItem_Signal_CorridorLight(StringBuilder sb, FunctionItemSignalCorridorLight fi)
        {
            if (fi == null)
                return;
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_signal_corridor_light));
            this.SerializePropertyOption(sb, InstallationTags.level_set, fi.LevelSet);
            this.SerializePropertyOption(sb, InstallationTags.color_set, fi.ColorSet);
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_signal_corridor_light));
        }
        #endregion


        #region Support methods

        /// <summary>
        /// The single path for writing an Option: a named element around whatever SerializeOption
        /// appends. A null option produces no element at all instead of an empty tag pair, which is
        /// why so many children in this file are optional in the output.
        /// </summary>
        private void SerializePropertyOption(StringBuilder sb, InstallationTags propertyTag, Option option)
        {
            if (option == null)
                return;
            sb.AppendLine(GetAsXMLTagOpen(propertyTag));
            this.SerializeOption(sb, option);
            sb.AppendLine(GetAsXMLTagClose(propertyTag));
        }
        #endregion
        #region Available methods for FunctionItem Serialization

        /// <summary>
        /// Entry point for valued items. It opens one common wrapper, then tries the item against
        /// many concrete types, so an item matching several types (for example through inheritance)
        /// gets a block from every matching overload inside the same wrapper.
        /// </summary>
        private void SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemValued fValued)
        {
            // A null item writes no wrapper at all, which keeps the output free of an empty
            // function_item_valued_parameters element in that case.
            if (fValued == null)
                return;
            // Serves only as the first operand of the expression below; its value and the result
            // of the expression are discarded.
            bool serialized = true;
            // The wrapper is opened before any type test, so an item whose runtime type matches
            // none of the casts still produces an empty open/close pair.
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_valued_parameters));
            // Each "as" cast yields either the item or null, and its static type picks the
            // overload. The non-short-circuit ^ operator evaluates every operand left to right, so
            // every overload runs in this order. Each call that is not skipped appends its block.
            // With || the chain would stop after the first true. The combined value is thrown
            // away, so how many overloads matched has no effect on the output. For example, true ^
            // true ^ false gives false, yet the one matching block is still written.
            _ = serialized
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionComparatorModeOption)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemAlarmResetOption)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemAlarmSirenOutOptions)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemAllowPirToSwithOnOption)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemCarHeatingSettings)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemOtherFunctionsLimitsOptions)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemOverrideTimeout)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemRollerblindAutomOptions)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemRollerblindInputOptions)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemRollerblindOutOptions)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemRollerblindWindSpeedOptions)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemValuedAutosceneDimmer)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemValuedAutosceneDimmerPirLux)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemValuedCalendarV2)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemValuedDimmerScenery)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemValuedConstantScenery)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemValuedDimmerTimeout)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemDimmerOptions)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemDimmerDaliFxOptions)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemDimmerConstantLightOptions)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemValuedHeatingOption)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemValuedLuxmeter)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemValuedPercentage)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemCounterOption)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemValuedSetpoint)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemValuedTimeSpan)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemValuedMultigateOption)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemTimerModalityOption)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemValuedTimeSpanForDimmer)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemAlarmOutputOptions)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemTemperaturePresetThresholds)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemTemperatureSafeFunction)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemTemperatureSetLimit)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemTemperaturePID)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemTemperatureAnalogOutput)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemTemperatureFanOutput)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemGsmConfiguration)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionMathOptions)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionPidOptions)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemFrameConfiguratorOptions)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemTwinAnDigOutputOption)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemTwinAnDigOutputGroupOption)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemTwinAnDigDisableSignalsOptions)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemHourCountingOption)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemRemoteModbusVariableOption)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemConstantLightSettings)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemLightDaliSettings)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemRollerblindControlledOutOptions)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemRollerblindCompatibilityLuxOptions)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemWindowControlCompatibilityTempOptions)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemTemperatureRegulationCoolingOption)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemTemperatureRegulationHeatingOption)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemTemperatureRegulationSensorOption)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemDpoSettings)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemMzcSettings)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemSystemFunctionOptions)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemLightDaliColorTableOptions)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemValuedTimeSpanForDimmerDali)
            ^ this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemLightDaliOptions);
            // This call stands outside the ^ expression and its return value is ignored. It always
            // runs after the whole chain, so its block comes last inside the wrapper.
            this.SubSerializeFunctionItem_Valued(sb, fValued as FunctionItemLuxDayNightSettings);

            // The closing tag comes after every overload has run, so all matching blocks nest
            // inside the single wrapper.
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_valued_parameters));
        }

        #region Implementations

        /// <summary>
        /// Writes the alarm-output wrapper with eighteen option children in off/on pairs, each
        /// omitted when null. It returns true once the item is non-null, even if every option is
        /// null and the wrapper is empty.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemAlarmOutputOptions fAlarm)
        {
            // A failed cast reaches here as null, so the method returns false with nothing
            // written; this is how the dispatcher skips types that do not apply.
            if (fAlarm == null) return false;
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_alarm_output_options));
            this.SerializePropertyOption(sb, InstallationTags.option_ack_off, fAlarm.AckOff);
            this.SerializePropertyOption(sb, InstallationTags.option_ack_on, fAlarm.AckOn);
            this.SerializePropertyOption(sb, InstallationTags.option_alarm_off, fAlarm.AlarmOff);
            this.SerializePropertyOption(sb, InstallationTags.option_alarm_on, fAlarm.AlarmOn);
            this.SerializePropertyOption(sb, InstallationTags.option_allarmed_off, fAlarm.AllArmedOff);
            this.SerializePropertyOption(sb, InstallationTags.option_allarmed_on, fAlarm.AllArmedOn);
            this.SerializePropertyOption(sb, InstallationTags.option_armed_off, fAlarm.ArmedOff);
            this.SerializePropertyOption(sb, InstallationTags.option_armed_on, fAlarm.ArmedOn);
            this.SerializePropertyOption(sb, InstallationTags.option_arming_off, fAlarm.ArmingOff);
            this.SerializePropertyOption(sb, InstallationTags.option_arming_on, fAlarm.ArmingOn);
            this.SerializePropertyOption(sb, InstallationTags.option_deactivated_with_movement_off, fAlarm.DeactivatedWithMovementOff);
            this.SerializePropertyOption(sb, InstallationTags.option_deactivated_with_movement_on, fAlarm.DeactivatedWithMovementOn);
            this.SerializePropertyOption(sb, InstallationTags.option_deactivated_without_movement_off, fAlarm.DeactivatedWithoutMovementOff);
            this.SerializePropertyOption(sb, InstallationTags.option_deactivated_without_movement_on, fAlarm.DeactivatedWithoutMovementOn);
            this.SerializePropertyOption(sb, InstallationTags.option_prealarm_off, fAlarm.PreAlarmOff);
            this.SerializePropertyOption(sb, InstallationTags.option_prealarm_on, fAlarm.PreAlarmOn);
            this.SerializePropertyOption(sb, InstallationTags.option_warning_off, fAlarm.WarningOff);
            this.SerializePropertyOption(sb, InstallationTags.option_warning_on, fAlarm.WarningOn);

            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_alarm_output_options));
            return true;
        }

        /// <summary>
        /// Unlike the other overloads, this one writes no wrapper of its own. Its elements go
        /// directly inside the caller's function_item_valued_parameters element.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemFrameConfiguratorOptions fiFrameConfigurator)
        {
            if (fiFrameConfigurator == null)
                return false;

            // selected_module_id and multiplier are plain values and are always written, before
            // any frame elements.
            sb.AppendLine(base.GetAsXML(InstallationTags.selected_module_id, fiFrameConfigurator.SelectedModuleId));
            sb.AppendLine(base.GetAsXML(InstallationTags.multiplier, fiFrameConfigurator.Multiplier));

            // Writes one on element per entry in ObsFrameListOn, each holding a Modbus device id
            // and frame id. The list must be non-null, and an empty list writes no on elements.
            foreach (var onFrame in fiFrameConfigurator.ObsFrameListOn)
            {
                sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_frame_configurator_on));
                sb.AppendLine(base.GetAsXML(InstallationTags.modbus_device_id, onFrame.ModbusDeviceId));
                sb.AppendLine(base.GetAsXML(InstallationTags.modbus_frame_id, onFrame.ModbusFrameId));
                sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_frame_configurator_on));
            }
            // Off frames follow all on frames, so two on entries and one off entry give on, on,
            // off in the output. A reader can keep the two groups apart by their element tags.
            foreach (var offFrame in fiFrameConfigurator.ObsFrameListOff)
            {
                sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_frame_configurator_off));
                sb.AppendLine(base.GetAsXML(InstallationTags.modbus_device_id, offFrame.ModbusDeviceId));
                sb.AppendLine(base.GetAsXML(InstallationTags.modbus_frame_id, offFrame.ModbusFrameId));
                sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_frame_configurator_off));
            }

            // Returns true whenever the item is non-null, even when both frame lists are empty and
            // only the module id and multiplier were written.
            return true;
        }
        /// <summary>
        /// Writes the twin analog/digital output wrapper: seven option children covering work-hour
        /// limit, counter, external range and work-hour settings, followed by an error-state
        /// option, then the measure unit type as a plain value.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemTwinAnDigOutputOption fitadoo)
        {
            if (fitadoo == null)
                return false;
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_twin_andig_output_option));

            this.SerializePropertyOption(sb, InstallationTags.work_hour_limit, fitadoo.WorkHourLimit);
            this.SerializePropertyOption(sb, InstallationTags.work_hour_counter, fitadoo.WorkHourCounter);
            this.SerializePropertyOption(sb, InstallationTags.external_min_range, fitadoo.ExternalMinRange);
            this.SerializePropertyOption(sb, InstallationTags.external_max_range, fitadoo.ExternalMaxRange);
            this.SerializePropertyOption(sb, InstallationTags.work_hour_setting_minute, fitadoo.WorkHourSettingMinute);
            this.SerializePropertyOption(sb, InstallationTags.work_hour_setting_hour60, fitadoo.WorkHourSettingHour60);
            this.SerializePropertyOption(sb, InstallationTags.work_hour_setting_hour100, fitadoo.WorkHourSettingHour100);
            this.SerializePropertyOption(sb, InstallationTags.error_state, fitadoo.ErrorState);
            // The measure unit type is turned into text with ToString and written on every call
            // through the three-argument GetAsXML form, after all the option children.
            sb.AppendLine(base.GetAsXML(InstallationTags.measure_unit_type, fitadoo.MeasureUnitType.ToString(), false));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_twin_andig_output_option));
            // Returns true for any non-null item; options left null are missing from the output,
            // but the wrapper is still written.
            return true;
        }

        #endregion

        #endregion
    }
}
