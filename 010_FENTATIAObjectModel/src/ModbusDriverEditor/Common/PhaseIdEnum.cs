/*
 * TRIPHASE is 0, so each line member's value equals its number; for example, L2 is 2.
 */
namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

public enum PhaseIdEnum
{
    TRIPHASE,
    L1,
    L2,
    L3
}
