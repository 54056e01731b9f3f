/*
 * Defines the command-result message keys as public static readonly Key fields, each built from a
 * string literal identical to its field name through Key's implicit conversion from string. Key is
 * a thin subclass of BaseKey that forwards the key text and an optional older resource key to the
 * BaseKey constructor, and the conversion always leaves that older key null. AllKey is an
 * AllKeysBase subclass constructed with false, and its single instance is stored in AllKeys, the
 * last static field, so it is created only after every key field above it has been assigned.
 */
using FENTATIA.Localization.Keys;
namespace FENTATIA.Localization.OldKeys
{
	public static class CommandResult
	{
		/// <summary>
		/// Each field is initialized from a string literal through the implicit operator declared
		/// below, which calls new Key(key) with no old resource key. The literal, not the field
		/// name, is the key value: renaming a field only breaks callers at compile time, while
		/// editing a literal changes the key text handed to BaseKey and still compiles.
		/// </summary>
		public static readonly Key CommandExecutedOk = "CommandExecutedOk";
		/// <summary>
		/// These are static readonly rather than const because Key is a class, and a const field
		/// can hold only primitive, enum, string or null values; the references are therefore
		/// created at run time and fixed once static initialization finishes.
		/// </summary>
		public static readonly Key UnknownCommand = "UnknownCommand";
		/// <summary>
		/// Without a static constructor, the runtime may run these initializers at any point before
		/// the first access to a CommandResult static field, but always in textual order, top to
		/// bottom.
		/// </summary>
		public static readonly Key GenericError = "GenericError";
		/// <summary>
		/// This PascalCase key and ALREADY_EXECUTING further down hold different strings, so they
		/// are separate keys; the implicit conversion passes the text unchanged to the constructor
		/// and does no case or underscore normalization.
		/// </summary>
		public static readonly Key AlreadyExecuting = "AlreadyExecuting";
		public static readonly Key CanExecute = "CanExecute";
		/// <summary>
		/// From here on the literals use upper-case words joined by underscores, each still
		/// identical to its field name; keeping that pairing when adding a key lets a search for
		/// either the field or the string find the other.
		/// </summary>
		public static readonly Key FILE_ALREADY_EXISTS = "FILE_ALREADY_EXISTS";
		public static readonly Key INVALID_ARRAY_INDEX = "INVALID_ARRAY_INDEX";
		public static readonly Key INVALID_ARRAY_SIZE = "INVALID_ARRAY_SIZE";
		public static readonly Key PROTECTED_WITH_PASSWORD = "PROTECTED_WITH_PASSWORD";
		public static readonly Key WRONG_PASSWORD = "WRONG_PASSWORD";
		public static readonly Key SUPER_SECURITY_MODE_ACTIVE = "SUPER_SECURITY_MODE_ACTIVE";
		public static readonly Key INVALID_FILENAME = "INVALID_FILENAME";
		public static readonly Key INVALID_ZIP_FILE = "INVALID_ZIP_FILE";
		public static readonly Key UNREACHABLE_SIGNALS_FOUND = "UNREACHABLE_SIGNALS_FOUND";
		public static readonly Key MISSING_REQUIRED_SECTION = "MISSING_REQUIRED_SECTION";
		public static readonly Key UNKNOWN_OBJECT_FAMILY = "UNKNOWN_OBJECT_FAMILY";
		public static readonly Key CIRCULAR_REFERENCE_FOUND = "CIRCULAR_REFERENCE_FOUND";
		public static readonly Key INPUT_OBJECT_NOT_EXISTENT = "INPUT_OBJECT_NOT_EXISTENT";
		public static readonly Key EXCEPTION_OCCURRED = "EXCEPTION_OCCURRED";
		public static readonly Key WRONG_SMARTDUPLINE_CMD = "WRONG_SMARTDUPLINE_CMD";
		public static readonly Key INVALID_OBJECT = "INVALID_OBJECT";
		public static readonly Key INVALID_CONFIG_PTR = "INVALID_CONFIG_PTR";
		public static readonly Key INVALID_SUBNET_PTR = "INVALID_SUBNET_PTR";
		public static readonly Key INVALID_MODULE_PTR = "INVALID_MODULE_PTR";
		public static readonly Key INVALID_OR_MISSING_GUID = "INVALID_OR_MISSING_GUID";
		public static readonly Key INVALID_OBJECT_ID = "INVALID_OBJECT_ID";
		public static readonly Key DUPLICATED_OBJECT_ID = "DUPLICATED_OBJECT_ID";
		public static readonly Key TOO_MANY_CALENDAR_INPUTS = "TOO_MANY_CALENDAR_INPUTS";
		public static readonly Key TOO_MANY_INPUT_OBJECTS = "TOO_MANY_INPUT_OBJECTS";
		public static readonly Key NOT_ENOUGH_INPUT_OBJECTS = "NOT_ENOUGH_INPUT_OBJECTS";
		public static readonly Key CONFIG_FILE_TOO_BIG = "CONFIG_FILE_TOO_BIG";
		public static readonly Key MISSING_REQUIRED_FILE = "MISSING_REQUIRED_FILE";
		/// <summary>
		/// WRONG_SMARTDUPLINE_CMD above and this key have different texts, so they are two distinct
		/// keys even though both concern the same command.
		/// </summary>
		public static readonly Key SMARTDUPLINE_CMD_MISMATCH = "SMARTDUPLINE_CMD_MISMATCH";
		public static readonly Key INVALID_CONFIG_FILE = "INVALID_CONFIG_FILE";
		public static readonly Key INVALID_LINK_OUTPUT_TYPE = "INVALID_LINK_OUTPUT_TYPE";
		public static readonly Key INVALID_LINK_EVENT_TYPE = "INVALID_LINK_EVENT_TYPE";
		public static readonly Key INVALID_LINK_INPUT_TYPE = "INVALID_LINK_INPUT_TYPE";
		public static readonly Key INVALID_OUTPUT_OR_EVENT = "INVALID_OUTPUT_OR_EVENT";
		public static readonly Key INVALID_LINK_COMMAND = "INVALID_LINK_COMMAND";
		/// <summary>
		/// The shown Key code performs no check on the text it receives, so any literal, including
		/// a misspelled one, compiles and becomes a key; correctness of each string rests on
		/// keeping it equal to its field name.
		/// </summary>
		public static readonly Key INVALID_SUBNET_NUMBER = "INVALID_SUBNET_NUMBER";
		public static readonly Key INVALID_SUBNET_TYPE = "INVALID_SUBNET_TYPE";
		public static readonly Key INVALID_MAC_ADDRESS_NUMBER = "INVALID_MAC_ADDRESS_NUMBER";
		public static readonly Key INVALID_SIN_ADDRESS_NUMBER = "INVALID_SIN_ADDRESS_NUMBER";
		public static readonly Key INVALID_CHANNEL_NUMBER = "INVALID_CHANNEL_NUMBER";
		public static readonly Key INVALID_MODULE_ADDRESS = "INVALID_MODULE_ADDRESS";
		public static readonly Key INVALID_MODULE_FAMILY = "INVALID_MODULE_FAMILY";
		public static readonly Key INVALID_MODULE_SUBFAMILY = "INVALID_MODULE_SUBFAMILY";
		public static readonly Key INVALID_MODULE_EEPROM = "INVALID_MODULE_EEPROM";
		public static readonly Key INVALID_MODULE_EEPROM_MASK = "INVALID_MODULE_EEPROM_MASK";
		public static readonly Key INVALID_MODULE_EEPROM_MAC = "INVALID_MODULE_EEPROM_MAC";
		public static readonly Key INVALID_MODULE_EEPROM_ADDRESS = "INVALID_MODULE_EEPROM_ADDRESS";
		public static readonly Key INVALID_MODULE_FW_REVISION = "INVALID_MODULE_FW_REVISION";
		public static readonly Key INVALID_MODULE_RAM_ADDRESS = "INVALID_MODULE_RAM_ADDRESS";
		public static readonly Key INVALID_MODULE_RAM_SIZE = "INVALID_MODULE_RAM_SIZE";
		public static readonly Key INVALID_MODULE_ERROR_BIT = "INVALID_MODULE_ERROR_BIT";
		/// <summary>
		/// Distinct from UnknownCommand near the top: both fields exist and their strings differ,
		/// so choosing one field over the other changes the key text passed on.
		/// </summary>
		public static readonly Key UNKNOWN_COMMAND = "UNKNOWN_COMMAND";
		public static readonly Key ALREADY_EXECUTING = "ALREADY_EXECUTING";
		public static readonly Key CANT_EXECUTE = "CANT_EXECUTE";
		public static readonly Key NO_ACTIVE_CONFIGURATION = "NO_ACTIVE_CONFIGURATION";
		public static readonly Key NOT_ENOUGH_COMMAND_PARAMS = "NOT_ENOUGH_COMMAND_PARAMS";
		public static readonly Key NOT_ENOUGH_ACTION_PARAMS = "NOT_ENOUGH_ACTION_PARAMS";
		public static readonly Key INVALID_CMD_PARAM_VALUE = "INVALID_CMD_PARAM_VALUE";
		public static readonly Key INVALID_CMD_ACTION_STRING = "INVALID_CMD_ACTION_STRING";
		public static readonly Key SYSTEM_COMMAND_ERROR = "SYSTEM_COMMAND_ERROR";
		public static readonly Key NETWORK_SEARCH_FAILED = "NETWORK_SEARCH_FAILED";
		public static readonly Key INVALID_CONTROLLER_SETTINGS = "INVALID_CONTROLLER_SETTINGS";
		public static readonly Key INVALID_IP_ADDRESS = "INVALID_IP_ADDRESS";
		public static readonly Key INVALID_DHCP_SETTINGS = "INVALID_DHCP_SETTINGS";
		public static readonly Key INVALID_DNS_SETTINGS = "INVALID_DNS_SETTINGS";
		public static readonly Key INVALID_GATEWAY_SETTINGS = "INVALID_GATEWAY_SETTINGS";
		public static readonly Key INVALID_SUBNETMASK_SETTINGS = "INVALID_SUBNETMASK_SETTINGS";
		public static readonly Key INVALID_PARAM_SYSTEM_NAME = "INVALID_PARAM_SYSTEM_NAME";
		public static readonly Key MISSING_PARAM_MEMORY_PATH_LIST = "MISSING_PARAM_MEMORY_PATH_LIST";
		public static readonly Key INVALID_PARAM_MEMORY_PATH = "INVALID_PARAM_MEMORY_PATH";
		public static readonly Key INVALID_MEMORY_PATH_TO_OBJECT = "INVALID_MEMORY_PATH_TO_OBJECT";
		public static readonly Key INVALID_PARAM_ID_STRING = "INVALID_PARAM_ID_STRING";
		public static readonly Key PARAMETER_FUNCTION_MISMATCH = "PARAMETER_FUNCTION_MISMATCH";
		public static readonly Key PARAMETER_TYPE_MISMATCH = "PARAMETER_TYPE_MISMATCH";
		public static readonly Key PARAMETER_TYPE_UNKNOWN = "PARAMETER_TYPE_UNKNOWN";
		public static readonly Key PARAMETER_STRING_NOT_VALID = "PARAMETER_STRING_NOT_VALID";
		public static readonly Key PARAMETER_VALUE_TOO_HIGH = "PARAMETER_VALUE_TOO_HIGH";
		public static readonly Key PARAMETER_VALUE_TOO_LOW = "PARAMETER_VALUE_TOO_LOW";
		public static readonly Key INVALID_PARAM_TIME_VALUE = "INVALID_PARAM_TIME_VALUE";
		public static readonly Key INVALID_ACCOUNT_ID = "INVALID_ACCOUNT_ID";
		public static readonly Key INVALID_ACCOUNT_TYPE = "INVALID_ACCOUNT_TYPE";
		public static readonly Key INVALID_USERNAME_OR_PASSWORD = "INVALID_USERNAME_OR_PASSWORD";
		public static readonly Key NO_PARAMS_IN_CONFIGURATION = "NO_PARAMS_IN_CONFIGURATION";
		public static readonly Key INVALID_PARAM_ID = "INVALID_PARAM_ID";
		public static readonly Key INVALID_PARAM_NAME = "INVALID_PARAM_NAME";
		public static readonly Key INVALID_PARAM_VALUE = "INVALID_PARAM_VALUE";
		public static readonly Key PARAMETER_SET_VALUE_NOT_ALLOWED = "PARAMETER_SET_VALUE_NOT_ALLOWED";
		public static readonly Key PARAMETER_EXECUTE_ACTION_NOT_ALLOWED = "PARAMETER_EXECUTE_ACTION_NOT_ALLOWED";
		public static readonly Key PARAMETER_ACTION_NOT_SUPPORTED = "PARAMETER_ACTION_NOT_SUPPORTED";
		public static readonly Key INVALID_REPORT_ACTION = "INVALID_REPORT_ACTION";
		public static readonly Key INVALID_REPORT_LAYOUT = "INVALID_REPORT_LAYOUT";
		public static readonly Key UNSUPPORTED_FILE_FORMAT = "UNSUPPORTED_FILE_FORMAT";
		public static readonly Key ERROR_WRITING_REPORT = "ERROR_WRITING_REPORT";
		public static readonly Key GENERIC_REMOTE_ERROR = "GENERIC_REMOTE_ERROR";
		public static readonly Key NO_CONNECTION_TO_REMOTE_SERVER = "NO_CONNECTION_TO_REMOTE_SERVER";
		public static readonly Key INVALID_REMOTE_SERVER_ID = "INVALID_REMOTE_SERVER_ID";
		public static readonly Key INVALID_REMOTE_INPUT_FILE = "INVALID_REMOTE_INPUT_FILE";
		public static readonly Key INVALID_REMOTE_USER_OR_PWD = "INVALID_REMOTE_USER_OR_PWD";
		public static readonly Key REMOTE_FILE_WRITE_NOT_ALLOWED = "REMOTE_FILE_WRITE_NOT_ALLOWED";
		public static readonly Key REMOTE_FOLDER_ACCESS_NOT_ALLOWED = "REMOTE_FOLDER_ACCESS_NOT_ALLOWED";
		public static readonly Key REMOTE_FOLDER_CREATE_NOT_ALLOWED = "REMOTE_FOLDER_CREATE_NOT_ALLOWED";
		public static readonly Key MISSING_PPP_MODEM_SETTINGS = "MISSING_PPP_MODEM_SETTINGS";
		public static readonly Key ERROR_SENDING_MAIL = "ERROR_SENDING_MAIL";
		public static readonly Key ERROR_SENDING_SMS = "ERROR_SENDING_SMS";
		/// <summary>
		/// Public static readonly means code outside may read these fields but cannot replace them;
		/// whatever state the Key objects carry can change only as far as BaseKey allows.
		/// </summary>
		public static readonly Key UNKNOWN_MODBUS_SERVER_TYPE = "UNKNOWN_MODBUS_SERVER_TYPE";
		public static readonly Key UNKNOWN_MODBUS_CONNECTION_TYPE = "UNKNOWN_MODBUS_CONNECTION_TYPE";
		public static readonly Key INVALID_MODBUS_LOCAL_PORT = "INVALID_MODBUS_LOCAL_PORT";
		public static readonly Key INVALID_MODBUS_LOCAL_SLAVE_ID = "INVALID_MODBUS_LOCAL_SLAVE_ID";
		public static readonly Key ERROR_CREATING_MODBUS_CONTEXT = "ERROR_CREATING_MODBUS_CONTEXT";
		public static readonly Key INVALID_MODBUS_REMOTE_SLAVE_ID = "INVALID_MODBUS_REMOTE_SLAVE_ID";
		public static readonly Key INVALID_MODBUS_REMOTE_TCP_ADDRESS = "INVALID_MODBUS_REMOTE_TCP_ADDRESS";
		public static readonly Key INVALID_MODBUS_REMOTE_TCP_PORT = "INVALID_MODBUS_REMOTE_TCP_PORT";
		public static readonly Key INVALID_MODBUS_OBJECT_TYPE = "INVALID_MODBUS_OBJECT_TYPE";
		public static readonly Key INVALID_MODBUS_OBJECT_FUNCTION_CODE = "INVALID_MODBUS_OBJECT_FUNCTION_CODE";
		public static readonly Key INVALID_MODBUS_OBJECT_ADDRESS = "INVALID_MODBUS_OBJECT_ADDRESS";
		public static readonly Key INVALID_MODBUS_FUNCTION_UNIQUE_ID = "INVALID_MODBUS_FUNCTION_UNIQUE_ID";
		public static readonly Key INVALID_MODBUS_SLAVE_INDEX = "INVALID_MODBUS_SLAVE_INDEX";
		public static readonly Key GENERIC_BACNET_ERROR = "GENERIC_BACNET_ERROR";
		public static readonly Key INVALID_BACNET_MULTISTATE_INFO = "INVALID_BACNET_MULTISTATE_INFO";
		public static readonly Key INVALID_BACNET_MULTISTATE_VALUE = "INVALID_BACNET_MULTISTATE_VALUE";
		public static readonly Key INVALID_BACNET_MULTISTATE_TRANSLATION = "INVALID_BACNET_MULTISTATE_TRANSLATION";
		public static readonly Key INVALID_BACNET_ACTION_SUPPORTED = "INVALID_BACNET_ACTION_SUPPORTED";
		public static readonly Key ERROR_GETTING_OBJECT_FROM_BACNET_ID = "ERROR_GETTING_OBJECT_FROM_BACNET_ID";
		public static readonly Key GENERIC_OPC_ERROR = "GENERIC_OPC_ERROR";
		public static readonly Key GENERIC_DALI_ERROR = "GENERIC_DALI_ERROR";
		public static readonly Key UNKNOWN_IO_TYPE = "UNKNOWN_IO_TYPE";
		public static readonly Key UNKNOWN_INTERFACE_TYPE = "UNKNOWN_INTERFACE_TYPE";
		public static readonly Key INVALID_INTERFACE = "INVALID_INTERFACE";
		public static readonly Key INVALID_CONFIGURATION = "INVALID_CONFIGURATION";
		public static readonly Key INVALID_CONFIGURATION_EXTENSION = "INVALID_CONFIGURATION_EXTENSION";
		/// <summary>
		/// Keys that differ only in a MISSING_ or INVALID_ prefix, such as the activity begin and
		/// end pairs here, are separate strings and therefore separate keys.
		/// </summary>
		public static readonly Key MISSING_ACTIVITY_BEGIN_END_DATE = "MISSING_ACTIVITY_BEGIN_END_DATE";
		public static readonly Key MISSING_ACTIVITY_BEGIN_END_TIME = "MISSING_ACTIVITY_BEGIN_END_TIME";
		public static readonly Key INVALID_ACTIVITY_BEGIN_END_DATE = "INVALID_ACTIVITY_BEGIN_END_DATE";
		public static readonly Key INVALID_ACTIVITY_BEGIN_END_TIME = "INVALID_ACTIVITY_BEGIN_END_TIME";
		public static readonly Key INVALID_ACTIVITY_RECURSION_TYPE = "INVALID_ACTIVITY_RECURSION_TYPE";
		public static readonly Key INVALID_ACTIVITY_DAY_STRING = "INVALID_ACTIVITY_DAY_STRING";
		public static readonly Key INVALID_ACTIVITY_DAY_NUMBER = "INVALID_ACTIVITY_DAY_NUMBER";
		public static readonly Key INVALID_ACTIVITY_TYPE = "INVALID_ACTIVITY_TYPE";
		public static readonly Key INVALID_VARIABLE_MEASURE_UNIT = "INVALID_VARIABLE_MEASURE_UNIT";
		public static readonly Key INVALID_VARIABLE_READ_ADDRESS = "INVALID_VARIABLE_READ_ADDRESS";
		public static readonly Key INVALID_VARIABLE_WRITE_ADDRESS = "INVALID_VARIABLE_WRITE_ADDRESS";
		public static readonly Key INVALID_VARIABLE_NUM_BYTES = "INVALID_VARIABLE_NUM_BYTES";
		public static readonly Key UNSUPPORTED_VARIABLE_NUM_BYTES = "UNSUPPORTED_VARIABLE_NUM_BYTES";
		public static readonly Key INVALID_VARIABLE_PRIORITY = "INVALID_VARIABLE_PRIORITY";
		public static readonly Key VARIABLE_EXCEEDS_TABLE_SIZE = "VARIABLE_EXCEEDS_TABLE_SIZE";
		public static readonly Key INVALID_INTERNAL_RANGE = "INVALID_INTERNAL_RANGE";
		public static readonly Key INVALID_EXTERNAL_RANGE = "INVALID_EXTERNAL_RANGE";
		public static readonly Key INVALID_COMMAND_GROUP = "INVALID_COMMAND_GROUP";
		/// <summary>
		/// Analogue keeps its mixed casing in both the field name and the literal; since the text
		/// is passed through as written, an all-caps spelling would be a different string.
		/// </summary>
		public static readonly Key INVALID_Analogue_INPUT_FILTER_TYPE = "INVALID_Analogue_INPUT_FILTER_TYPE";
		public static readonly Key INVALID_Analogue_INPUT_FILTER_PARAMS = "INVALID_Analogue_INPUT_FILTER_PARAMS";
		public static readonly Key INVALID_TIMER_TYPE = "INVALID_TIMER_TYPE";
		public static readonly Key INVALID_TIMER_DELAY = "INVALID_TIMER_DELAY";
		public static readonly Key INVALID_TIMER_TRIGGER = "INVALID_TIMER_TRIGGER";
		public static readonly Key INVALID_TIMER_INTERVAL = "INVALID_TIMER_INTERVAL";
		public static readonly Key INVALID_TIMER_OSC_TIME = "INVALID_TIMER_OSC_TIME";
		public static readonly Key INVALID_COMPARATOR_TYPE = "INVALID_COMPARATOR_TYPE";
		public static readonly Key INVALID_COMPARATOR_THRESHOLD = "INVALID_COMPARATOR_THRESHOLD";
		public static readonly Key INVALID_COMPARATOR_HYSTERESIS = "INVALID_COMPARATOR_HYSTERESIS";
		public static readonly Key INVALID_COMPARATOR_DELAY = "INVALID_COMPARATOR_DELAY";
		public static readonly Key INVALID_XOR_TYPE = "INVALID_XOR_TYPE";
		public static readonly Key INVALID_TEMPERATURE_TYPE = "INVALID_TEMPERATURE_TYPE";
		public static readonly Key INVALID_ALGORITHM_TYPE = "INVALID_ALGORITHM_TYPE";
		public static readonly Key INVALID_DIMMER_FEEDBACK_SIGNAL = "INVALID_DIMMER_FEEDBACK_SIGNAL";
		public static readonly Key INVALID_DIMMER_CONNECTED_MODULE = "INVALID_DIMMER_CONNECTED_MODULE";
		public static readonly Key INVALID_DIMMER_GROUP = "INVALID_DIMMER_GROUP";
		public static readonly Key INVALID_DIMMER_SCENE = "INVALID_DIMMER_SCENE";
		public static readonly Key INVALID_DIMMER_RAM_OFFSET = "INVALID_DIMMER_RAM_OFFSET";
		public static readonly Key MISSING_DIMMER_RAMP_TIME = "MISSING_DIMMER_RAMP_TIME";
		public static readonly Key INVALID_DIMMER_RAMP_TIME = "INVALID_DIMMER_RAMP_TIME";
		public static readonly Key INVALID_IGLASS_LINK_FOR_DIMMER = "INVALID_IGLASS_LINK_FOR_DIMMER";
		public static readonly Key ERROR_LINKING_IGLASS_FOR_DIMMER = "ERROR_LINKING_IGLASS_FOR_DIMMER";
		public static readonly Key INVALID_IGLASS_INTERFACE_INDEX = "INVALID_IGLASS_INTERFACE_INDEX";
		public static readonly Key INVALID_IGLASS_INTERFACE_LINK = "INVALID_IGLASS_INTERFACE_LINK";
		public static readonly Key INVALID_SEQUENCE_DELAY = "INVALID_SEQUENCE_DELAY";
		public static readonly Key INVALID_SEQUENCE_SKIP_RULE = "INVALID_SEQUENCE_SKIP_RULE";
		public static readonly Key MISSING_MULTIGATE_EXPRESSION = "MISSING_MULTIGATE_EXPRESSION";
		public static readonly Key INVALID_MULTIGATE_EXPRESSION = "INVALID_MULTIGATE_EXPRESSION";
		public static readonly Key INVALID_MULTIGATE_INPUT_NAME = "INVALID_MULTIGATE_INPUT_NAME";
		public static readonly Key INVALID_MULTIGATE_PARSER = "INVALID_MULTIGATE_PARSER";
		public static readonly Key INVALID_MULTIGATE_INPUT_ID = "INVALID_MULTIGATE_INPUT_ID";
		public static readonly Key MISSING_CAR_HEATING_TEMPERATURE = "MISSING_CAR_HEATING_TEMPERATURE";
		public static readonly Key INVALID_CAR_HEATING_ADVANCE_TIME = "INVALID_CAR_HEATING_ADVANCE_TIME";
		public static readonly Key INVALID_CAR_HEATING_DELAY = "INVALID_CAR_HEATING_DELAY";
		public static readonly Key INVALID_CAR_HEATING_START_TIME = "INVALID_CAR_HEATING_START_TIME";
		public static readonly Key INVALID_ENERGY_SAVE_DELAY = "INVALID_ENERGY_SAVE_DELAY";
		public static readonly Key INVALID_ENERGY_SAVE_COMMAND = "INVALID_ENERGY_SAVE_COMMAND";
		public static readonly Key INVALID_ROLLERBLIND_SAFE_POSITION = "INVALID_ROLLERBLIND_SAFE_POSITION";
		public static readonly Key INVALID_ROLLERBLIND_CONNECTED_MODULE = "INVALID_ROLLERBLIND_CONNECTED_MODULE";
		public static readonly Key INVALID_ROLLERBLIND_GROUP = "INVALID_ROLLERBLIND_GROUP";
		public static readonly Key MISSING_ROLLERBLIND_FEEDBACK_SIGNAL = "MISSING_ROLLERBLIND_FEEDBACK_SIGNAL";
		public static readonly Key INVALID_ROLLERBLIND_FEEDBACK_SIGNAL = "INVALID_ROLLERBLIND_FEEDBACK_SIGNAL";
		public static readonly Key MISSING_ROLLERBLIND_MOTOR_ENABLE_SIGNAL = "MISSING_ROLLERBLIND_MOTOR_ENABLE_SIGNAL";
		public static readonly Key INVALID_ROLLERBLIND_ENGINE_OUTPUT = "INVALID_ROLLERBLIND_ENGINE_OUTPUT";
		public static readonly Key INVALID_ROLLERBLIND_MOTOR = "INVALID_ROLLERBLIND_MOTOR";
		public static readonly Key INVALID_ROLLERBLIND_MOTOR_RAM_OFFSET = "INVALID_ROLLERBLIND_MOTOR_RAM_OFFSET";
		public static readonly Key MISSING_GROUP_ALARM_ZONE_INPUT_SIGNALS = "MISSING_GROUP_ALARM_ZONE_INPUT_SIGNALS";
		public static readonly Key MISSING_TEMPERATURE_ZONE_WORK_MODALITY = "MISSING_TEMPERATURE_ZONE_WORK_MODALITY";
		public static readonly Key INVALID_TEMPERATURE_ZONE_WORK_MODALITY = "INVALID_TEMPERATURE_ZONE_WORK_MODALITY";
		public static readonly Key INVALID_TEMPERATURE_THRESHOLD_PARAMS = "INVALID_TEMPERATURE_THRESHOLD_PARAMS";
		public static readonly Key MISSING_TEMPERATURE_COMPARATOR_PARAMS = "MISSING_TEMPERATURE_COMPARATOR_PARAMS";
		public static readonly Key INVALID_TEMPERATURE_OSCILLATOR_PARAMS = "INVALID_TEMPERATURE_OSCILLATOR_PARAMS";
		public static readonly Key INVALID_TEMPERATURE_TROOM_INPUT_LINK = "INVALID_TEMPERATURE_TROOM_INPUT_LINK";
		public static readonly Key INVALID_TEMPERATURE_TSYSTEM_INPUT_LINK = "INVALID_TEMPERATURE_TSYSTEM_INPUT_LINK";
		public static readonly Key INVALID_TEMPERATURE_OVR_LOW_HEAT_LINK = "INVALID_TEMPERATURE_OVR_LOW_HEAT_LINK";
		public static readonly Key INVALID_TEMPERATURE_OVR_LOW_COOL_LINK = "INVALID_TEMPERATURE_OVR_LOW_COOL_LINK";
		public static readonly Key INVALID_TEMPERATURE_OVR_HIGH_HEAT_LINK = "INVALID_TEMPERATURE_OVR_HIGH_HEAT_LINK";
		public static readonly Key INVALID_TEMPERATURE_OVR_HIGH_COOL_LINK = "INVALID_TEMPERATURE_OVR_HIGH_COOL_LINK";
		public static readonly Key INVALID_TEMPERATURE_OFFSET_PARAMS = "INVALID_TEMPERATURE_OFFSET_PARAMS";
		public static readonly Key INVALID_TEMPERATURE_THRSH_ENABLE_PARAMS = "INVALID_TEMPERATURE_THRSH_ENABLE_PARAMS";
		/// <summary>
		/// This key spells ANALOGUE, while INVALID_TEMPERATURE_ANALOG_PID_INPUT further down spells
		/// ANALOG; each literal is taken exactly as written, so the two spellings must not be
		/// normalized without changing the keys.
		/// </summary>
		public static readonly Key INVALID_TEMPERATURE_ANALOGUE_PID_PARAMS = "INVALID_TEMPERATURE_ANALOGUE_PID_PARAMS";
		public static readonly Key INVALID_TEMDIS_FEEDBACK_SIGNAL = "INVALID_TEMDIS_FEEDBACK_SIGNAL";
		public static readonly Key MISSING_TEMDIS_FEEDBACK_SIGNAL = "MISSING_TEMDIS_FEEDBACK_SIGNAL";
		public static readonly Key INVALID_TEMDIS_CONNECTED_MODULE = "INVALID_TEMDIS_CONNECTED_MODULE";
		public static readonly Key TOO_MANY_TEMDIS_CONNECTED_MODULE = "TOO_MANY_TEMDIS_CONNECTED_MODULE";
		public static readonly Key INVALID_TEMPERATURE_TRSHD_INPUT_LINK = "INVALID_TEMPERATURE_TRSHD_INPUT_LINK";
		public static readonly Key INVALID_TEMPERATURE_ANALOG_PID_INPUT = "INVALID_TEMPERATURE_ANALOG_PID_INPUT";
		public static readonly Key INVALID_MULTIOUTPUT_INPUT_OUTPUT_INDEX = "INVALID_MULTIOUTPUT_INPUT_OUTPUT_INDEX";
		public static readonly Key INVALID_MULTIOUTPUT_INPUT_LINK_SIGNAL = "INVALID_MULTIOUTPUT_INPUT_LINK_SIGNAL";
		public static readonly Key INVALID_MULTIOUTPUT_Analogue_OUTPUT_VALUE = "INVALID_MULTIOUTPUT_Analogue_OUTPUT_VALUE";
		public static readonly Key MISSING_CONSTANT_LIGHT_LUX_INPUTS = "MISSING_CONSTANT_LIGHT_LUX_INPUTS";
		/// <summary>
		/// Here the feature name comes before the error word (CONSTANTLIGHT_INVALID_...), unlike
		/// the INVALID_ or MISSING_ prefix used by the other constant-light key above; a search for
		/// this feature's keys needs both orders.
		/// </summary>
		public static readonly Key CONSTANTLIGHT_INVALID_SLAVE_MODULES = "CONSTANTLIGHT_INVALID_SLAVE_MODULES";
		public static readonly Key CONSTANTLIGHT_INVALID_SLAVE_INDEX = "CONSTANTLIGHT_INVALID_SLAVE_INDEX";
		public static readonly Key CONSTANTLIGHT_SETUP_MODE_NOT_ACTIVE = "CONSTANTLIGHT_SETUP_MODE_NOT_ACTIVE";
		public static readonly Key INVALID_ANALOGOUTPUT_INPUT_LINK = "INVALID_ANALOGOUTPUT_INPUT_LINK";
		public static readonly Key INVALID_STRESSLIGHT_ALARM_INPUT_LINK = "INVALID_STRESSLIGHT_ALARM_INPUT_LINK";
		public static readonly Key INVALID_STRESSLIGHT_ENABLE_INPUT_LINK = "INVALID_STRESSLIGHT_ENABLE_INPUT_LINK";
		public static readonly Key INVALID_STRESSLIGHT_FLASHING_DATA = "INVALID_STRESSLIGHT_FLASHING_DATA";
		public static readonly Key INVALID_DUPLINE_DIMMER_FEEDBACK_SIGNAL = "INVALID_DUPLINE_DIMMER_FEEDBACK_SIGNAL";
		public static readonly Key INVALID_DUPLINE_THERMOSTAT_INPUT_LINK = "INVALID_DUPLINE_THERMOSTAT_INPUT_LINK";
		/// <summary>
		/// New keys belong above the nested types and above AllKeys, so that they are initialized
		/// before AllKeys is constructed.
		/// </summary>
		public static readonly Key INVALID_DALI8_COMMAND = "INVALID_DALI8_COMMAND";
		
