/*
 * Result codes of the three command-line operations; Main casts the chosen value to int as the
 * process exit code.
 */
namespace FENTATIA.CommandLine
{
    public enum UwpOperationCode
    {
        operationOk = 0,
        noOperation = 1,
        errIpAddInvalid = 2,
        errSendFlagsInvalid = 3,
        errCfgInvalid = 4,
        errSaveInvalid = 5,
        errSaveAsInvalid = 6,
        errWriteInvalid = 7,
        errReadInvalid = 8,
        errCtrlConnection = 9,
    }
}
