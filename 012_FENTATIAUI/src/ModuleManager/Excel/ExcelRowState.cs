namespace FENTATIA.UI.ModuleManager.Excel
{
    /// <summary>
    /// Validation state of an imported Excel row; the S number prefix matches declaration order.
    /// </summary>
    public enum ExcelRowState
    {
        /// <summary>
        /// Initial state
        /// </summary>
        S00Init,
        /// <summary>
        /// Part number Error
        /// </summary>
        S01PnErr,
        /// <summary>
        /// Serial number Error
        /// </summary>
        S02SinErr,
        /// <summary>
        /// Serial number not Exist
        /// </summary>
        S03SinNull,
        /// <summary>
        /// Serial number Exists Only in Excel
        /// </summary>
        S04SinExistExcel,
        /// <summary>
        /// Serial Number str valid for add
        /// </summary>
        S05SinNew,
        /// <summary>
        /// Serial number Exist in Project
        /// </summary>
        S06SinExist,
        /// <summary>
        /// Serial number Exist in Project with different data
        /// </summary>
        S07SinExistDiff,
        /// <summary>
        /// Serial number Duplicated in excel and Project
        /// </summary>
        S08SinDuplicated,
        /// <summary>
        /// Signal id > 0
        /// </summary>
        S09Sig,
        /// <summary>
        /// Signal id > 0 and not in project also Cnfoutput
        /// </summary>
        S10SigNew,
        /// <summary>
        /// Signal id > 0 in project also Cnfoutput
        /// </summary>
        S11SigExist,
        /// <summary>
        /// Signal id > 0 in project but diff
        /// </summary>
        S12SigExistDiff,
        /// <summary>
        /// Signal id > 0 and in other Subnet
        /// </summary>
        S13SigErr,
    }
}
