/*
 * Firmware upgrade phases in order: preparing, file transfer, upgrading and rebooting, most with
 * done, error and timeout states, plus disconnect and abort errors.
 */
namespace FENTATIA.Model.CtrlManager.FwUpgrade
{
    public enum FwUpgradeEnum
    {
        Preparing,
        Prepared,
        PreparedErr,
        PreparedTimeout,

        FileTransfer,
        FileTransferErr,

        Upgrading,
        Upgraded,
        UpgradedErr,
        UpgradedTimeout,

        Rebooting,
        Rebooted,
        RebootedErr,
        RebootedTimeout,

        DisconnectedErr,
        AbortErr
    }
}
