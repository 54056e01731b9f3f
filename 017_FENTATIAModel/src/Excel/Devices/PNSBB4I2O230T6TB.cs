namespace FENTATIA.Model.Excel.Devices;

using FENTATIA.Model.ToolBehaviour.ObjectTypes;

/// <summary>
/// Maps a spreadsheet row's position within a PNSBB4I2O230T6TB block to its object type: device,
/// four switch inputs, two relay outputs (230 V), then status.
/// </summary>
public static class PNSBB4I2O230T6TB
{
    /// <summary>
    /// Ordinals outside 0..7, including negatives, yield Default rather than throwing.
    /// </summary>
    public static ObjectTypes.ObjEnum GetObjEnumFromExcelOrdinal(int o) =>
        o switch
        {
            0 => ObjectTypes.ObjEnum.SBB4I2O230T6TB,
            1 => ObjectTypes.ObjEnum.SBB4I2O230T6TBSwitchIn1,
            2 => ObjectTypes.ObjEnum.SBB4I2O230T6TBSwitchIn2,
            3 => ObjectTypes.ObjEnum.SBB4I2O230T6TBSwitchIn3,
            4 => ObjectTypes.ObjEnum.SBB4I2O230T6TBSwitchIn4,
            5 => ObjectTypes.ObjEnum.SBB4I2O230T6TBDigOutReleOut1,
            6 => ObjectTypes.ObjEnum.SBB4I2O230T6TBDigOutReleOut2,
            7 => ObjectTypes.ObjEnum.SBB4I2O230T6TBStatus,
            _ => ObjectTypes.ObjEnum.Default,
        };
}
