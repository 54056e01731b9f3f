using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FENTATIA.Model.ModbusDriverTest.Common.Enums;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;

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
    }
}
