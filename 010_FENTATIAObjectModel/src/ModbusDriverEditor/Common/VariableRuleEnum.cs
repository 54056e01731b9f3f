using System.ComponentModel;

namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

/// <summary>
/// NONE maps to an empty Description; the others hold their comparison operator.
/// </summary>
public enum VariableRuleEnum
{
    [Description("")] NONE,
    [Description("=")] EQUAL,
    [Description(">")] GREATER_THAN,
    [Description("<")] LESS_THAN,
    [Description(">=")] GREATER_THAN_OR_EQUAL,
    [Description("<=")] LESS_THAN_OR_EQUAL,
    // The rules the driver editor offers for a variable: access and the value's arithmetic.
    [Description("Read")] READ,
    [Description("Write")] WRITE,
    [Description("+")] ADDITION,
    [Description("*")] MULTIPLICATION,
    [Description("Scaling")] SCALING,
    [Description("Rounding")] ROUNDING,
    // Names the driver editor's panels (012 Controls/ModbusDriverEditor) give them.
    None = NONE
}
