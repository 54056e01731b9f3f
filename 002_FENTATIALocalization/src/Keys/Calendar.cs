// Keys of the calendar function (010 CalendarEnum and CalendarOptionHelper, and its live icons); each
// field's key is its name.
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static partial class Calendar
        {
            public static partial class Action
            {
                /// <summary>
                /// Every class nested in Calendar is partial, so other declarations of
                /// Calendar.Action and its siblings merge with these. DisableOnTimeout and
                /// DisableWithTimeoutToggle are distinct keys, kept apart from the plain On, Off
                /// and Toggle ones.
                /// </summary>
                public static readonly Key DisableOn = "DisableOn";
                public static readonly Key DisableOff = "DisableOff";
                public static readonly Key DisableToggle = "DisableToggle";
                public static readonly Key DisableOnTimeout = "DisableOnTimeout";
                public static readonly Key DisableWithTimeoutToggle = "DisableWithTimeoutToggle";
                public static readonly Key ForceOnToggle = "ForceOnToggle";
                public static readonly Key ForceOffToggle = "ForceOffToggle";
            }

            public static partial class State
            {
                /// <summary>
                /// The S01 to S06 prefix orders the six states and belongs to the literal, so
                /// renumbering a state also changes its key.
                /// </summary>
                public static readonly Key S01_Off = "S01_Off";
                public static readonly Key S02_On = "S02_On";
                public static readonly Key S03_ForcedOff = "S03_ForcedOff";
                public static readonly Key S04_ForcedOn = "S04_ForcedOn";
                public static readonly Key S05_Disabled = "S05_Disabled";
                public static readonly Key S06_DisabledTimeout = "S06_DisabledTimeout";
            }

            public static partial class Flag
            {
                /// <summary>
                /// Flag.On and Level.On below are separate fields with equal literals, reached
                /// through different classes. Level itself holds only Off and On.
                /// </summary>
                public static readonly Key On = "On";
                public static readonly Key Disable = "Disable";
                public static readonly Key DisableTimer = "DisableTimer";
                public static readonly Key ForceOn = "ForceOn";
                public static readonly Key ForceOff = "ForceOff";
            }

            public static partial class Level
            {
                public static readonly Key Off = "Off";
                public static readonly Key On = "On";
            }

            public static partial class Parameters
            {
                public static readonly Key TimerDisable = "TimerDisable";
            }

            public static partial class LiveIcon
            {
                /// <summary>
                /// LiveIcon holds a single Off key, and Status below holds a single InvalidDate
                /// key.
                /// </summary>
                public static readonly Key Off = "Off";
            }

            public static partial class Status
            {
                public static readonly Key InvalidDate = "InvalidDate";
            }
        }
    }
}
