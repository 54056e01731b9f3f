// Keys of the function options (010) of the counters, comparator, math, multigate, alarms, sequence,
// calendar and timer families that the key files did not hold; each field's key is its name.
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static partial class Comparator
        {
            public static partial class Action
            {
                public static readonly Key AboveHighThreashold = "AboveHighThreashold";
                public static readonly Key AboveHystLowTh = "AboveHystLowTh";
                public static readonly Key BelowHystHighTh = "BelowHystHighTh";
                public static readonly Key BelowLowThreashold = "BelowLowThreashold";
                public static readonly Key Disable = "Disable";
                public static readonly Key Inside = "Inside";
                public static readonly Key Outside = "Outside";
            }

            public static partial class Flag
            {
                public static readonly Key DelayOffRunning = "DelayOffRunning";
                public static readonly Key DelayOnRunning = "DelayOnRunning";
                public static readonly Key InputInvalid = "InputInvalid";
                public static readonly Key Output = "Output";
            }

            public static partial class InputMode
            {
                public static readonly Key M00_Value = "M00_Value";
                public static readonly Key M01_ValueOrDefault = "M01_ValueOrDefault";
            }

            public static partial class Parameters
            {
                public static readonly Key ConfigFlags = "ConfigFlags";
                public static readonly Key DelayOff = "DelayOff";
                public static readonly Key DelayOn = "DelayOn";
                public static readonly Key InDef = "InDef";
                public static readonly Key LabelUnit = "LabelUnit";
                public static readonly Key Mode = "Mode";
                public static readonly Key OutputValueHigh = "OutputValueHigh";
                public static readonly Key OutputValueLow = "OutputValueLow";
                public static readonly Key RefHigh = "RefHigh";
                public static readonly Key RefHighHysPer = "RefHighHysPer";
                public static readonly Key RefLow = "RefLow";
                public static readonly Key RefLowHysPer = "RefLowHysPer";
                public static readonly Key RefMax = "RefMax";
                public static readonly Key RefMin = "RefMin";
                public static readonly Key Resolution = "Resolution";
                public static readonly Key SignalModeInput = "SignalModeInput";
                public static readonly Key SignalModeReferenceHigh = "SignalModeReferenceHigh";
                public static readonly Key SignalModeReferenceLow = "SignalModeReferenceLow";
            }

            public static partial class State
            {
                public static readonly Key S01_Off = "S01_Off";
                public static readonly Key S02_On = "S02_On";
                public static readonly Key S03_DelayOn = "S03_DelayOn";
                public static readonly Key S04_DelayOff = "S04_DelayOff";
                public static readonly Key S05_Disabled = "S05_Disabled";
                public static readonly Key S06_InputInvalid = "S06_InputInvalid";
            }

            public static partial class Status
            {
                public static readonly Key DelayOffLive = "DelayOffLive";
                public static readonly Key DelayOnLive = "DelayOnLive";
                public static readonly Key InputValue = "InputValue";
                public static readonly Key Mode = "Mode";
                public static readonly Key RefDelayOff = "RefDelayOff";
                public static readonly Key RefDelayOn = "RefDelayOn";
                public static readonly Key RefHigh = "RefHigh";
                public static readonly Key RefHighHys = "RefHighHys";
                public static readonly Key RefHighHysPer = "RefHighHysPer";
                public static readonly Key RefLow = "RefLow";
                public static readonly Key RefLowHys = "RefLowHys";
                public static readonly Key RefLowHysPer = "RefLowHysPer";
            }
        }

        public static partial class Counter
        {
            public static partial class Action
            {
                public static readonly Key Add1_2_3 = "Add1_2_3";
                public static readonly Key Freeze = "Freeze";
                public static readonly Key Set = "Set";
                public static readonly Key Sub1_2_3 = "Sub1_2_3";
                public static readonly Key Unfreeze = "Unfreeze";
            }

            public static partial class Flag
            {
                public static readonly Key Frozen = "Frozen";
                public static readonly Key RollOver = "RollOver";
                public static readonly Key Running = "Running";
            }

            public static partial class Mode
            {
                public static readonly Key Adjustable = "Adjustable";
                public static readonly Key Counter = "Counter";
            }

            public static partial class Parameters
            {
                public static readonly Key LabelUnit = "LabelUnit";
                public static readonly Key LimitMax = "LimitMax";
                public static readonly Key LimitMin = "LimitMin";
                public static readonly Key Mode = "Mode";
                public static readonly Key Resolution = "Resolution";
                public static readonly Key RollOver = "RollOver";
            }

            public static partial class State
            {
                public static readonly Key S01_Running = "S01_Running";
                public static readonly Key S02_Frozen = "S02_Frozen";
            }

            public static partial class Status
            {
                public static readonly Key AdjRollover = "AdjRollover";
                public static readonly Key UtcFreeze = "UtcFreeze";
                public static readonly Key UtcUnfreeze = "UtcUnfreeze";
                public static readonly Key Value = "Value";
                public static readonly Key ValueAdj = "ValueAdj";
                public static readonly Key ValueInput = "ValueInput";
                public static readonly Key ValueInputInv = "ValueInputInv";
                public static readonly Key ValueInv = "ValueInv";
            }
        }

        public static partial class CounterAlarm
        {
            public static partial class Action
            {
                public static readonly Key ClearAlarm = "ClearAlarm";
                public static readonly Key SetCountAlarm = "SetCountAlarm";
                public static readonly Key SetCountWarning = "SetCountWarning";
                public static readonly Key SetTimeAlarm = "SetTimeAlarm";
                public static readonly Key SetTimeWarning = "SetTimeWarning";
                public static readonly Key StartCounting = "StartCounting";
                public static readonly Key StopCounting = "StopCounting";
            }

            public static partial class Flag
            {
                public static readonly Key AlarmAbove = "AlarmAbove";
                public static readonly Key AlarmAboveAck = "AlarmAboveAck";
                public static readonly Key AlarmAck = "AlarmAck";
                public static readonly Key Inactivity = "Inactivity";
                public static readonly Key Running = "Running";
                public static readonly Key Stop = "Stop";
                public static readonly Key WaringAbove = "WaringAbove";
                public static readonly Key WaringAboveAck = "WaringAboveAck";
            }

            public static partial class Lamp
            {
                public static readonly Key L00_Off = "L00_Off";
                public static readonly Key L01_Warning = "L01_Warning";
                public static readonly Key L02_Alarm = "L02_Alarm";
                public static readonly Key L03_AlarmAck = "L03_AlarmAck";
            }

            public static partial class Mode
            {
                public static readonly Key Count = "Count";
                public static readonly Key CountRate = "CountRate";
                public static readonly Key CountWithLimit = "CountWithLimit";
                public static readonly Key Duration = "Duration";
                public static readonly Key Period = "Period";
                public static readonly Key Rate = "Rate";
                public static readonly Key RateWithLimit = "RateWithLimit";
                public static readonly Key Time = "Time";
            }

            public static partial class Parameters
            {
                public static readonly Key ControlMode = "ControlMode";
                public static readonly Key CountAlarm = "CountAlarm";
                public static readonly Key CountLabel = "CountLabel";
                public static readonly Key CountMax = "CountMax";
                public static readonly Key CountMin = "CountMin";
                public static readonly Key CountResolution = "CountResolution";
                public static readonly Key CountWarning = "CountWarning";
                public static readonly Key InactivityThres = "InactivityThres";
                public static readonly Key InactivityUnit = "InactivityUnit";
                public static readonly Key StartWhenAck = "StartWhenAck";
                public static readonly Key StopWhenAlarm = "StopWhenAlarm";
                public static readonly Key TimeAlarm = "TimeAlarm";
                public static readonly Key TimeMax = "TimeMax";
                public static readonly Key TimeMin = "TimeMin";
                public static readonly Key TimeResolution = "TimeResolution";
                public static readonly Key TimeUnit = "TimeUnit";
                public static readonly Key TimeWarning = "TimeWarning";
                public static readonly Key TimedAlgorithm = "TimedAlgorithm";
                public static readonly Key TitleAlarm = "TitleAlarm";
            }

            public static partial class State
            {
                public static readonly Key S01_Stopped = "S01_Stopped";
                public static readonly Key S02_Running = "S02_Running";
                public static readonly Key S03_Inactivity = "S03_Inactivity";
                public static readonly Key S04_WarningAbove = "S04_WarningAbove";
                public static readonly Key S05_WarningAboveAck = "S05_WarningAboveAck";
                public static readonly Key S06_AlarmAbove = "S06_AlarmAbove";
                public static readonly Key S07_AlarmAboveAck = "S07_AlarmAboveAck";
                public static readonly Key S08_WarningBelow = "S08_WarningBelow";
                public static readonly Key S09_AlarmBelow = "S09_AlarmBelow";
                public static readonly Key S10_AlarmBelowAck = "S10_AlarmBelowAck";
            }

            public static partial class Status
            {
                public static readonly Key CountDelta = "CountDelta";
                public static readonly Key CountValue = "CountValue";
                public static readonly Key Lamp = "Lamp";
                public static readonly Key TimeDelta = "TimeDelta";
                public static readonly Key UtcAlarmAck = "UtcAlarmAck";
                public static readonly Key UtcAlarmOff = "UtcAlarmOff";
                public static readonly Key UtcAlarmOn = "UtcAlarmOn";
                public static readonly Key UtcStart = "UtcStart";
                public static readonly Key UtcStop = "UtcStop";
            }

            public static partial class TimeUnit
            {
                public static readonly Key UNIT_DAY = "UNIT_DAY";
                public static readonly Key UNIT_HOUR = "UNIT_HOUR";
                public static readonly Key UNIT_MIN = "UNIT_MIN";
                public static readonly Key UNIT_SEC = "UNIT_SEC";
            }
        }

        public static partial class HourCounter
        {
            public static partial class Action
            {
                public static readonly Key Ack = "Ack";
                public static readonly Key DisableOff = "DisableOff";
                public static readonly Key DisableOn = "DisableOn";
                public static readonly Key SetValue = "SetValue";
            }

            public static partial class Flag
            {
                public static readonly Key AlarmAck = "AlarmAck";
                public static readonly Key AlarmThreshold = "AlarmThreshold";
                public static readonly Key Disable = "Disable";
                public static readonly Key OnOff = "OnOff";
                public static readonly Key WarningThreshold = "WarningThreshold";
            }

            public static partial class InputMode
            {
                public static readonly Key CountWhenOff = "CountWhenOff";
                public static readonly Key CountWhenOn = "CountWhenOn";
            }

            public static partial class Lamp
            {
                public static readonly Key L00_Off = "L00_Off";
                public static readonly Key L01_Warning = "L01_Warning";
                public static readonly Key L02_Alarm = "L02_Alarm";
                public static readonly Key L03_AlarmAck = "L03_AlarmAck";
            }

            public static partial class Parameters
            {
                public static readonly Key AlarmLimit = "AlarmLimit";
                public static readonly Key InputMode = "InputMode";
                public static readonly Key LimitMax = "LimitMax";
                public static readonly Key Resolution = "Resolution";
                public static readonly Key TimeUnit = "TimeUnit";
                public static readonly Key TitleAlarm = "TitleAlarm";
                public static readonly Key WarningLimit = "WarningLimit";
            }

            public static partial class State
            {
                public static readonly Key S01_Off = "S01_Off";
                public static readonly Key S02_On = "S02_On";
                public static readonly Key S03_Disabled = "S03_Disabled";
                public static readonly Key S04_WarningOff = "S04_WarningOff";
                public static readonly Key S05_WarningOn = "S05_WarningOn";
                public static readonly Key S06_AlarmOff = "S06_AlarmOff";
                public static readonly Key S07_AlarmOn = "S07_AlarmOn";
                public static readonly Key S08_AlarmAckOff = "S08_AlarmAckOff";
                public static readonly Key S09_AlarmAckOn = "S09_AlarmAckOn";
            }

            public static partial class Status
            {
                public static readonly Key Lamp = "Lamp";
                public static readonly Key Value = "Value";
                public static readonly Key ValueSec = "ValueSec";
            }

            public static partial class TimeUnit
            {
                public static readonly Key UNIT_DAY = "UNIT_DAY";
                public static readonly Key UNIT_HOUR = "UNIT_HOUR";
                public static readonly Key UNIT_MIN = "UNIT_MIN";
                public static readonly Key UNIT_SEC = "UNIT_SEC";
            }
        }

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
