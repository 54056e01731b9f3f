namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

/// <summary>
/// ALL is 0 and so is the default value, ahead of EM and PV.
/// </summary>
public enum SystemApplicationType
{
    ALL,
    EM,
    PV,
    // Names the driver editor's panels (012 Controls/ModbusDriverEditor) give them.
    Import = ALL
}
