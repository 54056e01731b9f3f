/*
 * Two operations, Backup and Restore; Backup has value zero, the default.
 */
namespace FENTATIA.UI.Controls.DisasterRecovery.Common {
    public enum BakupOperationEnum { Backup, Restore }
}
