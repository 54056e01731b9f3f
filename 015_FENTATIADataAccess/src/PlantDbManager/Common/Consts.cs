/*
 * Shared constants for the plant database: default folder and file name, user version,
 * communication defaults and limits, name prefixes and caps for variable families, and text codes
 * for ports, converters, baud rates and parity.
 */
namespace FENTATIA.DataAccess.PlantDbManager.Common
{
	public static class Consts
	{
		public const string DB_DEFAULT_PATH = "EWPlantDb";

		public const string DB_DEFAULT_NAME = "EWplant.db";

		public const int DB_USER_VERSION = 397;

		public const int INTERFRAMETIME = 10;

		public const int TIMEOUT = 500;

		public const int DATAMAXSIZE = 10;

		public const int ERRSKIPTHRES = 3;

		public const int ERRSKIPCOUNT = 5;

		/// <summary>
		/// 502 is the registered Modbus TCP port; the gateway default is one above it, at 503.
		/// </summary>
		public const int DEFAULT_TCP_PORT = 502;

		public const int DEFAULT_GATEWAY_PORT = 503;

		/// <summary>
		/// Negative, so it can't collide with any InstrumTypeEnum value, since all of them are 0 or
		/// above.
		/// </summary>
		public const int DEPRECATED_INSTRUM_TYPE = -1;

		public const int MIN_MODBUS_ADDR = 1;

		public const int MAX_MODBUS_ADDR = 255;

		public const int VIRT_AC_IDDRIVER = 1000;

		public const int VIRT_DC_IDDRIVER = 1001;

		/// <summary>
		/// Name prefixes for the variable families, each matched below by its own Max cap.
		/// </summary>
		public const string GenericVariablePrefix = "genvar";

		public const string ControlVariablePrefix = "ctrlvar";

		public const string InfoVariablePrefix = "infovar";

		public const string DigitalVariablePrefix = "digitvar";

		public const string MultiStateVariablePrefix = "multivar";

		public const int MaxGenericVariables = 25;

		public const int MaxControlVariables = 25;

		public const int MaxInfoVariables = 25;

		/// <summary>
		/// The cap of 64 matches the 64 digital positions, 0 through 63, defined below.
		/// </summary>
		public const int MaxDigitalVariables = 64;

		public const int MaxMultiStateVariables = 25;

		public const int MAX_TREND_VARIABLES = 15;

		public const int MAX_VARIABLE_RULES = 100;

		/// <summary>
		/// -1 lies below DIGITAL_POS_MIN, so it can't be mistaken for a real position.
		/// </summary>
		public const int DIGITAL_POSITION_NOT_SET = -1; 

		public const int DIGITAL_POS_MIN = 0;

		public const int DIGITAL_POS_MAX = 63;

		public const string COUNTER1 = "counter1";

		public const string COUNTER2 = "counter2";

		public const string COUNTER3 = "counter3";

		public const string ComPort_Undefined = "Undefined";

		public const string ComPort_Com1 = "COM_1";

		public const string ComPort_Com2 = "COM_2";

		public const string ComPort_TcpIp = "TCPIP";

		public const string Converter_Tcp = "DCTCONVERTERTCP";

		public const string Converter_OverTcp = "DCTCONVERTEROVERTCP";

		/// <summary>
		/// Baud rates as text, in ascending order from 110 to 256000.
		/// </summary>
		public const string Baud_110 = "110";

		public const string Baud_150 = "150";

		public const string Baud_300 = "300";

		public const string Baud_600 = "600";

		public const string Baud_1200 = "1200";

		public const string Baud_2400 = "2400";

		public const string Baud_4800 = "4800";

		public const string Baud_9600 = "9600";

		public const string Baud_14400 = "14400";

		public const string Baud_19200 = "19200";

		public const string Baud_28800 = "28800";

		public const string Baud_38400 = "38400";

		public const string Baud_57600 = "57600";

		public const string Baud_76800 = "76800";

		public const string Baud_115200 = "115200";

		public const string Baud_128000 = "128000";

		public const string Baud_230400 = "230400";

		public const string Baud_256000 = "256000";

		/// <summary>
		/// Single-letter parity codes, one for each ParityBitEnum member.
		/// </summary>
		public const string Parity_N = "N";

		public const string Parity_E = "E";

		public const string Parity_O = "O";

		public const string Parity_M = "M";

		public const string Parity_S = "S";

		/// <summary>
		/// The leading backslash lets the name be appended straight onto a folder path.
		/// </summary>
		public const string SENTILO_FILE_NAME = "\\modbus_map.csv";
	}
}
