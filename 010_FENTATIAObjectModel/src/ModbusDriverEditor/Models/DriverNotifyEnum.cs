/*
 * Notification codes numbered by position, from ErrorInternal at 0 to InvalidFile at 9; each
 * name's prefix tells which step raised it.
 */
namespace FENTATIA.ObjectModel.ModbusDriverEditor.Models;

public enum DriverNotifyEnum
{
    ErrorInternal,
    BuildErrorMissingPortParameters,
    BuildErrorVoidDriver,
    BuildErrorVoidConfiguration,
    BuildErrorVoidGroup,
    BuildWarningSplitVariables,
    SaveErrorVersionExists,
    SaveErrorOldVersion,
    ImportErrorFrames,
    InvalidFile
}
