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
    Add = Undef,
    // Names the driver editor's panels (012 Controls/ModbusDriverEditor) give them.
    Electric = Electrical, DigitalInputs = DIGITAL_IN, DigitalOutputs = DIGITAL_OUT, InverterList = INVERTER, ThreePhaseList = TRIPHASE, SingleL1List = FIXED_L1, SingleL2List = FIXED_L2, SingleL3List = FIXED_L3, DifferentialEnergyMeter = CFGMONODIFF, DifferentialEnergyMeterList = CFGMONODIFF, AngleCos = 100, Answers, Binary, CommandCoil, CurrentRms, Decimal, Defective, Energy, FeedbackCoil, InputBitMap, MultiAnalog, MultiDigital, MultiFloat, OemControl, OemStatus, OutputBitMap, OutputCoil, Power, PowerFactor, Questionary, ReadFrameType, SensorList, SingleDigital, SingleFloat, SingleL1LiveList, SingleL2LiveList, TensionRms, TransactionType, WrMultipleType, WrSingleType, WriteFrameType
}
