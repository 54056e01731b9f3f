/*
 * Maps an integer ordinal to an ObjEnum member of SHPINV2T1P124 with one switch expression that
 * keeps no state.
 */
namespace FENTATIA.Model.Excel.Devices;

using FENTATIA.Model.ToolBehaviour.ObjectTypes;

public static class PNSHPINV2T1P124
{
    /// <summary>
    /// Ordinals 1 and 2 are the two 10V inputs, 3 the temperature, 4 the potentiometer and 5 the
    /// status. For example, 4 returns SHPINV2T1P124PotentiometerDef, while 6 returns
    /// ObjEnum.Default.
    /// </summary>
    public static ObjectTypes.ObjEnum GetObjEnumFromExcelOrdinal(int o) =>
        o switch
        {
            0 => ObjectTypes.ObjEnum.SHPINV2T1P124,
            1 => ObjectTypes.ObjEnum.SHPINV2T1P124Input10VIn1,
            2 => ObjectTypes.ObjEnum.SHPINV2T1P124Input10VIn2,
            3 => ObjectTypes.ObjEnum.SHPINV2T1P124TemperatureRangeT_10_85,
            4 => ObjectTypes.ObjEnum.SHPINV2T1P124PotentiometerDef,
            5 => ObjectTypes.ObjEnum.SHPINV2T1P124Status,
            _ => ObjectTypes.ObjEnum.Default,
        };
}
