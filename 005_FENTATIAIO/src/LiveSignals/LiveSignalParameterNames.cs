/*
 * Maps C# identifiers to fixed lowercase string keys, one public const string per key, and holds
 * no logic, no state and no required call order. Callers refer to a key by its constant name
 * instead of retyping the text. The constants are grouped by topic: automation and lux actions,
 * zone and calibration tables, wind and temperature actions, heating and cooling setpoints,
 * counters and bays, and a long block of "smartlight_" keys for scenes, sequences, colour tables
 * and numbered calendar entries. In several groups the constant name and the key text differ in
 * numbering, spelling or wording, so the key text is what to check.
 */
namespace FENTATIA.IO.LiveSignals
{
	/// <summary>
	/// Has only constants and no instance members, so an instance created from it holds nothing.
	/// Because these are const fields, other assemblies that read them compile the text into their
	/// own code, so changing a value here only reaches them after they are rebuilt.
	/// </summary>
	public class LiveSignalParameterNames
	{
		/// <summary>
		/// Ordinary C# string equality is case-sensitive and ordinal, so a key is matched exactly
		/// as written here, and an upper-case variant would not match.
		/// </summary>
		public const string AUTOMATION_ENABLE_DELAY = "automation_enable_delay";

		/// <summary>
		/// "scheduler" is a prefix of the two keys below it, so a prefix or StartsWith match on
		/// this key would also match "scheduler_heat" and "scheduler_cool".
		/// </summary>
		public const string SCHEDULER = "scheduler";

		public const string SCHEDULER_HEAT = "scheduler_heat";

		public const string SCHEDULER_COOL = "scheduler_cool";

		/// <summary>
		/// The energy-save keys in this class are spread out: this delay, the ENERGY_SAVE_*_ACTION
		/// keys further down, and the "smartlight_energy_save_*" block, which uses different key
		/// text.
		/// </summary>
		public const string ENERGY_SAVE_DELAY = "energy_save_delay";

		/// <summary>
		/// The plain night threshold key; the day/night threshold keys in the smartlight block use
		/// their own "smartlight_" prefixed text.
		/// </summary>
		public const string NIGHT_THRESHOLD = "night_threshold";

		/// <summary>
		/// One of several cloud-filter keys; the wind, temperature and smartlight groups each have
		/// their own, such as "wind1_cloud_filter" and "smartlight_cloud_filter".
		/// </summary>
		public const string CLOUD_FILTER = "cloud_filter";

		/// <summary>
		/// The night and day keys here use the "luxmeter_" prefix, unlike the numbered
		/// "lux1_".."lux6_" keys further down.
		/// </summary>
		public const string LUXMETER_NIGHT_ACTION = "luxmeter_night_action";

		public const string LUXMETER_DAY_ACTION = "luxmeter_day_action";

		/// <summary>
		/// The PIR keys are kept by name as they stand; the term is not expanded anywhere in this
		/// class.
		/// </summary>
		public const string ALLOW_PIR_SWITCH_ON = "allow_pir_switch_on";

		public const string PIR_TRIGGERS_ONLY_IF_DIMMER_IS_OFF = "pir_triggers_only_if_dimmer_is_off";

		public const string LUX_DISABLE_PIR = "lux_disable_pir";

		/// <summary>
		/// S1_VALUE to S5_VALUE map straight to "s1_value" to "s5_value", with no shift between the
		/// digit in the name and the digit in the key.
		/// </summary>
		public const string S1_VALUE = "s1_value";

		public const string S2_VALUE = "s2_value";

		public const string S3_VALUE = "s3_value";

		public const string S4_VALUE = "s4_value";

		public const string S5_VALUE = "s5_value";

		/// <summary>
		/// The constant name and the key text differ here: MAXREF stands for the key
		/// "master_zone_max_level".
		/// </summary>
		public const string MAXREF = "master_zone_max_level";

		/// <summary>
		/// REFZONEMASTER maps to "master_zone_reference"; the two below map REFZONE1 and REFZONE2
		/// to "slave_zone_1_reference" and "slave_zone_2_reference".
		/// </summary>
		public const string REFZONEMASTER = "master_zone_reference";

		public const string REFZONE1 = "slave_zone_1_reference";

		public const string REFZONE2 = "slave_zone_2_reference";

		/// <summary>
		/// LUXOFFSET maps to "lux_offset", with the underscore that the constant name leaves out.
		/// </summary>
		public const string LUXOFFSET = "lux_offset";

		/// <summary>
		/// The calibration names are shifted by one against their keys: the S2 to S5 suffixes in
		/// the names become 1 to 4 in the keys. For example LUX_REF_S3 is "cal_table_reference_2",
		/// and no name here ends in S1 for this table.
		/// </summary>
		public const string LUX_REF_S2 = "cal_table_reference_1";

		public const string LUX_REF_S3 = "cal_table_reference_2";

		public const string LUX_REF_S4 = "cal_table_reference_3";

		public const string LUX_REF_S5 = "cal_table_reference_4";

		/// <summary>
		/// The same shift applies to the measured column: LUXCALIBRATED_S2 to S5 map to
		/// "cal_table_measured_1" to "_4", so S4 gives "cal_table_measured_3".
		/// </summary>
		public const string LUXCALIBRATED_S2 = "cal_table_measured_1";

		public const string LUXCALIBRATED_S3 = "cal_table_measured_2";

		public const string LUXCALIBRATED_S4 = "cal_table_measured_3";

		public const string LUXCALIBRATED_S5 = "cal_table_measured_4";

		/// <summary>
		/// The percentage column follows the same rule: REF_PERCENTAGE_S5 is
		/// "cal_table_percentage_4". Each of the three cal_table columns has four keys that share
		/// the same index.
		/// </summary>
		public const string REF_PERCENTAGE_S2 = "cal_table_percentage_1";

		public const string REF_PERCENTAGE_S3 = "cal_table_percentage_2";

		public const string REF_PERCENTAGE_S4 = "cal_table_percentage_3";

		public const string REF_PERCENTAGE_S5 = "cal_table_percentage_4";

		/// <summary>
		/// A key of its own; the smartlight block repeats it as "smartlight_daylight_k".
		/// </summary>
		public const string DAYLIGHT_K = "daylight_k";

		/// <summary>
		/// The smartlight block has a matching "smartlight_refresh_timeout", whose key text is this
		/// one with the prefix added.
		/// </summary>
		public const string REFRESH_TIMEOUT = "refresh_timeout";

		/// <summary>
		/// MANUALMODETIMEOUT maps to "manual_mode_timeout"; the key text adds underscores that the
		/// constant name leaves out, as in the next constant.
		/// </summary>
		public const string MANUALMODETIMEOUT = "manual_mode_timeout";

		public const string DISABLEMANUALWHENOFF = "disable_manual_when_off";

		/// <summary>
		/// "pir_action" is separate from the night and day variants two lines down; code that
		/// chooses between them has to use the matching key.
		/// </summary>
		public const string PIR_ACTION = "pir_action";

		public const string ENERGY_SAVE_ACTION = "energy_save_action";

