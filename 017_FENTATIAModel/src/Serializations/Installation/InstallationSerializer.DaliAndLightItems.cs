/*
 * Writes the option and settings objects attached to function items as nested XML-like text into a
 * shared StringBuilder, one private overload per option type. The C# compiler picks the overload
 * from the static type of the argument, so callers elsewhere in the partial class can call
 * SubSerializeFunctionItem_Valued with any of these option objects without branching on type. Each
 * shown overload follows the same order: a null check that returns false with nothing written, an
 * opening tag, a run of SerializePropertyOption calls, the matching closing tag, then true. The
 * builder is owned by the caller and only appended to, so the text from successive calls lands in
 * call order and the element order inside each block is the order of the statements.
 */
using System.Text;

using FENTATIA.Model.Core;

using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Serializations.Installation;

namespace FENTATIA.Model.Serializations.Installation
{
    public partial class InstallationSerializer : Serializer<InstallationTags>
    {
        /// <summary>
        /// Writes the hour counting block and returns true, or returns false without touching sb
        /// when the object is null. The false result lets a caller tell whether a block was
        /// emitted. Explicit type arguments fix each SerializePropertyOption instantiation: two
        /// values go through the int form and the three work hour settings through the double form.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemHourCountingOption fitadoo)
        {
            if (fitadoo == null)
                return false;
            // The opening tag goes first and the closing tag last, so every property call between
            // them nests inside this element; moving a property call outside the pair would place
            // it at the parent level.
            sb.AppendLine(this.GetAsXMLTagOpen(InstallationTags.function_item_hour_counting_option));
            SerializePropertyOption<int>(sb, InstallationTags.work_hour_limit, fitadoo.WorkHourLimit);
            SerializePropertyOption<double>(sb, InstallationTags.work_hour_setting_minute, fitadoo.WorkHourSettingMinute);
            SerializePropertyOption<double>(sb, InstallationTags.work_hour_setting_hour60, fitadoo.WorkHourSettingHour60);
            SerializePropertyOption<double>(sb, InstallationTags.work_hour_setting_hour100, fitadoo.WorkHourSettingHour100);
            SerializePropertyOption<int>(sb, InstallationTags.dmd_time, fitadoo.DmdTime);
            sb.AppendLine(this.GetAsXMLTagClose(InstallationTags.function_item_hour_counting_option));
            return true;
        }

        /// <summary>
        /// Writes the remote Modbus variable block, or returns false for null with nothing written.
        /// Six numeric fields go through SerializePropertyOption, and the selected object type is
        /// written differently on the last line.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemRemoteModbusVariableOption fitadoo)
        {
            if (fitadoo == null)
                return false;
            sb.AppendLine(this.GetAsXMLTagOpen(InstallationTags.function_item_remote_modbus_variable_option));
            SerializePropertyOption<int>(sb, InstallationTags.modbus_device_id, fitadoo.DeviceId);
            SerializePropertyOption<int>(sb, InstallationTags.function_code, fitadoo.FunctionCode);
            SerializePropertyOption<int>(sb, InstallationTags.address, fitadoo.Address);
            SerializePropertyOption<int>(sb, InstallationTags.num_word, fitadoo.NumWord);
            SerializePropertyOption<double>(sb, InstallationTags.multiplier, fitadoo.Multiplier);
            SerializePropertyOption<int>(sb, InstallationTags.selected_connected_id, fitadoo.SelectedConnectedId);
            // Unlike the other fields, the object type is turned into a string with ToString and
            // passed to GetAsXML, whose output is appended as its own line. The third argument is
            // passed as false here; its meaning is not visible from this code.
            sb.AppendLine(this.GetAsXML(InstallationTags.selected_object_type, fitadoo.SelectedObjectType.ToString(), false));
            sb.AppendLine(this.GetAsXMLTagClose(InstallationTags.function_item_remote_modbus_variable_option));
            return true;
        }
        /// <summary>
        /// Writes the roller blind controlled output block, or returns false for null. Up and down
        /// times are each stored as two separate fields, seconds and minutes, and they are written
        /// as four separate tags rather than being combined into one value.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemRollerblindControlledOutOptions firCoo)
        {
            if (firCoo == null)
                return false;
            sb.AppendLine(this.GetAsXMLTagOpen(InstallationTags.function_item_signal_rollerblind_controlled_out_options));
            // The reverse time comes first. The up pair and the down pair then follow, with the
            // seconds tag written before the minutes tag in each pair.
            SerializePropertyOption<int>(sb, InstallationTags.reverse_time, firCoo.ReverseTime);
            SerializePropertyOption<int>(sb, InstallationTags.up_time_seconds, firCoo.UpTimeSeconds);
            SerializePropertyOption<int>(sb, InstallationTags.up_time_minutes, firCoo.UpTimeMinutes);
            SerializePropertyOption<int>(sb, InstallationTags.down_time_seconds, firCoo.DownTimeSeconds);
            SerializePropertyOption<int>(sb, InstallationTags.down_time_minutes, firCoo.DownTimeMinutes);
            sb.AppendLine(this.GetAsXMLTagClose(InstallationTags.function_item_signal_rollerblind_controlled_out_options));
            return true;
        }

