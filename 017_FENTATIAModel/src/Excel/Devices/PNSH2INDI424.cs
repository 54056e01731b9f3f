/*
 * Maps an integer ordinal to an ObjEnum member of the SH2INDI424 device through a switch
 * expression that keeps no state.
 */
namespace FENTATIA.Model.Excel.Devices;

using FENTATIA.Model.ToolBehaviour.ObjectTypes;

public static class PNSH2INDI424
{
    /// <summary>
    /// For example, 3 returns SH2INDI424CounterSwitchPushButtonIn3 and 5 the status member, while 6
    /// or -1 falls through to ObjEnum.Default.
    /// </summary>
    public static ObjectTypes.ObjEnum GetObjEnumFromExcelOrdinal(int o) =>
        o switch
        {
            0 => ObjectTypes.ObjEnum.SH2INDI424,
            1 => ObjectTypes.ObjEnum.SH2INDI424CounterSwitchPushButtonIn1,
            2 => ObjectTypes.ObjEnum.SH2INDI424CounterSwitchPushButtonIn2,
            3 => ObjectTypes.ObjEnum.SH2INDI424CounterSwitchPushButtonIn3,
            4 => ObjectTypes.ObjEnum.SH2INDI424CounterSwitchPushButtonIn4,
            5 => ObjectTypes.ObjEnum.SH2INDI424Status,
            _ => ObjectTypes.ObjEnum.Default,
        };
}