		public const string PIR_NIGHT_ACTION = "pir_night_action";

		public const string PIR_DAY_ACTION = "pir_day_action";

		/// <summary>
		/// The energy-save action keys come in a night and a day variant, like the PIR and luxmeter
		/// action keys above.
		/// </summary>
		public const string ENERGY_SAVE_NIGHT_ACTION = "energy_save_night_action";

		public const string ENERGY_SAVE_DAY_ACTION = "energy_save_day_action";

		/// <summary>
		/// The off key is declared before the on key; only the key text tells the two apart.
		/// </summary>
		public const string RAIN_OFF_ACTION = "rain_off_action";

		public const string RAIN_ON_ACTION = "rain_on_action";

		/// <summary>
		/// The numbered lux thresholds run from 1 to 5 only. There is no "lux6_threshold", so a
		/// loop that builds threshold keys from the action index 1 to 6 would produce a key that is
		/// not defined in this class.
		/// </summary>
		public const string LUX1_THRESHOLD = "lux1_threshold";

		public const string LUX2_THRESHOLD = "lux2_threshold";

		public const string LUX3_THRESHOLD = "lux3_threshold";

		public const string LUX4_THRESHOLD = "lux4_threshold";

		public const string LUX5_THRESHOLD = "lux5_threshold";

		/// <summary>
		/// There are six lux action keys, "lux1_action" to "lux6_action", one more than the
		/// thresholds above.
		/// </summary>
		public const string LUX1_ACTION = "lux1_action";

		public const string LUX2_ACTION = "lux2_action";

		public const string LUX3_ACTION = "lux3_action";

		public const string LUX4_ACTION = "lux4_action";

		public const string LUX5_ACTION = "lux5_action";

		public const string LUX6_ACTION = "lux6_action";

		/// <summary>
		/// Each of the six lux actions has a "_tilt" twin with the same index, for example
		/// LUX4_ACTION_TILT is "lux4_action_tilt".
		/// </summary>
		public const string LUX1_ACTION_TILT = "lux1_action_tilt";

		public const string LUX2_ACTION_TILT = "lux2_action_tilt";

		public const string LUX3_ACTION_TILT = "lux3_action_tilt";

		public const string LUX4_ACTION_TILT = "lux4_action_tilt";

		public const string LUX5_ACTION_TILT = "lux5_action_tilt";

		public const string LUX6_ACTION_TILT = "lux6_action_tilt";

		/// <summary>
		/// A pair of delay keys that differ only in the "arming" and "disarming" prefix.
		/// </summary>
		public const string ARMING_DELAY = "arming_delay";

		public const string DISARMING_DELAY = "disarming_delay";

		/// <summary>
		/// Wind 1 has separate enter and exit keys for both the action and its tilt variant, four
		/// in all, while wind 2 below has one action and one tilt key.
		/// </summary>
		public const string WIND1_ACTION_ENTER = "wind1_action_enter";

		public const string WIND1_ACTION_EXIT = "wind1_action_exit";

		public const string WIND1_ACTION_TILT_ENTER = "wind1_action_tilt_enter";

		public const string WIND1_ACTION_TILT_EXIT = "wind1_action_tilt_exit";

		/// <summary>
		/// One threshold key per wind level; WIND2_THRESHOLD follows the wind 2 action keys.
		/// </summary>
		public const string WIND1_THRESHOLD = "wind1_threshold";

		/// <summary>
		/// Wind 2 has no enter/exit split, so code shared between the two wind levels cannot build
		/// the same key names for both.
		/// </summary>
		public const string WIND2_ACTION = "wind2_action";

		public const string WIND2_ACTION_TILT = "wind2_action_tilt";

		public const string WIND2_THRESHOLD = "wind2_threshold";

		/// <summary>
		/// The cloud-filter keys for wind are numbered per level, "wind1_cloud_filter" and
		/// "wind2_cloud_filter".
		/// </summary>
		public const string WIND1_CLOUD_FILTER = "wind1_cloud_filter";

		public const string WIND2_CLOUD_FILTER = "wind2_cloud_filter";

		/// <summary>
		/// Temperature 1 has both a plain "temp1_action" and the enter/exit pair, so all three keys
		/// exist side by side; temperature 2 has only "temp2_action".
		/// </summary>
		public const string TEMP1_ACTION = "temp1_action";

		public const string TEMP1_ACTION_ENTER = "temp1_action_enter";

		public const string TEMP1_ACTION_EXIT = "temp1_action_exit";

		public const string TEMP1_THRESHOLD = "temp1_threshold";

		public const string TEMP2_ACTION = "temp2_action";

		public const string TEMP2_THRESHOLD = "temp2_threshold";

		/// <summary>
		/// Three temperature cloud-filter keys exist: an unnumbered "temp_cloud_filter" and the
		/// numbered ones for 1 and 2.
		/// </summary>
		public const string TEMP_CLOUD_FILTER = "temp_cloud_filter";

		public const string TEMP1_CLOUD_FILTER = "temp1_cloud_filter";

		public const string TEMP2_CLOUD_FILTER = "temp2_cloud_filter";

		/// <summary>
		/// "reset_timer_delay" is a prefix of the next two keys, so a prefix match on it also
		/// catches the "_on" and "_off" variants.
		/// </summary>
		public const string RESET_TIMER_DELAY = "reset_timer_delay";

		public const string RESET_TIMER_DELAY_ON = "reset_timer_delay_on";

		public const string RESET_TIMER_DELAY_OFF = "reset_timer_delay_off";

		/// <summary>
		/// The timer delay keys exist only in the "_on" and "_off" forms, with no plain
		/// "timer_delay".
		/// </summary>
		public const string TIMER_DELAY_ON = "timer_delay_on";

		public const string TIMER_DELAY_OFF = "timer_delay_off";

		/// <summary>
		/// The heating levels run t1, t2, t3 plus a manual key, and cooling below repeats the same
		/// four with "_cool".
		/// </summary>
		public const string T1_HEAT = "t1_heat";

		public const string T2_HEAT = "t2_heat";

		public const string T3_HEAT = "t3_heat";

		public const string MANUAL_HEAT = "manual_heat";

		/// <summary>
		/// Same four-step pattern as the heating keys: T1_COOL to T3_COOL and MANUAL_COOL.
		/// </summary>
		public const string T1_COOL = "t1_cool";

		public const string T2_COOL = "t2_cool";

		public const string T3_COOL = "t3_cool";

		public const string MANUAL_COOL = "manual_cool";

		/// <summary>
		/// Every heating and cooling level above has an "_offset" key formed by appending that
		/// suffix, for example "t2_heat" and "t2_heat_offset".
		/// </summary>
		public const string T1_HEAT_OFFSET = "t1_heat_offset";

		public const string T2_HEAT_OFFSET = "t2_heat_offset";

		public const string T3_HEAT_OFFSET = "t3_heat_offset";

		public const string MANUAL_HEAT_OFFSET = "manual_heat_offset";

		public const string T1_COOL_OFFSET = "t1_cool_offset";

		public const string T2_COOL_OFFSET = "t2_cool_offset";

