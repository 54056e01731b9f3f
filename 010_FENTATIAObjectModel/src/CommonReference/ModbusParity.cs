/*
 * Holds string constants for Modbus serial settings in three classes. ModbusParity gives the
 * parity names None, Even and Odd. The other two give the default stop bit, "1", and the default
 * baud rate, "9600", both as text.
 */
#region Using Directives

using System;
#endregion

namespace FENTATIA.ObjectModel.CommonReference
{
    public static class ModbusParity
    {
        #region Constants
        public const String None = "None";
        public const String Even = "Even";
        public const String Odd = "Odd";
        #endregion //Constants
    }

   public static class ModbusStopBit
    {
        #region Constants
        public const String Default = "1";
        #endregion //Constants
    }

    public static class ModbusBaudRate
    {
        #region Constants
        public const String Default = "9600";
        #endregion //Constants
    }
}
