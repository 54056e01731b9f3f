using FENTATIA.Localization.Keys;

namespace FENTATIA.Localization.OldKeys
{
    public static class MeasureUnits
    {
        public class Key : BaseKey
        {
            /// <summary>
            /// oldResxKey is never supplied for the fields in this class. The string conversion
            /// calls this constructor with the key alone, leaving oldResxKey null.
            /// </summary>
            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
            {
            }

            public static implicit operator MeasureUnits.Key(string key)
            {
                return new MeasureUnits.Key(key);
            }
        }
        public class AllKey : AllKeysBase
        {
            /// <summary>
            /// Passes false to AllKeysBase, and this class adds nothing beyond that.
            /// </summary>
            public AllKey() : base(false) { }
        }
        /// <summary>
        /// UnknownUnit comes first only by declaration order. Position has no meaning here, except
        /// that every Key field must come before AllKeys.
        /// </summary>
        public static readonly Key UnknownUnit = "UnknownUnit";
        public static readonly Key CelsiusDegrees = "CelsiusDegrees";
        public static readonly Key FahrenheitDegrees = "FahrenheitDegrees";
        public static readonly Key PartsPerMillion = "PartsPerMillion";
        public static readonly Key MetersPerSecond = "MetersPerSecond";
        public static readonly Key Humidity = "Humidity";
        public static readonly Key Seconds = "Seconds";
        public static readonly Key Minutes = "Minutes";
        public static readonly Key Hour = "Hour";
        public static readonly Key Hz = "Hz";
        public static readonly Key Lux = "Lux";
        public static readonly Key Ampere = "Ampere";
        public static readonly Key Milliampere = "Milliampere";
        public static readonly Key Volt = "Volt";
        public static readonly Key Kwh = "Kwh";
        public static readonly Key Watt = "Watt";
        public static readonly Key KW = "KW";
        public static readonly Key VA = "VA";
        public static readonly Key VAR = "VAR";
        public static readonly Key kVAR = "kVAR";
        public static readonly Key VARh = "VARh";
        public static readonly Key kVARh = "kVARh";
        public static readonly Key PF = "PF";
        public static readonly Key WM = "WM";
        public static readonly Key Percentage = "Percentage";
        public static readonly Key Number = "Number";
        public static readonly Key EmHour = "EmHour";
        public static readonly Key Degrees = "Degrees";
        public static readonly Key Radians = "Radians";
        public static readonly Key CubicMeters = "CubicMeters";
        public static readonly Key Gas = "Gas";
        /// <summary>
        /// H2O_Cold, H2O_Hot and H2O_Kwh keep the underscore in both the field name and the
        /// literal. It is the literal, not the field name, that reaches BaseKey.
        /// </summary>
        public static readonly Key H2O_Cold= "H2O_Cold";
        public static readonly Key H2O_Hot = "H2O_Hot";
        public static readonly Key H2O_Kwh = "H2O_Kwh";
        public static readonly Key SignedNumber = "SignedNumber";
        public static readonly Key kVAh = "kVAh";
        public static readonly Key KVA = "KVA";
        public static readonly Key Cpnumber = "Cpnumber";
        public static readonly Key MireK = "MireK";
        public static readonly Key kJ = "kJ";
        public static readonly Key kcal = "kcal";
        public static readonly Key NormalCubicMeters = "NormalCubicMeters";
        public static readonly Key kg = "kg";
        /// <summary>
        /// Declared last so that, because C# runs static initializers in textual order, every unit
        /// field above is already set when AllKey is constructed.
        /// </summary>
        public static readonly AllKey AllKeys = new AllKey();
    }
}
