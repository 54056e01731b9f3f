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
    NRG_SLAVE,
    // The kinds the model gives the groups of its modules (ModuleHelper, ObjectTypeManager): the
    // export groups of a Modbus driver pick the object types of their variables by their own tables.
    Normal, Standard = Normal, Multi, MultiIn, Electrical, Load, UwpType2,
    ModbusDriverExportOutput, ModbusDriverExportOutputEnum, ModbusDriverExportInputEnum,
    // The kinds the Modbus groups option tells apart (phases, sub-slave) for an instrument's groups.
    AdvancedHeaders, AdvancedHeadersGrouped, AssociatedVariables, AssociatedVariablesGrouped,
    AssociatedVariablesPhase, AssociatedVariablesDatalogger, Binary32Bit,
    // The kinds the tool gives the groups it adds to a driver (ModbusDrivers).
    Undef, SubDevice, SubDeviceComplex, SubDeviceConnectorFull1, SubDeviceConnectorFull2, SubDeviceConnectorFull3,
    // The group types of a driver file by their position (DriverDctManager casts the file's type number).
    SECOND = 1, THIRD = 2, FOURTH = 3, FIFTH = 4, SIXTH = 5, NINTH = 8, TENTH = 9,
    // The kind the driver editor gives a group the user adds.
    Add = Undef
}
