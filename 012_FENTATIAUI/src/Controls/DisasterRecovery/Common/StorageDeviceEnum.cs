/*
 * Storage devices with None last, so the zero default is MicroSd, not None.
 */
namespace FENTATIA.UI.Controls.DisasterRecovery.Common {
    public enum StorageDeviceEnum { MicroSd, Usb, Remote, None }
}
