using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Controls.ParameterEditors;

namespace FENTATIA.UI.Helpers
{
    /// <summary>
    /// Chooses an editor by value type first (double range, int range, single bool), then by system
    /// name, then by EditorType. The first matching branch wins, so the order of the checks decides
    /// the editor.
    /// </summary>
    public static class IParameterEditorHelper
    {
        /// <summary>
        /// A null parameter matches none of the type checks and gets an EmptyEditor. Every branch
        /// assigns a new editor, so the result is never null.
        /// </summary>
        public static IParameterEditor GetEditor(IParameter parameterToEdit)
        {
            IParameterEditor editor;

            // This is checked before the int case, so a parameter implementing both range
            // interfaces gets a double editor.
            if (parameterToEdit is IParameterRangeValued<double>)
            {
                // These names get the constructor argument true. Every other double range
                // parameter gets false. near_presence_action also appears in the int list below;
                // the value type decides which list applies.
                if (parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.near_presence_action ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.near_presence_day_action ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.near_presence_night_action  ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.work_hour_counter  ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.work_hour_limit  ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.max_entry_exit_counter  ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.max_entry_counter  ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.max_exit_counter  ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.overwrite_entry_exit_counter  ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.overwrite_entry_counter  ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.overwrite_exit_counter  )
                {
                    editor = new RangeValuedDoubleWithButtonEditor(true);
                }
                else
                {
                    editor = new RangeValuedDoubleWithButtonEditor(false);
                }
            }
            else if (parameterToEdit is IParameterRangeValued<int>)
            {
                // Energy save actions get the same editor and argument as the int default at the
                // end.
                if (parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.energy_save_action ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.energy_save_day_action ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.energy_save_night_action)
                {
                    editor = new RangeValuedIntWithButtonEditor(true);
                }
                else if (parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.slave_zone_1_reference ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.slave_zone_2_reference ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.master_zone_max_level ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.near_presence_action ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.virtual_off_setpoint ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.lux_offset ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.cal_table_measured_1 ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.cal_table_measured_2 ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.cal_table_measured_3 ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.cal_table_measured_4 ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.s1_value ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.s2_value ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.s3_value ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.s4_value ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.s5_value ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.cal_table_percentage_1 ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.cal_table_percentage_2 ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.cal_table_percentage_3 ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.cal_table_percentage_4 ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.cal_table_reference_1 ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.cal_table_reference_2 ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.cal_table_reference_3 ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.cal_table_reference_4 ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.cloud_filter ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.master_zone_reference ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.pir_action ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.up_regulation_time ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.down_regulation_time ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.virtual_off_hysteresis ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.dimmer_output_when_lux_invalid ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.max_lux_distance_from_set_to_force_update ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.start_from_percentage ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.automation_enable_delay ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.manual_adjustment_step ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.energy_save_delay ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_slave1_min_reference ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_slave2_min_reference ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_master_max_reference ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_master_min_reference ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_cal_table_reference_1 ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_cal_table_reference_2 ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_cal_table_reference_3 ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_cal_table_reference_4 ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_cal_table_measured_1 ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_cal_table_measured_2 ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_cal_table_measured_3 ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_cal_table_measured_4 ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_cal_table_percentage_1 ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_cal_table_percentage_2 ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_cal_table_percentage_3 ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_cal_table_percentage_4 ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_s2_level_par ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_s3_level_par ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_s4_level_par ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_s5_level_par ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_manual_adjustment_step ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_dimmer_output_when_lux_invalid ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_dimmer_output_when_lux_invalid ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_cloud_filter ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_virtual_off_hysteresis ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_virtual_off_setpoint ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_start_from_predefined ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_down_regulation_time ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_up_regulation_time ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_max_lux_distance_from_set_to_force_update)
                {
                    // Names listed here use the parameterless constructor. A name found in more
                    // than one list takes the first match, so automation_enable_delay ends up here
                    // and not in the enable branch below.
                    editor = new RangeValuedIntWithButtonEditor();

                }
                else if (parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_s2_option_par ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_s3_option_par ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_s4_option_par ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_s5_option_par ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_room_presence_on_option ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_room_presence_off_option ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_energy_save_action0_option ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_energy_save_action1_option ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_day_time_on_option ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_day_time_off_option ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_night_time_on_option ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_night_time_off_option ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_sequence_option_1a ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_sequence_option_2a ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_sequence_option_3a ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_sequence_option_4a ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_sequence_option_5a ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_sequence_option_6a ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_sequence_option_7a ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_sequence_option_8a ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_sequence_option_1b ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_sequence_option_2b ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_sequence_option_3b ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_sequence_option_4b ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_sequence_option_5b ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_sequence_option_6b ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_sequence_option_7b ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_sequence_option_8b ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_rtc0on_option ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_rtc0off_option ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_rtc1on_option ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_rtc1off_option ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_rtc2on_option ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_rtc2off_option ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_rtc3on_option ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_rtc3off_option ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_rtc4on_option ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_rtc4off_option ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_rtc5on_option ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_rtc5off_option ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_rtc6on_option ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_rtc6off_option ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_rtc7on_option ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_rtc7off_option)
                {
                    // Option parameters get an editor that is given the system name.
                    editor = new RangeValuedIntDaliOptionsWithButtonEditor(parameterToEdit.ParameterSystemName);
                }
                else if (parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.automation_enable_delay ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_day_time_off_enable ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_day_time_on_enable ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_night_time_off_enable ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_night_time_on_enable ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_rtc0on_enable ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_rtc1on_enable ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_rtc2on_enable ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_rtc3on_enable ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_rtc4on_enable ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_rtc5on_enable ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_rtc6on_enable ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_rtc7on_enable ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_rtc0off_enable ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_rtc1off_enable ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_rtc2off_enable ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_rtc3off_enable ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_rtc4off_enable ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_rtc5off_enable ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_rtc6off_enable ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_rtc7off_enable)
                {
                    // Enable flags get an editor that is also given the system name.
                    editor = new RangeValuedIntDaliDisableAutomationsWithButtonEditor(parameterToEdit.ParameterSystemName);

                }
                else if (parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_energy_save_timer_par ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_disable_timer_par ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_manual_level_timer_par ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_manual_colour_timer_par ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.manual_mode_timeout ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_colour_table_time1 ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_colour_table_time2 ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_colour_table_time3 ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_colour_table_time4 ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_colour_table_time5 ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_colour_table_time6 ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_colour_table_time7 ||
                    parameterToEdit.ParameterSystemName == Model.Common.ParameterSysNames.smartlight_colour_table_time8)
                {
                    // Timer and timeout parameters share one editor type.
                    editor = new RangeValuedTimerWithButtonEditor();

                }
                else if (parameterToEdit.EditorType == Model.Common.EditorType.Roll ||
                    parameterToEdit.EditorType == Model.Common.EditorType.Tilt)
                {
                    // EditorType is consulted only for int range names that none of the lists
                    // above matched.
                    editor = new RangeValuedIntRollerTiltingEditor();
                }
                else
                {
                    // This handles any other int range parameter. A new name that needs a
                    // different editor must be added to one of the lists above, or it lands here.
                    editor = new RangeValuedIntWithButtonEditor(true);
                }
            }
            else if (parameterToEdit is IParameterSingleValued<bool>)
            {
                editor = new SingleValuedBoolEditor();
            }
            else
            {
                // Any other parameter kind, including single values that are not bool, falls back
                // to EmptyEditor.
                editor = new EmptyEditor();
            }

            return editor;
        }
    }
}
