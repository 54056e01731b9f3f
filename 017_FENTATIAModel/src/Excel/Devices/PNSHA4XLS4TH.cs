/*
 * Maps an integer ordinal to an ObjEnum member of the SHA4XLS4TH device through one switch
 * expression that keeps no state, covering the device, four push-button inputs, humidity,
 * temperature, four LED outputs and status.
 */
namespace FENTATIA.Model.Excel.Devices;

using FENTATIA.Model.ToolBehaviour.ObjectTypes;

public static class PNSHA4XLS4TH
{
    /// <summary>
    /// The order is fixed: 1 to 4 are the inputs, 5 humidity, 6 temperature, 7 to 10 LED outputs 1
    /// to 4 and 11 the status. For example, 9 gives SHA4XLS4THDigOutLedOut3, and 12 or any negative
    /// value gives ObjEnum.Default.
    /// </summary>
    public static ObjectTypes.ObjEnum GetObjEnumFromExcelOrdinal(int o) =>
        o switch
        {
            0 => ObjectTypes.ObjEnum.SHA4XLS4TH,
            1 => ObjectTypes.ObjEnum.SHA4XLS4THPushButtonIn1,
            2 => ObjectTypes.ObjEnum.SHA4XLS4THPushButtonIn2,
            3 => ObjectTypes.ObjEnum.SHA4XLS4THPushButtonIn3,
            4 => ObjectTypes.ObjEnum.SHA4XLS4THPushButtonIn4,
            5 => ObjectTypes.ObjEnum.SHA4XLS4THHumidityDef,
            6 => ObjectTypes.ObjEnum.SHA4XLS4THTemperatureRangeT_40_80,
            7 => ObjectTypes.ObjEnum.SHA4XLS4THDigOutLedOut1,
            8 => ObjectTypes.ObjEnum.SHA4XLS4THDigOutLedOut2,
            9 => ObjectTypes.ObjEnum.SHA4XLS4THDigOutLedOut3,
            10 => ObjectTypes.ObjEnum.SHA4XLS4THDigOutLedOut4,
            11 => ObjectTypes.ObjEnum.SHA4XLS4THStatus,
            _ => ObjectTypes.ObjEnum.Default,
        };
}
