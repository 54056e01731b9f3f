// Keys of the function options (010) that the key files did not hold; each field's key is its name.
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static partial class Timer
        {
            /// <summary>
            /// The two-digit prefixes number the actions 00 to 07 in declaration order. 00 to 02
            /// start, stop or toggle, 03 to 05 pause, restore or toggle that pair, and 06 and 07
            /// set the output on or off.
            /// </summary>
            public static class Actions
            {
                public static readonly Key Bit00Start = "Bit00Start";
                public static readonly Key Bit01Stop = "Bit01Stop";
                public static readonly Key Bit02ToggleStartStop = "Bit02ToggleStartStop";
                public static readonly Key Bit03Pause = "Bit03Pause";
                public static readonly Key Bit04Restore = "Bit04Restore";
                public static readonly Key Bit05TogglePauseRestore = "Bit05TogglePauseRestore";
                public static readonly Key Bit06SetOutOn = "Bit06SetOutOn";
                public static readonly Key Bit07SetOutOff = "Bit07SetOutOff";
            }

            public static partial class Recycle
            {
                /// <summary>
                /// TimerRecycleOff and TimerRecycleOn have counterparts in State whose text adds
                /// the suffix Live.
                /// </summary>
                public static class Parameters
                {
                    public static readonly Key StartFromOff = "StartFromOff";
                    public static readonly Key TimerRecycleOff = "TimerRecycleOff";
                    public static readonly Key TimerRecycleOn = "TimerRecycleOn";
                }

                public static class State
                {
                    /// <summary>
                    /// S01 to S06 combine NotActive, Running and Paused with Off and On. Odd
                    /// numbers end in Off and even numbers in On, so S04 is RunningOn.
                    /// </summary>
                    public static readonly Key S01_NotActiveOff = "S01_NotActiveOff";
                    public static readonly Key S02_NotActiveOn = "S02_NotActiveOn";
                    public static readonly Key S03_RunningOff = "S03_RunningOff";
                    public static readonly Key S04_RunningOn = "S04_RunningOn";
                    public static readonly Key S05_PausedOff = "S05_PausedOff";
                    public static readonly Key S06_PausedOn = "S06_PausedOn";
                    /// <summary>
                    /// These two keys carry no Snn prefix, unlike the six above.
                    /// </summary>
                    public static readonly Key TimerRecycleOffLive = "TimerRecycleOffLive";
                    public static readonly Key TimerRecycleOnLive = "TimerRecycleOnLive";
                }
            }
        }
    }
}
