// Default name keys of the function families that the gateways' notes and the new functions' names read
// (Keys.Function.<family>.DefaultNames.Name); each field's key is its name.
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static partial class Alarm
        {
            public static partial class DefaultNames
            {
                public static readonly Key Name = "Name";
                public static readonly Key Description = "Description";
            }
            public static partial class IntruderMain
            {
                public static partial class DefaultNames
                {
                    public static readonly Key Name = "Name";
                    public static readonly Key Description = "Description";
                }
            }
            public static partial class IntruderZone
            {
                public static partial class DefaultNames
                {
                    public static readonly Key Name = "Name";
                    public static readonly Key Description = "Description";
                }
            }
            public static partial class Siren
            {
                public static partial class DefaultNames
                {
                    public static readonly Key Name = "Name";
                    public static readonly Key Description = "Description";
                }
            }
        }

        public static partial class AstronomicalClock
        {
            public static partial class DefaultNames
            {
                public static readonly Key Name = "Name";
                public static readonly Key Description = "Description";
            }
        }

        public static partial class Calendar
        {
            public static partial class DefaultNames
            {
                public static readonly Key Name = "Name";
                public static readonly Key Description = "Description";
            }
        }

        public static partial class Comparator
        {
            public static partial class DefaultNames
            {
                public static readonly Key Name = "Name";
                public static readonly Key Description = "Description";
            }
        }

        public static partial class Counter
        {
            public static partial class DefaultNames
            {
                public static readonly Key Name = "Name";
                public static readonly Key Description = "Description";
            }
        }

        public static partial class CounterAlarm
        {
            public static partial class DefaultNames
            {
                public static readonly Key Name = "Name";
                public static readonly Key Description = "Description";
            }
        }

        public static partial class DctOutputAnalog
        {
            public static partial class DefaultNames
            {
                public static readonly Key Name = "Name";
                public static readonly Key Description = "Description";
            }
        }

        public static partial class DctOutputDigital
        {
            public static partial class DefaultNames
            {
                public static readonly Key Name = "Name";
                public static readonly Key Description = "Description";
            }
        }

        public static partial class DctOutputMultistate
        {
            public static partial class DefaultNames
            {
                public static readonly Key Name = "Name";
                public static readonly Key Description = "Description";
            }
        }

        public static partial class HourCounting
        {
            public static partial class DefaultNames
            {
                public static readonly Key Name = "Name";
                public static readonly Key Description = "Description";
            }
        }

        public static partial class Math
        {
            public static partial class DefaultNames
            {
                public static readonly Key Name = "Name";
                public static readonly Key Description = "Description";
            }
        }

        public static partial class Multigate
        {
            public static partial class DefaultNames
            {
                public static readonly Key Name = "Name";
                public static readonly Key Description = "Description";
            }
        }

        public static partial class Sequence
        {
            public static partial class DefaultNames
            {
                public static readonly Key Name = "Name";
                public static readonly Key Description = "Description";
            }
        }

        public static partial class SmartCalendar
        {
            public static partial class DefaultNames
            {
                public static readonly Key Name = "Name";
                public static readonly Key Description = "Description";
            }
        }

        public static partial class Switch
        {
            public static partial class DefaultNames
            {
                public static readonly Key Name = "Name";
                public static readonly Key Description = "Description";
            }
        }

        public static partial class AnalogOutput10V
        {
            public static partial class DefaultNames
            {
                public static readonly Key Name = "Name";
                public static readonly Key Description = "Description";
            }
        }

        public static partial class Timer
        {
            public static partial class Delay
            {
                public static partial class DefaultNames
                {
                    public static readonly Key Name = "Name";
                    public static readonly Key Description = "Description";
                }
            }
            public static partial class Interval
            {
                public static partial class DefaultNames
                {
                    public static readonly Key Name = "Name";
                    public static readonly Key Description = "Description";
                }
            }
            public static partial class Recycle
            {
                public static partial class DefaultNames
                {
                    public static readonly Key Name = "Name";
                    public static readonly Key Description = "Description";
                }
            }
        }
    }
}