        /// <summary>
        /// Writes the roller blind lux compatibility block, or returns false for null. The
        /// cloud_filter tag is also used by the window temperature block below, so only the
        /// enclosing element tells the two values apart.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemRollerblindCompatibilityLuxOptions firCoo)
        {
            if (firCoo == null)
                return false;
            sb.AppendLine(this.GetAsXMLTagOpen(InstallationTags.function_item_signal_rollerblind_compatibility_lux_options));
            SerializePropertyOption<int>(sb, InstallationTags.cloud_filter, firCoo.CloudFilter);
            // The up and down lux levels use the double form, while the cloud filter above uses
            // the int form.
            SerializePropertyOption<double>(sb, InstallationTags.lux_level_up, firCoo.LuxLevelUp);
            SerializePropertyOption<double>(sb, InstallationTags.lux_level_down, firCoo.LuxLevelDown);
            sb.AppendLine(this.GetAsXMLTagClose(InstallationTags.function_item_signal_rollerblind_compatibility_lux_options));
            return true;
        }

        /// <summary>
        /// Writes the window temperature compatibility block, or returns false for null. It has the
        /// same shape as the lux block above: an int cloud filter followed by two double
        /// thresholds, here open and close temperatures instead of up and down lux levels.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemWindowControlCompatibilityTempOptions firCoo)
        {
            if (firCoo == null)
                return false;
            sb.AppendLine(this.GetAsXMLTagOpen(InstallationTags.function_item_signal_window_compatibility_temp_options));
            SerializePropertyOption<int>(sb, InstallationTags.cloud_filter, firCoo.CloudFilter);
            SerializePropertyOption<double>(sb, InstallationTags.temperature_open, firCoo.TemperatureOpen);
            SerializePropertyOption<double>(sb, InstallationTags.temperature_close, firCoo.TemperatureClose);
            sb.AppendLine(this.GetAsXMLTagClose(InstallationTags.function_item_signal_window_compatibility_temp_options));
            return true;
        }

        /// <summary>
        /// Writes the cooling regulation block, or returns false for null. All six values use the
        /// double form: a normal min, max and setpoint triple followed by an energy save triple
        /// with the same layout.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemTemperatureRegulationCoolingOption fitrco)
        {
            if (fitrco == null)
                return false;
            sb.AppendLine(this.GetAsXMLTagOpen(InstallationTags.function_item_temperature_regulation_cooling_option));
            // The min, max, setpoint order is repeated for the energy save values. The heating
            // block writes the same six tags in the same order, so a reader can share the handling
            // of those tags between the two enclosing elements.
            SerializePropertyOption<double>(sb, InstallationTags.temperature_range_min, fitrco.TemperatureRangeMin);
            SerializePropertyOption<double>(sb, InstallationTags.temperature_range_max, fitrco.TemperatureRangeMax);
            SerializePropertyOption<double>(sb, InstallationTags.temperature_setpoint, fitrco.TemperatureSetpoint);
            SerializePropertyOption<double>(sb, InstallationTags.energy_save_temperature_range_min, fitrco.EnergySaveTemperatureRangeMin);
            SerializePropertyOption<double>(sb, InstallationTags.energy_save_temperature_range_max, fitrco.EnergySaveTemperatureRangeMax);
            SerializePropertyOption<double>(sb, InstallationTags.energy_save_temperature_setpoint, fitrco.EnergySaveTemperatureSetpoint);
            sb.AppendLine(this.GetAsXMLTagClose(InstallationTags.function_item_temperature_regulation_cooling_option));
            return true;
        }