		/// <summary>
		/// Declared inside CommandResult, so within this class the simple name Key resolves to this
		/// nested type ahead of any type named Key brought in by the using directive; every field
		/// above is therefore a CommandResult.Key.
		/// </summary>
		public class Key : BaseKey
		{
			/// <summary>
			/// Forwards both arguments to BaseKey unchanged; oldResxKey defaults to null, so any
			/// caller that passes only the key text, including the implicit conversion, supplies no
			/// older resource key.
			/// </summary>
			public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
			{
			}
			
			/// <summary>
			/// Lets a string literal stand where a Key is expected, which is how every field above
			/// is written. Each conversion allocates a new Key, so converting the same text twice
			/// yields two distinct objects; whether they compare equal is decided by BaseKey's
			/// equality members, not here.
			/// </summary>
			public static implicit operator Key(string key)
			{
				// Uses the one-argument form, so oldResxKey is always null for keys created by
				// conversion; linking an older resource key requires calling the constructor
				// explicitly with both arguments.
				return new Key(key);
			}
		}

		/// <summary>
		/// Adds no members of its own, so everything an AllKey instance offers comes from
		/// AllKeysBase; the only choice made here is the false passed to the base constructor.
		/// </summary>
		public class AllKey : AllKeysBase
		{
			/// <summary>
			/// The false argument is fixed for this class, so every AllKey instance is built with
			/// the same setting.
			/// </summary>
			public AllKey() : base(false)
			{
			}
		}
		
		/// <summary>
		/// Being the last static field matters: static initializers run in textual order, so when
		/// new AllKey() runs, each Key field above already holds its instance. If this line moved
		/// above them, anything the constructor read from those fields would still be null. Reading
		/// CommandResult.AllKeys also forces initialization of the whole class first, so no key
		/// field is ever observed unset through it.
		/// </summary>
		public static readonly AllKey AllKeys = new AllKey();
	}
}
