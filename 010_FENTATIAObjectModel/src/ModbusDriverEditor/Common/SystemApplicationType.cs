namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

/// <summary>
/// ALL is 0 and so is the default value, ahead of EM and PV.
/// </summary>
public enum SystemApplicationType
{
    ALL,
    EM,
    PV
}