        /// <summary>
        /// Writes the heating regulation block, or returns false for null. It starts with the same
        /// six double tags as the cooling block and then appends heating-only fields: an antifreeze
        /// temperature, an int output percentage for sensor failure, and two booleans.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemTemperatureRegulationHeatingOption fitrco)
        {
            if (fitrco == null)
                return false;
            sb.AppendLine(this.GetAsXMLTagOpen(InstallationTags.function_item_temperature_regulation_heating_option));
            SerializePropertyOption<double>(sb, InstallationTags.temperature_range_min, fitrco.TemperatureRangeMin);
            SerializePropertyOption<double>(sb, InstallationTags.temperature_range_max, fitrco.TemperatureRangeMax);
            SerializePropertyOption<double>(sb, InstallationTags.temperature_setpoint, fitrco.TemperatureSetpoint);
            SerializePropertyOption<double>(sb, InstallationTags.energy_save_temperature_range_min, fitrco.EnergySaveTemperatureRangeMin);
            SerializePropertyOption<double>(sb, InstallationTags.energy_save_temperature_range_max, fitrco.EnergySaveTemperatureRangeMax);
            SerializePropertyOption<double>(sb, InstallationTags.energy_save_temperature_setpoint, fitrco.EnergySaveTemperatureSetpoint);
            SerializePropertyOption<double>(sb, InstallationTags.antifreeze_temperature, fitrco.AntifreezeTemperature);
            SerializePropertyOption<int>(sb, InstallationTags.heat_output_percentage_on_sensor_fail, fitrco.HeatOutputPercentageOnSensorFail);
            // The property IsAntifreeze is written under is_antifreeze_enabled, and IsHeatSafety
            // is written under is_heat_safely. The tag names differ from the property names, so a
            // search for one name will not find the other.
            SerializePropertyOption<bool>(sb, InstallationTags.is_antifreeze_enabled, fitrco.IsAntifreeze);
            SerializePropertyOption<bool>(sb, InstallationTags.is_heat_safely, fitrco.IsHeatSafety);
            sb.AppendLine(this.GetAsXMLTagClose(InstallationTags.function_item_temperature_regulation_heating_option));
            return true;
        }

        /// <summary>
        /// Writes the temperature sensor block, or returns false for null. It holds three boolean
        /// flags, for room, floor, and room and floor, followed by floor min and max temperatures.
        /// All three flags are written as they are, with no check here that only one of them is
        /// set.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemTemperatureRegulationSensorOption fitrco)
        {
            if (fitrco == null)
                return false;
            sb.AppendLine(this.GetAsXMLTagOpen(InstallationTags.function_item_temperature_regulation_sensor_option));
            // Each flag gets its own element, so a reader sees three separate booleans and not a
            // single choice value.
            SerializePropertyOption<bool>(sb, InstallationTags.is_room_temperature, fitrco.IsRoomTemperature);
            SerializePropertyOption<bool>(sb, InstallationTags.is_floor_temperature, fitrco.IsFloorTemperature);
            SerializePropertyOption<bool>(sb, InstallationTags.is_room_and_floor_temperature, fitrco.IsRoomAndFloorTemperature);
            SerializePropertyOption<double>(sb, InstallationTags.floor_min_temperature, fitrco.FloorMinTemperature);
            SerializePropertyOption<double>(sb, InstallationTags.floor_max_temperature, fitrco.FloorMaxTemperature);
            sb.AppendLine(this.GetAsXMLTagClose(InstallationTags.function_item_temperature_regulation_sensor_option));
            return true;
        }

        /// <summary>
        /// Writes the DPO settings block, or returns false for null. Only the timeout passes an
        /// explicit int type argument. The remaining calls let the compiler infer the type argument
        /// from each property's declared type, so changing a property type changes which
        /// instantiation is used without any edit here.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemDpoSettings fidpos)
        {
            if (fidpos == null)
                return false;
            sb.AppendLine(this.GetAsXMLTagOpen(InstallationTags.function_item_dpo_settings));
            SerializePropertyOption<int>(sb, InstallationTags.dpo_timeout, fidpos.DpoTimeout);
            // The max counters for entry, entry and exit, and exit are written first. The
            // overwrite counters follow, in a different order: entry and exit, then entry, then
            // exit.
            SerializePropertyOption(sb, InstallationTags.max_entry_counter, fidpos.MaxEntryCounter);
            SerializePropertyOption(sb, InstallationTags.max_entry_exit_counter, fidpos.MaxEntryExitCounter);
            SerializePropertyOption(sb, InstallationTags.max_exit_counter, fidpos.MaxExitCounter);
            SerializePropertyOption(sb, InstallationTags.overwrite_entry_exit_counter, fidpos.OverwriteEntryExitCounter);
            SerializePropertyOption(sb, InstallationTags.overwrite_entry_counter, fidpos.OverwriteEntryCounter);
            SerializePropertyOption(sb, InstallationTags.overwrite_exit_counter, fidpos.OverwriteExitCounter);
            // The two feature switches close the block. The property AntiTailgatingEnabled is
            // written under the shorter tag anti_tailgating.
            SerializePropertyOption(sb, InstallationTags.people_filter_enabled, fidpos.PeopleFilterEnabled);
            SerializePropertyOption(sb, InstallationTags.anti_tailgating, fidpos.AntiTailgatingEnabled);
            sb.AppendLine(this.GetAsXMLTagClose(InstallationTags.function_item_dpo_settings));
            return true;
        }

