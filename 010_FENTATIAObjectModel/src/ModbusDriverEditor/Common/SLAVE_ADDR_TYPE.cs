namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

/// <summary>
/// FIXED is 0, CONSECUTIVE 1 and FREE 2, by declaration order.
/// </summary>
public enum SLAVE_ADDR_TYPE
{
    FIXED,
    CONSECUTIVE,
    FREE,
    // Names the driver editor's panels (012 Controls/ModbusDriverEditor) give them.
    FIX = FIXED, COSECUTIVE = CONSECUTIVE, MASTER_SLAVE = 3
}
