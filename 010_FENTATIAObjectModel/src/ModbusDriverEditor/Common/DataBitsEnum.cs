/*
 * Data-bit settings whose Description holds the bit count; ordinals start at 0, so BIT8 is 3.
 */
using System.ComponentModel;

namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

public enum DataBitsEnum
{
    [Description("5")] BIT5,
    [Description("6")] BIT6,
    [Description("7")] BIT7,
    [Description("8")] BIT8,
    [Description("9")] BIT9
}