        /// <summary>
        /// Writes the MZC settings block, or returns false for null. The parameter is named like
        /// the DPO one, but its type is FunctionItemMzcSettings. Three capacity values are followed
        /// by three overwrite values, in matching order, with every type argument inferred.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemMzcSettings fidpos)
        {
            if (fidpos == null)
                return false;
            sb.AppendLine(this.GetAsXMLTagOpen(InstallationTags.function_item_mzc_settings));
            SerializePropertyOption(sb, InstallationTags.total_zone_bays, fidpos.TotalZoneBays);
            // The tag names drop the Max prefix of the properties: MaxCarsInTransit is written as
            // cars_in_transit and MaxOverTotalAvailable as over_total_available.
            SerializePropertyOption(sb, InstallationTags.cars_in_transit, fidpos.MaxCarsInTransit);
            SerializePropertyOption(sb, InstallationTags.over_total_available, fidpos.MaxOverTotalAvailable);
            SerializePropertyOption(sb, InstallationTags.overwrite_available_bays, fidpos.OverWriteAvailableBays);
            SerializePropertyOption(sb, InstallationTags.overwrite_car_in_transit, fidpos.OverWriteCarInTransit);
            SerializePropertyOption(sb, InstallationTags.overwrite_over_total_available, fidpos.OverWriteOverTotalAvailable);
            sb.AppendLine(this.GetAsXMLTagClose(InstallationTags.function_item_mzc_settings));
            return true;
        }
        /// <summary>
        /// Writes the system function block, or returns false for null. It contains only the system
        /// time and system date, each written through the inferred SerializePropertyOption overload
        /// for the property's type.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemSystemFunctionOptions fisfo)
        {
            if (fisfo == null)
                return false;
            sb.AppendLine(this.GetAsXMLTagOpen(InstallationTags.function_item_system_function_options));
            SerializePropertyOption(sb, InstallationTags.system_time, fisfo.SystemTime);
            SerializePropertyOption(sb, InstallationTags.system_date, fisfo.SystemDate);
            sb.AppendLine(this.GetAsXMLTagClose(InstallationTags.function_item_system_function_options));
            return true;
        }
        /// <summary>
        /// Writes the DALI color table block, or returns false for null. It holds eight numbered
        /// time entries and eight numbered color entries.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemLightDaliColorTableOptions fisfo)
        {
            if (fisfo == null)
                return false;
            sb.AppendLine(this.GetAsXMLTagOpen(InstallationTags.function_item_light_dali_color_table_options));
            // All eight times are written before any color, so the time and color with the same
            // number are not next to each other in the output. They are linked only by the
            // matching suffix, for example rtc_time_3 with rtc_color_3. Adding a ninth pair would
            // need a new tag in each run.
            SerializePropertyOption(sb, InstallationTags.rtc_time_1, fisfo.RtcTime1);
            SerializePropertyOption(sb, InstallationTags.rtc_time_2, fisfo.RtcTime2);
            SerializePropertyOption(sb, InstallationTags.rtc_time_3, fisfo.RtcTime3);
            SerializePropertyOption(sb, InstallationTags.rtc_time_4, fisfo.RtcTime4);
            SerializePropertyOption(sb, InstallationTags.rtc_time_5, fisfo.RtcTime5);
            SerializePropertyOption(sb, InstallationTags.rtc_time_6, fisfo.RtcTime6);
            SerializePropertyOption(sb, InstallationTags.rtc_time_7, fisfo.RtcTime7);
            SerializePropertyOption(sb, InstallationTags.rtc_time_8, fisfo.RtcTime8);
            // The color run repeats the numbering from 1 to 8, taken from RtcColor1 through
            // RtcColor8, in the same order as the times.
            SerializePropertyOption(sb, InstallationTags.rtc_color_1, fisfo.RtcColor1);
            SerializePropertyOption(sb, InstallationTags.rtc_color_2, fisfo.RtcColor2);
            SerializePropertyOption(sb, InstallationTags.rtc_color_3, fisfo.RtcColor3);
            SerializePropertyOption(sb, InstallationTags.rtc_color_4, fisfo.RtcColor4);
            SerializePropertyOption(sb, InstallationTags.rtc_color_5, fisfo.RtcColor5);
            SerializePropertyOption(sb, InstallationTags.rtc_color_6, fisfo.RtcColor6);
            SerializePropertyOption(sb, InstallationTags.rtc_color_7, fisfo.RtcColor7);
            SerializePropertyOption(sb, InstallationTags.rtc_color_8, fisfo.RtcColor8);
            sb.AppendLine(this.GetAsXMLTagClose(InstallationTags.function_item_light_dali_color_table_options));
            return true;
        }