		public const string T3_COOL_OFFSET = "t3_cool_offset";

		public const string MANUAL_COOL_OFFSET = "manual_cool_offset";

		/// <summary>
		/// The group version of AUTOMATION_ENABLE_DELAY; its key is that key with "group_" in
		/// front.
		/// </summary>
		public const string GROUP_AUTOMATION_ENABLE_DELAY = "group_automation_enable_delay";

		/// <summary>
		/// Generic numbered thresholds whose key text carries no group prefix.
		/// </summary>
		public const string THRESHOLD_1 = "threshold_1";

		public const string THRESHOLD_2 = "threshold_2";

		/// <summary>
		/// The setpoint and hysteresis keys for virtual off are split by the two regulation-time
		/// keys between them; the smartlight block has prefixed copies of all four.
		/// </summary>
		public const string VIRTUAL_OFF_SETPOINT = "virtual_off_setpoint";

		public const string UP_REGULATION_TIME = "up_regulation_time";

		public const string DOWN_REGULATION_TIME = "down_regulation_time";

		public const string VIRTUAL_OFF_HYSTERESIS = "virtual_off_hysteresis";

		public const string DIMMER_OUTPUT_WHEN_LUX_INVALID = "dimmer_output_when_lux_invalid";

		/// <summary>
		/// The longest plain key here; the smartlight block repeats it with the "smartlight_"
		/// prefix.
		/// </summary>
		public const string MAX_LUX_DISTANCE_FROM_SET_TO_FORCE_UPDATE = "max_lux_distance_from_set_to_force_update";

		public const string START_FROM_PERCENTAGE = "start_from_percentage";

		/// <summary>
		/// The word order is reversed against AUTOMATION_ENABLE_DELAY: here "delay" comes first in
		/// both the name and the key.
		/// </summary>
		public const string DELAY_AUTOMATION_DISABLE = "delay_automation_disable";

		public const string MANUAL_ADJUSTMENT_STEP = "manual_adjustment_step";

		public const string MANUAL_ADJUSTMENT_TIME = "manual_adjustment_time";

		/// <summary>
		/// The near-presence keys come in night and day variants and one key without a period in
		/// it.
		/// </summary>
		public const string NEAR_PRESENCE_NIGHT_ACTION = "near_presence_night_action";

		public const string NEAR_PRESENCE_DAY_ACTION = "near_presence_day_action";

		/// <summary>
		/// The name says ALLDAY, but the key is just "near_presence_action" with no "allday" in it.
		/// </summary>
		public const string NEAR_PRESENCE_ALLDAY_ACTION = "near_presence_action";

		/// <summary>
		/// A low and high pair of temperature limit keys.
		/// </summary>
		public const string TEMP_LIMIT_LOW = "temp_limit_low";

		public const string TEMP_LIMIT_HIGH = "temp_limit_high";

		/// <summary>
		/// "long_time" and "short_time" carry no group prefix, so they are matched only by this
		/// exact text.
		/// </summary>
		public const string LONG_TIME = "long_time";

		public const string SHORT_TIME = "short_time";

		/// <summary>
		/// "offset" is a short, generic key that appears inside many longer keys, so usages are
		/// easier to find by the constant name OFFSET than by the key text.
		/// </summary>
		public const string OFFSET = "offset";

		/// <summary>
		/// POSTLINOFFSET maps to "post_lin_offset"; the key splits the words that the name joins.
		/// </summary>
		public const string POSTLINOFFSET = "post_lin_offset";

		/// <summary>
		/// The only key here with the "pid_" prefix.
		/// </summary>
		public const string PID_SETPOINT = "pid_setpoint";

		public const string FEEDBACKTHRESHOLD = "feedback_threshold";

		/// <summary>
		/// A limit and counter pair that share the "work_hour_" prefix.
		/// </summary>
		public const string WORK_HOUR_LIMIT = "work_hour_limit";

		public const string WORK_HOUR_COUNTER = "work_hour_counter";

		/// <summary>
		/// The on and off lux level keys are a pair that differ only in the last word.
		/// </summary>
		public const string LUX_LEVEL_ON = "lux_level_on";

		public const string LUX_LEVEL_OFF = "lux_level_off";

		/// <summary>
		/// The setpoint names are longer than their keys: HEATING_SETPOINT is "heat_set" and
		/// COOLING_SETPOINT is "cool_set".
		/// </summary>
		public const string HEATING_SETPOINT = "heat_set";

		public const string COOLING_SETPOINT = "cool_set";

		/// <summary>
		/// The energy-save setpoints add "ensave" to the short form, giving "heat_ensave_set" and
		/// "cool_ensave_set".
		/// </summary>
		public const string HEATING_ENSAVE_SETPOINT = "heat_ensave_set";

		public const string COOLING_ENSAVE_SETPOINT = "cool_ensave_set";

		/// <summary>
		/// An open and close pair of temperature keys.
		/// </summary>
		public const string TEMP_OPEN = "temp_open";

		public const string TEMP_CLOSE = "temp_close";

		/// <summary>
		/// The letters DPO are kept as they stand; the key is "dpo_timeout".
		/// </summary>
		public const string DPO_TIMEOUT = "dpo_timeout";

		/// <summary>
		/// The max counters come in three keys (entry-exit, entry, exit), and the overwrite block
		/// below repeats the same three with "overwrite_".
		/// </summary>
		public const string MAX_ENTRY_EXIT_COUNTER = "max_entry_exit_counter";

		public const string MAX_ENTRY_COUNTER = "max_entry_counter";

		public const string MAX_EXIT_COUNTER = "max_exit_counter";

		/// <summary>
		/// Each "overwrite_" key matches a "max_" key above by its ending, for example
		/// "max_entry_counter" and "overwrite_entry_counter".
		/// </summary>
		public const string OVERWRITE_ENTRY_EXIT_COUNTER = "overwrite_entry_exit_counter";

		public const string OVERWRITE_ENTRY_COUNTER = "overwrite_entry_counter";

		public const string OVERWRITE_EXIT_COUNTER = "overwrite_exit_counter";

		/// <summary>
		/// Three bay and transit keys follow, and the overwrite group after them has matching
		/// endings, except that "total_available_bays" pairs with "overwrite_available_bays",
		/// without "total".
		/// </summary>
		public const string TOTAL_AVAILABLE_BAYS = "total_available_bays";

		public const string MAX_CAR_IN_TRANSIT = "max_car_in_transit";

		public const string MAX_OVER_TOTAL_AVAILABLE = "max_over_total_available";

		/// <summary>
		/// Overwrite keys for the bay and transit values above; "max_car_in_transit" pairs with
		/// "overwrite_car_in_transit".
		/// </summary>
		public const string OVERWRITE_AVAILABLE_BAYS = "overwrite_available_bays";

		public const string OVERWRITE_CAR_IN_TRANSIT = "overwrite_car_in_transit";

		public const string OVERWRITE_OVER_TOTAL_AVAILABLE = "overwrite_over_total_available";

		/// <summary>
		/// "time" and "date" are the shortest keys in the class and also appear inside longer keys
		/// such as "long_time", so search for them by constant name.
		/// </summary>
		public const string TIME = "time";

