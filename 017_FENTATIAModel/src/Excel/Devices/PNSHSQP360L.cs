/*
 * Maps an integer ordinal to an ObjEnum member of SHSQP360L, covering its presence, movement,
 * alarm, lux, two LED and status members, through a switch expression that keeps no state.
 */
namespace FENTATIA.Model.Excel.Devices;

using FENTATIA.Model.ToolBehaviour.ObjectTypes;

public static class PNSHSQP360L
{
    /// <summary>
    /// Ordinals 1 to 3 are the PIR members, 4 lux, 5 the white LED, 6 the blue LED and 7 the
    /// status. For example, 6 gives SHSQP360LDigOutLedLedBlue, and 8 gives ObjEnum.Default.
    /// </summary>
    public static ObjectTypes.ObjEnum GetObjEnumFromExcelOrdinal(int o) =>
        o switch
        {
            0 => ObjectTypes.ObjEnum.SHSQP360L,
            1 => ObjectTypes.ObjEnum.SHSQP360LPirPresenceDef,
            2 => ObjectTypes.ObjEnum.SHSQP360LPirMovementDef,
            3 => ObjectTypes.ObjEnum.SHSQP360LPirAlarmDef,
            4 => ObjectTypes.ObjEnum.SHSQP360LLuxRangeL_0_100K,
            5 => ObjectTypes.ObjEnum.SHSQP360LDigOutLedLedWhite,
            6 => ObjectTypes.ObjEnum.SHSQP360LDigOutLedLedBlue,
            7 => ObjectTypes.ObjEnum.SHSQP360LStatus,
            _ => ObjectTypes.ObjEnum.Default,
        };
}
