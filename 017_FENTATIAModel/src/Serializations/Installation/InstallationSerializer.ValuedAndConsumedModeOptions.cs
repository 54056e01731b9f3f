/*
 * Writes the installation's option objects as XML-style text into a caller-supplied StringBuilder.
 * There is one private overload per option type, and the compiler picks the overload from the
 * argument's static type. Each overload returns at once on a null option, leaving no element at
 * all. Otherwise it appends an opening wrapper tag, one child element per line, and the matching
 * closing tag. The builder is the only shared state, so blocks appear in the order the calling
 * code invokes these overloads.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;
using FENTATIA.Model.Extensions;
using System.Text;

namespace FENTATIA.Model.Serializations.Installation
{
    public partial class InstallationSerializer : Serializer<InstallationTags>
    {
        /// <summary>
        /// Writes an option_sms_command_receive block holding one option_obs_sms_receive child
        /// block per configured SMS action. Each child carries nine fields of the
        /// SmsConfigurationOptions entry.
        /// </summary>
        private void SubSerializeOption(StringBuilder sb, OptionSmsCommandActionReceive optSmsComdReceive)
        {
            // A null option writes nothing, not even an empty wrapper, so a missing element stands
            // for a missing option.
            if (optSmsComdReceive == null) { return; }

            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.option_sms_command_receive));
            // The actions are written in ObsActionsAdded's own order. An empty collection still
            // produces the wrapper pair with nothing inside.
            foreach (SmsConfigurationOptions smsConfigOpt in optSmsComdReceive.ObsActionsAdded)
            {
                sb.AppendLine(GetAsXMLTagOpen(InstallationTags.option_obs_sms_receive));
                // The message text and the two action strings go through ToBase64String before
                // being written. As with the other string values in this document, they use the
                // GetAsXML overload taking a trailing false, while numbers and flags use the
                // overload without it.
                sb.AppendLine(GetAsXML(InstallationTags.message_text, smsConfigOpt.MessageText.ToBase64String(), false));
                sb.AppendLine(GetAsXML(InstallationTags.function_id, smsConfigOpt.FxId));
                sb.AppendLine(GetAsXML(InstallationTags.selected_command_value, smsConfigOpt.SelectedCommandValue));
                sb.AppendLine(GetAsXML(InstallationTags.parameter_id, smsConfigOpt.ParameterId));
                sb.AppendLine(GetAsXML(InstallationTags.selected_action, smsConfigOpt.SelectedIndexAction));
                sb.AppendLine(GetAsXML(InstallationTags.telephone_number, smsConfigOpt.TelephoneNumber, false));
                sb.AppendLine(GetAsXML(InstallationTags.telephone_number_to_display, smsConfigOpt.TelephoneNumberToDisplay, false));
                sb.AppendLine(GetAsXML(InstallationTags.action_as_string, smsConfigOpt.SelectedActionString.ToBase64String(), false));
                sb.AppendLine(GetAsXML(InstallationTags.selected_action_string_to_display, smsConfigOpt.SelectedActionStringToDisplay.ToBase64String(), false));
                sb.AppendLine(GetAsXMLTagClose(InstallationTags.option_obs_sms_receive));
            }
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.option_sms_command_receive));
        }
        /// <summary>
        /// Writes the send counterpart of the receive block. It adds the is_mail_step and
        /// is_outgoing_sms flags once, ahead of the per-action blocks, which are tagged
        /// option_obs_sms_send.
        /// </summary>
        private void SubSerializeOption(StringBuilder sb, OptionSmsCommandActionSend optSmsComdSend)
        {
            if (optSmsComdSend == null) { return; }

            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.option_sms_command_send));
            sb.AppendLine(GetAsXML(InstallationTags.is_mail_step, optSmsComdSend.IsMailStep));
            sb.AppendLine(GetAsXML(InstallationTags.is_outgoing_sms, optSmsComdSend.IsOutgoingSms));
            // Each action in ObsActionsAdded becomes one option_obs_sms_send block. An empty
            // collection leaves only the two flags inside the wrapper.
            foreach (SmsConfigurationOptions smsConfigOpt in optSmsComdSend.ObsActionsAdded)
            {
                sb.AppendLine(GetAsXMLTagOpen(InstallationTags.option_obs_sms_send));
                sb.AppendLine(GetAsXML(InstallationTags.message_text, smsConfigOpt.MessageText.ToBase64String(), false));
                sb.AppendLine(GetAsXML(InstallationTags.function_id, smsConfigOpt.FxId));
                sb.AppendLine(GetAsXML(InstallationTags.selected_command_value, smsConfigOpt.SelectedCommandValue));
                // The same nine child tags as the receive variant are written here, but
                // selected_action_string_to_display comes fourth instead of last, so the two
                // blocks differ in element order.
                sb.AppendLine(GetAsXML(InstallationTags.selected_action_string_to_display, smsConfigOpt.SelectedActionStringToDisplay.ToBase64String(), false));
                sb.AppendLine(GetAsXML(InstallationTags.parameter_id, smsConfigOpt.ParameterId));
                sb.AppendLine(GetAsXML(InstallationTags.selected_action, smsConfigOpt.SelectedIndexAction));
                sb.AppendLine(GetAsXML(InstallationTags.telephone_number, smsConfigOpt.TelephoneNumber, false));
                sb.AppendLine(GetAsXML(InstallationTags.telephone_number_to_display, smsConfigOpt.TelephoneNumberToDisplay, false));
                sb.AppendLine(GetAsXML(InstallationTags.action_as_string, smsConfigOpt.SelectedActionString.ToBase64String(), false));
                sb.AppendLine(GetAsXMLTagClose(InstallationTags.option_obs_sms_send));
            }
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.option_sms_command_send));
        }
        /// <summary>
        /// Writes the properties shared by every option (index, family, editability, id) inside an
        /// option_base_parameters block.
        /// </summary>
        private void SubSerializeOption(StringBuilder sb, Option baseOption)
        {
            if (baseOption == null) { return; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.option_base_parameters));
            // An Index of -1 marks "no index", and the element is then left out entirely. For
            // example, Index 3 writes an index element, while Index -1 writes none.
            if (baseOption.Index != -1) { sb.AppendLine(GetAsXML(InstallationTags.index, baseOption.Index)); };
            // The family is written as its ToString text with no culture argument.
            sb.AppendLine(GetAsXML(InstallationTags.option_family, baseOption.OptionFamily.ToString(), false));
            sb.AppendLine(GetAsXML(InstallationTags.is_editable, baseOption.IsEditable));
            // UId is written under the parameter_id tag, the same tag the SMS blocks use for
            // ParameterId.
            sb.AppendLine(GetAsXML(InstallationTags.parameter_id, baseOption.UId));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.option_base_parameters));
        }
        /// <summary>
        /// This single-valued overload and the next one write the current value with a plain
        /// ToString(), so the text is whatever that type's ToString yields. The wrapper tag is the
        /// same for every single-valued type, so the element alone does not record which value type
        /// produced it.
        /// </summary>
        private void SubSerializeOption(StringBuilder sb, OptionSingleValued<SignalModalities> singleModalities)
        {
            if (singleModalities == null) { return; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.option_singlevalued_parameters));
            sb.AppendLine(GetAsXML(InstallationTags.option_current_value, singleModalities.CurrentValue.ToString(), false));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.option_singlevalued_parameters));
        }
        /// <summary>
        /// Same layout as the SignalModalities overload. Only the closed generic argument type
        /// decides which overload the compiler binds.
        /// </summary>
        private void SubSerializeOption(StringBuilder sb, OptionSingleValued<TemperatureActions> tempActions)
        {
            if (tempActions == null) { return; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.option_singlevalued_parameters));
            sb.AppendLine(GetAsXML(InstallationTags.option_current_value, tempActions.CurrentValue.ToString(), false));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.option_singlevalued_parameters));
        }
        private void SubSerializeOption(StringBuilder sb, OptionSingleValued<bool> singleBool)
        {
            if (singleBool == null) { return; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.option_singlevalued_parameters));
            // bool.ToString ignores the format provider and always gives "True" or "False". The
            // invariant culture argument only keeps the call form uniform with the numeric
            // overloads.
            sb.AppendLine(GetAsXML(InstallationTags.option_current_value, singleBool.CurrentValue.ToString(System.Globalization.CultureInfo.InvariantCulture), false));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.option_singlevalued_parameters));
        }
        private void SubSerializeOption(StringBuilder sb, OptionSingleValued<int> singleInt)
        {
            if (singleInt == null) { return; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.option_singlevalued_parameters));
            // The invariant culture fixes number formatting regardless of the machine's regional
            // settings. A negative value, for instance, is written with the invariant minus sign.
            sb.AppendLine(GetAsXML(InstallationTags.option_current_value, singleInt.CurrentValue.ToString(System.Globalization.CultureInfo.InvariantCulture), false));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.option_singlevalued_parameters));
        }
        private void SubSerializeOption(StringBuilder sb, OptionSingleValued<double> singleDouble)
        {
            if (singleDouble == null) { return; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.option_singlevalued_parameters));
            // With the invariant culture a value of 21.5 is written as "21.5" even on a system
            // whose culture uses a decimal comma, which would otherwise give "21,5".
            sb.AppendLine(GetAsXML(InstallationTags.option_current_value, singleDouble.CurrentValue.ToString(System.Globalization.CultureInfo.InvariantCulture), false));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.option_singlevalued_parameters));
        }
        /// <summary>
        /// The range-valued overloads write only CurrentValue and no bounds, using
        /// option_rangevalued_parameters as the wrapper for every value type.
        /// </summary>
        private void SubSerializeOption(StringBuilder sb, OptionRangeValued<bool> rangeOptBool)
        {
            if (rangeOptBool == null) { return; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.option_rangevalued_parameters));
            sb.AppendLine(GetAsXML(InstallationTags.option_current_value, rangeOptBool.CurrentValue.ToString(System.Globalization.CultureInfo.InvariantCulture), false));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.option_rangevalued_parameters));
        }
        /// <summary>
        /// Doubles are formatted invariantly here as well, so the decimal separator is always '.'.
        /// </summary>
        private void SubSerializeOption(StringBuilder sb, OptionRangeValued<double> rangeOptDouble)
        {
            if (rangeOptDouble == null) { return; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.option_rangevalued_parameters));
            sb.AppendLine(GetAsXML(InstallationTags.option_current_value, rangeOptDouble.CurrentValue.ToString(System.Globalization.CultureInfo.InvariantCulture), false));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.option_rangevalued_parameters));
        }
        /// <summary>
        /// Integer range options share the same wrapper tag and single child as the bool and double
        /// variants.
        /// </summary>
        private void SubSerializeOption(StringBuilder sb, OptionRangeValued<int> rangeOptInt)
        {
            if (rangeOptInt == null) { return; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.option_rangevalued_parameters));
            sb.AppendLine(GetAsXML(InstallationTags.option_current_value, rangeOptInt.CurrentValue.ToString(System.Globalization.CultureInfo.InvariantCulture), false));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.option_rangevalued_parameters));
        }
        /// <summary>
        /// A two-range option holds two sub-ranges, One and Two, and only each one's CurrentValue
        /// is written, in that order. Both sub-ranges must be non-null, since only the outer option
        /// is null-checked.
        /// </summary>
        private void SubSerializeOption(StringBuilder sb, OptionTwoRangeValued<double> twoRangeDouble)
        {
            if (twoRangeDouble == null) { return; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.option_tworangevalued_parameters));
            sb.AppendLine(GetAsXML(InstallationTags.option_current_value_one, twoRangeDouble.One.CurrentValue.ToString(System.Globalization.CultureInfo.InvariantCulture), false));
            sb.AppendLine(GetAsXML(InstallationTags.option_current_value_two, twoRangeDouble.Two.CurrentValue.ToString(System.Globalization.CultureInfo.InvariantCulture), false));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.option_tworangevalued_parameters));
        }
        /// <summary>
        /// Writes the six sub-ranges One, Two, Tree, Four, Five and Six as six numbered
        /// current-value elements, each formatted with the invariant culture. Every sub-range must
        /// be non-null, since only the outer option is checked.
        /// </summary>
        private void SubSerializeOption(StringBuilder sb, OptionSixRangeValued<double> sixRangeDouble)
        {
            if (sixRangeDouble == null) { return; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.option_sixrangevalued_parameters));
            sb.AppendLine(GetAsXML(InstallationTags.option_current_value_one, sixRangeDouble.One.CurrentValue.ToString(System.Globalization.CultureInfo.InvariantCulture), false));
            sb.AppendLine(GetAsXML(InstallationTags.option_current_value_two, sixRangeDouble.Two.CurrentValue.ToString(System.Globalization.CultureInfo.InvariantCulture), false));
            // The Tree property is written under the option_current_value_tree tag, matching its
            // name.
            sb.AppendLine(GetAsXML(InstallationTags.option_current_value_tree, sixRangeDouble.Tree.CurrentValue.ToString(System.Globalization.CultureInfo.InvariantCulture), false));
            sb.AppendLine(GetAsXML(InstallationTags.option_current_value_four, sixRangeDouble.Four.CurrentValue.ToString(System.Globalization.CultureInfo.InvariantCulture), false));
            sb.AppendLine(GetAsXML(InstallationTags.option_current_value_five, sixRangeDouble.Five.CurrentValue.ToString(System.Globalization.CultureInfo.InvariantCulture), false));
            sb.AppendLine(GetAsXML(InstallationTags.option_current_value_six, sixRangeDouble.Six.CurrentValue.ToString(System.Globalization.CultureInfo.InvariantCulture), false));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.option_sixrangevalued_parameters));
        }
        /// <summary>
        /// Writes the two LED colour values, blue then white, inside an
        /// option_led_color_consumed_mode block, passing them to GetAsXML unconverted.
        /// </summary>
        private void SubSerializeOption(StringBuilder sb, OptionLedColorConsumedMode opt)
        {
            if (opt == null) { return; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.option_led_color_consumed_mode));
            sb.AppendLine(GetAsXML(InstallationTags.led_color_blue, opt.LedColorBlue));
            sb.AppendLine(GetAsXML(InstallationTags.led_color_white, opt.LedColorWhite));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.option_led_color_consumed_mode));
        }
        /// <summary>
        /// Writes six display and push-button settings, each passed straight to GetAsXML, so their
        /// text form depends on that overload.
        /// </summary>
        private void SubSerializeOption(StringBuilder sb, OptionTemdisPushButtonConsumedMode opt)
        {
            if (opt == null) { return; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.option_temdis_push_button_consumed_mode));
            sb.AppendLine(GetAsXML(InstallationTags.show_time, opt.ShowTime));
            sb.AppendLine(GetAsXML(InstallationTags.show_troom, opt.ShowTroom));
            sb.AppendLine(GetAsXML(InstallationTags.toggle_off_t1, opt.ToggleOffT1));
            sb.AppendLine(GetAsXML(InstallationTags.t_external, opt.TExternal));
            sb.AppendLine(GetAsXML(InstallationTags.not_used, opt.NotUsed));
            sb.AppendLine(GetAsXML(InstallationTags.show_t_external_option, opt.ShowTExternalOption));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.option_temdis_push_button_consumed_mode));
        }
        /// <summary>
        /// Writes the sixteen consumed-mode properties of a signal push option inside
        /// option_signalconsumedmode_parameters. The values are passed to GetAsXML without prior
        /// conversion.
        /// </summary>
        private void SubSerializeOption(StringBuilder sb, OptionSignalPushConsumedMode consumeOpt)
        {
            if (consumeOpt == null) { return; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.option_signalconsumedmode_parameters));
            sb.AppendLine(GetAsXML(InstallationTags.is_event_off, consumeOpt.IsEventOff));
            sb.AppendLine(GetAsXML(InstallationTags.is_event_on, consumeOpt.IsEventOn));
            sb.AppendLine(GetAsXML(InstallationTags.is_level, consumeOpt.IsLevel));
            sb.AppendLine(GetAsXML(InstallationTags.is_every_change, consumeOpt.IsEveryChange));
            sb.AppendLine(GetAsXML(InstallationTags.is_long, consumeOpt.IsLong));
            sb.AppendLine(GetAsXML(InstallationTags.is_short, consumeOpt.IsShort));
            sb.AppendLine(GetAsXML(InstallationTags.is_short_rise, consumeOpt.IsShortRise));
            sb.AppendLine(GetAsXML(InstallationTags.is_toggle, consumeOpt.IsToggle));
            sb.AppendLine(GetAsXML(InstallationTags.is_verylong, consumeOpt.IsVeryLong));
            sb.AppendLine(GetAsXML(InstallationTags.is_event_on_off_enabled, consumeOpt.IsEventOnOffEnabled));
            sb.AppendLine(GetAsXML(InstallationTags.is_energysave_reload_enabled, consumeOpt.IsEnergySaveReloadEnabled));
            sb.AppendLine(GetAsXML(InstallationTags.is_automation_disabled_enabled, consumeOpt.IsAutomationDisableEnabled));
            // IsEnergySaveAndDisableAutomatisEnabled is written under the
            // is_energysave_automatism_enabled tag, so the tag names do not mirror the property
            // names one to one.
            sb.AppendLine(GetAsXML(InstallationTags.is_energysave_automatism_enabled, consumeOpt.IsEnergySaveAndDisableAutomatisEnabled));
            sb.AppendLine(GetAsXML(InstallationTags.hide_workmode_for_signals, consumeOpt.HideWorkModeForSignals));
            sb.AppendLine(GetAsXML(InstallationTags.hide_everychange_for_signals, consumeOpt.HideEveryChangeForSignals));
            sb.AppendLine(GetAsXML(InstallationTags.is_short_long_verylong_enabled, consumeOpt.IsShortLongVeryLongEnabled)); 
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.option_signalconsumedmode_parameters));
        }
        /// <summary>
        /// Writes six consumed-mode properties for temperature setpoint signals under their own
        /// wrapper tag.
        /// </summary>
        private void SubSerializeOption(StringBuilder sb, OptionSignalTempSetpointsPushConsumedMode tempConsumeOpt)
        {
            if (tempConsumeOpt == null) { return; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.option_signalconsumedmode_temp_setpoints_parameters));
            sb.AppendLine(GetAsXML(InstallationTags.is_rising, tempConsumeOpt.IsRising));
            sb.AppendLine(GetAsXML(InstallationTags.is_falling, tempConsumeOpt.IsFalling));
            sb.AppendLine(GetAsXML(InstallationTags.is_every_change, tempConsumeOpt.IsEveryChange));
            // IsLongPulse and IsVeryLongPulse reuse the is_long and is_verylong tags from the push
            // consumed mode. Only the wrapper element tells the two option kinds apart.
            sb.AppendLine(GetAsXML(InstallationTags.is_long, tempConsumeOpt.IsLongPulse));
            sb.AppendLine(GetAsXML(InstallationTags.is_verylong, tempConsumeOpt.IsVeryLongPulse));
            sb.AppendLine(GetAsXML(InstallationTags.are_long_verylong_visible, tempConsumeOpt.AreLongVeryLongVisible));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.option_signalconsumedmode_temp_setpoints_parameters));
        }

        /// <summary>
        /// Writes exactly the same six child elements as the temperature setpoint overload. The
        /// option_signalconsumedmode_HourCountingReset_parameters wrapper is the only difference in
        /// output.
        /// </summary>
        private void SubSerializeOption(StringBuilder sb, OptionSignalHourCountingResetConsumedMode tempConsumeOpt)
        {
            if (tempConsumeOpt == null) { return; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.option_signalconsumedmode_HourCountingReset_parameters));
            sb.AppendLine(GetAsXML(InstallationTags.is_rising, tempConsumeOpt.IsRising));
            sb.AppendLine(GetAsXML(InstallationTags.is_falling, tempConsumeOpt.IsFalling));
            sb.AppendLine(GetAsXML(InstallationTags.is_every_change, tempConsumeOpt.IsEveryChange));
            sb.AppendLine(GetAsXML(InstallationTags.is_long, tempConsumeOpt.IsLongPulse));
            sb.AppendLine(GetAsXML(InstallationTags.is_verylong, tempConsumeOpt.IsVeryLongPulse));
            sb.AppendLine(GetAsXML(InstallationTags.are_long_verylong_visible, tempConsumeOpt.AreLongVeryLongVisible));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.option_signalconsumedmode_HourCountingReset_parameters));
        }
        /// <summary>
        /// Writes the single RangeOneValueCurrentValue inside an option_range_one_valued block.
        /// </summary>
        private void SubSerializeOption(StringBuilder sb, OptionOneRangeValued tempConsumeOpt)
        {
            if (tempConsumeOpt == null) { return; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.option_range_one_valued));
            sb.AppendLine(GetAsXML(InstallationTags.range_one_current_value, tempConsumeOpt.RangeOneValueCurrentValue));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.option_range_one_valued));
        }
        /// <summary>
        /// Writes a threshold option's value, action value with its minimum and maximum,
        /// hysteresis, and activation flag.
        /// </summary>
        private void SubSerializeOption(StringBuilder sb, OptionThreshold thresholdOpt)
        {
            if (thresholdOpt == null) { return; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.option_threshold_parameters));
            // The threshold and hysteresis are turned into invariant-culture text here, while the
            // three action values and the flag are passed to GetAsXML as they are.
            sb.AppendLine(GetAsXML(InstallationTags.threshold, thresholdOpt.ThresholdValue.ToString(System.Globalization.CultureInfo.InvariantCulture), false));

            sb.AppendLine(GetAsXML(InstallationTags.threshold_action_value, thresholdOpt.ThresholdActionValue));
            sb.AppendLine(GetAsXML(InstallationTags.threshold_action_value_min, thresholdOpt.ThresholdActionValueMinValue));
            sb.AppendLine(GetAsXML(InstallationTags.threshold_action_value_max, thresholdOpt.ThresholdActionValueMaxValue));

            // Hystersys is written under the hysteresis tag.
            sb.AppendLine(GetAsXML(InstallationTags.hysteresis, thresholdOpt.Hystersys.ToString(System.Globalization.CultureInfo.InvariantCulture), false));
            sb.AppendLine(GetAsXML(InstallationTags.is_activated, thresholdOpt.IsActivated));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.option_threshold_parameters));
        }
        /// <summary>
        /// Writes the thermistor module's two sensor-type values and two temperature-range values,
        /// each passed straight to GetAsXML.
        /// </summary>
        private void SubSerializeOption(StringBuilder sb, OptionThermistorModule thresholdOpt)
        {
            if (thresholdOpt == null) { return; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.option_thermistor_parameters));
            sb.AppendLine(GetAsXML(InstallationTags.ni1000, thresholdOpt.Ni1000));
            sb.AppendLine(GetAsXML(InstallationTags.pt1000, thresholdOpt.Pt1000));
            sb.AppendLine(GetAsXML(InstallationTags.temperature_range_30130, thresholdOpt.TemperatureRange30130));
            sb.AppendLine(GetAsXML(InstallationTags.temperature_range_30250, thresholdOpt.TemperatureRange30250));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.option_thermistor_parameters));
        }
        /// <summary>
        /// Writes one group element per Modbus group, each packed into a single pipe-separated
        /// string inside option_modbus_groups.
        /// </summary>
        private void SubSerializeOption(StringBuilder sb, OptionModbusGroups optionModbusGroups)
        {
            if (optionModbusGroups == null) { return; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.option_modbus_groups));
            
            // ListGroups must be non-null because only the option itself is checked. An empty list
            // writes just the wrapper pair.
            foreach (Group g in optionModbusGroups.ListGroups)
            {
                // Fields are joined in the fixed order IdGroup|IsEnable|Name|IdPhase|SubSlave, so
                // any reader has to split on '|' in that same order. For example, group 3,
                // enabled, phase 1, sub-slave 0 gives "3|True|<encoded name>|1|0". The name goes
                // through ToBase64String.
                sb.AppendLine(GetAsXML(InstallationTags.group, g.IdGroup.ToString()+"|"+ g.IsEnable.ToString() +"|"+ g.Name.ToBase64String() + "|"+ g.IdPhase.ToString() + "|"+ g.SubSlave.ToString(), false));
            }
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.option_modbus_groups));
        }

        /// <summary>
        /// Writes the serial Modbus settings: id, baud rate, data length, converter id, stop bit
        /// and parity.
        /// </summary>
        private void SubSerializeOption(StringBuilder sb, OptionModbusRtuConnections optionModbusRtuConnections)
        {
            if (optionModbusRtuConnections == null) { return; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.option_modbus_rtu_connections));
            sb.AppendLine(GetAsXML(InstallationTags.modbus_id, optionModbusRtuConnections.ModbusId));
            sb.AppendLine(GetAsXML(InstallationTags.baud_rate, optionModbusRtuConnections.BaudRate));
            sb.AppendLine(GetAsXML(InstallationTags.data_length, optionModbusRtuConnections.DataLength));
            sb.AppendLine(GetAsXML(InstallationTags.id_converter, optionModbusRtuConnections.IdConverter));
            sb.AppendLine(GetAsXML(InstallationTags.stopbit, optionModbusRtuConnections.StopBit));
            // Parity is the only value here turned into text first, using its ToString form.
            sb.AppendLine(GetAsXML(InstallationTags.parity, optionModbusRtuConnections.Parity.ToString(), false));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.option_modbus_rtu_connections));
        }

        /// <summary>
        /// Produces the same six children as the RTU overload. Only the
        /// option_modbus_v5_rtu_connections wrapper tag separates the two in the output.
        /// </summary>
        private void SubSerializeOption(StringBuilder sb, OptionModbusV5RtuConnections optionModbusV5RtuConnections)
        {
            if (optionModbusV5RtuConnections == null) { return; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.option_modbus_v5_rtu_connections));
            sb.AppendLine(GetAsXML(InstallationTags.modbus_id, optionModbusV5RtuConnections.ModbusId));
            sb.AppendLine(GetAsXML(InstallationTags.baud_rate, optionModbusV5RtuConnections.BaudRate));
            sb.AppendLine(GetAsXML(InstallationTags.data_length, optionModbusV5RtuConnections.DataLength));
            sb.AppendLine(GetAsXML(InstallationTags.id_converter, optionModbusV5RtuConnections.IdConverter));
            sb.AppendLine(GetAsXML(InstallationTags.stopbit, optionModbusV5RtuConnections.StopBit));
            sb.AppendLine(GetAsXML(InstallationTags.parity, optionModbusV5RtuConnections.Parity.ToString(), false));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.option_modbus_v5_rtu_connections));
        }

        /// <summary>
        /// Writes the network Modbus settings: id, address, port and timeout.
        /// </summary>
        private void SubSerializeOption(StringBuilder sb, OptionModbusTcpIpConnections optionModbusTcpIpConnections)
        {
            if (optionModbusTcpIpConnections == null) { return; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.option_modbus_tcp_ip_connections));
            sb.AppendLine(GetAsXML(InstallationTags.modbus_id, optionModbusTcpIpConnections.ModbusId));
            // The address is written as a string through the overload with the trailing false,
            // like the other string values in this document.
            sb.AppendLine(GetAsXML(InstallationTags.ip_address, optionModbusTcpIpConnections.IpAddress,false));
            sb.AppendLine(GetAsXML(InstallationTags.tcp_port, optionModbusTcpIpConnections.Port));
            sb.AppendLine(GetAsXML(InstallationTags.timeout, optionModbusTcpIpConnections.Timeout));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.option_modbus_tcp_ip_connections));
        }

        /// <summary>
        /// Writes the CO2 module's two colour thresholds, backlight timeout and the three home
        /// readings, each passed straight to GetAsXML.
        /// </summary>
        private void SubSerializeOption(StringBuilder sb, OptionCO2Module thresholdOpt)
        {
            if (thresholdOpt == null) { return; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.option_co2_module));
            sb.AppendLine(GetAsXML(InstallationTags.green_to_yellow_threshold, thresholdOpt.GreenToYellowThreshold));
            sb.AppendLine(GetAsXML(InstallationTags.yellow_to_red_threshold, thresholdOpt.YellowToRedThreshold));
            sb.AppendLine(GetAsXML(InstallationTags.back_light_timeout, thresholdOpt.BackLightTimeout));
            sb.AppendLine(GetAsXML(InstallationTags.home_temperature, thresholdOpt.HomeTemperature));
            sb.AppendLine(GetAsXML(InstallationTags.home_humidity, thresholdOpt.HomeHumidity));
            sb.AppendLine(GetAsXML(InstallationTags.home_co2, thresholdOpt.HomeCO2));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.option_co2_module));
        }
        /// <summary>
        /// Writes the people-counting flags for the two channel pairs, which channel of each pair
        /// counts first, and the timeout time base.
        /// </summary>
        private void SubSerializeOption(StringBuilder sb, OptionCountingPeople optCountingPeople)
        {
            if (optCountingPeople == null) { return; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.option_counting_people));
            sb.AppendLine(GetAsXML(InstallationTags.counting_people_enabled_on_ch1ch2, optCountingPeople.CountingPeopleEnabledOnCh1Ch2));
            sb.AppendLine(GetAsXML(InstallationTags.counting_people_enabled_on_ch3ch4, optCountingPeople.CountingPeopleEnabledOnCh3Ch4));
            sb.AppendLine(GetAsXML(InstallationTags.enable_counting_on_ch2_first, optCountingPeople.EnableCountingOnCh2First));
            sb.AppendLine(GetAsXML(InstallationTags.enable_counting_on_ch4_first, optCountingPeople.EnableCountingOnCh4First));
            sb.AppendLine(GetAsXML(InstallationTags.timeout_timebase, optCountingPeople.TimeoutTimeBase));
            // AreAutoCountingOptionsHide is stored under the is_module_rev_minor_5 tag, so reading
            // it back requires mapping that tag to this property.
            sb.AppendLine(GetAsXML(InstallationTags.is_module_rev_minor_5, optCountingPeople.AreAutoCountingOptionsHide));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.option_counting_people));
        }
        /// <summary>
        /// Writes a single element, the repeater's channel with good diagnostic status.
        /// </summary>
        private void SubSerializeOption(StringBuilder sb, OptionDiagnosticModuleRepeaterStatus optionDiagnosticModuleRepeaterStatus)
        {
            if (optionDiagnosticModuleRepeaterStatus == null) { return; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.option_diagnostic_module_repeater_status));
            sb.AppendLine(GetAsXML(InstallationTags.channel_with_good_diagnostic_status, optionDiagnosticModuleRepeaterStatus.ChannelWithGoodDiagnosticStatus));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.option_diagnostic_module_repeater_status));
        }
        /// <summary>
        /// Writes the buzzer, auto-buzzer and backlight settings of an OptionIglassPush under the
        /// option_buzzer_iglass wrapper. The backlight timeout, window sensitivity and sensitivity
        /// flag sit in the same block as the buzzer flags.
        /// </summary>
        private void SubSerializeOption(StringBuilder sb, OptionIglassPush optionBuzzerOptions)
        {
            if (optionBuzzerOptions == null) { return; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.option_buzzer_iglass));
            sb.AppendLine(GetAsXML(InstallationTags.buzzer_enabled, optionBuzzerOptions.BuzzerEnabled));
            sb.AppendLine(GetAsXML(InstallationTags.autobuzzer_enabled, optionBuzzerOptions.EnableAutoBuzzer));
            sb.AppendLine(GetAsXML(InstallationTags.timeout_backlight, optionBuzzerOptions.TimeoutBackLight));
            sb.AppendLine(GetAsXML(InstallationTags.window_backlight_sensitivity, optionBuzzerOptions.WindowBackLightSensitivity));
            sb.AppendLine(GetAsXML(InstallationTags.is_backlightsensitivity_enabled, optionBuzzerOptions.IsBackLightSensitivityEnabled));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.option_buzzer_iglass));
        }
    }
}