		public const string DATE = "date";

		/// <summary>
		/// Separate master and slave timeout keys with the "modbus_" prefix.
		/// </summary>
		public const string MODBUS_MASTER_TIMEOUT = "modbus_master_timeout";

		public const string MODBUS_SLAVE_TIMEOUT = "modbus_slave_timeout";

		/// <summary>
		/// The scene keys shorten "scene" to "s" and end in "_par": SMARTLIGHT_SCENE_n_LEVEL_SET is
		/// "smartlight_s{n}_level_par", with n from 1 to 5 in both the name and the key.
		/// </summary>
		public const string SMARTLIGHT_SCENE_1_LEVEL_SET = "smartlight_s1_level_par";

		public const string SMARTLIGHT_SCENE_2_LEVEL_SET = "smartlight_s2_level_par";

		public const string SMARTLIGHT_SCENE_3_LEVEL_SET = "smartlight_s3_level_par";

		public const string SMARTLIGHT_SCENE_4_LEVEL_SET = "smartlight_s4_level_par";

		public const string SMARTLIGHT_SCENE_5_LEVEL_SET = "smartlight_s5_level_par";

		/// <summary>
		/// The names spell COLOR but the keys spell "colour", so SMARTLIGHT_SCENE_2_COLOR_SET is
		/// "smartlight_s2_colour_par".
		/// </summary>
		public const string SMARTLIGHT_SCENE_1_COLOR_SET = "smartlight_s1_colour_par";

		public const string SMARTLIGHT_SCENE_2_COLOR_SET = "smartlight_s2_colour_par";

		public const string SMARTLIGHT_SCENE_3_COLOR_SET = "smartlight_s3_colour_par";

		public const string SMARTLIGHT_SCENE_4_COLOR_SET = "smartlight_s4_colour_par";

		public const string SMARTLIGHT_SCENE_5_COLOR_SET = "smartlight_s5_colour_par";

		/// <summary>
		/// The option keys follow the same form, giving three attributes (level, colour, option)
		/// for each of the five scenes, fifteen keys in all.
		/// </summary>
		public const string SMARTLIGHT_SCENE_1_OPTION_SET = "smartlight_s1_option_par";

		public const string SMARTLIGHT_SCENE_2_OPTION_SET = "smartlight_s2_option_par";

		public const string SMARTLIGHT_SCENE_3_OPTION_SET = "smartlight_s3_option_par";

		public const string SMARTLIGHT_SCENE_4_OPTION_SET = "smartlight_s4_option_par";

		public const string SMARTLIGHT_SCENE_5_OPTION_SET = "smartlight_s5_option_par";

		/// <summary>
		/// These four timer keys use different wording from their names, so look up the key text
		/// before relying on the name.
		/// </summary>
		public const string SMARTLIGHT_ENERGY_SAVE_DELAY_TIMER = "smartlight_energy_save_timer_par";

		/// <summary>
		/// The name says AUTOMATION_ENABLE_DELAY_TIMER, but the key is
		/// "smartlight_disable_timer_par".
		/// </summary>
		public const string SMARTLIGHT_AUTOMATION_ENABLE_DELAY_TIMER = "smartlight_disable_timer_par";

		/// <summary>
		/// The name says DIMMER_MODE_TIMEOUT, but the key is "smartlight_manual_level_timer_par".
		/// </summary>
		public const string SMARTLIGHT_DIMMER_MODE_TIMEOUT = "smartlight_manual_level_timer_par";

		/// <summary>
		/// MANUAL_COLOR_MODE_TIMEOUT maps to "smartlight_manual_colour_timer_par", with the
		/// "colour" spelling.
		/// </summary>
		public const string SMARTLIGHT_MANUAL_COLOR_MODE_TIMEOUT = "smartlight_manual_colour_timer_par";

		/// <summary>
		/// From here most smartlight keys are the plain key above with "smartlight_" put in front,
		/// for example "refresh_timeout" becomes "smartlight_refresh_timeout".
		/// </summary>
		public const string SMARTLIGHT_REFRESH_TIMEOUT = "smartlight_refresh_timeout";

		public const string SMARTLIGHT_MAX_LUX_DISTANCE_FROM_SET_TO_FORCE_UPDATE = "smartlight_max_lux_distance_from_set_to_force_update";

		public const string SMARTLIGHT_SOFT_START = "smartlight_soft_start";

		public const string SMARTLIGHT_SOFT_STOP = "smartlight_soft_stop";

		public const string SMARTLIGHT_UP_REGULATION_TIME = "smartlight_up_regulation_time";

		public const string SMARTLIGHT_DOWN_REGULATION_TIME = "smartlight_down_regulation_time";

		/// <summary>
		/// This key breaks the prefix rule: the name says START_FROM_PERCENTAGE, but the key ends
		/// in "start_from_predefined", not the plain "start_from_percentage".
		/// </summary>
		public const string SMARTLIGHT_START_FROM_PERCENTAGE = "smartlight_start_from_predefined";

		public const string SMARTLIGHT_VIRTUAL_OFF_SETPOINT = "smartlight_virtual_off_setpoint";

		public const string SMARTLIGHT_VIRTUAL_OFF_HYSTERESIS = "smartlight_virtual_off_hysteresis";

		/// <summary>
		/// Prefixed copy of "cloud_filter"; the smartlight manual keys that follow are built the
		/// same way.
		/// </summary>
		public const string SMARTLIGHT_CLOUD_FILTER = "smartlight_cloud_filter";

		public const string SMARTLIGHT_DIMMER_OUTPUT_WHEN_LUX_INVALID = "smartlight_dimmer_output_when_lux_invalid";

		public const string SMARTLIGHT_DISABLE_MANUAL_WHEN_OFF = "smartlight_disable_manual_when_off";

		public const string SMARTLIGHT_MANUAL_ADJUSTMENT_STEP = "smartlight_manual_adjustment_step";

		public const string SMARTLIGHT_MANUAL_ADJUSTMENT_TIME = "smartlight_manual_adjustment_time";

		/// <summary>
		/// The smartlight calibration keys use the prefixed "cal_table_" text with no index shift,
		/// so CAL_REF2 is "smartlight_cal_table_reference_2", unlike LUX_REF_S2 in the plain table.
		/// </summary>
		public const string SMARTLIGHT_CAL_REF1 = "smartlight_cal_table_reference_1";

		public const string SMARTLIGHT_CAL_REF2 = "smartlight_cal_table_reference_2";

		public const string SMARTLIGHT_CAL_REF3 = "smartlight_cal_table_reference_3";

		public const string SMARTLIGHT_CAL_REF4 = "smartlight_cal_table_reference_4";

		public const string SMARTLIGHT_CAL_MEASURED1 = "smartlight_cal_table_measured_1";

		public const string SMARTLIGHT_CAL_MEASURED2 = "smartlight_cal_table_measured_2";

		public const string SMARTLIGHT_CAL_MEASURED3 = "smartlight_cal_table_measured_3";

