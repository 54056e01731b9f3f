/*
 * Writes installation option objects as XML-style text into a shared StringBuilder. Each private
 * SubSerializeOption overload handles one option type, and the compiler picks the overload from
 * the argument's static type. Each overload follows the same pattern: it returns without output
 * when the option is null, otherwise it appends an opening tag, one line per property and a
 * matching closing tag. Properties go through one of two GetAsXML forms: a typed two-argument
 * call, or a pre-built string passed with false. The dimmer module overload also flattens its list
 * of custom points into one delimited string before writing it. Output order follows call order,
 * so several overloads can write into the same builder one after another.
 */
using System;
using System.Globalization;
using System.Text;
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Serializations.Installation
{
    public partial class InstallationSerializer : Serializer<InstallationTags>
    {
        /// <summary>
        /// Writes the dimmer options as one element holding fourteen child lines. Every value goes
        /// through the two-argument GetAsXML, so this method does no text conversion itself. With
        /// the open and close tags, a non-null option adds sixteen lines to the builder.
        /// </summary>
        private void SubSerializeOption(StringBuilder sb, OptionIglassDimmer optionDimmerIglass)
        {
            // A null option adds no lines at all. The caller gets neither an empty element nor an
            // unmatched opening tag.
            if (optionDimmerIglass == null)
            {
                return;
            }
			
            // The opening and closing calls must name the same tag; if one is renamed, rename the
            // other too.
            sb.AppendLine(this.GetAsXMLTagOpen(InstallationTags.option_dimmer_iglass));
            sb.AppendLine(this.GetAsXML(InstallationTags.buzzer_enabled, optionDimmerIglass.BuzzerEnabled));
            sb.AppendLine(this.GetAsXML(InstallationTags.enable_adjustment1, optionDimmerIglass.EnableAdjustment1));
            sb.AppendLine(this.GetAsXML(InstallationTags.enable_adjustment2, optionDimmerIglass.EnableAdjustment2));
            sb.AppendLine(this.GetAsXML(InstallationTags.enable_adjustment3, optionDimmerIglass.EnableAdjustment3));
            sb.AppendLine(this.GetAsXML(InstallationTags.enable_adjustment4, optionDimmerIglass.EnableAdjustment4));
            sb.AppendLine(this.GetAsXML(InstallationTags.enable_auto_buzzer, optionDimmerIglass.EnableAutoBuzzer));
            sb.AppendLine(this.GetAsXML(InstallationTags.enable_backlight_auto_off, optionDimmerIglass.EnableBacklightAutoOff));
            sb.AppendLine(this.GetAsXML(InstallationTags.enable_display_auto_off, optionDimmerIglass.EnableDisplayAutoOff));
            sb.AppendLine(this.GetAsXML(InstallationTags.enable_led_function_auto_off, optionDimmerIglass.EnableLedFunctionAutoOff));
            sb.AppendLine(this.GetAsXML(InstallationTags.enable_led_user_auto_off, optionDimmerIglass.EnableLedUserAutoOff));
            sb.AppendLine(this.GetAsXML(InstallationTags.set_backlight_onoff, optionDimmerIglass.SetBacklightOnOff));
            sb.AppendLine(this.GetAsXML(InstallationTags.timeout_backlight, optionDimmerIglass.TimeoutBackLight));
            sb.AppendLine(this.GetAsXML(InstallationTags.buzzer_slider_enabled, optionDimmerIglass.BuzzerSliderEnabled));
            sb.AppendLine(this.GetAsXML(InstallationTags.buzzer_slider_enabled_is_visible, optionDimmerIglass.BuzzerSliderEnabledIsVisible));
            sb.AppendLine(this.GetAsXMLTagClose(InstallationTags.option_dimmer_iglass));
        }
		
		/// <summary>
		/// Writes the temperature-display variant of the options. Many child tag names
		/// (buzzer_enabled, enable_auto_buzzer, timeout_backlight and others) are the same ones the
		/// dimmer overload uses, so only the enclosing option_temdis_iglass tag tells the two apart
		/// in the output. This variant adds weight, change_set_value, an LED status flag and a pair
		/// of setpoint bounds.
		/// </summary>
		private void SubSerializeOption(StringBuilder sb, OptionIglassTemdis optionTemdisIglass)
        {
            if (optionTemdisIglass == null)
            {
                return;
            }

            sb.AppendLine(this.GetAsXMLTagOpen(InstallationTags.option_temdis_iglass));
            sb.AppendLine(this.GetAsXML(InstallationTags.buzzer_enabled, optionTemdisIglass.BuzzerEnabled));
            sb.AppendLine(this.GetAsXML(InstallationTags.enable_auto_buzzer, optionTemdisIglass.EnableAutoBuzzer));
            sb.AppendLine(this.GetAsXML(InstallationTags.weight, optionTemdisIglass.Weight));
            sb.AppendLine(this.GetAsXML(InstallationTags.change_set_value, optionTemdisIglass.ChangeSetValue));
            sb.AppendLine(this.GetAsXML(InstallationTags.fx_status_onoff_led, optionTemdisIglass.FxStatusOnOffLed));
            sb.AppendLine(this.GetAsXML(InstallationTags.enable_backlight_auto_off, optionTemdisIglass.EnableBacklightAutoOff));
            sb.AppendLine(this.GetAsXML(InstallationTags.enable_display_auto_off, optionTemdisIglass.EnableDisplayAutoOff));
            sb.AppendLine(this.GetAsXML(InstallationTags.enable_led_function_auto_off, optionTemdisIglass.EnableLedFunctionAutoOff));
            sb.AppendLine(this.GetAsXML(InstallationTags.enable_led_user_auto_off, optionTemdisIglass.EnableLedUserAutoOff));
            sb.AppendLine(this.GetAsXML(InstallationTags.set_backlight_onoff, optionTemdisIglass.SetBacklightOnOff));
            sb.AppendLine(this.GetAsXML(InstallationTags.timeout_backlight, optionTemdisIglass.TimeoutBackLight));
            // The maximum is written before the minimum, and both are written as stored; the two
            // bounds are not compared here.
            sb.AppendLine(this.GetAsXML(InstallationTags.max_setpoint_value, optionTemdisIglass.MaxSetpointValue));
            sb.AppendLine(this.GetAsXML(InstallationTags.min_setpoint_value, optionTemdisIglass.MinSetpointValue));
            sb.AppendLine(this.GetAsXML(InstallationTags.buzzer_slider_enabled, optionTemdisIglass.BuzzerSliderEnabled));
            sb.AppendLine(this.GetAsXML(InstallationTags.buzzer_slider_enabled_is_visible, optionTemdisIglass.BuzzerSliderEnabledIsVisible));
            sb.AppendLine(this.GetAsXMLTagClose(InstallationTags.option_temdis_iglass));
        }

        /// <summary>
        /// Writes the two edge selections for the type-1 work mode. Each selection becomes text
        /// through its own parameterless ToString(), so the text depends on that type's ToString
        /// and not on the invariant culture used for numbers elsewhere. The string is then passed
        /// to the GetAsXML form that takes false.
        /// </summary>
        private void SubSerializeOption(StringBuilder sb, OptionDigitalInputAndFunctionType1WorkMode optionDigitalInputAndFunctionType1WorkMode)
        {
			if(optionDigitalInputAndFunctionType1WorkMode == null)
			{
				return;
			}
			sb.AppendLine(this.GetAsXMLTagOpen(InstallationTags.option_digital_input_and_function_type_1workmode));
			sb.AppendLine(GetAsXML(InstallationTags.selected_rising_option, optionDigitalInputAndFunctionType1WorkMode.SelectedRisingOption.ToString(), false));
			sb.AppendLine(GetAsXML(InstallationTags.selected_falling_option, optionDigitalInputAndFunctionType1WorkMode.SelectedFallingOption.ToString(), false));
			sb.AppendLine(this.GetAsXMLTagClose(InstallationTags.option_digital_input_and_function_type_1workmode));
		}

		/// <summary>
		/// Writes the push-button type-2 work mode: one rising-edge choice followed by the short,
		/// long and very long pulse choices. The tags drop the word "pulse" that appears in the
		/// property names (SelectedShortPulseOption becomes selected_short_option).
		/// </summary>
		private void SubSerializeOption(StringBuilder sb, OptionPushButtonType2WorkMode optionPushButtonType2WorkMode)
        {
			if(optionPushButtonType2WorkMode == null)
			{
				return;
			}
			sb.AppendLine(this.GetAsXMLTagOpen(InstallationTags.option_push_button_type_2_workmode));
			sb.AppendLine(GetAsXML(InstallationTags.selected_rising_option, optionPushButtonType2WorkMode.SelectedRisingOption.ToString(), false));
			// Tag selected_short_option is shared with the rollerblind overload; only the
			// enclosing tag separates the two meanings.
			sb.AppendLine(GetAsXML(InstallationTags.selected_short_option, optionPushButtonType2WorkMode.SelectedShortPulseOption.ToString(), false));
			sb.AppendLine(GetAsXML(InstallationTags.selected_long_option, optionPushButtonType2WorkMode.SelectedLongPulseOption.ToString(), false));
			sb.AppendLine(GetAsXML(InstallationTags.selected_very_long_option, optionPushButtonType2WorkMode.SelectedVeryLongPulseOption.ToString(), false));
			sb.AppendLine(this.GetAsXMLTagClose(InstallationTags.option_push_button_type_2_workmode));
		}

		/// <summary>
		/// Has the same child layout as the type-1 work-mode overload but a different parameter
		/// type and wrapper tag. If one layout changes, the other is not updated with it. The
		/// parameter name is the same as in the non-toggle overload.
		/// </summary>
		private void SubSerializeOption(StringBuilder sb, OptionDigitalInputAndFunctionType1OnlyToggleWorkMode optionDigitalInputAndFunctionType1WorkMode)
        {
			if(optionDigitalInputAndFunctionType1WorkMode == null)
			{
				return;
			}
			sb.AppendLine(this.GetAsXMLTagOpen(InstallationTags.option_digital_input_and_function_type_1_only_toggle_workmode));
			sb.AppendLine(GetAsXML(InstallationTags.selected_rising_option, optionDigitalInputAndFunctionType1WorkMode.SelectedRisingOption.ToString(), false));
			sb.AppendLine(GetAsXML(InstallationTags.selected_falling_option, optionDigitalInputAndFunctionType1WorkMode.SelectedFallingOption.ToString(), false));
			sb.AppendLine(this.GetAsXMLTagClose(InstallationTags.option_digital_input_and_function_type_1_only_toggle_workmode));
		}

		/// <summary>
		/// Mirrors the push-button type-2 overload line for line and changes only the wrapper tag.
		/// The two overloads share no helper, so any change to one layout has to be repeated by
		/// hand in the other.
		/// </summary>
		private void SubSerializeOption(StringBuilder sb, OptionPushButtonType2OnlyToggleWorkMode optionPushButtonType2WorkMode)
        {
			if(optionPushButtonType2WorkMode == null)
			{
				return;
			}
			sb.AppendLine(this.GetAsXMLTagOpen(InstallationTags.option_push_button_type_2_only_toggle_workmode));
			sb.AppendLine(GetAsXML(InstallationTags.selected_rising_option, optionPushButtonType2WorkMode.SelectedRisingOption.ToString(), false));
			sb.AppendLine(GetAsXML(InstallationTags.selected_short_option, optionPushButtonType2WorkMode.SelectedShortPulseOption.ToString(), false));
			sb.AppendLine(GetAsXML(InstallationTags.selected_long_option, optionPushButtonType2WorkMode.SelectedLongPulseOption.ToString(), false));
			sb.AppendLine(GetAsXML(InstallationTags.selected_very_long_option, optionPushButtonType2WorkMode.SelectedVeryLongPulseOption.ToString(), false));
			sb.AppendLine(this.GetAsXMLTagClose(InstallationTags.option_push_button_type_2_only_toggle_workmode));
		}

		/// <summary>
		/// Writes the rollerblind and window work mode in two groups. First come four selections
		/// and a flag, each turned to text with plain ToString(). Then come twelve step and
		/// movement values written with the invariant culture. The groups appear in that order, and
		/// the long and short settings are interleaved as shown.
		/// </summary>
		private void SubSerializeOption(StringBuilder sb, OptionRollerblindWindowWorkMode optionRollerblindWindowWorkMode)
        {
			if(optionRollerblindWindowWorkMode == null)
			{
				return;
			}
			sb.AppendLine(this.GetAsXMLTagOpen(InstallationTags.option_rollerblind_window_workmode));
			sb.AppendLine(GetAsXML(InstallationTags.current_function, optionRollerblindWindowWorkMode.CurrentFunction.ToString(), false));
			sb.AppendLine(GetAsXML(InstallationTags.is_push_button_signal, optionRollerblindWindowWorkMode.IsPushButtonSignal.ToString(), false));
			sb.AppendLine(GetAsXML(InstallationTags.selected_long_option, optionRollerblindWindowWorkMode.SelectedLongOption.ToString(), false));
			sb.AppendLine(GetAsXML(InstallationTags.selected_short_option, optionRollerblindWindowWorkMode.SelectedShortOption.ToString(), false));
			// These values use the invariant culture, so a floating-point value such as 12.5 is
			// written as "12.5" even where the current culture would use a comma. The text then
			// does not depend on the machine that saves it.
			sb.AppendLine(GetAsXML(InstallationTags.step_position_0, optionRollerblindWindowWorkMode.StepPosition0.ToString(CultureInfo.InvariantCulture), false));
			sb.AppendLine(GetAsXML(InstallationTags.step_position_100, optionRollerblindWindowWorkMode.StepPosition100.ToString(CultureInfo.InvariantCulture), false));
			sb.AppendLine(GetAsXML(InstallationTags.step_tilt_0, optionRollerblindWindowWorkMode.StepTilt0.ToString(CultureInfo.InvariantCulture), false));
			sb.AppendLine(GetAsXML(InstallationTags.step_tilt_100, optionRollerblindWindowWorkMode.StepTilt100.ToString(CultureInfo.InvariantCulture), false));
			sb.AppendLine(GetAsXML(InstallationTags.long_step_position_0, optionRollerblindWindowWorkMode.LongStepPosition0.ToString(CultureInfo.InvariantCulture), false));
			sb.AppendLine(GetAsXML(InstallationTags.long_step_position_100, optionRollerblindWindowWorkMode.LongStepPosition100.ToString(CultureInfo.InvariantCulture), false));
			sb.AppendLine(GetAsXML(InstallationTags.long_step_tilt_0, optionRollerblindWindowWorkMode.LongStepTilt0.ToString(CultureInfo.InvariantCulture), false));
			sb.AppendLine(GetAsXML(InstallationTags.long_step_tilt_100, optionRollerblindWindowWorkMode.LongStepTilt100.ToString(CultureInfo.InvariantCulture), false));
			// The XX and YY suffixes are kept exactly as they are in the property and tag names.
			sb.AppendLine(GetAsXML(InstallationTags.long_movement_to_movement_xx, optionRollerblindWindowWorkMode.LongMovementToMovementXX.ToString(CultureInfo.InvariantCulture), false));
			sb.AppendLine(GetAsXML(InstallationTags.long_movement_to_tilt_yy, optionRollerblindWindowWorkMode.LongMovementToTiltYY.ToString(CultureInfo.InvariantCulture), false));
			sb.AppendLine(GetAsXML(InstallationTags.short_movement_to_movement_xx, optionRollerblindWindowWorkMode.ShortMovementToMovementXX.ToString(CultureInfo.InvariantCulture), false));
			sb.AppendLine(GetAsXML(InstallationTags.short_movement_to_tilt_yy, optionRollerblindWindowWorkMode.ShortMovementToTiltYY.ToString(CultureInfo.InvariantCulture), false));
			sb.AppendLine(this.GetAsXMLTagClose(InstallationTags.option_rollerblind_window_workmode));
		}

		/// <summary>
		/// Writes the dimmer interface selection and its options as two children, each converted
		/// with plain ToString().
		/// </summary>
		private void SubSerializeOption(StringBuilder sb, OptionIglassDimmerInterface optionIglassDimmerInterface)
		{
			if(optionIglassDimmerInterface == null)
			{
				return;
			}
			sb.AppendLine(this.GetAsXMLTagOpen(InstallationTags.option_iglass_dimmer_interface));
			sb.AppendLine(GetAsXML(InstallationTags.selected_dimmer_interfaces, optionIglassDimmerInterface.SelectedDimmerInterfaces.ToString(), false));
			sb.AppendLine(GetAsXML(InstallationTags.selected_dimmer_interfaces_options, optionIglassDimmerInterface.SelectedDimmerInterfacesOptions.ToString(), false));
			sb.AppendLine(this.GetAsXMLTagClose(InstallationTags.option_iglass_dimmer_interface));
		}

		/// <summary>
		/// Writes the reset-action edge options with the falling edge before the rising edge, which
		/// is the reverse of the order the type-1 overloads use. The tags are shortened forms of
		/// the property names: SelectedFallingEdgeOptions becomes selected_falling_edge.
		/// </summary>
		private void SubSerializeOption(StringBuilder sb, OptionResetOptionsActionWorkMode optionResetOptionsActionWorkMode)
		{
			if(optionResetOptionsActionWorkMode == null)
			{
				return;
			}
			sb.AppendLine(this.GetAsXMLTagOpen(InstallationTags.option_reset_options_action_workmode));
			sb.AppendLine(GetAsXML(InstallationTags.selected_falling_edge, optionResetOptionsActionWorkMode.SelectedFallingEdgeOptions.ToString(), false));
			sb.AppendLine(GetAsXML(InstallationTags.selected_rising_edge, optionResetOptionsActionWorkMode.SelectedRisingEdgeOptions.ToString(), false));
			sb.AppendLine(this.GetAsXMLTagClose(InstallationTags.option_reset_options_action_workmode));
		}

		/// <summary>
		/// Writes a single child, so the element is three lines long when the option is present.
		/// </summary>
		private void SubSerializeOption(StringBuilder sb, OptionIglassTemdisInterface optionIglassTemdisInterface)
		{
			if(optionIglassTemdisInterface == null)
			{
				return;
			}
			sb.AppendLine(this.GetAsXMLTagOpen(InstallationTags.option_iglass_temdis_interface));
			sb.AppendLine(GetAsXML(InstallationTags.selected_temdis_interfaces_options, optionIglassTemdisInterface.SelectedTemdisInterfacesOptions.ToString(), false));
			sb.AppendLine(this.GetAsXMLTagClose(InstallationTags.option_iglass_temdis_interface));
		}

		/// <summary>
		/// Writes the signal-counter options: six enable flags followed by three values and a
		/// display flag. Each goes through ToString(CultureInfo.InvariantCulture), so the text does
		/// not depend on the current culture.
		/// </summary>
		private void SubSerializeOption(StringBuilder sb, OptionSignalCounterFxConsumedMode optionSignalCounterFxConsumedMode)
		{
			if(optionSignalCounterFxConsumedMode == null)
			{
				return;
			}
			sb.AppendLine(this.GetAsXMLTagOpen(InstallationTags.option_signal_counter_fx_consumed_mode));
			sb.AppendLine(GetAsXML(InstallationTags.is_rising_enabled, optionSignalCounterFxConsumedMode.IsRisingEnabled.ToString(CultureInfo.InvariantCulture), false));
			sb.AppendLine(GetAsXML(InstallationTags.is_falling_enabled, optionSignalCounterFxConsumedMode.IsFallingEnabled.ToString(CultureInfo.InvariantCulture), false));
			// The tag is is_every_changed_enabled while the property is IsEveryChangeEnabled. A
			// reader of this output must match the tag spelling, not the property name.
			sb.AppendLine(GetAsXML(InstallationTags.is_every_changed_enabled, optionSignalCounterFxConsumedMode.IsEveryChangeEnabled.ToString(CultureInfo.InvariantCulture), false));
			sb.AppendLine(GetAsXML(InstallationTags.is_short_enabled, optionSignalCounterFxConsumedMode.IsShortEnabled.ToString(CultureInfo.InvariantCulture), false));
			sb.AppendLine(GetAsXML(InstallationTags.is_very_long_enabled, optionSignalCounterFxConsumedMode.IsVeryLongEnabled.ToString(CultureInfo.InvariantCulture), false));
			sb.AppendLine(GetAsXML(InstallationTags.is_push_button_signal, optionSignalCounterFxConsumedMode.IsPushButtonSignal.ToString(CultureInfo.InvariantCulture), false));
			sb.AppendLine(GetAsXML(InstallationTags.rising_value, optionSignalCounterFxConsumedMode.RisingValue.ToString(CultureInfo.InvariantCulture), false));
			sb.AppendLine(GetAsXML(InstallationTags.short_value, optionSignalCounterFxConsumedMode.ShortValue.ToString(CultureInfo.InvariantCulture), false));
			sb.AppendLine(GetAsXML(InstallationTags.very_long_value, optionSignalCounterFxConsumedMode.VeryLongValue.ToString(CultureInfo.InvariantCulture), false));
			// The tag show_value_to_set is singular, while the property ShowValuesToSet is plural.
			sb.AppendLine(GetAsXML(InstallationTags.show_value_to_set, optionSignalCounterFxConsumedMode.ShowValuesToSet.ToString(CultureInfo.InvariantCulture), false));
			sb.AppendLine(this.GetAsXMLTagClose(InstallationTags.option_signal_counter_fx_consumed_mode));
		}

		/// <summary>
		/// Writes only the selected index, formatted with the invariant culture. The other members
		/// of OptionExclusiveSelection are not part of the output.
		/// </summary>
		private void SubSerializeOption(StringBuilder sb, OptionExclusiveSelection exclusiveOption)
		{
			if(exclusiveOption == null)
			{
				return;
			}
			sb.AppendLine(this.GetAsXMLTagOpen(InstallationTags.option_exclusiveselection_parameters));
			sb.AppendLine(this.GetAsXML(InstallationTags.option_selected_index, exclusiveOption.SelectedIndex.ToString(CultureInfo.InvariantCulture), false));
			sb.AppendLine(this.GetAsXMLTagClose(InstallationTags.option_exclusiveselection_parameters));
		}

        /// <summary>
        /// Writes the dimmer module parameters in four runs, in this order. First come scene
        /// permissions, five default values, five start speeds, five stop speeds and the ramp and
        /// soft start/stop values, all through the typed GetAsXML. Next come flags and load types
        /// converted to invariant-culture strings. Then the angle type and the flattened custom
        /// points are written. Last come the fail-state flags, relative limits and DALI levels.
        /// </summary>
        private void SubSerializeOption(StringBuilder sb, OptionDimmerModule dimmerModuleOpt)
        {
            if (dimmerModuleOpt == null)
            {
                return;
            }
			
            sb.AppendLine(this.GetAsXMLTagOpen(InstallationTags.option_dimmermodule_parameters));
            sb.AppendLine(this.GetAsXML(InstallationTags.dim_permits_change_scene, dimmerModuleOpt.DimPermitsChangeScene));
            sb.AppendLine(this.GetAsXML(InstallationTags.dim_permits_save_scene, dimmerModuleOpt.DimPermitsSaveScene));
            sb.AppendLine(this.GetAsXML(InstallationTags.dim_scene_default_value_s1, dimmerModuleOpt.DimSceneDefaultValueS1));
            sb.AppendLine(this.GetAsXML(InstallationTags.dim_scene_default_value_s2, dimmerModuleOpt.DimSceneDefaultValueS2));
            sb.AppendLine(this.GetAsXML(InstallationTags.dim_scene_default_value_s3, dimmerModuleOpt.DimSceneDefaultValueS3));
            sb.AppendLine(this.GetAsXML(InstallationTags.dim_scene_default_value_s4, dimmerModuleOpt.DimSceneDefaultValueS4));
            sb.AppendLine(this.GetAsXML(InstallationTags.dim_scene_default_value_s5, dimmerModuleOpt.DimSceneDefaultValueS5));
            sb.AppendLine(this.GetAsXML(InstallationTags.dim_start_speed_s1, dimmerModuleOpt.DimStartSpeedS1));
            sb.AppendLine(this.GetAsXML(InstallationTags.dim_start_speed_s2, dimmerModuleOpt.DimStartSpeedS2));
            sb.AppendLine(this.GetAsXML(InstallationTags.dim_start_speed_s3, dimmerModuleOpt.DimStartSpeedS3));
            sb.AppendLine(this.GetAsXML(InstallationTags.dim_start_speed_s4, dimmerModuleOpt.DimStartSpeedS4));
            sb.AppendLine(this.GetAsXML(InstallationTags.dim_start_speed_s5, dimmerModuleOpt.DimStartSpeedS5));
            sb.AppendLine(this.GetAsXML(InstallationTags.dim_stop_speed_s1, dimmerModuleOpt.DimStopSpeedS1));
            sb.AppendLine(this.GetAsXML(InstallationTags.dim_stop_speed_s2, dimmerModuleOpt.DimStopSpeedS2));
            sb.AppendLine(this.GetAsXML(InstallationTags.dim_stop_speed_s3, dimmerModuleOpt.DimStopSpeedS3));
            sb.AppendLine(this.GetAsXML(InstallationTags.dim_stop_speed_s4, dimmerModuleOpt.DimStopSpeedS4));
            sb.AppendLine(this.GetAsXML(InstallationTags.dim_stop_speed_s5, dimmerModuleOpt.DimStopSpeedS5));
            sb.AppendLine(this.GetAsXML(InstallationTags.ramp_speed, dimmerModuleOpt.RampSpeed));
            sb.AppendLine(this.GetAsXML(InstallationTags.soft_start, dimmerModuleOpt.SoftStart));
            sb.AppendLine(this.GetAsXML(InstallationTags.soft_stop, dimmerModuleOpt.SoftStop));          
            // From this line on, each value is converted to a string before the call and passed
            // together with false, unlike the typed calls above.
            sb.AppendLine(this.GetAsXML(InstallationTags.is_percentage, dimmerModuleOpt.IsPercentage.ToString(CultureInfo.InvariantCulture),false));
            sb.AppendLine(this.GetAsXML(InstallationTags.disable_hwprotection, dimmerModuleOpt.DisableHWProtection.ToString(CultureInfo.InvariantCulture), false));
            sb.AppendLine(this.GetAsXML(InstallationTags.load_rlc, dimmerModuleOpt.LoadTypeRLC.ToString(CultureInfo.InvariantCulture), false));
            sb.AppendLine(this.GetAsXML(InstallationTags.load_led_1, dimmerModuleOpt.LoadTypeLED1.ToString(CultureInfo.InvariantCulture), false));
            sb.AppendLine(this.GetAsXML(InstallationTags.load_led_2, dimmerModuleOpt.LoadTypeLED2.ToString(CultureInfo.InvariantCulture), false));
            sb.AppendLine(this.GetAsXML(InstallationTags.load_led_3, dimmerModuleOpt.LoadTypeLED3.ToString(CultureInfo.InvariantCulture), false));
            // The load types go 1, 2, 3 and then 5; only these load-type properties are written.
            sb.AppendLine(this.GetAsXML(InstallationTags.load_led_5, dimmerModuleOpt.LoadTypeLED5.ToString(CultureInfo.InvariantCulture), false));
            sb.AppendLine(this.GetAsXML(InstallationTags.load_type_advanced, dimmerModuleOpt.LoadTypeAdvanced.ToString(CultureInfo.InvariantCulture), false));
	        // The angle type uses parameterless ToString(), so it gets no culture argument, unlike
	        // the lines around it.
	        sb.AppendLine(this.GetAsXML(InstallationTags.selected_angle_type, dimmerModuleOpt.SelectedAngleType.ToString(), false));
            // Builds the custom points as "index:value" pairs with a '|' after each pair, except
            // after a pair whose Index is 90. For example, points with indexes 10, 50 and 90 and
            // values 1, 2 and 3 give "10:1|50:2|90:3". If the last point's index is not 90, the
            // string ends with '|'. An empty list gives an empty string.
            string customPoints = string.Empty;
            foreach(CustomPoints cpoints in dimmerModuleOpt.ListCustomPoints)
            {
                // The test compares against the stored index only, not against the point's
                // position in the list.
                if(cpoints.Index != 90)
                {
                    // Repeated string concatenation builds a new string on each pass. Indexes and
                    // values are converted with parameterless ToString().
                    customPoints = customPoints + cpoints.Index.ToString() + ":" + cpoints.PointValue.ToString() + "|";
                }
                else
                {
                    customPoints = customPoints + cpoints.Index.ToString() + ":" + cpoints.PointValue.ToString();
                }
            }
            // Calling ToString with a culture on a string returns the same string, so the joined
            // points are written unchanged.
            sb.AppendLine(this.GetAsXML(InstallationTags.custom_points, customPoints.ToString(CultureInfo.InvariantCulture), false));
            // The three fail-state flags are written as separate children, one each for always on,
            // always off and with memory.
            sb.AppendLine(GetAsXML(InstallationTags.fail_state_always_on, dimmerModuleOpt.Dim_Fail_StateAlwaysOn.ToString(CultureInfo.InvariantCulture), false));
            sb.AppendLine(GetAsXML(InstallationTags.fail_state_always_off, dimmerModuleOpt.Dim_Fail_StateAlwaysOff.ToString(CultureInfo.InvariantCulture), false));
            sb.AppendLine(GetAsXML(InstallationTags.fail_state_memory, dimmerModuleOpt.Dim_Fail_StateWithMemory.ToString(CultureInfo.InvariantCulture), false));
            // Writes control_type2 and then the relative minimum and maximum, all formatted with
            // the invariant culture.
            sb.AppendLine(GetAsXML(InstallationTags.control_type2, dimmerModuleOpt.ControlType2.ToString(CultureInfo.InvariantCulture), false));
            sb.AppendLine(GetAsXML(InstallationTags.relative_min, dimmerModuleOpt.RelativeMin.ToString(CultureInfo.InvariantCulture), false));
            sb.AppendLine(GetAsXML(InstallationTags.relative_max, dimmerModuleOpt.RelativeMax.ToString(CultureInfo.InvariantCulture), false));
            // Writes the power-on level and the DALI failure level, both in invariant-culture
            // text.
            sb.AppendLine(GetAsXML(InstallationTags.power_on_level, dimmerModuleOpt.PowerOnLevel.ToString(CultureInfo.InvariantCulture), false));
            sb.AppendLine(GetAsXML(InstallationTags.fail_dali_level, dimmerModuleOpt.FailDaliLevel.ToString(CultureInfo.InvariantCulture), false));
            // BallastId is written under the tag dali_ballast_id, whose name differs from the
            // property name.
            sb.AppendLine(GetAsXML(InstallationTags.dali_ballast_id, dimmerModuleOpt.BallastId.ToString(CultureInfo.InvariantCulture), false));
            // Closes the element opened at the start of the method; the custom-points line and
            // every other child must come before this call.
            sb.AppendLine(this.GetAsXMLTagClose(InstallationTags.option_dimmermodule_parameters));
        }
    }
}
