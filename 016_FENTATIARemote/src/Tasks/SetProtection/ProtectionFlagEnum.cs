/*
 * Bit-flag enums for protection: one holds actions that can be combined, the other says which
 * operations are protected.
 */
using System;

namespace FENTATIA.Remote.Tasks.SetProtection
{
    [Flags]
    public enum ProtectionActionEnum
    {
        NoAction = 0,
        ChangeProtectionFlags = 1,
        EnableChanges = 1 << 1, //2
        DisableChanges = 1 << 2, //4
        ChangePassword = 1 << 3, //8
        RemoveAll = 1 << 4, //16
    }

    [Flags]
    public enum ProtectionFlagEnum
    {
        None = 0, // no flag, everything is unprotected
        ProtectCfgDownload = 1, // protect the config download
        ProtectCfgUpload = 1 << 1, //2
        ProtectControllerCommand = 1 << 2, //4
        /// <summary>
        /// For example, 32773 is ChangesEnabled plus ProtectCfgDownload and
        /// ProtectControllerCommand (32768 + 1 + 4).
        /// </summary>
        ChangesEnabled = 1 << 15, //32768
    }
}