        /// <summary>
        /// Writes the dimmer time span block, or returns false for null. It holds two four-field
        /// groups, for night and then day, followed by a delay.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemValuedTimeSpanForDimmerDali fi)
        {
            if (fi == null)
                return false;
            sb.AppendLine(this.GetAsXMLTagOpen(InstallationTags.function_item_valued_time_span_for_dimmer_dali));
            // The night group and the day group use the same four tags. As a result,
            // enable_automation_signal_checkes, level_set, color_set and option each appear twice
            // inside this element, and only their position tells them apart. The first four tags
            // come from the ANight properties and the next four from the BDay properties, so
            // swapping these groups would swap night and day for any reader that relies on order.
            SerializePropertyOption(sb, InstallationTags.enable_automation_signal_checkes, fi.EnableAutomationSignalCheckEsANight);
            SerializePropertyOption(sb, InstallationTags.level_set, fi.LevelSetANight);
            SerializePropertyOption(sb, InstallationTags.color_set, fi.ColorSetANight);
            SerializePropertyOption(sb, InstallationTags.option, fi.OptionANight);
            SerializePropertyOption(sb, InstallationTags.enable_automation_signal_checkes, fi.EnableAutomationSignalCheckEsBDay);
            SerializePropertyOption(sb, InstallationTags.level_set, fi.LevelSetBDay);
            SerializePropertyOption(sb, InstallationTags.color_set, fi.ColorSetBDay);
            SerializePropertyOption(sb, InstallationTags.option, fi.OptionBDay);
            // The delay is written once, after both groups, and it is the only tag in this block
            // that is not repeated.
            SerializePropertyOption(sb, InstallationTags.delay_time_span, fi.DelayTimeSpan);
            sb.AppendLine(this.GetAsXMLTagClose(InstallationTags.function_item_valued_time_span_for_dimmer_dali));
            return true;
        }

        /// <summary>
        /// Writes the DALI light options block, or returns false for null. Two enable flags, for
        /// color temperature and lux control, come first. Five scenes follow, each written as a
        /// level, a color and an option.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemLightDaliOptions fi)
        {
            if (fi == null)
                return false;
            sb.AppendLine(this.GetAsXMLTagOpen(InstallationTags.function_item_light_dali_options));
            SerializePropertyOption(sb, InstallationTags.enable_color_temperature_control, fi.EnableColorTemperatureControl);
            SerializePropertyOption(sb, InstallationTags.enable_lux_control, fi.EnableLuxControl);
            // Each scene uses its own numbered tags, scene_1 to scene_5. Unlike the dimmer time
            // span block, no tag is repeated, so the values can be found by tag name and not only
            // by position.
            SerializePropertyOption(sb, InstallationTags.scene_1_level_set, fi.Scene1LevelSet);
            SerializePropertyOption(sb, InstallationTags.scene_1_color_set, fi.Scene1ColorSet);
            SerializePropertyOption(sb, InstallationTags.scene_1_option, fi.Scene1Option);
            SerializePropertyOption(sb, InstallationTags.scene_2_level_set, fi.Scene2LevelSet);
            SerializePropertyOption(sb, InstallationTags.scene_2_color_set, fi.Scene2ColorSet);
            SerializePropertyOption(sb, InstallationTags.scene_2_option, fi.Scene2Option);
            SerializePropertyOption(sb, InstallationTags.scene_3_level_set, fi.Scene3LevelSet);
            SerializePropertyOption(sb, InstallationTags.scene_3_color_set, fi.Scene3ColorSet);
            SerializePropertyOption(sb, InstallationTags.scene_3_option, fi.Scene3Option);
            SerializePropertyOption(sb, InstallationTags.scene_4_level_set, fi.Scene4LevelSet);
            SerializePropertyOption(sb, InstallationTags.scene_4_color_set, fi.Scene4ColorSet);
            SerializePropertyOption(sb, InstallationTags.scene_4_option, fi.Scene4Option);
            SerializePropertyOption(sb, InstallationTags.scene_5_level_set, fi.Scene5LevelSet);
            SerializePropertyOption(sb, InstallationTags.scene_5_color_set, fi.Scene5ColorSet);
            SerializePropertyOption(sb, InstallationTags.scene_5_option, fi.Scene5Option);
            sb.AppendLine(this.GetAsXMLTagClose(InstallationTags.function_item_light_dali_options));
            return true;
        }

