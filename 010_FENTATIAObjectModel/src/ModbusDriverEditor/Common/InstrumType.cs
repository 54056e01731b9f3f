/*
 * Instrument types with fixed numbers. No member takes 5 or 6, and UNKNOWN is 13, right after
 * IT_ANALOGUE_OUT.
 */
namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

public enum InstrumType
{
    IT_VMU_M = 0,
    IT_VMU_ML = 1,
    IT_ENERGYM = 2,
    IT_INVERTER = 3,
    IT_VIRTEM = 4,
    IT_GENERIC = 7,
    IT_ENERGYM_DC = 8,
    IT_VIRTENERGYM_DC = 9,
    IT_DIGITAL_IN = 10,
    IT_DIGITAL_OUT = 11,
    IT_ANALOGUE_OUT = 12,
    UNKNOWN = 13
}
