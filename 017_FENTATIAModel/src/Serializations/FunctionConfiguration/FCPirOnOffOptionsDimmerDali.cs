/*
 * Holds the room_presence settings for a dimmer as an on group and an off group. Each group has
 * nullable level, colour, option and enable values.
 */
using FENTATIA.Model.Serializations;

namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    internal class FCPirOnOffOptionsDimmerDali : FCSerializableBase
    {
        public FCPirOnOffOptionsDimmerDali()
        {
        }

        /// <summary>
        /// The properties are named Pir while their tags say room_presence; the tag, not the
        /// property name, is what the SerializationTag attribute records.
        /// </summary>
        [SerializationTag(FunctionConfigurationTags.room_presence_on_level)]
        public int? PirOnLevelSet { get; set; }

        [SerializationTag(FunctionConfigurationTags.room_presence_on_colour)]
        public int? PirOnColorSet { get; set; }

        [SerializationTag(FunctionConfigurationTags.room_presence_on_option)]
        public int? PirOnOptionSet { get; set; }

        /// <summary>
        /// Enable is an int here, as in FCAutomationLuxActions, so the class does not limit it to
        /// two states.
        /// </summary>
        [SerializationTag(FunctionConfigurationTags.room_presence_on_enable)]
        public int? PirOnEnableAutomation { get; set; }

        [SerializationTag(FunctionConfigurationTags.room_presence_off_level)]
        public int? PirOffLevelSet { get; set; }

        [SerializationTag(FunctionConfigurationTags.room_presence_off_colour)]
        public int? PirOffColorSet { get; set; }

        [SerializationTag(FunctionConfigurationTags.room_presence_off_option)]
        public int? PirOffOptionSet { get; set; }

        [SerializationTag(FunctionConfigurationTags.room_presence_off_enable)]
        public int? PirOffEnableAutomation { get; set; }
    }
}
