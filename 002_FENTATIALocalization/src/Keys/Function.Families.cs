// Keys of the function options (010) of the counters, comparator, math, multigate, alarms, sequence,
// calendar and timer families that the key files did not hold; each field's key is its name.
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static partial class Timer
        {
            public static partial class Delay
            {
                public static partial class Parameters
                {
                    public static readonly Key TimerDelayOff = "TimerDelayOff";
                    public static readonly Key TimerDelayOn = "TimerDelayOn";
                }

                public static partial class State
                {
                    public static readonly Key S01_Off = "S01_Off";
                    public static readonly Key S02_On = "S02_On";
                    public static readonly Key S03_DelayOn = "S03_DelayOn";
                    public static readonly Key S04_DelayOff = "S04_DelayOff";
                    public static readonly Key S05_PausedDelayOn = "S05_PausedDelayOn";
                    public static readonly Key S06_PausedDelayOff = "S06_PausedDelayOff";
                    public static readonly Key TimerDelayOffLive = "TimerDelayOffLive";
                    public static readonly Key TimerDelayOnLive = "TimerDelayOnLive";
                }
            }

            public static partial class Interval
            {
                public static partial class Parameters
                {
                    public static readonly Key TimerInterval = "TimerInterval";
                }

                public static partial class State
                {
                    public static readonly Key S01_Off = "S01_Off";
                    public static readonly Key S02_On = "S02_On";
                    public static readonly Key S03_PausedOn = "S03_PausedOn";
                    public static readonly Key S04_PausedOff = "S04_PausedOff";
                    public static readonly Key TimerIntervalLive = "TimerIntervalLive";
                }
            }
        }
    }
}
