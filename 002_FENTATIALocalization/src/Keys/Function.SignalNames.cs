// Default names and descriptions of the functions' signals (the object types of ToolBehaviour/ObjectTypes/Functions:
// Keys.Function.<family>.DefaultNames.<signal>.Name/Description); each field's key is its name.
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static partial class Alarm
        {
            public static partial class DefaultNames
            {
                public static class FnAlarmCustom1
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnAlarmCustom2
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnAlarmMain
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnAlarmSiren
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }

            public static partial class IntruderMain
            {
                public static partial class DefaultNames
                {
                    public static class FnIntruderMainCustom1
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }

                    public static class FnIntruderMainCustom2
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }

                    public static class FnIntruderMainCustom3
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }

                    public static class FnIntruderMainCustom4
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }

                    public static class FnIntruderMainMain
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }

                    public static class FnIntruderMainSiren
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }
                }
            }

            public static partial class IntruderZone
            {
                public static partial class DefaultNames
                {
                    public static class FnIntruderZoneCustom1
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }

                    public static class FnIntruderZoneCustom2
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }

                    public static class FnIntruderZoneCustom3
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }

                    public static class FnIntruderZoneCustom4
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }

                    public static class FnIntruderZoneMain
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }

                    public static class FnIntruderZoneSiren
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }
                }
            }

            public static partial class Siren
            {
                public static partial class DefaultNames
                {
                    public static class FnSirenCustom1
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }

                    public static class FnSirenCustom2
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }

                    public static class FnSirenMain
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }

                    public static class FnSirenState
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }
                }
            }
        }

        public static partial class AstronomicalClock
        {
            public static partial class DefaultNames
            {
                public static class FnAstronomicalClockCustom1
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnAstronomicalClockMain
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnAstronomicalClockState
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }
        }

        public static partial class Comparator
        {
            public static partial class DefaultNames
            {
                public static class FnComparatorAnalogOut
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnComparatorCustom1
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnComparatorInput
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnComparatorMain
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnComparatorRefHigh
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnComparatorRefLow
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnComparatorState
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }
        }

        public static partial class Counter
        {
            public static partial class DefaultNames
            {
                public static class FnCounterCustom
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnCounterInputAdjustable
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnCounterInputAdjustableRollover
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnCounterInputCounter
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnCounterMain
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnCounterState
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }
        }

        public static partial class CounterAlarm
        {
            public static partial class DefaultNames
            {
                public static class FnCounterAlarmAlarm
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnCounterAlarmCountDelta
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnCounterAlarmCountValue
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnCounterAlarmCustom1
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnCounterAlarmEnable
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnCounterAlarmInputAlarm
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnCounterAlarmState
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnCounterAlarmTime
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnCounterAlarmWarning
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }
        }

        public static partial class DctOutputAnalog
        {
            public static partial class DefaultNames
            {
                public static class FnDctOutputAnalogCustom1
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnDctOutputAnalogErrorInput
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnDctOutputAnalogErrorWrite
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnDctOutputAnalogState
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnDctOutputAnalogValue
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }
        }

        public static partial class DctOutputDigital
        {
            public static partial class DefaultNames
            {
                public static class FnDctOutputDigitalCustom1
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnDctOutputDigitalErrorInput
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnDctOutputDigitalErrorWrite
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnDctOutputDigitalState
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnDctOutputDigitalValue
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }
        }

        public static partial class DctOutputMultistate
        {
            public static partial class DefaultNames
            {
                public static class FnDctOutputMultistateCustom1
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnDctOutputMultistateErrorWrite
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnDctOutputMultistateState
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnDctOutputMultistateValue
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }
        }

        public static partial class HourCounting
        {
            public static partial class DefaultNames
            {
                public static class FnHourCounterAlarm
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnHourCounterCustom1
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnHourCounterMain
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnHourCounterState
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnHourCounterWarning
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }
        }

        public static partial class Math
        {
            public static partial class DefaultNames
            {
                public static class FnMathMain1
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnMathMain2
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnMathMain3
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnMathMain4
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }
        }

        public static partial class Motor
        {
            public static partial class DefaultNames
            {
                public static class SigCustom1
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class SigMovement
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class SigMovement0
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class SigMovement100
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class SigPosition
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class SigState
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class SigTilt
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }
        }

        public static partial class Multigate
        {
            public static partial class DefaultNames
            {
                public static class FnMultigateMain1
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnMultigateMain2
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnMultigateMain3
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnMultigateMain4
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }
        }

        public static partial class Program
        {
            public static partial class DefaultNames
            {
                public static class FnMainStatus
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }
        }

        public static partial class Sequence
        {
            public static partial class DefaultNames
            {
                public static class FnSequenceCustom1
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnSequenceMain
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnSequenceState
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnSequenceStep
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }
        }

        public static partial class SmartCalendar
        {
            public static partial class DefaultNames
            {
                public static class FnSmartCalendarCustom1
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnSmartCalendarMain
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnSmartCalendarState
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }
        }

        public static partial class Switch
        {
            public static partial class DefaultNames
            {
                public static class FnSwitchCustom1
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnSwitchMain
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnSwitchState
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }
        }

        public static partial class System
        {
            public static partial class DefaultNames
            {
                public static class SigDiag
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }
        }

        public static partial class TemperatureSystem
        {
            public static partial class DefaultNames
            {
                public static class FnTemperatureSysPumpCool
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureSysPumpHeat
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureSysTemperatureOutdoorDmd
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureSystemCustom1
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureSystemState
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureSystemSummer
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureSystemWinter
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }
        }

        public static partial class TemperatureZone
        {
            public static partial class DefaultNames
            {
                public static class FnTemperatureZoneCo2
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneCoolAnalog
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneCoolAnalogFan
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneCoolCustom
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneCoolSp
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneCoolState
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneCoolStateFan
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneCoolStateSp
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneCoolStatus
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneCoolTemperature
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneCoolTemperatureAux
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneHeatAnalog
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneHeatAnalogFan
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneHeatCustom
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneHeatSp
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneHeatState
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneHeatStateFan
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneHeatStateSp
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneHeatStatus
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneHeatTemperature
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneHeatTemperatureAux
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneHumidity
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneSharedAnalog0
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneSharedAnalog1
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneState
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneTemperatureOutdoor
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneTemperatureRoom
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }
        }

        public static partial class Timer
        {
            public static partial class Delay
            {
                public static partial class DefaultNames
                {
                    public static class FnTimerDelayCustom1
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }

                    public static class FnTimerDelayMain
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }

                    public static class FnTimerDelayState
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }
                }
            }

            public static partial class Interval
            {
                public static partial class DefaultNames
                {
                    public static class FnTimerIntervalCustom1
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }

                    public static class FnTimerIntervalMain
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }

                    public static class FnTimerIntervalState
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }
                }
            }

            public static partial class Recycle
            {
                public static partial class DefaultNames
                {
                    public static class FnTimerRecycleCustom1
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }

                    public static class FnTimerRecycleMain
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }

                    public static class FnTimerRecycleState
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }
                }
            }
        }
    }
}
