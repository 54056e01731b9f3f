#region Using Directives

using System;

#endregion //Using Directives

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight
{
    /// <summary>
    /// Here the OptionN number matches bit N-1; for example Option10 is 1 &lt;&lt; 9, which is 512.
    /// </summary>
    [Flags]
    public enum SmartLightOptionSet
    {
        Option0_None = 0,
        Option1_ToggleOff = 1 << 0,
        Option2_StartEnergySaveTimer = 1 << 1,
        Option3_ToggleDimmerConstantMode = 1 << 2,
        Option4_SetDimmerMode = 1 << 3,
        Option5_SetCostantMode = 1 << 4,
        Option6_StartReturnToConstantModeTimer = 1 << 5,
        Option7_ToggleAutoColourMode = 1 << 6,
        Option8_SetAutoColourMode = 1 << 7,
        Option9_ResetAutoColourMode = 1 << 8,
        Option10_StartReturnToAutoColourModeTimer = 1 << 9,

        // Options of a step of a DALI dimmer sequence (chosen bits, above the action options so
        // that no name of those shares a value).
        CurvePropagation = 1 << 10,
        AddDelayBeforeLighting = 1 << 11,
        AddDelayAfterLighting = 1 << 12,
        FadingEffect = 1 << 13,
        BlinkingEffect = 1 << 14,
        BypassEffect = 1 << 15,
        Memorization = 1 << 16,

        // Names of the UI: no option, and the option that makes the level sent override the
        // constant light regulation (chosen: set dimmer mode).
        None = Option0_None,
        OI_YOU_OVERRIDE = Option4_SetDimmerMode,
        // The UI's name for no option allowed (nothing checked).
        NoAllowed = Option0_None,

        // Names of the other generations' DALI dimmer option lists (the dimmer's behaviour, and
        // the colours a command may set): bits of their own, above the others.
        UseColorDimmer = 1 << 17,
        UseOnlyOnLumDec = 1 << 18,
        UseOptimizedDimmer = 1 << 19,
        SendAlwaysTempAndLum = 1 << 20,
        DimmOperation = 1 << 21,
        CmdCorrectLumwhenReceived = 1 << 22,
        NotPersist = 1 << 23,
        Red = 1 << 24,
        Green = 1 << 25,
        Blue = 1 << 26,
        White = 1 << 27,
        Yellow = 1 << 28,
        Cyan = 1 << 29,
        Magenta = 1 << 30,

        // The smart-light action editors' names: no override (the reset value), the timed
        // returns and the set-mode options.
        OverrideNone = Option0_None,
        TemporaryFunctions = Option2_StartEnergySaveTimer | Option6_StartReturnToConstantModeTimer | Option10_StartReturnToAutoColourModeTimer,
        SetLight = Option4_SetDimmerMode | Option5_SetCostantMode | Option8_SetAutoColourMode
    }
}
