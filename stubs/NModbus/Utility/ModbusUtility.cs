// Stand-in for NModbus.Utility (not served by any registry): written from its callers in 016/017, with
// only the members they call.
using System;
using System.Text;

namespace NModbus.Utility
{
    public static class ModbusUtility
    {
        /// <summary>Each register as four upper-case ASCII hex digits, e.g. 0x0A1F -> "0A1F".</summary>
        public static byte[] GetAsciiBytes(params ushort[] numbers)
        {
            var text = new StringBuilder(numbers.Length * 4);
            foreach (var number in numbers)
                text.Append(number.ToString("X4"));
            return Encoding.ASCII.GetBytes(text.ToString());
        }

        /// <summary>Two hex digits per byte; an odd number of digits is an error.</summary>
        public static byte[] HexToBytes(string hex)
        {
            if (hex == null) throw new ArgumentNullException(nameof(hex));
            if (hex.Length % 2 != 0) throw new FormatException("Hex string must have an even number of digits.");
            var bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            return bytes;
        }

        /// <summary>Big-endian byte pairs to host-order registers.</summary>
        public static ushort[] NetworkBytesToHostUInt16(byte[] networkBytes)
        {
            if (networkBytes == null) throw new ArgumentNullException(nameof(networkBytes));
            if (networkBytes.Length % 2 != 0) throw new FormatException("Array of network bytes must have an even length.");
            var result = new ushort[networkBytes.Length / 2];
            for (int i = 0; i < result.Length; i++)
                result[i] = (ushort)(networkBytes[i * 2] << 8 | networkBytes[i * 2 + 1]);
            return result;
        }
    }
}
