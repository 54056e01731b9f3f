/*
 * Maps an integer ordinal to an ObjEnum member of SHPINNI2 with one switch expression that keeps
 * no state.
 */
namespace FENTATIA.Model.Excel.Devices;

using FENTATIA.Model.ToolBehaviour.ObjectTypes;

public static class PNSHPINNI2
{
    /// <summary>
    /// Only 0 to 3 are recognised: 1 and 2 are the two temperature inputs and 3 is the status, so 4
    /// yields ObjEnum.Default.
    /// </summary>
    public static ObjectTypes.ObjEnum GetObjEnumFromExcelOrdinal(int o) =>
        o switch
        {
            0 => ObjectTypes.ObjEnum.SHPINNI2,
            1 => ObjectTypes.ObjEnum.SHPINNI2TemperatureRangeT_130_250_In1,
            2 => ObjectTypes.ObjEnum.SHPINNI2TemperatureRangeT_130_250_In2,
            3 => ObjectTypes.ObjEnum.SHPINNI2Status,
            _ => ObjectTypes.ObjEnum.Default,
        };
}
