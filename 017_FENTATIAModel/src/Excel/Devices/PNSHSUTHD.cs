/*
 * Maps an integer ordinal to an ObjEnum member of SHSUTHD with a switch expression that keeps no
 * state.
 */
namespace FENTATIA.Model.Excel.Devices;

using FENTATIA.Model.ToolBehaviour.ObjectTypes;

public static class PNSHSUTHD
{
    /// <summary>
    /// Ordinal 1 is the temperature, 2 the humidity and 3 the status; 4 or any negative value falls
    /// through to ObjEnum.Default.
    /// </summary>
    public static ObjectTypes.ObjEnum GetObjEnumFromExcelOrdinal(int o) =>
        o switch
        {
            0 => ObjectTypes.ObjEnum.SHSUTHD,
            1 => ObjectTypes.ObjEnum.SHSUTHDTemperatureRangeT_40_80,
            2 => ObjectTypes.ObjEnum.SHSUTHDHumidityDef,
            3 => ObjectTypes.ObjEnum.SHSUTHDStatus,
            _ => ObjectTypes.ObjEnum.Default,
        };
}
