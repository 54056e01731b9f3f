/*
 * DownloadEnum tracks a download through file transfer and activation, with their failure states.
 * DownloadFlagEnum holds bit options: D01 to D04 are writes, and D05 to D08 skip steps.
 */
using System;

namespace FENTATIA.Model.CtrlManager.Download
{
    public enum DownloadEnum
    {
        Idle,
        FileTransfer,
        FileTransferErr,
        Activating,
        Activated,
        ActivatedErr,
        ActivatedTimeout,
        DisconnectedErr,
        AbortErr
    }

    /// <summary>
    /// Options combine bitwise; for example D05SkipDownloadFile | D06SkipActivate = 48.
    /// </summary>
    [Flags]
    public enum DownloadFlagEnum
    {
        D00None = 0,
        D01OrphanWidup = 1,
        D02WriteEepromSmart = 2,
        D03WriteEepromWidup = 4,
        D04WriteEepromRadio = 8,

        D05SkipDownloadFile = 16,
        D06SkipActivate = 32,
        D07SkipRestore = 64,
        D08SkipHsBusProgramming = 128
    }
}
