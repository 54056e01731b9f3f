/*
 * Maps an integer ordinal to an ObjEnum member of SHSUTD with a switch expression that keeps no
 * state.
 */
namespace FENTATIA.Model.Excel.Devices;

using FENTATIA.Model.ToolBehaviour.ObjectTypes;

public static class PNSHSUTD
{
    /// <summary>
    /// Ordinal 1 is the temperature, 2 the status, and 3 or any negative value returns
    /// ObjEnum.Default.
    /// </summary>
    public static ObjectTypes.ObjEnum GetObjEnumFromExcelOrdinal(int o) =>
        o switch
        {
            0 => ObjectTypes.ObjEnum.SHSUTD,
            1 => ObjectTypes.ObjEnum.SHSUTDTemperatureRangeT_40_80,
            2 => ObjectTypes.ObjEnum.SHSUTDStatus,
            _ => ObjectTypes.ObjEnum.Default,
        };
}
