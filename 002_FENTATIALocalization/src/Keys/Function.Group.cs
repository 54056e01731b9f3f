namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        /// <summary>
        /// Titles of the groups (pages) of the function managers.
        /// </summary>
        public static class Group
        {
            public static readonly Key Alarm = "Alarm";
            public static readonly Key AnalogOutput = "AnalogOutput";
            public static readonly Key AutomationAnalog = "AutomationAnalog";
            public static readonly Key AutomationCalendar = "AutomationCalendar";
            public static readonly Key AutomationSignals = "AutomationSignals";
            public static readonly Key Calendar = "Calendar";
            public static readonly Key Co2 = "Co2";
            public static readonly Key Command = "Command";
            public static readonly Key Corridor = "Corridor";
            public static readonly Key Counter = "Counter";
            public static readonly Key DayLight = "DayLight";
            public static readonly Key DctOutputDigital = "DctOutputDigital";
            public static readonly Key Display = "Display";
            public static readonly Key Emergency = "Emergency";
            public static readonly Key Feedback = "Feedback";
            public static readonly Key FunctionSignals = "FunctionSignals";
            public static readonly Key Glass = "Glass";
            public static readonly Key Humidity = "Humidity";
            public static readonly Key Input = "Input";
            public static readonly Key InputSiren = "InputSiren";
            public static readonly Key Light = "Light";
            public static readonly Key MotorModule = "MotorModule";
            public static readonly Key MotorSignal = "MotorSignal";
            public static readonly Key Occupancy = "Occupancy";
            public static readonly Key Options = "Options";
            public static readonly Key OutdoorLight = "OutdoorLight";
            public static readonly Key Output = "Output";
            public static readonly Key PowerSupply = "PowerSupply";
            public static readonly Key Probe = "Probe";
            public static readonly Key Rain = "Rain";
            public static readonly Key ReadyTime = "ReadyTime";
            public static readonly Key RoomLight = "RoomLight";
            public static readonly Key Settings = "Settings";
            public static readonly Key Siren = "Siren";
            public static readonly Key SmsCmd = "SmsCmd";
            public static readonly Key SmsMessage = "SmsMessage";
            public static readonly Key SmsTrigger = "SmsTrigger";
            public static readonly Key TableTc = "TableTc";
            public static readonly Key Temperature = "Temperature";
            public static readonly Key TemperatureZone = "TemperatureZone";
            public static readonly Key Wind = "Wind";
            public static readonly Key ZoneAlarm = "ZoneAlarm";
            public static readonly AllKey AllKeys = new AllKey();

            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                public static implicit operator Key(string key) => new Key(key, null);
            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) { }
            }
        }
    }
}
