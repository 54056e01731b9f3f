/*
 * Collects the string keys under which live signals carry extra state, grouped by the kind of
 * function that reports them, plus a method that maps a loaded key to the key used when
 * serializing. Every key is a public constant string that carries no behavior of its own.
 * FUNCTION_STATE and DIAGNOSTIC_FLAGS are the same strings that the base-function parser looks up.
 * What counts when matching an entry is the stored string value, which for several members differs
 * from the constant's name.
 */
using System;

namespace FENTATIA.IO.LiveSignals
{
    /// <summary>
    /// Because the members are const, any assembly that uses them copies the values in at compile
    /// time, so changing a value means rebuilding those users.
    /// </summary>
    public class LiveSignalStateNames
    {
        #region FUNCTION STATE
        /// <summary>
        /// General purpose
        /// </summary>
        public const String FUNCTION_STATE = "function_state";
        #endregion

        #region COMMON DIAGNOSTIC
        /// <summary>
        /// This value, like FUNCTION_STATE, equals the key that LiveSignalInfo_BaseFunction reads.
        /// That parser writes the key as a literal, so both must stay in step.
        /// </summary>
        public const String DIAGNOSTIC_FLAGS = "diagnostic_flags";
        #endregion

        #region PREDEFINED FUNCTIONS
        public const String AUTOMATION_ENABLE_TIMER = "automation_enable_timer";
        #endregion

        #region MOVEMENT AND TILT (AND CHILDREN)

        /// <summary>
        /// The key strings do not always echo the names: MOVEMENTANDTILT_VALUE is "movement_value".
        /// Use the constant rather than retyping the string.
        /// </summary>
        public const string MOVEMENTANDTILT_VALUE = "movement_value";
        public const string TILT_VALUE = "tilt_value";
        public const string POSITION_MOVEMENT = "position_movement";
        public const string POSITION_TILT = "position_tilt";
        public const string ON_UP = "on_up";
        public const string ON_DOWN = "on_down";
        public const string ENERGY_SAVE_TIMER = "energy_save_timer";
        #endregion

        #region PRESENCE
        public const string PIR_PRESENCE = "pir_presence";
        #endregion
        #region LUX_VALUE_FUNCTION
        public const string LUX_VALUE = "lux_value";
        #endregion
        #region WIND_VALUE_FUNCTION
        public const string WIND_VALUE = "wind_value";
        #endregion
        #region RAIN_SENSOR
        public const string RAIN_SENSOR = "rain_sensor";
        #endregion
        #region TEMP_VALUE_FUNCTION
        public const string TEMP_VALUE = "temp_value";
        #endregion
        #region WIND_LUX_TEMP
        /// <summary>
        /// These three keys hold interval system names for the lux, wind and temperature values
        /// whose keys are defined just above.
        /// </summary>
        public const string LUX_INTERVAL_SYSTEM_NAME = "lux_interval_system_name";
        public const string WIND_INTERVAL_SYSTEM_NAME = "wind_interval_system_name";
        public const string TEMP_INTERVAL_SYSTEM_NAME = "temp_interval_system_name";
        #endregion

        #region ADJUSTMENT_STATE
        public const String ADJUSTMENT_STATE = "adjustment_state";
        #endregion

        #region SMOKE_WATER_ALARM_STATE
        public const String SMOKE_WATER_ALARM_STATE = "smoke_water_alarm_state";
        #endregion

        #region DIMMER
        public const String RESET_TIMER = "reset_timer";
        public const String DELAY_ON_TIMER = "delay_on_timer";
        public const String DELAY_OFF_TIMER = "delay_off_timer";
        public const String TIMER_TYPE = "timer_type";
        #endregion

        #region USER_FUNCTION
        public const string ANALOGUE_INPUT_VALUE = "analogue_input_value";
        #endregion

        #region ANTITHEFT
        public const String ARMING_TIMER = "arming_timer";
        public const String DISARMING_TIMER = "disarming_timer";
        #endregion

        #region GROUP AUTOMATION
        public const String GROUP_AUTOMATION_ENABLE_TIMER = "group_automation_enable_timer";
        #endregion
        #region HVAC

