namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

/// <summary>
/// NONE is -1, so MIN starts at 0, AVG is 1 and MAX is 2.
/// </summary>
public enum VariableTypeEnum
{
    NONE = -1,
    MIN,
    AVG,
    MAX,
    // Names the driver editor's panels (012 Controls/ModbusDriverEditor) give them.
    Min = MIN, Avg = AVG, Max = MAX
}
