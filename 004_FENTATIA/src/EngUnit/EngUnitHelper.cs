/*
 * Declares two enums for engineering units. GrpEnum sorts units into fourteen groups, and BacEnum
 * gives each unit its numeric code: BACnet codes up to 243, then a local run from 300. The class
 * holds no methods and no state. The integer behind each BacEnum member is its code, so renaming a
 * member keeps its value, but reordering the implicitly numbered members changes them.
 */
namespace FENTATIA.EngUnit
{
    /// <summary>
    /// Groups and BACnet unit codes of the engineering-unit catalogue (<see cref="EngUnit"/>).
    /// </summary>
    public static class EngUnitHelper
    {
        /// <summary>
        /// GrpEnum members have no explicit values, so Electric is 0 and Other is 13. Inserting a
        /// member shifts every later value, which matters wherever a group is stored or compared as
        /// a number.
        /// </summary>
        public enum GrpEnum
        {
            Electric,
            Pressure,
            Flow,
            Speed,
            Acceleration,
            Density,
            Area,
            Volume,
            /// <summary>
            /// LenghtHeight is spelt this way in the code, and any text matched against the member
            /// name must use the same spelling.
            /// </summary>
            LenghtHeight,
            ForceWeight,
            Data,
            Time,
            Temperature,
            Other
        }

        /// <summary>
        /// UNITS_* hold the BACnet engineering-unit codes; GAVnnn are the codes from 300 up that
        /// BACnet has no unit for, each valued as its number.
        /// </summary>
        public enum BacEnum
        {
            /// <summary>
            /// The codes are not contiguous: 4, 6 to 8 and many others are skipped. Casting an int
            /// that falls in a gap gives an unnamed BacEnum value, not an error.
            /// </summary>
            UNITS_SQUARE_METERS = 0,
            UNITS_SQUARE_FEET = 1,
            UNITS_MILLIAMPERES = 2,
            UNITS_AMPERES = 3,
            UNITS_VOLTS = 5,
            UNITS_KILOVOLT_AMPERES = 9,
            UNITS_KILOVOLT_AMPERES_REACTIVE = 12,
            UNITS_KILOWATT_HOURS = 19,
            UNITS_HERTZ = 27,
            UNITS_METERS = 31,
            UNITS_INCHES = 32,
            UNITS_FEET = 33,
            UNITS_WATTS_PER_SQUARE_FOOT = 34,
            UNITS_WATTS_PER_SQUARE_METER = 35,
            UNITS_LUXES = 37,
            UNITS_KILOGRAMS = 39,
            UNITS_POUNDS_MASS = 40,
            UNITS_TONS = 41,
            UNITS_KILOWATTS = 48,
            UNITS_KILOPASCALS = 54,
            UNITS_BARS = 55,
            UNITS_POUNDS_FORCE_PER_SQUARE_INCH = 56,
            UNITS_MILLIMETERS_OF_MERCURY = 59,
            UNITS_DEGREES_CELSIUS = 62,
            UNITS_DEGREES_KELVIN = 63,
            UNITS_DEGREES_FAHRENHEIT = 64,
            UNITS_DAYS = 70,
            UNITS_HOURS = 71,
            UNITS_MINUTES = 72,
            UNITS_SECONDS = 73,
            UNITS_METERS_PER_SECOND = 74,
            UNITS_KILOMETERS_PER_HOUR = 75,
            UNITS_FEET_PER_SECOND = 76,
            UNITS_FEET_PER_MINUTE = 77,
            UNITS_MILES_PER_HOUR = 78,
            UNITS_CUBIC_FEET = 79,
            UNITS_CUBIC_METERS = 80,
            UNITS_IMPERIAL_GALLONS = 81,
            UNITS_US_GALLONS = 83,
            UNITS_CUBIC_FEET_PER_MINUTE = 84,
            UNITS_CUBIC_METERS_PER_SECOND = 85,
            UNITS_IMPERIAL_GALLONS_PER_MINUTE = 86,
            UNITS_LITERS_PER_SECOND = 87,
            UNITS_LITERS_PER_MINUTE = 88,
            UNITS_US_GALLONS_PER_MINUTE = 89,
            UNITS_DEGREES_ANGULAR = 90,
            UNITS_PARTS_PER_MILLION = 96,
            UNITS_PERCENT = 98,
            UNITS_RADIANS = 103,
            UNITS_SQUARE_INCHES = 115,
            UNITS_SQUARE_CENTIMETERS = 116,
            UNITS_CENTIMETERS = 118,
            UNITS_CUBIC_METERS_PER_HOUR = 135,
            UNITS_LITERS_PER_HOUR = 136,
            UNITS_NEWTON = 153,
            UNITS_MILLISECONDS = 159,
            UNITS_METERS_PER_MINUTE = 163,
            UNITS_CUBIC_METERS_PER_MINUTE = 165,
            UNITS_METERS_PER_SECOND_PER_SECOND = 166,
            UNITS_KILOGRAMS_PER_CUBIC_METER = 186,
            UNITS_KILOMETERS = 193,
            UNITS_KILOVOLT_AMPERE_HOURS = 240,
            UNITS_KILOVOLT_AMPERE_HOURS_REACTIVE = 243,

            /// <summary>
            /// From GAV300 on, each member takes the previous value plus one, so GAV301 is 301 and
            /// GAV346 is 346. Adding or removing a name inside this run shifts every name after it.
            /// </summary>
            GAV300 = 300, GAV301, GAV302, GAV303, GAV304, GAV305, GAV306, GAV307, GAV308, GAV309,
            GAV310, GAV311, GAV312, GAV313, GAV314, GAV315, GAV316, GAV317, GAV318, GAV319,
            GAV320, GAV321, GAV322, GAV323, GAV324, GAV325, GAV326, GAV327, GAV328, GAV329,
            GAV330, GAV331, GAV332, GAV333, GAV334, GAV335, GAV336, GAV337, GAV338, GAV339,
            GAV340, GAV341, GAV342, GAV343, GAV344, GAV345, GAV346,
            /// <summary>
            /// Set explicitly, so it stays at 350 whatever happens to the run above; 347 to 349
            /// have no name.
            /// </summary>
            GAV350_AMPERE_HOURS = 350
        }
    }
}