		public const string SMARTLIGHT_CAL_MEASURED4 = "smartlight_cal_table_measured_4";

		/// <summary>
		/// CAL_LEVEL in the name maps to "percentage" in the key: SMARTLIGHT_CAL_LEVEL3 is
		/// "smartlight_cal_table_percentage_3".
		/// </summary>
		public const string SMARTLIGHT_CAL_LEVEL1 = "smartlight_cal_table_percentage_1";

		public const string SMARTLIGHT_CAL_LEVEL2 = "smartlight_cal_table_percentage_2";

		public const string SMARTLIGHT_CAL_LEVEL3 = "smartlight_cal_table_percentage_3";

		public const string SMARTLIGHT_CAL_LEVEL4 = "smartlight_cal_table_percentage_4";

		public const string SMARTLIGHT_DAYLIGHT_K = "smartlight_daylight_k";

		/// <summary>
		/// The plain zone keys have one master max level, while the smartlight ones have master max
		/// and min plus a min for each of two slaves, and the key text spells out "reference".
		/// </summary>
		public const string SMARTLIGHT_MASTER_MAX_REF = "smartlight_master_max_reference";

		public const string SMARTLIGHT_MASTER_MIN_REF = "smartlight_master_min_reference";

		public const string SMARTLIGHT_SLAVE1_MIN_REF = "smartlight_slave1_min_reference";

		public const string SMARTLIGHT_SLAVE2_MIN_REF = "smartlight_slave2_min_reference";

		/// <summary>
		/// Each energy-save action, numbered 0 and 1, has four keys ending in "_level", "_colour",
		/// "_option" and "_enable". The index in the names starts at 0 here, unlike the scene and
		/// calendar names.
		/// </summary>
		public const string SMARTLIGHT_ENERGY_SAVE_ACTION0_LEVEL = "smartlight_energy_save_action0_level";

		public const string SMARTLIGHT_ENERGY_SAVE_ACTION0_COLOUR = "smartlight_energy_save_action0_colour";

		public const string SMARTLIGHT_ENERGY_SAVE_ACTION0_OPTION = "smartlight_energy_save_action0_option";

		public const string SMARTLIGHT_ENERGY_SAVE_ACTION0_ENABLE = "smartlight_energy_save_action0_enable";

		/// <summary>
		/// Action 1 repeats the four attribute keys of action 0 with "action1" in place of
		/// "action0".
		/// </summary>
		public const string SMARTLIGHT_ENERGY_SAVE_ACTION1_LEVEL = "smartlight_energy_save_action1_level";

		public const string SMARTLIGHT_ENERGY_SAVE_ACTION1_COLOUR = "smartlight_energy_save_action1_colour";

		public const string SMARTLIGHT_ENERGY_SAVE_ACTION1_OPTION = "smartlight_energy_save_action1_option";

		public const string SMARTLIGHT_ENERGY_SAVE_ACTION1_ENABLE = "smartlight_energy_save_action1_enable";

		/// <summary>
		/// Room presence, day time and night time each have an "on" and an "off" set of the same
		/// four attributes, so the six sets give twenty-four keys.
		/// </summary>
		public const string SMARTLIGHT_ROOM_PRESENCE_ON_LEVEL = "smartlight_room_presence_on_level";

		public const string SMARTLIGHT_ROOM_PRESENCE_ON_COLOUR = "smartlight_room_presence_on_colour";

		public const string SMARTLIGHT_ROOM_PRESENCE_ON_OPTION = "smartlight_room_presence_on_option";

		public const string SMARTLIGHT_ROOM_PRESENCE_ON_ENABLE = "smartlight_room_presence_on_enable";

		public const string SMARTLIGHT_ROOM_PRESENCE_OFF_LEVEL = "smartlight_room_presence_off_level";

		public const string SMARTLIGHT_ROOM_PRESENCE_OFF_COLOUR = "smartlight_room_presence_off_colour";

		public const string SMARTLIGHT_ROOM_PRESENCE_OFF_OPTION = "smartlight_room_presence_off_option";

		public const string SMARTLIGHT_ROOM_PRESENCE_OFF_ENABLE = "smartlight_room_presence_off_enable";

		/// <summary>
		/// The day-time keys follow the room-presence form, with "day_time" in place of
		/// "room_presence".
		/// </summary>
		public const string SMARTLIGHT_DAY_TIME_ON_LEVEL = "smartlight_day_time_on_level";

		public const string SMARTLIGHT_DAY_TIME_ON_COLOUR = "smartlight_day_time_on_colour";

		public const string SMARTLIGHT_DAY_TIME_ON_OPTION = "smartlight_day_time_on_option";

		public const string SMARTLIGHT_DAY_TIME_ON_ENABLE = "smartlight_day_time_on_enable";

		public const string SMARTLIGHT_DAY_TIME_OFF_LEVEL = "smartlight_day_time_off_level";

		public const string SMARTLIGHT_DAY_TIME_OFF_COLOUR = "smartlight_day_time_off_colour";

		public const string SMARTLIGHT_DAY_TIME_OFF_OPTION = "smartlight_day_time_off_option";

		public const string SMARTLIGHT_DAY_TIME_OFF_ENABLE = "smartlight_day_time_off_enable";

		/// <summary>
		/// The night-time keys follow the same form with "night_time".
		/// </summary>
		public const string SMARTLIGHT_NIGHT_TIME_ON_LEVEL = "smartlight_night_time_on_level";

		public const string SMARTLIGHT_NIGHT_TIME_ON_COLOUR = "smartlight_night_time_on_colour";

		public const string SMARTLIGHT_NIGHT_TIME_ON_OPTION = "smartlight_night_time_on_option";

		public const string SMARTLIGHT_NIGHT_TIME_ON_ENABLE = "smartlight_night_time_on_enable";

		public const string SMARTLIGHT_NIGHT_TIME_OFF_LEVEL = "smartlight_night_time_off_level";

		public const string SMARTLIGHT_NIGHT_TIME_OFF_COLOUR = "smartlight_night_time_off_colour";

		public const string SMARTLIGHT_NIGHT_TIME_OFF_OPTION = "smartlight_night_time_off_option";

		public const string SMARTLIGHT_NIGHT_TIME_OFF_ENABLE = "smartlight_night_time_off_enable";

		/// <summary>
		/// The day/night thresholds, hysteresis and delays each have four keys: day on, day off,
		/// night on, night off.
		/// </summary>
		public const string SMARTLIGHT_DAY_ON_THRESHOLD = "smartlight_day_on_threshold";

		public const string SMARTLIGHT_DAY_OFF_THRESHOLD = "smartlight_day_off_threshold";

		public const string SMARTLIGHT_NIGHT_ON_THRESHOLD = "smartlight_night_on_threshold";

		public const string SMARTLIGHT_NIGHT_OFF_THRESHOLD = "smartlight_night_off_threshold";

		/// <summary>
		/// The hysteresis keys follow the threshold key order exactly.
		/// </summary>
		public const string SMARTLIGHT_DAY_ON_HYSTERESIS = "smartlight_day_on_hysteresis";

