namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

/// <summary>
/// WEAK_DEPENDENCY is 0 and is therefore the default value.
/// </summary>
public enum VARIABLE_BIND_TYPE
{
    WEAK_DEPENDENCY,
    STRICT_DEPENDENCY,
    // A variable worked out from other variables (its formula operands and control variable).
    CALCULATIONS,
    // Names the driver editor's panels (012 Controls/ModbusDriverEditor) give them.
    BindingVariable = STRICT_DEPENDENCY, ValueOnly = WEAK_DEPENDENCY
}
