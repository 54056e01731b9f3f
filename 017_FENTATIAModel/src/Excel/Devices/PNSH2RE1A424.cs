/*
 * Converts an integer ordinal into the matching ObjEnum member for SH2RE1A424, using a single
 * switch expression that keeps no state.
 */
namespace FENTATIA.Model.Excel.Devices;

using FENTATIA.Model.ToolBehaviour.ObjectTypes;

public static class PNSH2RE1A424
{
    /// <summary>
    /// Ordinals 1 to 4 select relay outputs 1 to 4 in order, and 5 selects the status; any value
    /// outside 0 to 5 returns ObjEnum.Default.
    /// </summary>
    public static ObjectTypes.ObjEnum GetObjEnumFromExcelOrdinal(int o) =>
        o switch
        {
            0 => ObjectTypes.ObjEnum.SH2RE1A424,
            1 => ObjectTypes.ObjEnum.SH2RE1A424DigOutReleOut1,
            2 => ObjectTypes.ObjEnum.SH2RE1A424DigOutReleOut2,
            3 => ObjectTypes.ObjEnum.SH2RE1A424DigOutReleOut3,
            4 => ObjectTypes.ObjEnum.SH2RE1A424DigOutReleOut4,
            5 => ObjectTypes.ObjEnum.SH2RE1A424Status,
            _ => ObjectTypes.ObjEnum.Default,
        };
}