		public const string SMARTLIGHT_DAY_OFF_HYSTERESIS = "smartlight_day_off_hysteresis";

		public const string SMARTLIGHT_NIGHT_ON_HYSTERESIS = "smartlight_night_on_hysteresis";

		public const string SMARTLIGHT_NIGHT_OFF_HYSTERESIS = "smartlight_night_off_hysteresis";

		/// <summary>
		/// The delay keys follow the same order as the thresholds and hysteresis keys.
		/// </summary>
		public const string SMARTLIGHT_DAY_ON_DELAY = "smartlight_day_on_delay";

		public const string SMARTLIGHT_DAY_OFF_DELAY = "smartlight_day_off_delay";

		public const string SMARTLIGHT_NIGHT_ON_DELAY = "smartlight_night_on_delay";

		public const string SMARTLIGHT_NIGHT_OFF_DELAY = "smartlight_night_off_delay";

		/// <summary>
		/// The corridor light has level and colour keys but no option or enable key; the name
		/// spells COLOR but the key says "colour".
		/// </summary>
		public const string SMARTLIGHT_CORRIDOR_LIGHT_LEVEL = "smartlight_corridor_light_level";

		/// <summary>
		/// The key spelling is "colour", so matching on "color" will not find it.
		/// </summary>
		public const string SMARTLIGHT_CORRIDOR_LIGHT_COLOR = "smartlight_corridor_light_colour";

		/// <summary>
		/// The sequence keys run in two banks, a and b, with steps 1 to 8 each. The name suffix in
		/// upper case becomes the key suffix in lower case, so SEQUENCE_DELAY_3A is
		/// "smartlight_sequence_delay_3a".
		/// </summary>
		public const string SMARTLIGHT_SEQUENCE_DELAY_1A = "smartlight_sequence_delay_1a";

		public const string SMARTLIGHT_SEQUENCE_DELAY_2A = "smartlight_sequence_delay_2a";

		public const string SMARTLIGHT_SEQUENCE_DELAY_3A = "smartlight_sequence_delay_3a";

		public const string SMARTLIGHT_SEQUENCE_DELAY_4A = "smartlight_sequence_delay_4a";

		public const string SMARTLIGHT_SEQUENCE_DELAY_5A = "smartlight_sequence_delay_5a";

		public const string SMARTLIGHT_SEQUENCE_DELAY_6A = "smartlight_sequence_delay_6a";

		public const string SMARTLIGHT_SEQUENCE_DELAY_7A = "smartlight_sequence_delay_7a";

		public const string SMARTLIGHT_SEQUENCE_DELAY_8A = "smartlight_sequence_delay_8a";

		/// <summary>
		/// Bank b repeats the eight delay steps; there are sixteen delay keys in all.
		/// </summary>
		public const string SMARTLIGHT_SEQUENCE_DELAY_1B = "smartlight_sequence_delay_1b";

		public const string SMARTLIGHT_SEQUENCE_DELAY_2B = "smartlight_sequence_delay_2b";

		public const string SMARTLIGHT_SEQUENCE_DELAY_3B = "smartlight_sequence_delay_3b";

		public const string SMARTLIGHT_SEQUENCE_DELAY_4B = "smartlight_sequence_delay_4b";

		public const string SMARTLIGHT_SEQUENCE_DELAY_5B = "smartlight_sequence_delay_5b";

		public const string SMARTLIGHT_SEQUENCE_DELAY_6B = "smartlight_sequence_delay_6b";

		public const string SMARTLIGHT_SEQUENCE_DELAY_7B = "smartlight_sequence_delay_7b";

		public const string SMARTLIGHT_SEQUENCE_DELAY_8B = "smartlight_sequence_delay_8b";

		/// <summary>
		/// Sixteen level keys, built the same way as the delays, for example SEQUENCE_LEVEL_8B is
		/// "smartlight_sequence_level_8b".
		/// </summary>
		public const string SMARTLIGHT_SEQUENCE_LEVEL_1A = "smartlight_sequence_level_1a";

		public const string SMARTLIGHT_SEQUENCE_LEVEL_2A = "smartlight_sequence_level_2a";

		public const string SMARTLIGHT_SEQUENCE_LEVEL_3A = "smartlight_sequence_level_3a";

		public const string SMARTLIGHT_SEQUENCE_LEVEL_4A = "smartlight_sequence_level_4a";

		public const string SMARTLIGHT_SEQUENCE_LEVEL_5A = "smartlight_sequence_level_5a";

		public const string SMARTLIGHT_SEQUENCE_LEVEL_6A = "smartlight_sequence_level_6a";

		public const string SMARTLIGHT_SEQUENCE_LEVEL_7A = "smartlight_sequence_level_7a";

		public const string SMARTLIGHT_SEQUENCE_LEVEL_8A = "smartlight_sequence_level_8a";

		public const string SMARTLIGHT_SEQUENCE_LEVEL_1B = "smartlight_sequence_level_1b";

		public const string SMARTLIGHT_SEQUENCE_LEVEL_2B = "smartlight_sequence_level_2b";

		public const string SMARTLIGHT_SEQUENCE_LEVEL_3B = "smartlight_sequence_level_3b";

		public const string SMARTLIGHT_SEQUENCE_LEVEL_4B = "smartlight_sequence_level_4b";

		public const string SMARTLIGHT_SEQUENCE_LEVEL_5B = "smartlight_sequence_level_5b";

		public const string SMARTLIGHT_SEQUENCE_LEVEL_6B = "smartlight_sequence_level_6b";

		public const string SMARTLIGHT_SEQUENCE_LEVEL_7B = "smartlight_sequence_level_7b";

		public const string SMARTLIGHT_SEQUENCE_LEVEL_8B = "smartlight_sequence_level_8b";

		/// <summary>
		/// Sixteen colour keys; here the names too spell COLOUR, like the keys.
		/// </summary>
		public const string SMARTLIGHT_SEQUENCE_COLOUR_1A = "smartlight_sequence_colour_1a";

		public const string SMARTLIGHT_SEQUENCE_COLOUR_2A = "smartlight_sequence_colour_2a";

		public const string SMARTLIGHT_SEQUENCE_COLOUR_3A = "smartlight_sequence_colour_3a";

		public const string SMARTLIGHT_SEQUENCE_COLOUR_4A = "smartlight_sequence_colour_4a";

		public const string SMARTLIGHT_SEQUENCE_COLOUR_5A = "smartlight_sequence_colour_5a";

		public const string SMARTLIGHT_SEQUENCE_COLOUR_6A = "smartlight_sequence_colour_6a";

		public const string SMARTLIGHT_SEQUENCE_COLOUR_7A = "smartlight_sequence_colour_7a";

		public const string SMARTLIGHT_SEQUENCE_COLOUR_8A = "smartlight_sequence_colour_8a";

		public const string SMARTLIGHT_SEQUENCE_COLOUR_1B = "smartlight_sequence_colour_1b";

		public const string SMARTLIGHT_SEQUENCE_COLOUR_2B = "smartlight_sequence_colour_2b";

		public const string SMARTLIGHT_SEQUENCE_COLOUR_3B = "smartlight_sequence_colour_3b";

