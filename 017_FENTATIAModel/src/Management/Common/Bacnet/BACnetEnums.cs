/*
 * Holds the BACnet numeric codes the rest of the model passes around: object types, one
 * application tag, a few property ids and engineering units. Each enum defines only the members
 * listed. A standard number not listed here can still be cast to these types, but it gets a value
 * with no name.
 */
namespace FENTATIA.Model.Management.Common.Bacnet
{
    /// <summary>
    /// BACnet enumerations used by the maps, the discovery and the documentation (values as the
    /// standard numbers them).
    /// </summary>
    public static class BACnetEnums
    {
        /// <summary>
        /// The gaps in the numbering, such as from 4 to 8 or from 14 to 39, are codes that are not
        /// defined here; casting a member to int gives the code itself.
        /// </summary>
        public enum BACNET_OBJECT_TYPE
        {
            OBJECT_ANALOG_INPUT = 0,
            OBJECT_ANALOG_OUTPUT = 1,
            OBJECT_ANALOG_VALUE = 2,
            OBJECT_BINARY_INPUT = 3,
            OBJECT_BINARY_OUTPUT = 4,
            OBJECT_DEVICE = 8,
            OBJECT_MULTI_STATE_INPUT = 13,
            OBJECT_MULTI_STATE_OUTPUT = 14,
            OBJECT_BITSTRING_VALUE = 39
        }

        /// <summary>
        /// Only the character string tag is defined, so any other tag has no named member here.
        /// </summary>
        public enum BACNET_APPLICATION_TAG
        {
            BACNET_APPLICATION_TAG_CHARACTER_STRING = 7
        }

        /// <summary>
        /// These three ids are the only properties named here.
        /// </summary>
        public enum BACNET_PROPERTY_ID
        {
            PROP_FIRMWARE_REVISION = 44,
            PROP_MODEL_NAME = 70,
            PROP_OBJECT_NAME = 77
        }

        /// <summary>
        /// Members differ in scale as well as kind, for example amperes (3) against milliamperes
        /// (2) and watts (47) against kilowatts (48), so the member picked fixes the scale of the
        /// value.
        /// </summary>
        public enum BACNET_ENGINEERING_UNITS
        {
            UNITS_MILLIAMPERES = 2,
            UNITS_AMPERES = 3,
            UNITS_VOLTS = 5,
            UNITS_VOLT_AMPERES = 8,
            UNITS_KILOVOLT_AMPERES = 9,
            UNITS_VOLT_AMPERES_REACTIVE = 11,
            UNITS_KILOVOLT_AMPERES_REACTIVE = 12,
            UNITS_DEGREES_ANGULAR = 14,
            UNITS_POWER_FACTOR = 15,
            UNITS_KILOJOULES = 17,
            UNITS_KILOWATT_HOURS = 19,
            UNITS_HERTZ = 27,
            UNITS_PERCENT_RELATIVE_HUMIDITY = 29,
            UNITS_LUXES = 37,
            UNITS_KILOGRAMS = 39,
            UNITS_WATTS = 47,
            UNITS_KILOWATTS = 48,
            UNITS_DEGREES_CELSIUS = 62,
            UNITS_DEGREES_FAHRENHEIT = 64,
            UNITS_HOURS = 71,
            UNITS_MINUTES = 72,
            UNITS_SECONDS = 73,
            UNITS_METERS_PER_SECOND = 74,
            UNITS_CUBIC_METERS = 80,
            UNITS_NO_UNITS = 95,
            UNITS_PARTS_PER_MILLION = 96,
            UNITS_PERCENT = 98,
            UNITS_RADIANS = 103,
            UNITS_AMPERES_REACTIVE_HOURS = 243,
            UNITS_KILOVOLT_AMPERES_REACTIVE_HOURS = 244
        }
    }
}