        #region THERMOREGULATION
        public const String ACTIVE_STEP = "active_step";
        public const String WORK_MODALITY = "work_modality";
        /// <summary>
        /// The temperature keys use a t-prefixed form: room is "troom_value", system
        /// "tsystem_value", external "texternal_value" and floor "tfloor_value".
        /// </summary>
        public const String ROOM_TEMPERATURE = "troom_value";
        public const String SYSTEM_TEMPERATURE = "tsystem_value";
        public const String EXTERNAL_TEMPERATURE = "texternal_value";
        public const String HEAT_THRESHOLD_ACTIVE = "heat_threshold_active";
        public const String COOL_THRESHOLD_ACTIVE = "cool_threshold_active";
        public const String FLOOR_TEMPERATURE = "tfloor_value";
        /// <summary>
        /// The active temperature set is stored under the shorter key "active_set".
        /// </summary>
        public const String ACTIVE_TEMPERATURE_SET = "active_set";
        public const String HEAT_OUT_VALUE = "heat_out_value";
        public const String COOL_OUT_VALUE = "cool_out_value";
        public const String HEATING_STATUS = "heating_status";
        public const String COOLING_STATUS = "cooling_status";
        public const String SETPOINT_VALUE_HEATING = "setpoint_value_heating";
        public const String SETPOINT_VALUE_COOLING = "setpoint_value_cooling";
        public const String CONTROL_TYPE = "control_type";
        public const String COUNTDOWN_TIMER = "countdown_timer";
        #endregion
        #endregion

        #region DALI_LIGHT_NEW
        public const String LUX_SET = "lux_set";
        public const String DIMMER_PERCENTAGE = "dimmer_percentage";
        public const String CURRENT_LUX_OFFSET = "current_lux_offset";
        public const String PIR_MOVEMENT = "pir_movement";
        #endregion

        #region DALI_Towercontroller
        public const String DIMMER_PERCENTAGE_ZONE1 = "dimmer_percentage_zone1";
        public const String DIMMER_PERCENTAGE_ZONE2 = "dimmer_percentage_zone2";
        #endregion
        #region ACCUMULATOR
        public const String SETUP_FLAGS = "setup_flags";
        public const String MANUAL_TARGET = "manual_target";
        public const String AUTO_TARGET = "auto_target";
        #endregion
        #region ENERGY_MANAGER_CHILD
        /// <summary>
        /// FEEDBACK is "feedback_value". That is a different entry from FEEDBACK_STATUS, so the two
        /// are not interchangeable.
        /// </summary>
        public const String FEEDBACK = "feedback_value";
        #endregion
        #region FILTER_FUNCTION
        public const String LONG_TIME = "long_time";
        #endregion
        #region MIN_MAX_FUNCTION
        public const String ENABLE_STATE = "enable_state";
        /// <summary>
        /// MAX_INPUT and MIN_INPUT are "max_value" and "min_value", separate from the converted
        /// "max_conv_value" and "min_conv_value" keys further down.
        /// </summary>
        public const String MAX_INPUT = "max_value";
        public const String MIN_INPUT = "min_value";
        #endregion
        #region AVERAGE_OFFSET_FUNCTION
        public const String AVG_OFFSET_CONVERTED = "avg_conv_value";
        #endregion
        #region MIN_MAX_OFFSET_FUNCTION
        public const String MIN_CONV_VALUE = "min_conv_value";
        public const String MAX_CONV_VALUE = "max_conv_value";
        #endregion
        #region DIFF_ALARM_FUNCTION
        /// <summary>
        /// The A minus B difference is stored under "diff_value", and the allowed delta under
        /// "delta_value".
        /// </summary>
        public const String DIFF_A_B_INPUT = "diff_value";
        public const String DELTA_VALUE = "delta_value";
        #endregion
        #region FEEDBACK_FUNCTION
        public const String FEEDBACK_STATUS = "feedback_status";
        #endregion
        #region WORK_HOUR_METER
        public const String WARNING_LIMIT = "warning_limit";
        public const String ROLLOVER_EVENT = "rollover_event";
        public const String RESET_EVENT = "reset_event";
        public const String WORK_HOUR_SET = "work_hour_set";
        #endregion
        #region ANALOG_PID
        public const String ANALOGUE_PID_VALUE = "analogue_pid_value";
        public const String ANALOGUE_PID_INPUT_VALUE = "analogue_pid_input_value";
        public const String RESET_OUTPUT = "reset_output";
        #endregion
        #region WORK_HOUR_COUNTER
        public const String ERROR_STATE = "error_state";
        public const String WORK_HOUR_COUNTER = "work_hour_counter";
        public const string WARNING_LIMIT_REACHED = "warning_limit_reached";
        #endregion

