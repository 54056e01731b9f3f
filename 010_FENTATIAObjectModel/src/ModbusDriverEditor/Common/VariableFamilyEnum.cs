namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

/// <summary>
/// Electric is 0, so it is the default family.
/// </summary>
public enum VariableFamilyEnum
{
    Electric,
    Generic,
    Control,
    Info,
    Digital,
    MultiState,
    // A constant of the driver: never read from the device (NotReal).
    Constant,
    // Names the driver editor gives them: control variables, plain (generic, analog) inputs, and no
    // family (the default).
    Internal_CTRLVAR = Control,
    Input = Generic,
    ANALOG = Generic,
    None = Electric
}
