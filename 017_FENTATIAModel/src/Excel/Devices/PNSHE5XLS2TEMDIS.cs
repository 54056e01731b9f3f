/*
 * Maps an integer ordinal to an ObjEnum member for the SHE5XLS2TEMDIS device through a switch
 * expression that keeps no state.
 */
namespace FENTATIA.Model.Excel.Devices;

using FENTATIA.Model.ToolBehaviour.ObjectTypes;

public static class PNSHE5XLS2TEMDIS
{
    /// <summary>
    /// Ordinals 1 and 2 give the two temperature members, 3 and 4 the push-button inputs, 5 to 8
    /// the SHA4XLS2TEMDIS LED outputs 1 to 4 and 9 the status. For example, 7 returns
    /// SHA4XLS2TEMDISDigOutLedOut3, while 10 returns ObjEnum.Default.
    /// </summary>
    public static ObjectTypes.ObjEnum GetObjEnumFromExcelOrdinal(int o) =>
        o switch
        {
            0 => ObjectTypes.ObjEnum.SHE5XLS2TEMDIS,
            1 => ObjectTypes.ObjEnum.SHE5XLS2TEMDISTemperatureRangeT_50_100,
            2 => ObjectTypes.ObjEnum.SHE5XLS2TEMDISTemperatureRangeT_50_100Sys,
            3 => ObjectTypes.ObjEnum.SHE5XLS2TEMDISPushButtonTemdisIn1,
            4 => ObjectTypes.ObjEnum.SHE5XLS2TEMDISPushButtonTemdisIn2,
            5 => ObjectTypes.ObjEnum.SHA4XLS2TEMDISDigOutLedOut1,
            6 => ObjectTypes.ObjEnum.SHA4XLS2TEMDISDigOutLedOut2,
            7 => ObjectTypes.ObjEnum.SHA4XLS2TEMDISDigOutLedOut3,
            8 => ObjectTypes.ObjEnum.SHA4XLS2TEMDISDigOutLedOut4,
            9 => ObjectTypes.ObjEnum.SHE5XLS2TEMDISStatus,
            _ => ObjectTypes.ObjEnum.Default,
        };
}
