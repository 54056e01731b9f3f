// Keys of the main panel's function status icons (012 MainPanel/PanelIcon) that the key files did not
// hold; each field's key is its name.
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static partial class Alarm
        {
            /// <summary>
            /// Live is not declared partial, so all its members (here only the nested IconTooltip
            /// class) sit in this one declaration; declaring Live again anywhere else inside Alarm
            /// would not compile.
            /// </summary>
            public static class Live
            {
                public static class IconTooltip
                {
                    /// <summary>
                    /// Each key is a static readonly field, set once when IconTooltip is first
                    /// initialized. It is not a constant, so it cannot serve as a switch case label
                    /// or an attribute argument.
                    /// </summary>
                    public static readonly Key InputOff = "InputOff";
                    public static readonly Key Reset = "Reset";
                    public static readonly Key ResetRunning = "ResetRunning";
                }
            }

            public static partial class IntruderZone
            {
                /// <summary>
                /// IntruderZone is partial, so these two keys join whatever members other
                /// declarations of IntruderZone hold; a second field named StatusDisarmed or
                /// StatusAlarm in any part would be a compile error.
                /// </summary>
                public static readonly Key StatusDisarmed = "StatusDisarmed";
                public static readonly Key StatusAlarm = "StatusAlarm";
            }

            public static partial class IntruderMain
            {
                public static class Tooltip
                {
                    /// <summary>
                    /// Callers reach these as Function.Alarm.IntruderMain.Tooltip.X. Tooltip is not
                    /// partial, so any further tooltip key for IntruderMain has to be added in this
                    /// class.
                    /// </summary>
                    public static readonly Key StatusAllDisarmed = "StatusAllDisarmed";
                    public static readonly Key StatusSomeDisarmed = "StatusSomeDisarmed";
                    public static readonly Key StatusSomeArmed = "StatusSomeArmed";
                    public static readonly Key StatusSomeArming = "StatusSomeArming";
                    public static readonly Key StatusSomeDisarming = "StatusSomeDisarming";
                    public static readonly Key StatusSomeAlarm = "StatusSomeAlarm";
                    public static readonly Key StatusSomeWasAlarm = "StatusSomeWasAlarm";
                    public static readonly Key StatusSomeAcked = "StatusSomeAcked";
                }
            }
        }

        public static partial class Math
        {
            /// <summary>
            /// S1_1Valid to S1_4Valid form a numbered series. The digits appear in both the field
            /// name and the literal, so a new entry must keep the two in step.
            /// </summary>
            public static readonly Key S1_1Valid = "S1_1Valid";
            public static readonly Key S1_2Valid = "S1_2Valid";
            public static readonly Key S1_3Valid = "S1_3Valid";
            public static readonly Key S1_4Valid = "S1_4Valid";
        }

        public static partial class Counter
        {
            public static class LiveIcon
            {
                public static readonly Key UnFreeze = "UnFreeze";
            }
        }

        public static partial class CounterAlarm
        {
            public static class LiveIcon
            {
                /// <summary>
                /// Off here and Off in HourCounter.LiveIcon hold the same literal but are separate
                /// fields. In code, only the class path they are referenced through tells them
                /// apart.
                /// </summary>
                public static readonly Key Alarm = "Alarm";
                public static readonly Key Off = "Off";
                public static readonly Key Warning = "Warning";
            }
        }

        public static partial class HourCounter
        {
            public static class LiveIcon
            {
                public static readonly Key Off = "Off";
            }
        }

        public static partial class Switch
        {
            public static class Tooltip
            {
                public static readonly Key State_Off = "State_Off";
            }
        }

        public static partial class Multigate
        {
            public static class LiveIcon
            {
                /// <summary>
                /// A C# identifier cannot begin with a digit, so these names start with an
                /// underscore. Each literal keeps that underscore so it still equals its field
                /// name.
                /// </summary>
                public static readonly Key _1Off = "_1Off";
                public static readonly Key _2Off = "_2Off";
                public static readonly Key _3Off = "_3Off";
                public static readonly Key _4Off = "_4Off";
            }
        }
    }
}
