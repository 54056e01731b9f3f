using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FENTATIA.Model.ModbusDriverTest.Common.Enums;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.Model.ModbusDriverTest.Helpers
{
    /// <summary>
    /// Conversions of the driver test: word order and swaps of hex values, decoding by variable
    /// type, and the serial settings sent to a gateway.
    /// </summary>
    public static class ModbusRequestHelper
    {
        /// <summary>
        /// Only the PC serial port speaks RTU; the gateway and the secure bridge are reached over
        /// TCP.
        /// </summary>
        public static ModbusDriverTest.RequestProtocol GetRequestProcotol(TestTypeEnum testType)
        {
            return testType == TestTypeEnum.RTU_COM ? ModbusDriverTest.RequestProtocol.Rtu : ModbusDriverTest.RequestProtocol.Tcp;
        }

        /// <summary>
        /// Reverses the word order of a 4 or 8 byte value: "11112222" becomes "22221111". Shorter
        /// values are left as they are.
        /// </summary>
        public static string HexStringLswToMsw(string hexValue, int lengthInByte)
        {
            if (lengthInByte >= 4)
                hexValue = SwapHexString(hexValue, SwapTypeBit.SWAP32);
            if (lengthInByte >= 8)
                hexValue = SwapHexString(hexValue, SwapTypeBit.SWAP64);
            return hexValue;
        }

        /// <summary>
        /// The reverse of HexStringLswToMsw for a value to write. The value is first padded on the
        /// left to the full length, so "1" for two words is "00000001" before the words swap.
        /// </summary>
        public static string HexStringMswToLsw(string hexValue, int lengthInByte)
        {
            hexValue = (hexValue ?? string.Empty).PadLeft(lengthInByte * 2, '0');
            return HexStringLswToMsw(hexValue, lengthInByte);
        }

        /// <summary>
        /// Splits the value into chunks of 2, 4 or 8 hex characters (byte, word, double word) and
        /// swaps each neighbouring pair: "AABBCCDD" with SWAP16 gives "BBAADDCC". A last chunk
        /// without a partner stays in place; the result is upper case.
        /// </summary>
        public static string SwapHexString(string hexValue, SwapTypeBit swapType)
        {
            var swapInterval = swapType == SwapTypeBit.SWAP64 ? 8 : swapType == SwapTypeBit.SWAP32 ? 4 : 2;
            var chunks = new List<string>();
            for (var i = 0; i < hexValue.Length; i += swapInterval)
                chunks.Add(hexValue.Substring(i, Math.Min(swapInterval, hexValue.Length - i)));

            for (var i = 0; i + 1 < chunks.Count; i += 2)
            {
                var first = chunks[i];
                chunks[i] = chunks[i + 1];
                chunks[i + 1] = first;
            }
            return string.Concat(chunks).ToUpper();
        }

        /// <summary>
        /// Reads an ordered hex value as the variable type. Empty input and types with no decimal
        /// form give an empty string. FLOAT and DOUBLE reinterpret the bits ("3F800000" is 1) and
        /// print with the invariant culture.
        /// </summary>
        public static string HexStringGetDecimal(string hexValue, VARTYPE varType)
        {
            if (string.IsNullOrEmpty(hexValue))
                return string.Empty;

            switch (varType)
            {
                case VARTYPE.UINT16:
                    return Convert.ToUInt16(hexValue, 16).ToString();
                case VARTYPE.INT16:
                    return Convert.ToInt16(hexValue, 16).ToString();
                case VARTYPE.UINT32:
                    return Convert.ToUInt32(hexValue, 16).ToString();
                case VARTYPE.INT32:
                    return Convert.ToInt32(hexValue, 16).ToString();
                case VARTYPE.UINT64:
                case VARTYPE.HOUR:
                    return Convert.ToUInt64(hexValue, 16).ToString();
                case VARTYPE.INT64:
                    return Convert.ToInt64(hexValue, 16).ToString();
                case VARTYPE.FLOAT:
                    return BitConverter.Int32BitsToSingle((int)uint.Parse(hexValue, NumberStyles.AllowHexSpecifier)).ToString(CultureInfo.InvariantCulture);
                case VARTYPE.DOUBLE:
                    return BitConverter.Int64BitsToDouble((long)ulong.Parse(hexValue, NumberStyles.AllowHexSpecifier)).ToString(CultureInfo.InvariantCulture);
                case VARTYPE.STRING:
                    // Each pair of hex characters is one character: "4142" gives "AB".
                    return string.Concat(Enumerable.Range(0, (hexValue.Length + 1) / 2)
                        .Select(i => (char)Convert.ToInt32(hexValue.Substring(i * 2, Math.Min(2, hexValue.Length - i * 2)), 16)));
                case VARTYPE.UBYTELOW:
                    return Convert.ToByte(HexStringByte(hexValue, low: true), 16).ToString();
                case VARTYPE.UBYTEHIGH:
                    return Convert.ToByte(HexStringByte(hexValue, low: false), 16).ToString();
                case VARTYPE.BYTELOW:
                    return Convert.ToSByte(HexStringByte(hexValue, low: true), 16).ToString();
                case VARTYPE.BYTEHIGH:
                    return Convert.ToSByte(HexStringByte(hexValue, low: false), 16).ToString();
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// The low or high byte of a register ("12AB" gives "AB" or "12"); a shorter value is
        /// returned as it is.
        /// </summary>
        private static string HexStringByte(string hexValue, bool low)
        {
            if (hexValue.Length < 4)
                return hexValue;
            return low ? hexValue.Substring(2, 2) : hexValue.Substring(0, 2);
        }

        /// <summary>
        /// Four bits and a space per hex character, in string order: "F001" gives
        /// "1111 0000 0000 0001 ".
        /// </summary>
        public static string HexStringToBinaryString(string hexstring)
        {
            return string.Concat(hexstring.Select(c => Convert.ToString(Convert.ToInt32(c.ToString(), 16), 2).PadLeft(4, '0') + " "));
        }

        /// <summary>
        /// The number of a serial port name ("COM3" gives 3); 0 when the name holds none.
        /// </summary>
        public static int GetComId(string portName)
        {
            return int.TryParse(new string((portName ?? string.Empty).Where(char.IsDigit).ToArray()), out var id) ? id : 0;
        }

        /// <summary>
        /// The gateway's code of a baud rate (9600 gives GTBR9600); a rate it does not know gives
        /// GTBR9600.
        /// </summary>
        public static GatewayBaudrate GetGatwayBaudrateEnum(int baudRate)
        {
            return Enum.TryParse("GTBR" + baudRate, out GatewayBaudrate code) ? code : GatewayBaudrate.GTBR9600;
        }

        /// <summary>
        /// The variables a frame reads, in the frame's order: its variable list or, for a frame
        /// loaded without one, the names of its VarsStr ("A,B"), looked up in the frame's group.
        /// A name the group does not hold is skipped. mapSize is the unit the addresses count in,
        /// which does not change which variables belong to the frame.
        /// </summary>
        public static IEnumerable<DriverVar> GetFrameVariables(CalculationFrame frame, ADDRESS_MAPPING_MODE mapSize)
        {
            var group = frame?.Parent as DriverGroup ?? frame?.GetAncestorGroupNode();
            if (group?.VarList == null) return Enumerable.Empty<DriverVar>();
            var names = frame.Variables != null && frame.Variables.Count > 0
                ? frame.Variables.Select(v => v.Name)
                : (frame.VarsStr ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(n => n.Trim());
            return names.Select(n => group.VarList.FirstOrDefault(v => v.Name == n)).Where(v => v != null).ToList();
        }

        /// <summary>
        /// The request that tests a frame. Its function code is the standard read code of the
        /// frame's first variable (coils 1, discrete inputs 2, holding registers 3, input registers
        /// 4); a variable that also writes gives the read code in the high byte and the write code
        /// (5, 15, 6 or 16) in the low byte, e.g. 0x310 for holding registers written as multiple
        /// registers.
        /// </summary>
        public static ModbusRequest GetModbusRequestParameters(int deviceAddress, CalculationFrame frameSelected, DriverVar[] frameVariables,
                                                               int timeout, int interframe, ADDRESS_MAPPING_MODE mapSize)
        {
            var first = frameVariables?.FirstOrDefault();
            int read = GetReadCode(first?.FuncR ?? MODBUS_READ_FN.NONE);
            int write = GetWriteCode(first?.FuncW ?? MODBUS_WRITE_FN.NONE);
            if (read == 0) read = write == 5 || write == 15 ? 1 : 3;
            return new ModbusRequest
            {
                SlaveAddress = (byte)deviceAddress,
                FunctionCode = write == 0 ? read : (read << 8) | write,
                StartAddress = (ushort)(frameSelected?.StartAddress ?? 0),
                RegistersNumber = (ushort)(frameSelected?.Length ?? 0),
                ResponseTimeout = timeout,
                InterFrameTime = interframe,
                FrameVariablesArray = frameVariables,
                AddressType = mapSize
            };
        }

        private static int GetReadCode(MODBUS_READ_FN fn)
        {
            switch (fn)
            {
                case MODBUS_READ_FN.READ_COIL_STATUS:
                case MODBUS_READ_FN.READ_COILS:
                case MODBUS_READ_FN.READWRITE_SINGLE_COIL_STATUS:
                case MODBUS_READ_FN.READWRITE_MULTIPLE_COIL_STATUS: return 1;
                case MODBUS_READ_FN.READ_DISCRETE_INPUTS: return 2;
                case MODBUS_READ_FN.READ_HOLDING_REGISTERS:
                case MODBUS_READ_FN.READWRITE_HOLDING_REGISTERS:
                case MODBUS_READ_FN.READWRITE_SINGLE_HOLDING_REGISTERS:
                case MODBUS_READ_FN.READWRITE_MULTIPLE_HOLDING_REGISTERS: return 3;
                case MODBUS_READ_FN.READ_INPUT_REGISTERS:
                case MODBUS_READ_FN.InputWrite: return 4;
                case MODBUS_READ_FN.READ_EXCEPTION: return 7;
                case MODBUS_READ_FN.DIAGNOSTICS: return 8;
                case MODBUS_READ_FN.READ_FIFO_QUEUE: return 24;
                default: return 0;
            }
        }

        private static int GetWriteCode(MODBUS_WRITE_FN fn)
        {
            switch (fn)
            {
                case MODBUS_WRITE_FN.FORCE_SINGLE_COIL:
                case MODBUS_WRITE_FN.WRITE_SINGLE_COIL: return 5;
                case MODBUS_WRITE_FN.FORCE_MULTIPLE_COILS:
                case MODBUS_WRITE_FN.WRITE_MULTIPLE_COILS: return 15;
                case MODBUS_WRITE_FN.PRESET_SINGLE_REGISTER:
                case MODBUS_WRITE_FN.WRITE_SINGLE_HOLDING_REGISTER: return 6;
                case MODBUS_WRITE_FN.PRESET_MULTIPLE_REGISTER:
                case MODBUS_WRITE_FN.WRITE_MULTIPLE_HOTDING_REGISTERS: return 16;
                default: return 0;
            }
        }
    }
}