        /// <summary>
        /// Writes the lux day and night block, or returns false for null. It covers four phases:
        /// day on, day off, night on and night off. The 28 calls are grouped by kind rather than by
        /// phase.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemLuxDayNightSettings fi)
        {
            if (fi == null)
                return false;
            sb.AppendLine(this.GetAsXMLTagOpen(InstallationTags.function_item_lux_daynight_settings));
            // The four on and off values come first. The four delays follow, in the same phase
            // order.
            SerializePropertyOption(sb, InstallationTags.day_time_on, fi.DayTimeOn);
            SerializePropertyOption(sb, InstallationTags.day_time_off, fi.DayTimeOff);
            SerializePropertyOption(sb, InstallationTags.night_time_on, fi.NightTimeOn);
            SerializePropertyOption(sb, InstallationTags.night_time_off, fi.NightTimeOff);
            SerializePropertyOption(sb, InstallationTags.day_on_delay, fi.DayOnDelay);
            SerializePropertyOption(sb, InstallationTags.day_off_delay, fi.DayOffDelay);
            SerializePropertyOption(sb, InstallationTags.night_on_delay, fi.NightOnDelay);
            SerializePropertyOption(sb, InstallationTags.night_off_delay, fi.NightOffDelay);
            // Next come four groups of four, one for each phase in the order day on, day off,
            // night on, night off. Each group writes a signal check flag, a level, a color and an
            // option, with the phase suffix in every tag name, so each value can be found by name.
            SerializePropertyOption(sb, InstallationTags.enable_automation_signal_check_es_day_on, fi.EnableAutomationSignalCheckEsDayOn);
            SerializePropertyOption(sb, InstallationTags.level_set_day_on, fi.LevelSetDayOn);
            SerializePropertyOption(sb, InstallationTags.color_set_day_on, fi.ColorSetDayOn);
            SerializePropertyOption(sb, InstallationTags.option_day_on, fi.OptionDayOn);
            SerializePropertyOption(sb, InstallationTags.enable_automation_signal_check_es_day_off, fi.EnableAutomationSignalCheckEsDayOff);
            SerializePropertyOption(sb, InstallationTags.level_set_day_off, fi.LevelSetDayOff);
            SerializePropertyOption(sb, InstallationTags.color_set_day_off, fi.ColorSetDayOff);
            SerializePropertyOption(sb, InstallationTags.option_day_off, fi.OptionDayOff);
            SerializePropertyOption(sb, InstallationTags.enable_automation_signal_check_es_night_on, fi.EnableAutomationSignalCheckEsNightOn);
            SerializePropertyOption(sb, InstallationTags.level_set_night_on, fi.LevelSetNightOn);
            SerializePropertyOption(sb, InstallationTags.color_set_night_on, fi.ColorSetNightOn);
            SerializePropertyOption(sb, InstallationTags.option_night_on, fi.OptionNightOn);
            SerializePropertyOption(sb, InstallationTags.enable_automation_signal_check_es_night_off, fi.EnableAutomationSignalCheckEsNightOff);
            SerializePropertyOption(sb, InstallationTags.level_set_night_off, fi.LevelSetNightOff);
            SerializePropertyOption(sb, InstallationTags.color_set_night_off, fi.ColorSetNightOff);
            SerializePropertyOption(sb, InstallationTags.option_night_off, fi.OptionNightOff);
            // The four hysteresis values close the block, in the same phase order as the times and
            // delays. Each phase's settings are therefore spread across several runs of calls, and
            // a new phase would need a line added to every run.
            SerializePropertyOption(sb, InstallationTags.day_on_hysteresis, fi.DayOnHysteresis);
            SerializePropertyOption(sb, InstallationTags.day_off_hysteresis, fi.DayOffHysteresis);
            SerializePropertyOption(sb, InstallationTags.night_on_hysteresis, fi.NightOnHysteresis);
            SerializePropertyOption(sb, InstallationTags.night_off_hysteresis, fi.NightOffHysteresis);
            sb.AppendLine(this.GetAsXMLTagClose(InstallationTags.function_item_lux_daynight_settings));
            return true;
        }

