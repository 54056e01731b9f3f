namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

/// <summary>
/// State of a driver in the driver editor.
/// </summary>
public enum StatusCodeEnum
{
}
