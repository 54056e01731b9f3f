/*
 * Integer constants with the same values as ProtectionFlags for masking a raw protection word,
 * e.g. 0x8005 & ProtectBitMask = 0x0005, meaning download and controller name are protected.
 */
namespace FENTATIA.IO.RemoteCommands.Protection
{

    public static class ProtectionBits
    {
        public const int ChangesEnabled = 0x8000;
        public const int SuperSecurityActive = 0x4000;
        public const int ProtectBitMask = 0x3FFF;
        public const int ProtectALL = 0x3FFF;
        public const int ProtectCfgDownload = 0x0001;
        public const int ProtectCfgUpload = 0x0002;
        public const int ProtectControllerName = 0x0004;
        public const int ProtectIpSettings = 0x0008;
        public const int ProtectHourSettings = 0x0010;
        public const int ProtectDdnsSettings = 0x0020;
    }
}