		public const string SMARTLIGHT_SEQUENCE_COLOUR_4B = "smartlight_sequence_colour_4b";

		public const string SMARTLIGHT_SEQUENCE_COLOUR_5B = "smartlight_sequence_colour_5b";

		public const string SMARTLIGHT_SEQUENCE_COLOUR_6B = "smartlight_sequence_colour_6b";

		public const string SMARTLIGHT_SEQUENCE_COLOUR_7B = "smartlight_sequence_colour_7b";

		public const string SMARTLIGHT_SEQUENCE_COLOUR_8B = "smartlight_sequence_colour_8b";

		/// <summary>
		/// Sixteen option keys complete the sequence table: four attributes across two banks of
		/// eight steps, sixty-four keys.
		/// </summary>
		public const string SMARTLIGHT_SEQUENCE_OPTION_1A = "smartlight_sequence_option_1a";

		public const string SMARTLIGHT_SEQUENCE_OPTION_2A = "smartlight_sequence_option_2a";

		public const string SMARTLIGHT_SEQUENCE_OPTION_3A = "smartlight_sequence_option_3a";

		public const string SMARTLIGHT_SEQUENCE_OPTION_4A = "smartlight_sequence_option_4a";

		public const string SMARTLIGHT_SEQUENCE_OPTION_5A = "smartlight_sequence_option_5a";

		public const string SMARTLIGHT_SEQUENCE_OPTION_6A = "smartlight_sequence_option_6a";

		public const string SMARTLIGHT_SEQUENCE_OPTION_7A = "smartlight_sequence_option_7a";

		public const string SMARTLIGHT_SEQUENCE_OPTION_8A = "smartlight_sequence_option_8a";

		public const string SMARTLIGHT_SEQUENCE_OPTION_1B = "smartlight_sequence_option_1b";

		public const string SMARTLIGHT_SEQUENCE_OPTION_2B = "smartlight_sequence_option_2b";

		public const string SMARTLIGHT_SEQUENCE_OPTION_3B = "smartlight_sequence_option_3b";

		public const string SMARTLIGHT_SEQUENCE_OPTION_4B = "smartlight_sequence_option_4b";

		public const string SMARTLIGHT_SEQUENCE_OPTION_5B = "smartlight_sequence_option_5b";

		public const string SMARTLIGHT_SEQUENCE_OPTION_6B = "smartlight_sequence_option_6b";

		public const string SMARTLIGHT_SEQUENCE_OPTION_7B = "smartlight_sequence_option_7b";

		public const string SMARTLIGHT_SEQUENCE_OPTION_8B = "smartlight_sequence_option_8b";

		/// <summary>
		/// The colour table has eight time keys, with the number attached straight after "time" and
		/// no underscore, as in "smartlight_colour_table_time5".
		/// </summary>
		public const string SMARTLIGHT_COLOURTABLE_TIME_1 = "smartlight_colour_table_time1";

		public const string SMARTLIGHT_COLOURTABLE_TIME_2 = "smartlight_colour_table_time2";

		public const string SMARTLIGHT_COLOURTABLE_TIME_3 = "smartlight_colour_table_time3";

		public const string SMARTLIGHT_COLOURTABLE_TIME_4 = "smartlight_colour_table_time4";

		public const string SMARTLIGHT_COLOURTABLE_TIME_5 = "smartlight_colour_table_time5";

		public const string SMARTLIGHT_COLOURTABLE_TIME_6 = "smartlight_colour_table_time6";

		public const string SMARTLIGHT_COLOURTABLE_TIME_7 = "smartlight_colour_table_time7";

		public const string SMARTLIGHT_COLOURTABLE_TIME_8 = "smartlight_colour_table_time8";

		/// <summary>
		/// The colour entries shorten "colour" to "col" in the key, so
		/// SMARTLIGHT_COLOURTABLE_COLOUR_6 is "smartlight_colour_table_col6".
		/// </summary>
		public const string SMARTLIGHT_COLOURTABLE_COLOUR_1 = "smartlight_colour_table_col1";

		public const string SMARTLIGHT_COLOURTABLE_COLOUR_2 = "smartlight_colour_table_col2";

		public const string SMARTLIGHT_COLOURTABLE_COLOUR_3 = "smartlight_colour_table_col3";

		public const string SMARTLIGHT_COLOURTABLE_COLOUR_4 = "smartlight_colour_table_col4";

		public const string SMARTLIGHT_COLOURTABLE_COLOUR_5 = "smartlight_colour_table_col5";

		public const string SMARTLIGHT_COLOURTABLE_COLOUR_6 = "smartlight_colour_table_col6";

		public const string SMARTLIGHT_COLOURTABLE_COLOUR_7 = "smartlight_colour_table_col7";

		public const string SMARTLIGHT_COLOURTABLE_COLOUR_8 = "smartlight_colour_table_col8";

		/// <summary>
		/// The calendar names count from 1 while the keys count from 0, and RAISE maps to "on":
		/// SMARTLIGHT_CALENDAR_COLOUR_RAISE_n is "smartlight_rtc{n-1}on_colour". For example
		/// RAISE_3 is "smartlight_rtc2on_colour".
		/// </summary>
		public const string SMARTLIGHT_CALENDAR_COLOUR_RAISE_1 = "smartlight_rtc0on_colour";

		public const string SMARTLIGHT_CALENDAR_COLOUR_RAISE_2 = "smartlight_rtc1on_colour";

		public const string SMARTLIGHT_CALENDAR_COLOUR_RAISE_3 = "smartlight_rtc2on_colour";

		public const string SMARTLIGHT_CALENDAR_COLOUR_RAISE_4 = "smartlight_rtc3on_colour";

		public const string SMARTLIGHT_CALENDAR_COLOUR_RAISE_5 = "smartlight_rtc4on_colour";

		public const string SMARTLIGHT_CALENDAR_COLOUR_RAISE_6 = "smartlight_rtc5on_colour";

		public const string SMARTLIGHT_CALENDAR_COLOUR_RAISE_7 = "smartlight_rtc6on_colour";

		public const string SMARTLIGHT_CALENDAR_COLOUR_RAISE_8 = "smartlight_rtc7on_colour";

		/// <summary>
		/// FALL maps to "off", with the same minus-one index: COLOUR_FALL_1 is
		/// "smartlight_rtc0off_colour" and COLOUR_FALL_8 is "smartlight_rtc7off_colour".
		/// </summary>
		public const string SMARTLIGHT_CALENDAR_COLOUR_FALL_1 = "smartlight_rtc0off_colour";

		public const string SMARTLIGHT_CALENDAR_COLOUR_FALL_2 = "smartlight_rtc1off_colour";

		public const string SMARTLIGHT_CALENDAR_COLOUR_FALL_3 = "smartlight_rtc2off_colour";

		public const string SMARTLIGHT_CALENDAR_COLOUR_FALL_4 = "smartlight_rtc3off_colour";

		public const string SMARTLIGHT_CALENDAR_COLOUR_FALL_5 = "smartlight_rtc4off_colour";

