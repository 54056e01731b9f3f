namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

/// <summary>
/// Size of the unit a driver's addresses count in.
/// </summary>
public enum ADDRESS_MAPPING_MODE
{
    WORD
}
