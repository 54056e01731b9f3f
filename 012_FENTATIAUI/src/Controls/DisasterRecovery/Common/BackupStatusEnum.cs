/*
 * Four backup states; Running is zero, so an unset value reads as Running.
 */
namespace FENTATIA.UI.Controls.DisasterRecovery.Common {
    public enum BackupStatusEnum { Running, End, Stopped, Error }
}
