/*
 * Running operation kinds with None first, so an unset value means None.
 */
namespace FENTATIA.UI.Controls.DisasterRecovery.Common {
    public enum RunningOperationEnum { None, Backup, FastBackup, Restore }
}
