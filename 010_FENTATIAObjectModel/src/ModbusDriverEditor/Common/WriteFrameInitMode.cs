using System.ComponentModel;

namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

/// <summary>
/// ByRead is 0 and shows as "Read"; ByValue is 1 and shows as "Value".
/// </summary>
public enum WriteFrameInitMode
{
    [Description("Read")] ByRead,
    [Description("Value")] ByValue,
    // Names the driver editor's panels (012 Controls/ModbusDriverEditor) give them.
    UseInitialValue = ByValue
}
