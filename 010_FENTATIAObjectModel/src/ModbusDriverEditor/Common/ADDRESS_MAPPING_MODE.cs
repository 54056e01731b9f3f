namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

/// <summary>
/// Size of the unit a driver's addresses count in; the value is its length in bytes, so a WORD
/// address steps over one 2-byte register.
/// </summary>
public enum ADDRESS_MAPPING_MODE
{
    WORD = 2,
    // Names the driver editor gives the address sizes it offers.
    SIZE_ONE = 1,
    SIZE_TWO = WORD
}
