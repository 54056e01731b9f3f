/*
 * Groups the storage types under a static class, so they are referenced as Enum.StorageType.
 */
namespace FENTATIA.Remote.DisasterRecovery.MessageBodies.Common
{
    public static class Enum
    {
        public enum StorageType
        {
            MicroSd,
            Usb,
            Remote,
            None,
        }
    }
}
