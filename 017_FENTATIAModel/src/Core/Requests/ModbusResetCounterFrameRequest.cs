using System;
using System.Globalization;

namespace FENTATIA.Model.Core.Requests
{
    /// <summary>
    /// Resets a counter of a Modbus meter by writing zeros into its reset registers. The text form
    /// is "ModbusResetCounterFrameRequest(StartAddress=3000h, ModbusWords=1)": the start address in
    /// hexadecimal with a trailing h (or decimal without it) and the number of 16-bit words.
    /// </summary>
    public class ModbusResetCounterFrameRequest : SignalRequest
    {
        public ushort StartAddress { get; private set; }

        /// <summary>
        /// How many 16-bit registers are written from StartAddress (1 unless set).
        /// </summary>
        public int ModbusWords { get; private set; } = 1;

        /// <summary>
        /// Reads "StartAddress=..." and "ModbusWords=..." (names without regard to case). A
        /// missing start address, an unknown name or a value that does not parse is an error.
        /// </summary>
        public override void SetupParameters(string[] parameters)
        {
            bool hasStart = false;
            foreach (var parameter in parameters ?? new string[0])
            {
                var parts = parameter.Split('=');
                if (parts.Length != 2)
                    throw new ArgumentException("Parameter without a value: " + parameter, nameof(parameters));

                var name = parts[0].Trim();
                var value = parts[1].Trim();
                if (name.Equals("StartAddress", StringComparison.OrdinalIgnoreCase))
                {
                    StartAddress = ParseAddress(value);
                    hasStart = true;
                }
                else if (name.Equals("ModbusWords", StringComparison.OrdinalIgnoreCase))
                {
                    int words;
                    if (!int.TryParse(value, NumberStyles.None, CultureInfo.InvariantCulture, out words) || words < 1)
                        throw new ArgumentException("ModbusWords must be a positive number: " + value, nameof(parameters));
                    ModbusWords = words;
                }
                else
                {
                    throw new ArgumentException("Unknown parameter: " + name, nameof(parameters));
                }
            }

            if (!hasStart)
                throw new ArgumentException("StartAddress is missing", nameof(parameters));
        }

        private static ushort ParseAddress(string value)
        {
            ushort address;
            bool ok = value.EndsWith("h", StringComparison.OrdinalIgnoreCase)
                ? ushort.TryParse(value.Substring(0, value.Length - 1), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out address)
                : ushort.TryParse(value, NumberStyles.None, CultureInfo.InvariantCulture, out address);
            if (!ok)
                throw new ArgumentException("StartAddress is not a register address: " + value);
            return address;
        }
    }
}
