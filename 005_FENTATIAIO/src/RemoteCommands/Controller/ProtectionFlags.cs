/*
 * Protection word bits: 0x8000 and 0x4000 carry state, ProtectAll 0x3FFF masks the fourteen low
 * protect bits, six of them named.
 */
namespace FENTATIA.IO.RemoteCommands.Controller
{

    public enum ProtectionFlags
    {
        ChangesEnabled = 0x8000,
        SuperSecurityActive = 0x4000,
        ProtectAll = 0x3FFF,
        ProtectCfgDownload = 0x0001,
        ProtectCfgUpload = 0x0002,
        ProtectControllerName = 0x0004,
        ProtectIpSettings = 0x0008,
        ProtectHourSettings = 0x0010,
        ProtectDdnsSettings = 0x0020,
    }
}
