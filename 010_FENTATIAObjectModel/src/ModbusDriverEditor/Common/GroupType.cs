namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

/// <summary>
/// Kind of a group of driver variables; it decides the group's phase and instrument type.
/// </summary>
public enum GroupType
{
    GENERIC,
    DIGITAL_IN,
    DIGITAL_OUT,
    ANALOGUE_OUT,
    CFGMONODIFF,
    CFGMONOSAME,
    FIXED_L1,
    FIXED_L2,
    FIXED_L3,
    TRIPHASE,
    DC,
    INVERTER,
    NRG_SLAVE
}
