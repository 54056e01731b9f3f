/*
 * Maps an integer ordinal to an ObjEnum member of SHPOUTV224 with one switch expression that keeps
 * no state.
 */
namespace FENTATIA.Model.Excel.Devices;

using FENTATIA.Model.ToolBehaviour.ObjectTypes;

public static class PNSHPOUTV224
{
    /// <summary>
    /// Ordinals 1 and 2 are the 10V outputs and 3 is presence; no status member is mapped here, so
    /// 4 and above return ObjEnum.Default.
    /// </summary>
    public static ObjectTypes.ObjEnum GetObjEnumFromExcelOrdinal(int o) =>
        o switch
        {
            0 => ObjectTypes.ObjEnum.SHPOUTV224,
            1 => ObjectTypes.ObjEnum.SHPOUTV224Output10VOut1,
            2 => ObjectTypes.ObjEnum.SHPOUTV224Output10VOut2,
            3 => ObjectTypes.ObjEnum.SHPOUTV224PresenceDef,
            _ => ObjectTypes.ObjEnum.Default,
        };
}
