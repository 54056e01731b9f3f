/*
 * Serial parity choices with one-letter names, each carrying the full word in a Description
 * attribute.
 */
using System.ComponentModel;

namespace FENTATIA.Model.ModbusDrivers
{
    public static class ConnectionEnum
    {
        public enum ParityEnum
        {
            [Description("NONE")]
            N = 0,
            [Description("EVEN")]
            E = 1,
            [Description("ODD")]
            O = 2
        }
    }
}
