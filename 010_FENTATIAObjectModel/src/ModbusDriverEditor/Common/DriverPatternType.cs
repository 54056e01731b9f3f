namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

/// <summary>
/// The pattern a new driver is created from; None and NoPattern add no pattern groups.
/// </summary>
public enum DriverPatternType
{
    None,
    NoPattern,
    Custom,
    Generic,
    Advance,
    Digital,
    Totalizer,
    MonoPhaseEnergyMeter,
    ThreePhaseEnergyMeter,
    DC_Meter,
    DC_Generic,
    NRG_Driver,
    UNIVERSAL_MODBUS
}
