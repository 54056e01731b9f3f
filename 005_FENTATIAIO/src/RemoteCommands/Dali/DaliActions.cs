/*
 * Dali action codes, advanced and ballast action codes, diagnostic bits and device types, each
 * enum in its own numeric range.
 */
using System;

namespace FENTATIA.IO.RemoteCommands.Dali
{
    public enum DaliActions 
    {
        StopSetup = 0x0001,
        StartSetupFull = 0x0002,
        StartSetupIncremental = 0x0003
    }

    public enum DaliActionsAdvanced
    { 
        /// <summary>
        /// Advanced actions run contiguously from 0xC8 (200) to 0xD5 (213), clear of ballast codes
        /// 0x64 to 0x66 and of DaliActions 1 to 3.
        /// </summary>
        ShortAddresses_Scan = 0xC8,
        ShortAddresses_FindConflicts = 0xC9,
        RndAddress_Discovery = 0xCA,
        ShortAddress_SolveConflicts = 0xCB,
        ShortAddresses_SolveAllConflicts = 0xCC,
        RndAddress_SelectNext = 0xCD,
        SelectedRnd_TurnOn = 0xCE,
        SelectedRnd_TurnOff = 0xCF,
        SelectedRnd_DeleteAddress = 0xD0,
        SelectedRnd_StoreAddress = 0xD1,
        ShortAddress_Test = 0xD2,
        ShortAddresses_Swap = 0xD3,
        ReadRamOutputTable = 0xD4,
        ExecDirectDaliCmd = 0xD5
    }

    public enum BallastActions
    {
        TurnOff = 0x64,
        TurnOn = 0x65,
        ResetShortAddresses = 0x66
    }

    /// <summary>
    /// Diagnostic byte: top bits flag address problems, the low nibble holds test results with D at
    /// bit 0 and A at bit 3, e.g. 0x81 = ConflictShortAddress | TestResD.
    /// </summary>
    [Flags]
    public enum DiagnosticInfo : byte
    {
        ConflictShortAddress = 0x80,
        MissingShortAddress = 0x40,
        NotUsedA = 0x20,
        NotUsedB = 0x10,
        TestResD = 0x01,
        TestResC = 0x02,
        TestResB = 0x04,
        TestResA = 0x08
    }

    public enum DeviceType
    {
        FluorescentLamp = 0x0,
        EmergencyLighting = 0x1,
        HidLamps = 0x2,
        LowVoltageHalogenLamps = 0x3,
        DimmingOfIncandescentLamps = 0x4,
        E4inToE2 = 0x5,
        LightEmittingDiodes = 0x6,
    }

}
