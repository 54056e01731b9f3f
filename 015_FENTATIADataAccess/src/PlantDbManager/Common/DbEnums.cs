/*
 * Enumerations for plant database settings: COM port, baud rate, parity, variable operation,
 * instrument, group and protocol types, several with explicit or gapped values and Description
 * text.
 */
using System.ComponentModel;

namespace FENTATIA.DataAccess.PlantDbManager.Common
{
	// PhaseIdEnum, VariableFamilyEnum, ModbusTcpProtocolTypeEnum and TrendColors: FENTATIA.ObjectModel.ModbusDriverEditor.Common.

	public enum ComPortEnum
	{
		/// <summary>
		/// Starts at 1, so Com1 is 2, Com2 is 3 and Com3 is 4; 0 is no member.
		/// </summary>
		LocalBus = 1,
		Com1,
		Com2,
		Com3
	}

	public enum BaudRateEnum
	{
		/// <summary>
		/// Not in rate order: 9600 is 0 and 110 is 5, so never compare or sort rates by numeric
		/// value.
		/// </summary>
		BaudRate_9600,
		BaudRate_19200,
		BaudRate_38400,
		BaudRate_115200,
		BaudRate_256000,
		BaudRate_110,
		BaudRate_150,
		BaudRate_300,
		BaudRate_600,
		BaudRate_1200,
		BaudRate_2400,
		BaudRate_4800,
		BaudRate_57600,
		BaudRate_14400,
		BaudRate_28800,
		BaudRate_76800,
		BaudRate_230400
	}

	public enum ParityBitEnum
	{
		Parity_None,
		Parity_Odd,
		Parity_Even,
		Parity_Mark,
		Parity_Space
	}

	/// <summary>
	/// The values leave gaps at 2, 3 and 6, so don't step through them by index.
	/// </summary>
	public enum VarOpTypeEnum
	{
		COUNTER = 0,
		AVG = 1,
		SWAP = 4,
		SCALE = 5,
		INFO = 7,
		DMD = 8,
		DIGITAL = 9,
		MULTISTATE = 10
	}

	public enum InstrumTypeEnum
	{
		IT_VMU_M,
		IT_VMU_ML,
		IT_ENERGYM,
		IT_INVERTER,
		IT_VIRTEM,
		/// <summary>
		/// Jumps from 4 to 7, leaving 5 and 6 unused.
		/// </summary>
		IT_GENERIC = 7,
		IT_ENERGYM_DC = 8,
		IT_VIRTENERGYM_DC = 9,
		IT_DIGITAL_IN = 10,
		IT_DIGITAL_OUT = 11,
		IT_ANALOGUE_OUT = 12,
		UNKNOWN = 13
	}

	public enum GroupTypeEnum
	{
		/// <summary>
		/// Descriptions are read through DescriptionAttribute; UNKNOWN carries none.
		/// </summary>
		[Description("Generic")]
		GENERIC = 0,
		[Description("AC 3 - Phase")]
		TRIPHASE = 1,
		[Description("AC 1 - Phase(Free)")]
		CFGMONODIFF = 2,
		[Description("AC 1-Phase (Fixed)")]
		CFGMONOSAME = 3,
		[Description("AC 1-Phase (L1)")]
		FIXED_L1 = 4,
		[Description("AC 1-Phase (L2)")]
		FIXED_L2 = 5,
		[Description("AC 1-Phase (L3)")]
		FIXED_L3 = 6,
		[Description("DC")]
		DC = 7,
		[Description("Inverter")]
		INVERTER = 8,
		[Description("Digital In")]
		DIGITAL_IN = 9,
		[Description("Digital Out")]
		DIGITAL_OUT = 10,
		[Description("Analogue Out")]
		ANALOGUE_OUT = 11,
		[Description("Analogue Out")]
		NRG_SLAVE = 12, 
		UNKNOWN = 13
	}

	public enum ProtocolTypeEnum
	{
		[Description("RTU")]
		MODBUS_RTU = 0,
		/// <summary>
		/// Explicit value 35, so the members are not sequential.
		/// </summary>
		[Description("TCP")]
		MODBUS_TCP = 35
	}
}
