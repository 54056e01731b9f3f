/*
 * Device flag word grouped by hex digit: kind bits, 0x10 presence, bus family bits, Has capability
 * bits and 0x100000 errors; e.g. 0x10411 = HasSin | IsDupline | IsPresent | IsModule.
 */
using System;

namespace FENTATIA.IO.RemoteCommands.Notifications.Configuration
{
    [Flags]
    public enum DeviceFlags
    {
        IsModule = 0x00001,
        IsSubnet = 0x00002,
        IsVirtual = 0x00004,
        IsBridge = 0x00008,

        IsPresent = 0x00010,

        IsSmartDupline = 0x00100,
        IsWiDup = 0x00200,
        IsDupline = 0x00400,
        IsCarpark = 0x00800,
        IsDali = 0x01000,
        IsLoRa = 0x02000,

        HasSin = 0x10000,
        HasFamilySubfamily = 0x20000,
        HasNetworkAddress = 0x40000,
        HasEepromTables = 0x80000,

        HasErrorsFlag = 0x100000,
    }
}