		public const string SMARTLIGHT_CALENDAR_COLOUR_FALL_6 = "smartlight_rtc5off_colour";

		public const string SMARTLIGHT_CALENDAR_COLOUR_FALL_7 = "smartlight_rtc6off_colour";

		public const string SMARTLIGHT_CALENDAR_COLOUR_FALL_8 = "smartlight_rtc7off_colour";

		/// <summary>
		/// The option keys use the same rule, so OPTION_RAISE_5 is "smartlight_rtc4on_option".
		/// </summary>
		public const string SMARTLIGHT_CALENDAR_OPTION_RAISE_1 = "smartlight_rtc0on_option";

		public const string SMARTLIGHT_CALENDAR_OPTION_RAISE_2 = "smartlight_rtc1on_option";

		public const string SMARTLIGHT_CALENDAR_OPTION_RAISE_3 = "smartlight_rtc2on_option";

		public const string SMARTLIGHT_CALENDAR_OPTION_RAISE_4 = "smartlight_rtc3on_option";

		public const string SMARTLIGHT_CALENDAR_OPTION_RAISE_5 = "smartlight_rtc4on_option";

		public const string SMARTLIGHT_CALENDAR_OPTION_RAISE_6 = "smartlight_rtc5on_option";

		public const string SMARTLIGHT_CALENDAR_OPTION_RAISE_7 = "smartlight_rtc6on_option";

		public const string SMARTLIGHT_CALENDAR_OPTION_RAISE_8 = "smartlight_rtc7on_option";

		public const string SMARTLIGHT_CALENDAR_OPTION_FALL_1 = "smartlight_rtc0off_option";

		public const string SMARTLIGHT_CALENDAR_OPTION_FALL_2 = "smartlight_rtc1off_option";

		public const string SMARTLIGHT_CALENDAR_OPTION_FALL_3 = "smartlight_rtc2off_option";

		public const string SMARTLIGHT_CALENDAR_OPTION_FALL_4 = "smartlight_rtc3off_option";

		public const string SMARTLIGHT_CALENDAR_OPTION_FALL_5 = "smartlight_rtc4off_option";

		public const string SMARTLIGHT_CALENDAR_OPTION_FALL_6 = "smartlight_rtc5off_option";

		public const string SMARTLIGHT_CALENDAR_OPTION_FALL_7 = "smartlight_rtc6off_option";

		public const string SMARTLIGHT_CALENDAR_OPTION_FALL_8 = "smartlight_rtc7off_option";

		/// <summary>
		/// The level keys use the same rule, so LEVEL_FALL_2 is "smartlight_rtc1off_level".
		/// </summary>
		public const string SMARTLIGHT_CALENDAR_LEVEL_RAISE_1 = "smartlight_rtc0on_level";

		public const string SMARTLIGHT_CALENDAR_LEVEL_RAISE_2 = "smartlight_rtc1on_level";

		public const string SMARTLIGHT_CALENDAR_LEVEL_RAISE_3 = "smartlight_rtc2on_level";

		public const string SMARTLIGHT_CALENDAR_LEVEL_RAISE_4 = "smartlight_rtc3on_level";

		public const string SMARTLIGHT_CALENDAR_LEVEL_RAISE_5 = "smartlight_rtc4on_level";

		public const string SMARTLIGHT_CALENDAR_LEVEL_RAISE_6 = "smartlight_rtc5on_level";

		public const string SMARTLIGHT_CALENDAR_LEVEL_RAISE_7 = "smartlight_rtc6on_level";

		public const string SMARTLIGHT_CALENDAR_LEVEL_RAISE_8 = "smartlight_rtc7on_level";

		public const string SMARTLIGHT_CALENDAR_LEVEL_FALL_1 = "smartlight_rtc0off_level";

		public const string SMARTLIGHT_CALENDAR_LEVEL_FALL_2 = "smartlight_rtc1off_level";

		public const string SMARTLIGHT_CALENDAR_LEVEL_FALL_3 = "smartlight_rtc2off_level";

		public const string SMARTLIGHT_CALENDAR_LEVEL_FALL_4 = "smartlight_rtc3off_level";

		public const string SMARTLIGHT_CALENDAR_LEVEL_FALL_5 = "smartlight_rtc4off_level";

		public const string SMARTLIGHT_CALENDAR_LEVEL_FALL_6 = "smartlight_rtc5off_level";

		public const string SMARTLIGHT_CALENDAR_LEVEL_FALL_7 = "smartlight_rtc6off_level";

		public const string SMARTLIGHT_CALENDAR_LEVEL_FALL_8 = "smartlight_rtc7off_level";

		/// <summary>
		/// The enable keys use the same rule. Each of the four calendar attributes has eight raise
		/// and eight fall keys, sixty-four keys in all, covering rtc0 to rtc7.
		/// </summary>
		public const string SMARTLIGHT_CALENDAR_ENABLE_RAISE_1 = "smartlight_rtc0on_enable";

		public const string SMARTLIGHT_CALENDAR_ENABLE_RAISE_2 = "smartlight_rtc1on_enable";

		public const string SMARTLIGHT_CALENDAR_ENABLE_RAISE_3 = "smartlight_rtc2on_enable";

		public const string SMARTLIGHT_CALENDAR_ENABLE_RAISE_4 = "smartlight_rtc3on_enable";

		public const string SMARTLIGHT_CALENDAR_ENABLE_RAISE_5 = "smartlight_rtc4on_enable";

		public const string SMARTLIGHT_CALENDAR_ENABLE_RAISE_6 = "smartlight_rtc5on_enable";

		public const string SMARTLIGHT_CALENDAR_ENABLE_RAISE_7 = "smartlight_rtc6on_enable";

		public const string SMARTLIGHT_CALENDAR_ENABLE_RAISE_8 = "smartlight_rtc7on_enable";

		/// <summary>
		/// The fall enable keys close the calendar block; there is no rtc8 key, so a 1-based index
		/// above 8 has no constant.
		/// </summary>
		public const string SMARTLIGHT_CALENDAR_ENABLE_FALL_1 = "smartlight_rtc0off_enable";

		public const string SMARTLIGHT_CALENDAR_ENABLE_FALL_2 = "smartlight_rtc1off_enable";

		public const string SMARTLIGHT_CALENDAR_ENABLE_FALL_3 = "smartlight_rtc2off_enable";

		public const string SMARTLIGHT_CALENDAR_ENABLE_FALL_4 = "smartlight_rtc3off_enable";

		public const string SMARTLIGHT_CALENDAR_ENABLE_FALL_5 = "smartlight_rtc4off_enable";

		public const string SMARTLIGHT_CALENDAR_ENABLE_FALL_6 = "smartlight_rtc5off_enable";

		public const string SMARTLIGHT_CALENDAR_ENABLE_FALL_7 = "smartlight_rtc6off_enable";

		/// <summary>
		/// The last calendar key, FALL_8, maps to index 7 "off" and ends the "_enable" attribute.
		/// </summary>
		public const string SMARTLIGHT_CALENDAR_ENABLE_FALL_8 = "smartlight_rtc7off_enable";
	}
}
