/*
 * Declares static Key constants, each text equal to its field name, with the AllKeys instance and
 * the nested Key and AllKey types laid out as in the other OldKeys classes.
 */
using FENTATIA.Localization.Keys;
namespace FENTATIA.Localization.OldKeys
{
    public static class ReportHeaderLabels
    {
        public static readonly Key Position = new Key("Position");
        public static readonly Key Timestamp = new Key("Timestamp");
        /// <summary>
        /// TimeHour24 here and TimeHour12 below are two independent keys; nothing ties them
        /// together beyond the shared TimeHour prefix in their text.
        /// </summary>
        public static readonly Key TimeHour24 = new Key("TimeHour24");
        public static readonly Key Subnet = new Key("Subnet");
        public static readonly Key Sin = new Key("Sin");
        public static readonly Key LocationName = new Key("LocationName");
        public static readonly Key ObjectName = new Key("ObjectName");
        public static readonly Key PartNumber = new Key("PartNumber");
        public static readonly Key TimeHour12 = new Key("TimeHour12");
        public static readonly Key TimeDate = new Key("TimeDate");
        public static readonly Key ModbusAddress = new Key("ModbusAddress");
        public static readonly Key Input = new Key("Input");
        /// <summary>
        /// Rising, Falling and the ShortPulse, LongPulse and VeryLongPulse keys are scattered
        /// through the list rather than grouped, yet each is still a separate field with its own
        /// text.
        /// </summary>
        public static readonly Key Rising = new Key("Rising");
        public static readonly Key LongPulse = new Key("LongPulse");
        public static readonly Key Presence = new Key("Presence");
        public static readonly Key Alarm = new Key("Alarm");
        public static readonly Key Date = new Key("Date");
        public static readonly Key Hour = new Key("Hour");
        public static readonly Key Movement = new Key("Movement");
        public static readonly Key VeryLongPulse = new Key("VeryLongPulse");
        public static readonly Key ShortPulse = new Key("ShortPulse");
        public static readonly Key Falling = new Key("Falling");
        public static readonly Key FunctionValue = new Key("FunctionValue");
        public static readonly Key Output = new Key("Output");
        public static readonly Key Pir = new Key("Pir");
        public static readonly Key ComPort = new Key("ComPort");
        /// <summary>
        /// Follows the last key field directly, so under C# textual initialization order every key
        /// above is set before AllKey is built.
        /// </summary>
        public static readonly AllKey AllKeys = new AllKey();
        public class Key : BaseKey
        {
            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

            public static implicit operator Key(string key) => new Key(key);
        }
        public class AllKey : AllKeysBase
        {
            public AllKey() : base(false) { }
        }
    }
}
