using System.ComponentModel;

namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

/// <summary>
/// The Description holds the one-letter code: NONE gives "N", EVEN "E", ODD "O".
/// </summary>
public enum ParityEnum
{
    [Description("N")] NONE,
    [Description("E")] EVEN,
    [Description("O")] ODD,
    // Names the driver editor's panels (012 Controls/ModbusDriverEditor) give them.
    None = NONE, Even = EVEN, Odd = ODD
}
