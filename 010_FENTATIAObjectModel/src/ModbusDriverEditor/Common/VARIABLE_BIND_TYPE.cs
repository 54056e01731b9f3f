namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

/// <summary>
/// WEAK_DEPENDENCY is 0 and is therefore the default value.
/// </summary>
public enum VARIABLE_BIND_TYPE
{
    WEAK_DEPENDENCY,
    STRICT_DEPENDENCY
}