        /// <summary>
        /// Writes the constant light block, or returns false for null. It makes 32 property calls:
        /// ramp, regulation and threshold fields, a four-row calibration table, reference
        /// percentages, manual mode fields and a daylight factor. GetAsXMLTagOpen and
        /// GetAsXMLTagClose are called here without this, but they are the same instance members
        /// used elsewhere in the class.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemConstantLightSettings functionItemConstantLightSettings)
        {
            if (functionItemConstantLightSettings == null)
                return false;
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_constant_light_settings));
            // Soft start and soft stop are written only in this block. The DALI settings block
            // below writes the shared regulation tags but leaves these two out.
            SerializePropertyOption(sb, InstallationTags.soft_start, functionItemConstantLightSettings.SoftStart);
            SerializePropertyOption(sb, InstallationTags.soft_stop, functionItemConstantLightSettings.SoftStop);
            SerializePropertyOption(sb, InstallationTags.constant_light_up_regulation_time, functionItemConstantLightSettings.UpRegulationTime);
            SerializePropertyOption(sb, InstallationTags.constant_light_down_regulation_time, functionItemConstantLightSettings.DownRegulationTime);
            SerializePropertyOption(sb, InstallationTags.start_from_percentage, functionItemConstantLightSettings.StartFromPercentage);
            SerializePropertyOption(sb, InstallationTags.start_on_level, functionItemConstantLightSettings.StartOnLevel);
            // VirtualOffLevelThreshold is written under virtual_off_level, and the property
            // Hysteresys is written under the tag hysteresis.
            SerializePropertyOption(sb, InstallationTags.virtual_off_level, functionItemConstantLightSettings.VirtualOffLevelThreshold);
            SerializePropertyOption(sb, InstallationTags.hysteresis, functionItemConstantLightSettings.Hysteresys);
            SerializePropertyOption(sb, InstallationTags.delay_on, functionItemConstantLightSettings.DelayOn);
            SerializePropertyOption(sb, InstallationTags.fail_state, functionItemConstantLightSettings.FailState);
            SerializePropertyOption(sb, InstallationTags.lux_diff_force_update, functionItemConstantLightSettings.LuxDiffForceUpdate);
            // Calibration rows are numbered from 1 in the tags but from S2 in the properties,
            // shifted by one. For example, LuxRefS2, LuxCalibratedS2 and RefPercentageS2 become
            // cal_table_reference_1, cal_table_measured_1 and cal_table_percentage_1, and the S5
            // properties become row 4. Each row is written as reference, measured, then
            // percentage.
            SerializePropertyOption(sb, InstallationTags.cal_table_reference_1, functionItemConstantLightSettings.LuxRefS2);
            SerializePropertyOption(sb, InstallationTags.cal_table_measured_1, functionItemConstantLightSettings.LuxCalibratedS2);
            SerializePropertyOption(sb, InstallationTags.cal_table_percentage_1, functionItemConstantLightSettings.RefPercentageS2);
            SerializePropertyOption(sb, InstallationTags.cal_table_reference_2, functionItemConstantLightSettings.LuxRefS3);
            SerializePropertyOption(sb, InstallationTags.cal_table_measured_2, functionItemConstantLightSettings.LuxCalibratedS3);
            SerializePropertyOption(sb, InstallationTags.cal_table_percentage_2, functionItemConstantLightSettings.RefPercentageS3);
            SerializePropertyOption(sb, InstallationTags.cal_table_reference_3, functionItemConstantLightSettings.LuxRefS4);
            SerializePropertyOption(sb, InstallationTags.cal_table_measured_3, functionItemConstantLightSettings.LuxCalibratedS4);
            SerializePropertyOption(sb, InstallationTags.cal_table_percentage_3, functionItemConstantLightSettings.RefPercentageS4);
            SerializePropertyOption(sb, InstallationTags.cal_table_reference_4, functionItemConstantLightSettings.LuxRefS5);
            SerializePropertyOption(sb, InstallationTags.cal_table_measured_4, functionItemConstantLightSettings.LuxCalibratedS5);
            SerializePropertyOption(sb, InstallationTags.cal_table_percentage_4, functionItemConstantLightSettings.RefPercentageS5);
            // After the table come the maximum reference and the reference percentages for the
            // master and the two zones.
            SerializePropertyOption(sb, InstallationTags.max_ref, functionItemConstantLightSettings.MaxRef);
            SerializePropertyOption(sb, InstallationTags.ref_perc_master, functionItemConstantLightSettings.RefPercMaster);
            SerializePropertyOption(sb, InstallationTags.ref_perc_zone1, functionItemConstantLightSettings.RefPercZone1);
            SerializePropertyOption(sb, InstallationTags.ref_perc_zone2, functionItemConstantLightSettings.RefPercZone2);
            // Manual mode fields follow: a timeout, a disable-when-off flag, and a step and a time
            // for manual adjustment. The step and the time are the other fields that the DALI
            // settings block does not write.
            SerializePropertyOption(sb, InstallationTags.manual_mode_timeout, functionItemConstantLightSettings.ManualModeTimeout);
            SerializePropertyOption(sb, InstallationTags.disable_manual_when_off, functionItemConstantLightSettings.DisableManualWhenOff);
            SerializePropertyOption(sb, InstallationTags.manual_adjustment_step, functionItemConstantLightSettings.ManualAdjustmentStep);
            SerializePropertyOption(sb, InstallationTags.manual_adjustment_time, functionItemConstantLightSettings.ManualAdjustmentTime);
            // The daylight factor is the last value in this block. In the DALI settings block it
            // is followed by one more value.
            SerializePropertyOption(sb, InstallationTags.daylight_k, functionItemConstantLightSettings.DayLightK);
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_constant_light_settings));
            return true;
        }

        /// <summary>
        /// Writes the DALI light settings block, or returns false for null. It reuses many of the
        /// constant light tags under a different enclosing element,
        /// function_item_light_dali_settings, and it has 27 property calls instead of 32.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, FunctionItemLightDaliSettings functionItemLightDaliSettings)
        {
            if (functionItemLightDaliSettings == null)
                return false;
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_light_dali_settings));
            // The regulation time tags keep the constant_light prefix here as well. As a result, a
            // reader must use the enclosing element, not the tag name, to tell which settings
            // object a value belongs to.
            SerializePropertyOption(sb, InstallationTags.constant_light_up_regulation_time, functionItemLightDaliSettings.UpRegulationTime);
            SerializePropertyOption(sb, InstallationTags.constant_light_down_regulation_time, functionItemLightDaliSettings.DownRegulationTime);
            // Compared with the constant light block, start_on_level and hysteresis are left out
            // between start_from_percentage and virtual_off_level. The values that are written
            // keep their relative order.
            SerializePropertyOption(sb, InstallationTags.start_from_percentage, functionItemLightDaliSettings.StartFromPercentage);
            SerializePropertyOption(sb, InstallationTags.virtual_off_level, functionItemLightDaliSettings.VirtualOffLevelThreshold);
            SerializePropertyOption(sb, InstallationTags.delay_on, functionItemLightDaliSettings.DelayOn);
            SerializePropertyOption(sb, InstallationTags.fail_state, functionItemLightDaliSettings.FailState);
            SerializePropertyOption(sb, InstallationTags.lux_diff_force_update, functionItemLightDaliSettings.LuxDiffForceUpdate);
            // The calibration table uses the same one-position shift as the constant light block:
            // the S2 properties go to row 1 and S5 to row 4, and each row is written as reference,
            // measured, then percentage.
            SerializePropertyOption(sb, InstallationTags.cal_table_reference_1, functionItemLightDaliSettings.LuxRefS2);
            SerializePropertyOption(sb, InstallationTags.cal_table_measured_1, functionItemLightDaliSettings.LuxCalibratedS2);
            SerializePropertyOption(sb, InstallationTags.cal_table_percentage_1, functionItemLightDaliSettings.RefPercentageS2);
            SerializePropertyOption(sb, InstallationTags.cal_table_reference_2, functionItemLightDaliSettings.LuxRefS3);
            SerializePropertyOption(sb, InstallationTags.cal_table_measured_2, functionItemLightDaliSettings.LuxCalibratedS3);
            SerializePropertyOption(sb, InstallationTags.cal_table_percentage_2, functionItemLightDaliSettings.RefPercentageS3);
            SerializePropertyOption(sb, InstallationTags.cal_table_reference_3, functionItemLightDaliSettings.LuxRefS4);
            SerializePropertyOption(sb, InstallationTags.cal_table_measured_3, functionItemLightDaliSettings.LuxCalibratedS4);
            SerializePropertyOption(sb, InstallationTags.cal_table_percentage_3, functionItemLightDaliSettings.RefPercentageS4);
            SerializePropertyOption(sb, InstallationTags.cal_table_reference_4, functionItemLightDaliSettings.LuxRefS5);
            SerializePropertyOption(sb, InstallationTags.cal_table_measured_4, functionItemLightDaliSettings.LuxCalibratedS5);
            SerializePropertyOption(sb, InstallationTags.cal_table_percentage_4, functionItemLightDaliSettings.RefPercentageS5);
            SerializePropertyOption(sb, InstallationTags.max_ref, functionItemLightDaliSettings.MaxRef);
            SerializePropertyOption(sb, InstallationTags.ref_perc_master, functionItemLightDaliSettings.RefPercMaster);
            SerializePropertyOption(sb, InstallationTags.ref_perc_zone1, functionItemLightDaliSettings.RefPercZone1);
            SerializePropertyOption(sb, InstallationTags.ref_perc_zone2, functionItemLightDaliSettings.RefPercZone2);
            // The manual adjustment step and time are left out here, so daylight_k comes right
            // after disable_manual_when_off.
            SerializePropertyOption(sb, InstallationTags.manual_mode_timeout, functionItemLightDaliSettings.ManualModeTimeout);
            SerializePropertyOption(sb, InstallationTags.disable_manual_when_off, functionItemLightDaliSettings.DisableManualWhenOff);
            SerializePropertyOption(sb, InstallationTags.daylight_k, functionItemLightDaliSettings.DayLightK);
            // The manual color mode timeout appears only in this block. It is written last, before
            // the closing tag, so it follows every value shared with the constant light block.
            SerializePropertyOption(sb, InstallationTags.manual_color_mode_timeout, functionItemLightDaliSettings.ManualColorModeTimeout);
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_light_dali_settings));
            return true;
        }
    }
}
