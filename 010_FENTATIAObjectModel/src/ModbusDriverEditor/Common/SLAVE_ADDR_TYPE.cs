namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

/// <summary>
/// FIXED is 0, CONSECUTIVE 1 and FREE 2, by declaration order.
/// </summary>
public enum SLAVE_ADDR_TYPE
{
    FIXED,
    CONSECUTIVE,
    FREE
}
