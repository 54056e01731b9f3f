namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

/// <summary>
/// Values are explicit with gaps at 2, 3 and 6.
/// </summary>
public enum VAROPTYPE
{
    COUNTER = 0,
    AVG = 1,
    SWAP = 4,
    SCALE = 5,
    INFO = 7,
    DMD = 8,
    DIGITAL = 9,
    MULTISTATE = 10,
    // A variable the device only reports (typed as an alert when digital); the next free code.
    ReadOnly = 11,
    // A variable the driver both reads and writes (the Modbus gateway's registers); the next free code.
    READ_WRITE = 12,
    // Names the driver editor gives them when it adds a variable (Int16: a plain averaged value).
    Digitvar = DIGITAL,
    Multivar = MULTISTATE,
    Int16 = AVG,
    // Names the driver editor's panels (012 Controls/ModbusDriverEditor) give them.
    Digital = DIGITAL, MultiStage = MULTISTATE, BindedVariable = 20, Int = 21, Real = 22, RealTimeVariable = 23, String = 24, VAR = 25
}
