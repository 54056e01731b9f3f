// Keys of the function options (010) that the key files did not hold; each field's key is its name.
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static partial class AstronomicalClock
        {
            /// <summary>
            /// Numbering starts at A00, so the eleven actions run A00 to A10, one lower than the
            /// A01 to A11 actions of the DCT outputs; the prefix is part of each literal. The
            /// classes here are not partial, so they cannot receive keys from another file.
            /// </summary>
            public static class Action
            {
                public static readonly Key A00_DisableOn = "A00_DisableOn";
                public static readonly Key A01_DisableOnTimeout = "A01_DisableOnTimeout";
                public static readonly Key A02_DisableOff = "A02_DisableOff";
                public static readonly Key A03_DisableToggle = "A03_DisableToggle";
                public static readonly Key A04_DisableToggleTimeout = "A04_DisableToggleTimeout";
                public static readonly Key A05_ForceOnOn = "A05_ForceOnOn";
                public static readonly Key A06_ForceOnOff = "A06_ForceOnOff";
                public static readonly Key A07_ForceOnToggle = "A07_ForceOnToggle";
                public static readonly Key A08_ForceOffOn = "A08_ForceOffOn";
                public static readonly Key A09_ForceOffOff = "A09_ForceOffOff";
                public static readonly Key A10_ForceOffToggle = "A10_ForceOffToggle";
            }

            public static class State
            {
                /// <summary>
                /// Seven states numbered S01 to S07. S06_ForceNight and S07_ForceDay are separate
                /// keys from LiveIcon.ForceNight and LiveIcon.ForceDay.
                /// </summary>
                public static readonly Key S01_Day = "S01_Day";
                public static readonly Key S02_Night = "S02_Night";
                public static readonly Key S03_Error = "S03_Error";
                public static readonly Key S04_DayDisabled = "S04_DayDisabled";
                public static readonly Key S05_NightDisabled = "S05_NightDisabled";
                public static readonly Key S06_ForceNight = "S06_ForceNight";
                public static readonly Key S07_ForceDay = "S07_ForceDay";
            }

            public static class LiveIcon
            {
                /// <summary>
                /// LiveIcon keys carry no number. There is a single Disable icon where State has
                /// both S04_DayDisabled and S05_NightDisabled, plus a TimerDisable icon with no
                /// state of its own.
                /// </summary>
                public static readonly Key Day = "Day";
                public static readonly Key Night = "Night";
                public static readonly Key Error = "Error";
                public static readonly Key Disable = "Disable";
                public static readonly Key ForceNight = "ForceNight";
                public static readonly Key ForceDay = "ForceDay";
                public static readonly Key TimerDisable = "TimerDisable";
            }
        }
    }
}