        #region PARKING
        #region OUTPUT INTERFACE
        public const String OUTPUTS_CONNECTED = "outputs_connected";
        public const String OUTPUTS_AVAILABLE = "outputs_available";
        public const String OUTPUTS_SERVICE = "outputs_service";
        public const String OUTPUTS_FAULT = "outputs_fault";
        public const String OUTPUTS_TO_ACTIVATE = "outputs_to_activate";
        public const String OUTPUTS_ACTIVATED = "outputs_activated";
        #endregion

        #region PARKING FUNCTION
        public const String WORKING_TIME_LIMIT = "working_time_limit";
        public const String DPO_TIMEOUT = "dpo_timeout";
        #endregion

        #region PARKING GROUP
        public const String MAX_ENTRY_EXIT_COUNTER = "max_entry_exit_counter";
        public const String MAX_ENTRY_COUNTER = "max_entry_counter";
        public const String MAX_EXIT_COUNTER = "max_exit_counter";
        public const String OVERWRITE_ENTRY_EXIT_COUNTER = "overwrite_entry_exit_counter";
        /// <summary>
        /// Both of these constants drop the word max in their values: "overwrite_entry_counter" and
        /// "overwrite_exit_counter".
        /// </summary>
        public const String OVERWRITE_MAX_ENTRY_COUNTER = "overwrite_entry_counter";
        public const String OVERWRITE_MAX_EXIT_COUNTER = "overwrite_exit_counter";
        #endregion

        #region ZONE
        public const String ENTRY_EXIT_COUNTER = "entry_exit_counter";
        public const String ENTRY_COUNTER = "entry_counter";
        public const String EXIT_COUNTER = "exit_counter";
        public const String TOTAL_ZONE_BAYS = "total_zone_bays";
        #endregion

        /// <summary>
        /// The value is singular, "car_in_transit", even though the constant name is plural. These
        /// two keys sit in the parking region but outside its subgroups.
        /// </summary>
        public const String CARS_IN_TRANSIT = "car_in_transit";
        public const String OVER_TOTAL_AVAILABLE = "over_total_available";
        #endregion

        /// <summary>
        /// This key is separate from AUTOMATION_ENABLE_TIMER and GROUP_AUTOMATION_ENABLE_TIMER and
        /// is not grouped under any function.
        /// </summary>
        public const string DISABLE_AUTOMATION_TIMEOUT = "disable_automation_timeout";

        #region SMART_LIGHT
        public const String ROOM_PRESENCE_STATUS = "room_presence_status";
        public const String NIGHT_STATUS = "night_status";
        public const String DAY_STATUS = "day_status";
        public const String RTC_STATUS = "rtc_status";
        public const String NEAR_PRESENCE_STATUS = "near_presence_status";
        /// <summary>
        /// The level and colour inputs and the matching keys ending in _output_state are separate
        /// entries, so reading one does not give the other.
        /// </summary>
        public const string SMARTLIGHT_LEVEL = "smartlight_level";
        public const string SMARTLIGHT_COLOUR = "smartlight_colour";
        public const string SMARTLIGHT_DISABLE = "smartlight_disable";
        public const string SMARTLIGHT_FORCE_HIGH = "smartlight_force_high";
        public const string SMARTLIGHT_FORCE_LOW = "smartlight_force_low";
        public const string SMARTLIGHT_LEVEL_OUTPUT_STATE = "smartlight_level_output_state";
        public const string SMARTLIGHT_COLOUR_OUTPUT_STATE = "smartlight_colour_output_state";
        public const string SMARTLIGHT_WORKING_MODE_STATE = "smartlight_working_mode_state";
        public const string SMARTLIGHT_AUTOMATION_STATE = "smartlight_automation_state";
        #endregion SMART_LIGHT

        #region Scenery Used
        public const String SCENERY_USED = "scenery_used";
        #endregion

        #region Action Type
        public const string ACTION_IS_DONE = "action_is_done";
        #endregion

        #region MODBUS Status
        /// <summary>
        /// The slave and master statuses use separate keys, so one record can carry both.
        /// </summary>
        public const String MODBUS_SLAVE_STATUS = "modbus_slave_status";
        public const String MODBUS_MASTER_STATUS = "modbus_master_status";
        #endregion

        /// <summary>
        /// Returns the loaded key unchanged, so every key is serialized under the same name it was
        /// read with, and null passes through as null.
        /// </summary>
        public static String GetKeyForAdditionalStateSerialization(String loadedKey)
        {
            return loadedKey;
        }
    }
}
