/*
 * Description holds the stop-bit count, which differs from the ordinal: STOP1 is 0 and STOP1_5 is
 * 1.
 */
using System.ComponentModel;

namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

public enum StopBitsEnum
{
    [Description("1")] STOP1,
    [Description("1.5")] STOP1_5,
    [Description("2")] STOP2
}
