/*
 * Writes the option objects attached to function items into a shared StringBuilder as nested XML
 * text, with one SubSerializeFunctionItem_Valued overload per option type, so the argument's
 * static type picks the block that gets written. Each overload checks for null, appends an opening
 * tag, and writes its fields in a fixed order. Whole option objects go through
 * SerializePropertyOption; plain values and enum names (via ToString) go through GetAsXML. The
 * overload then appends the matching closing tag. The StringBuilder is the only shared state, and
 * each block lands after whatever the caller has already appended, so the caller's order of calls
 * fixes the order of blocks in the output. A false result on null input means nothing was
 * appended.
 */
using System.Text;
using FENTATIA.Localization;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;

namespace FENTATIA.Model.Serializations.Installation
{
    public partial class InstallationSerializer : Serializer<InstallationTags>
    {



        /// <summary>
        /// Each overload follows one pattern. A null argument returns false and appends nothing.
        /// Otherwise it appends an opening tag, the fields in a fixed order, and the matching
        /// closing tag, then returns true.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemTwinAnDigOutputGroupOption fitadoo)
        {
            // Returning before anything is appended leaves sb exactly as it was for a null option,
            // so no empty wrapper element appears for an option object that does not exist.
            if (fitadoo == null) { return false; }
            // The opening and closing lines of every block in this file use the same
            // InstallationTags value; changing one without the other leaves the block unbalanced.
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_twin_andig_output_group_option));
            // The order of these calls is the order of the child elements inside the block: input
            // range min and max first, then the recalculated output range, then the two output
            // numbers and the priority flag.
            this.SerializePropertyOption(sb, InstallationTags.input_range_min, fitadoo.InputRangeMin);
            this.SerializePropertyOption(sb, InstallationTags.input_range_max, fitadoo.InputRangeMax);
            // The tags read recalc while the properties are named RecallOutputRangeMin and
            // RecallOutputRangeMax; only the tag value is written to the output, so the property
            // names can change without altering it.
            this.SerializePropertyOption(sb, InstallationTags.recalc_output_range_min, fitadoo.RecallOutputRangeMin);
            this.SerializePropertyOption(sb, InstallationTags.recalc_output_range_max, fitadoo.RecallOutputRangeMax);
            // Two output numbers are written as separate option elements, one to activate and one
            // used on error, followed by the instant priority update flag, seven elements in all.
            this.SerializePropertyOption(sb, InstallationTags.num_output_to_activate, fitadoo.NumOutputToActivate);
            this.SerializePropertyOption(sb, InstallationTags.num_output_if_error, fitadoo.NumOutputIfError);
            this.SerializePropertyOption(sb, InstallationTags.instant_priority_update, fitadoo.InstantPriorityUpdate);
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_twin_andig_output_group_option));
            return true;
        }

        /// <summary>
        /// Holds a single field, the default output status.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemTwinAnDigDisableSignalsOptions functionItemTwinAnDigDisableSignalsOptions)
        {
            if (functionItemTwinAnDigDisableSignalsOptions == null) { return false; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_twin_andig_disable_signals_options));
            // The block holds exactly one option element, so an object whose DefaultOutputStatus
            // is its only setting still gets its own wrapper.
            this.SerializePropertyOption(sb, InstallationTags.default_output_status, functionItemTwinAnDigDisableSignalsOptions.DefaultOutputStatus);
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_twin_andig_disable_signals_options));
            return true;
        }

        /// <summary>
        /// Writes the temperature zone thresholds: the shared and linked flags, the heat and cool
        /// set values and limits, their offsets, then the per-mode enable flags.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemTemperaturePresetThresholds fPreSetTh)
        {
            if (fPreSetTh == null) { return false; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_temperature_zone_threshold_options));
            // The shared-setpoint flag and the two link flags come before any setpoint, and the
            // cool link is written before the heat link, while the setpoints themselves list heat
            // before cool.
            SerializePropertyOption(sb, InstallationTags.option_use_shared_setpoints, fPreSetTh.UseSharedSetpoints);
            SerializePropertyOption(sb, InstallationTags.set_values_are_linked_together_cool, fPreSetTh.SetValuesAreLinkedTogetherCool);
            SerializePropertyOption(sb, InstallationTags.set_values_are_linked_together_heat, fPreSetTh.SetValuesAreLinkedTogetherHeat);
            // Heat T1, T2, T3 and manual come first, then the high and low heat limits; the cool
            // group below repeats the same six fields in the same order, twelve elements for the
            // two groups.
            SerializePropertyOption(sb, InstallationTags.option_heat_t1, fPreSetTh.HeatT1);
            SerializePropertyOption(sb, InstallationTags.option_heat_t2, fPreSetTh.HeatT2);
            SerializePropertyOption(sb, InstallationTags.option_heat_t3, fPreSetTh.HeatT3);
            SerializePropertyOption(sb, InstallationTags.option_heat_manual, fPreSetTh.HeatManual);
            SerializePropertyOption(sb, InstallationTags.option_heat_limit_high, fPreSetTh.HeatLimitHigh);
            SerializePropertyOption(sb, InstallationTags.option_heat_limit_low, fPreSetTh.HeatLimitLow);
            SerializePropertyOption(sb, InstallationTags.option_cool_t1, fPreSetTh.CoolT1);
            SerializePropertyOption(sb, InstallationTags.option_cool_t2, fPreSetTh.CoolT2);
            SerializePropertyOption(sb, InstallationTags.option_cool_t3, fPreSetTh.CoolT3);
            SerializePropertyOption(sb, InstallationTags.option_cool_manual, fPreSetTh.CoolManual);
            SerializePropertyOption(sb, InstallationTags.option_cool_limit_high, fPreSetTh.CoolLimitHigh);
            SerializePropertyOption(sb, InstallationTags.option_cool_limit_low, fPreSetTh.CoolLimitLow);
            // The offsets follow all setpoints and limits, four for heat and then four for cool;
            // the limits have no offset element, so eight offsets are written.
            SerializePropertyOption(sb, InstallationTags.option_heat_t1_offset, fPreSetTh.HeatT1Offset);
            SerializePropertyOption(sb, InstallationTags.option_heat_t2_offset, fPreSetTh.HeatT2Offset);
            SerializePropertyOption(sb, InstallationTags.option_heat_t3_offset, fPreSetTh.HeatT3Offset);
            SerializePropertyOption(sb , InstallationTags.option_heat_manual_offset, fPreSetTh.HeatManualOffset);
            SerializePropertyOption(sb, InstallationTags.option_cool_t1_offset, fPreSetTh.CoolT1Offset);
            SerializePropertyOption(sb, InstallationTags.option_cool_t2_offset, fPreSetTh.CoolT2Offset);
            SerializePropertyOption(sb, InstallationTags.option_cool_t3_offset, fPreSetTh.CoolT3Offset);
            SerializePropertyOption(sb, InstallationTags.option_cool_manual_offset, fPreSetTh.CoolManualOffset);
            // The enable flags are written as plain values through GetAsXML rather than through
            // SerializePropertyOption, as the thresholds and offsets above are.
            sb.AppendLine(GetAsXML(InstallationTags.enable_heat_t1, fPreSetTh.EnableHeatT1));
            sb.AppendLine(GetAsXML(InstallationTags.enable_heat_t2, fPreSetTh.EnableHeatT2));
            sb.AppendLine(GetAsXML(InstallationTags.enable_heat_t3, fPreSetTh.EnableHeatT3));
            // Each mode has an off flag besides T1 to T3 but no manual flag, so eight enable
            // elements are written: heat T1, T2, T3, off, then the same four for cool, bringing
            // the block to thirty-one child elements.
            sb.AppendLine(GetAsXML(InstallationTags.enable_heat_off, fPreSetTh.EnableHeatOff));
            sb.AppendLine(GetAsXML(InstallationTags.enable_cool_t1, fPreSetTh.EnableCoolT1));
            sb.AppendLine(GetAsXML(InstallationTags.enable_cool_t2, fPreSetTh.EnableCoolT2));
            sb.AppendLine(GetAsXML(InstallationTags.enable_cool_t3, fPreSetTh.EnableCoolT3));
            sb.AppendLine(GetAsXML(InstallationTags.enable_cool_off, fPreSetTh.EnableCoolOff));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_temperature_zone_threshold_options));
            return true;
        }
        /// <summary>
        /// Writes the safe-function block: the cooling and heating mode flags, then the safe mode
        /// with its on time and off time, first for heat and then for cool, eight option elements
        /// in all.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemTemperatureSafeFunction fTempSafe)
        {
            if (fTempSafe == null) { return false; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_temperature_safe_function_options));
            // The cooling flag is written before the heating flag here, while the per-mode
            // settings that follow put heat first.
            SerializePropertyOption(sb, InstallationTags.is_coolingmode_enabled, fTempSafe.IsCoolingModeEnabled);
            SerializePropertyOption(sb, InstallationTags.is_heatingmode_enabled, fTempSafe.IsHeatingModeEnabled);
            SerializePropertyOption(sb, InstallationTags.option_heat_safe_mode, fTempSafe.HeatSafeMode);
            SerializePropertyOption(sb, InstallationTags.option_heat_time_on, fTempSafe.HeatTimeOn);
            SerializePropertyOption(sb, InstallationTags.option_heat_time_off, fTempSafe.HeatTimeOff);
            SerializePropertyOption(sb, InstallationTags.option_cool_safe_mode, fTempSafe.CoolSafeMode);
            SerializePropertyOption(sb, InstallationTags.option_cool_time_on, fTempSafe.CoolTimeOn);
            SerializePropertyOption(sb, InstallationTags.option_cool_time_off, fTempSafe.CoolTimeOff);
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_temperature_safe_function_options));
            return true;
        }

        /// <summary>
        /// The block is written with no content, so the element is present whenever the option
        /// object exists.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemTemperatureSetLimit fTempSetLimit)
        {
            if (fTempSetLimit == null) { return false; }
            // Open and close are appended on consecutive lines with nothing between them, so the
            // output holds an empty element pair rather than a single self-closing tag.
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_temperature_set_limit_options));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_temperature_set_limit_options));
            return true;
        }

        /// <summary>
        /// Writes the on/off PID settings first, then the analogue PID set.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemTemperaturePID fTempPid)
        {
            if (fTempPid == null) { return false; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_temperature_pid_options));
            // The enum is written by its name through ToString(), so renaming a PidWorkMode member
            // changes what lands in the file.
            sb.AppendLine(GetAsXML(InstallationTags.pid_workmode, fTempPid.PidWorkMode.ToString(), false));
            // K1, K2, K3, the band, the enable flag and the hysteresis make up the on/off group;
            // everything from AnaloguePidEnabled on belongs to the analogue set. With the work
            // mode, the block holds eighteen child elements.
            SerializePropertyOption(sb, InstallationTags.option_k1, fTempPid.K1);
            SerializePropertyOption(sb, InstallationTags.option_k2, fTempPid.K2);
            SerializePropertyOption(sb, InstallationTags.option_k3, fTempPid.K3);
            SerializePropertyOption(sb, InstallationTags.option_band, fTempPid.Band);
            SerializePropertyOption(sb, InstallationTags.option_pidEnabled, fTempPid.PidEnabled);
            SerializePropertyOption(sb, InstallationTags.option_hysteresis, fTempPid.Hysteresis);
            // Two mode flags, analogue PID enabled and comparator mode enabled, are written before
            // the analogue band and the output settings.
            SerializePropertyOption(sb, InstallationTags.analogue_pid_enabled, fTempPid.AnaloguePidEnabled);
            SerializePropertyOption(sb, InstallationTags.comparator_mode_enabled, fTempPid.ComparatorModeEnabled);
            SerializePropertyOption(sb, InstallationTags.option_band_analogue_pid, fTempPid.BandAnaloguePid);
            // The default, minimum and maximum outputs come before the sampling time and the
            // coefficient fields.
            SerializePropertyOption(sb, InstallationTags.default_out_analogue_pid, fTempPid.DefaultOutAnaloguePid);
            SerializePropertyOption(sb, InstallationTags.min_out_analogue_pid, fTempPid.MinOutAnaloguePid);
            SerializePropertyOption(sb, InstallationTags.max_out_analogue_pid, fTempPid.MaxOutAnaloguePid);
            SerializePropertyOption(sb, InstallationTags.sampling_time_analogue_pid, fTempPid.SamplingTimeAnaloguePid);
            // The coefficients follow in the order proportional, integral, integral limit,
            // derivative, the same order the general PID block uses further down.
            SerializePropertyOption(sb, InstallationTags.proportional_coefficient_analogue_pid, fTempPid.ProportionalCoefficientAnaloguePid);
            SerializePropertyOption(sb, InstallationTags.integral_coefficient_analogue_pid, fTempPid.IntegralCoefficientAnaloguePid);
            SerializePropertyOption(sb, InstallationTags.limit_int_analogue_pid, fTempPid.LimitIntAnaloguePid);
            SerializePropertyOption(sb, InstallationTags.derivative_coefficient_analogue_pid, fTempPid.DerivativeCoefficientAnaloguePid);
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_temperature_pid_options));
            return true;
        }

        /// <summary>
        /// Writes the analogue output block as four percentage options: heat on and heat off, then
        /// cool on and cool off.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemTemperatureAnalogOutput fTempAnalogOut)
        {
            if (fTempAnalogOut == null) { return false; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_temperature_Analogue_output_options));
            SerializePropertyOption(sb, InstallationTags.option_heat_on_percentage, fTempAnalogOut.HeatOnPercentage);
            SerializePropertyOption(sb, InstallationTags.option_heat_off_percentage, fTempAnalogOut.HeatOffPercentage);
            SerializePropertyOption(sb, InstallationTags.option_cool_on_percentage, fTempAnalogOut.CoolOnPercentage);
            SerializePropertyOption(sb, InstallationTags.option_cool_off_percentage, fTempAnalogOut.CoolOffPercentage);
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_temperature_Analogue_output_options));
            return true;
        }
        /// <summary>
        /// Writes the fan output block as five delta options, Delta1 to Delta5 in ascending order
        /// and with no count stored beside them.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemTemperatureFanOutput fTemFanOut)
        {
            if (fTemFanOut == null) { return false; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_temperature_fan_output_options));
            SerializePropertyOption(sb, InstallationTags.option_delta_1, fTemFanOut.Delta1);
            SerializePropertyOption(sb, InstallationTags.option_delta_2, fTemFanOut.Delta2);
            SerializePropertyOption(sb, InstallationTags.option_delta_3, fTemFanOut.Delta3);
            SerializePropertyOption(sb, InstallationTags.option_delta_4, fTemFanOut.Delta4);
            SerializePropertyOption(sb, InstallationTags.option_delta_5, fTemFanOut.Delta5);
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_temperature_fan_output_options));
            return true;
        }

        /// <summary>
        /// Writes the GSM block: the option flags and inbound password, the nested number list,
        /// then the password and lead text as plain values.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemGsmConfiguration fGsmConfig)
        {
            if (fGsmConfig == null) { return false; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_gsm_configuration));
            // The two flags for SIM card erasing and dial-up, and the inbound password, are option
            // elements; the password and lead text at the end of the block are plain values.
            SerializePropertyOption(sb, InstallationTags.option_erase_sms_sincard_by_restart, fGsmConfig.EraseSmsOnSimcardByRestart);
            SerializePropertyOption(sb, InstallationTags.option_make_dialup_before_sending_sms, fGsmConfig.MakeDialupBeforeSendingSms);
            SerializePropertyOption(sb, InstallationTags.option_inbound_password, fGsmConfig.InboundPassword);
            // The number list opens before the loop and closes after it, so it always sits between
            // the inbound password and the plain password element. For example, two entries give
            // two option_telephone_number elements inside that wrapper.
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_gsm_telephone_numbers));
            // A null MailAndPhoneNumbers throws here, after the outer and list tags are open. An
            // empty collection still writes an empty telephone-number list, so the wrapper is
            // always present.
            foreach (string aux in fGsmConfig.MailAndPhoneNumbers)
            {
                // Each entry, mail address or phone number alike, goes under the same
                // telephone-number tag, in enumeration order.
                sb.AppendLine(GetAsXML(InstallationTags.option_telephone_number, aux, false));
            }
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_gsm_telephone_numbers));
            // Password and SmsLeadText pass through GetAsXML with the third argument false, the
            // same way the list entries and the enum names in this file are written.
            sb.AppendLine(GetAsXML(InstallationTags.option_password, fGsmConfig.Password, false));
            sb.AppendLine(GetAsXML(InstallationTags.option_lead_text, fGsmConfig.SmsLeadText, false));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_gsm_configuration));
            return true;
        }

        /// <summary>
        /// Writes the comparator parameters: the rollerblind flag, the four comparison choices
        /// (lower, higher, inside, outside), the two hysteresis settings and the on and off delays,
        /// nine child elements.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionComparatorModeOption fComp)
        {            
            if (fComp == null) { return false; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_comparator_parameters));
            // These five are plain values through the base GetAsXML; the hysteresis and delay
            // fields below go through SerializePropertyOption.
            sb.AppendLine(base.GetAsXML(InstallationTags.function_item_is_for_rollerblinds, fComp.IsRollerblindComparator));
            // LowerThan, HigherThan, InsideInterval and OutsideInterval each get their own
            // element, and no check ties them together, so whatever combination the object holds
            // is written as it stands.
            sb.AppendLine(base.GetAsXML(InstallationTags.function_item_comparator_lowthan, fComp.LowerThan));
            sb.AppendLine(base.GetAsXML(InstallationTags.function_item_comparator_higthan, fComp.HigherThan));
            sb.AppendLine(base.GetAsXML(InstallationTags.function_item_comparator_inside, fComp.InsideInterval));
            sb.AppendLine(base.GetAsXML(InstallationTags.function_item_comparator_outside, fComp.OutsideInterval));
            // The tag says percentage mode while the property is IsHisteresisValueMode; only the
            // tag name reaches the output, and the boolean is written unchanged under it.
            this.SerializePropertyOption(sb, InstallationTags.function_item_comparator_is_histeresis_percentage_mode, fComp.IsHisteresisValueMode);
            this.SerializePropertyOption(sb, InstallationTags.function_item_comparator_is_hysteresis_as_value, fComp.HysteresisAsValue);
            this.SerializePropertyOption(sb, InstallationTags.option_delay_on, fComp.DelayOn);
            this.SerializePropertyOption(sb, InstallationTags.option_delay_off, fComp.DelayOff);
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_comparator_parameters));
            return true;
        }

        /// <summary>
        /// Writes the general PID options: the work mode by name, then setpoint, band and input
        /// offset, the output default and limits, the sampling time and the four coefficient
        /// fields, twelve child elements.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionPidOptions fPidOpt)
        {
            if (fPidOpt == null) { return false; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_pid_options));
            // Same as in the temperature PID block: the work mode is stored by enum name.
            sb.AppendLine(GetAsXML(InstallationTags.pid_workmode,  fPidOpt.PidWorkMode.ToString() , false));
            this.SerializePropertyOption(sb, InstallationTags.setpoint_value, fPidOpt.SetpointValue);
            this.SerializePropertyOption(sb, InstallationTags.band, fPidOpt.Band);
            this.SerializePropertyOption(sb, InstallationTags.input_offset, fPidOpt.InputOffset);
            // The default_output tag carries DefaultOut; MinOut and MaxOut follow it under min_out
            // and max_out.
            this.SerializePropertyOption(sb, InstallationTags.default_output, fPidOpt.DefaultOut);
            this.SerializePropertyOption(sb, InstallationTags.min_out, fPidOpt.MinOut);
            this.SerializePropertyOption(sb, InstallationTags.max_out, fPidOpt.MaxOut);
            this.SerializePropertyOption(sb, InstallationTags.sampling_time, fPidOpt.SamplingTime);
            this.SerializePropertyOption(sb, InstallationTags.proportional_coefficient, fPidOpt.ProportionalCoefficient);
            this.SerializePropertyOption(sb, InstallationTags.integral_coefficient, fPidOpt.IntegralCoefficient);
            this.SerializePropertyOption(sb, InstallationTags.limit_int, fPidOpt.LimitInt);
            this.SerializePropertyOption(sb, InstallationTags.derivative_coefficient, fPidOpt.DerivativeCoefficient);
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_pid_options));
            return true;
        }

        /// <summary>
        /// The counter fields are written under comparator-named tags; these names are what the
        /// file holds, so they must stay as they are for existing files.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemCounterOption fCounter)
        {
            // A null counter option returns before the wrapper is written, like every other
            // overload here, so the counter block appears only when the object exists.
            if (fCounter == null) { return false; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_counter_parameters));
            this.SerializePropertyOption(sb, InstallationTags.function_item_comparator_default_value, fCounter.DefaultValue);
            this.SerializePropertyOption(sb, InstallationTags.function_item_comparator_max_value, fCounter.MaxValue);
            this.SerializePropertyOption(sb, InstallationTags.function_item_comparator_min_value, fCounter.MinValue);
            // FeedbackThreshold goes under the plain threshold tag and is written after the
            // default, max and min values.
            this.SerializePropertyOption(sb, InstallationTags.threshold, fCounter.FeedbackThreshold);
            // The rollover flag, the positive-only differences flag and the dmd time follow as
            // option elements, ahead of the unit.
            this.SerializePropertyOption(sb, InstallationTags.is_rollover_enabled, fCounter.IsRolloverEnabled);
            this.SerializePropertyOption(sb, InstallationTags.only_positive_differences, fCounter.OnlyPositiveDifferences);
            this.SerializePropertyOption(sb, InstallationTags.dmd_time, fCounter.DmdTime);
            // MeasureUnitType is stored by enum name, so renaming its members changes the file.
            sb.AppendLine(GetAsXML(InstallationTags.measure_unit_type,  fCounter.MeasureUnitType.ToString(),false));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_counter_parameters));
            return true;
        }

        /// <summary>
        /// Writes the alarm reset block with a single plain value, the reset signal time.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemAlarmResetOption fAlarm)
        {
            if (fAlarm == null) { return false; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_alarmreset_parameters));
            // base.GetAsXML is named explicitly here and in the other plain-value blocks, so these
            // calls bypass any GetAsXML member declared on this class, while the unqualified
            // GetAsXML calls elsewhere in the file do not.
            sb.AppendLine(base.GetAsXML(InstallationTags.function_item_alarmreset_resetsigtime, fAlarm.ResetSignalTime));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_alarmreset_parameters));
            return true;
        }

        /// <summary>
        /// Writes the siren block as plain values: the total siren time, the on and off times, then
        /// the continuous and flashing flags.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemAlarmSirenOutOptions fAlarm)
        {
            if (fAlarm == null) { return false; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_alarmsirenopt_parameters));
            sb.AppendLine(base.GetAsXML(InstallationTags.function_item_siren_time, fAlarm.SirenTime));
            sb.AppendLine(base.GetAsXML(InstallationTags.function_item_siren_on, fAlarm.SirenTOn));
            sb.AppendLine(base.GetAsXML(InstallationTags.function_item_siren_off, fAlarm.SirenTOff));
            // Continuous and flashing are separate elements, and both are written whatever their
            // values, including when both are set.
            sb.AppendLine(base.GetAsXML(InstallationTags.function_item_siren_continuos, fAlarm.SirenContinuous));
            sb.AppendLine(base.GetAsXML(InstallationTags.function_item_siren_flashing, fAlarm.SirenFlashing));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_alarmsirenopt_parameters));
            return true;
        }

        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemAllowPirToSwithOnOption fPir)
        {
            if (fPir == null) { return false; }
            // The opening tag is appended before AllowPirToSwitchOn is read, so a null
            // AllowPirToSwitchOn throws with this tag already in sb and no closing tag after it.
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.allow_pir_to_switch_on_parameters));
            // Only the current value is written here, unlike the blocks that pass a whole option
            // to SerializePropertyOption.
            sb.AppendLine(base.GetAsXML(InstallationTags.pir_allow_switch, fPir.AllowPirToSwitchOn.CurrentValue));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.allow_pir_to_switch_on_parameters));
            return true;
        }

        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemCarHeatingSettings fCar)
        {
            // Writes the car heating block; only a null settings object skips it.
            if (fCar == null) { return false; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.car_heating_settings_parameters));
            // Setpoints and times are written as plain values in the order setpoint 1, setpoint 2,
            // time 1, time 2.
            sb.AppendLine(base.GetAsXML(InstallationTags.setpoint_1,fCar.Setpoint1));
            sb.AppendLine(base.GetAsXML(InstallationTags.setpoint_2,fCar.Setpoint2));
            // Time1 and Time2 go under the short tags t1 and t2.
            sb.AppendLine(base.GetAsXML(InstallationTags.t1,fCar.Time1));
            sb.AppendLine(base.GetAsXML(InstallationTags.t2,fCar.Time2));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.car_heating_settings_parameters));
            return true;
        }

        /// <summary>
        /// Writes the math block: offsets, restore and scale flags, the default, the point count,
        /// the unit, then the X row and the Y row. Returns false and writes nothing when fMathOpt
        /// is null.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionMathOptions fMathOpt)
        {
            if (fMathOpt == null) { return false; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_math_options));
            // The input offset and output offset come first, then the restore flag and the default
            // value, all as option elements.
            this.SerializePropertyOption(sb, InstallationTags.offset, fMathOpt.Offset);
            this.SerializePropertyOption(sb, InstallationTags.output_offset, fMathOpt.OutputOffset);
            this.SerializePropertyOption(sb, InstallationTags.enable_restore, fMathOpt.EnableRestore);
            this.SerializePropertyOption(sb, InstallationTags.default_value, fMathOpt.DefaultValue);
            // All ten curve points are written whatever NumberOfCurvePoints says; the count is
            // stored beside them.
            this.SerializePropertyOption(sb, InstallationTags.number_of_curve_points, fMathOpt.NumberOfCurvePoints);
            this.SerializePropertyOption(sb, InstallationTags.enable_scale, fMathOpt.EnableScale);
            // The unit sits between the scalar options and the coordinates.
            sb.AppendLine(GetAsXML(InstallationTags.measure_unit_type, fMathOpt.MeasureUnitType.ToString(), false));
            // CoordinateX and CoordinateY are read at fixed indexes 0 to 9, so each must hold at
            // least ten entries. A shorter array throws after the opening tag is already in sb,
            // which leaves the block unclosed.
            this.SerializePropertyOption(sb, InstallationTags.coord_x0, fMathOpt.CoordinateX[0]);
            this.SerializePropertyOption(sb, InstallationTags.coord_x1, fMathOpt.CoordinateX[1]);
            this.SerializePropertyOption(sb, InstallationTags.coord_x2, fMathOpt.CoordinateX[2]);
            this.SerializePropertyOption(sb, InstallationTags.coord_x3, fMathOpt.CoordinateX[3]);
            this.SerializePropertyOption(sb, InstallationTags.coord_x4, fMathOpt.CoordinateX[4]);
            this.SerializePropertyOption(sb, InstallationTags.coord_x5, fMathOpt.CoordinateX[5]);
            this.SerializePropertyOption(sb, InstallationTags.coord_x6, fMathOpt.CoordinateX[6]);
            this.SerializePropertyOption(sb, InstallationTags.coord_x7, fMathOpt.CoordinateX[7]);
            this.SerializePropertyOption(sb, InstallationTags.coord_x8, fMathOpt.CoordinateX[8]);
            this.SerializePropertyOption(sb, InstallationTags.coord_x9, fMathOpt.CoordinateX[9]);
            // The Y row starts only after all ten X entries, so curve point n is split across
            // coord_xn and coord_yn rather than written as a pair. A full block holds twenty
            // coordinate elements and twenty-seven child elements in total.
            this.SerializePropertyOption(sb, InstallationTags.coord_y0, fMathOpt.CoordinateY[0]);
            this.SerializePropertyOption(sb, InstallationTags.coord_y1, fMathOpt.CoordinateY[1]);
            this.SerializePropertyOption(sb, InstallationTags.coord_y2, fMathOpt.CoordinateY[2]);
            this.SerializePropertyOption(sb, InstallationTags.coord_y3, fMathOpt.CoordinateY[3]);
            this.SerializePropertyOption(sb, InstallationTags.coord_y4, fMathOpt.CoordinateY[4]);
            this.SerializePropertyOption(sb, InstallationTags.coord_y5, fMathOpt.CoordinateY[5]);
            this.SerializePropertyOption(sb, InstallationTags.coord_y6, fMathOpt.CoordinateY[6]);
            this.SerializePropertyOption(sb, InstallationTags.coord_y7, fMathOpt.CoordinateY[7]);
            this.SerializePropertyOption(sb, InstallationTags.coord_y8, fMathOpt.CoordinateY[8]);
            this.SerializePropertyOption(sb, InstallationTags.coord_y9, fMathOpt.CoordinateY[9]);
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_math_options));
            return true;
        }

        /// <summary>
        /// Writes the limits block as plain values: the low limit, the high limit, then the
        /// inverted flag.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemOtherFunctionsLimitsOptions fOther)
        {
            if (fOther == null) { return false; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.limits_options));
            sb.AppendLine(base.GetAsXML(InstallationTags.low_limit,fOther.LowLimit));
            sb.AppendLine(base.GetAsXML(InstallationTags.high_limit,fOther.HighLimit));
            // The inverted flag is stored independently of the two limits; nothing here compares
            // LowLimit with HighLimit.
            sb.AppendLine(base.GetAsXML(InstallationTags.limit_inverted,fOther.IsLimitInverted));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.limits_options));
            return true;
        }

        /// <summary>
        /// Writes the override timeout block, which holds the single Timeout value as a plain
        /// element.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemOverrideTimeout fOvveride)
        {
            if (fOvveride == null) { return false; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.override_timeout_parameters));
            sb.AppendLine(base.GetAsXML(InstallationTags.timeout, fOvveride.Timeout));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.override_timeout_parameters));
            return false;
        }

        /// <summary>
        /// Writes the rollerblind automation block as an empty element pair that is present
        /// whenever the option object exists.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemRollerblindAutomOptions fRoller)
        {
            if (fRoller == null) { return false; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.roller_autom_opt_parameters));
            // Nessun campo da serializzare
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.roller_autom_opt_parameters));
            return true;
        }

        /// <summary>
        /// Has the same shape as the automation block: an input-options element pair with nothing
        /// inside it.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemRollerblindInputOptions fRoller)
        {
            if (fRoller == null) { return false; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.roller_autom_input_opt_parameters));
            // Nessun campo da serializzare
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.roller_autom_input_opt_parameters));
            return true;
        }

        /// <summary>
        /// Writes the rollerblind output block with two plain flags, parallel first and then
        /// serial.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemRollerblindOutOptions fRoller)
        {
            if (fRoller == null) { return false; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.roller_autom_output_opt_parameters));
            // The two flags are written independently, so an object with both set, or with neither
            // set, is stored as it stands.
            sb.AppendLine(base.GetAsXML(InstallationTags.is_parallel_enable,fRoller.IsParallelEnabled));
            sb.AppendLine(base.GetAsXML(InstallationTags.is_serial_enable,fRoller.IsSerialEnabled));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.roller_autom_output_opt_parameters));
            return true;
        }

        /// <summary>
        /// Writes the wind-speed block for rollerblinds as two plain setpoint values.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemRollerblindWindSpeedOptions fRoller)
        {
            if (fRoller == null) { return false; }
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.roller_windspeed_opt_parameters));
            // The down setpoint is written before the up setpoint.
            sb.AppendLine(base.GetAsXML(InstallationTags.threshold_down, fRoller.RollingDownSetpoint));
            sb.AppendLine(base.GetAsXML(InstallationTags.threshold_up, fRoller.RollingUpSetpoint));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.roller_windspeed_opt_parameters));
            return true;
        }


    }
}
