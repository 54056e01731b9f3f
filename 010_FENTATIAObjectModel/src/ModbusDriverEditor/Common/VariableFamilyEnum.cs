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
    None = Electric,
    // Names the driver editor's panels (012 Controls/ModbusDriverEditor) give them.
    Multistate = MultiState, System = Electric, AnaIn = Generic, AnalogueData = Generic, DigIn = Digital, AVariable = 10, AnaAlm = 11, BitField = 12, Bitfield = BitField, DigAlm = 13, DigSw = 14, LongData = 15, MultiRegister = 16, SimpleRegister = 17, ascii = 18
}
