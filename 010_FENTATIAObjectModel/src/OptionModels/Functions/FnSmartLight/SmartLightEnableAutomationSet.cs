#region Using Directives

using System;

#endregion //Using Directives

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight
{
    /// <summary>
    /// The name numbers do not match the bits: Enable2 is bit 0 and Enable1 is bit 1. Bit 10 is
    /// unused, and Enable12 is bit 11, value 2048.
    /// </summary>
    [Flags]
    public enum SmartLightEnableAutomationSet
    {
        Enable0_None = 0,
        Enable2_LightOn = 1 << 0,
        Enable1_LightOff = 1 << 1,
        Enable3_RoomPresenceOn = 1 << 2,
        Enable4_RoomPresenceOff = 1 << 3,
        Enable5_DayTimeOn = 1 << 4,
        Enable6_DayTimeOff = 1 << 5,
        Enable7_NightTimeOn = 1 << 6,
        Enable8_NightTimeOff = 1 << 7,
        Enable9_RtcOn = 1 << 8,
        Enable10_RtcOff = 1 << 9,
        Enable12_AndorOr = 1 << 11,

        // Names of the UI: no enable, and the enables joined by OR.
        None = Enable0_None,
        ENA_OR_ENABLED = Enable12_AndorOr,
        // The UI's name for no enable allowed (nothing checked).
        NoAllowed = Enable0_None,

        // Names of the other generations' DALI automation check list: bits of their own, above
        // the others.
        LuxAutomation = 1 << 12,
        MotionDetectionAutomation = 1 << 13,
        PhotoCellAutomation = 1 << 14,
        EnergyAutomation = 1 << 15,
        SnTimerAutomation = 1 << 16,
        ScenesMemory = 1 << 17,
        SocketRelayOnLightDeviceActive = 1 << 18,
        HotKey = 1 << 19,
        OutputControl = 1 << 20,
        OutputControlRollingCode = 1 << 21,
        OutputControl100Percent = 1 << 22,

        // The smart-light action editors' names: no automation (the reset value), and the
        // brightness and automatic enables (bits of their own).
        DisableAutomation = Enable0_None,
        EnableAutomationBrightness = 1 << 23,
        SetAuto = 1 << 24
    }
}
