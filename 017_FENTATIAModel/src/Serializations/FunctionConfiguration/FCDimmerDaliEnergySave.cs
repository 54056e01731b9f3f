/*
 * Holds energy-save settings for a dimmer. There is one shared nullable delay, then two sets of
 * level, colour, option and enable values: one set under the _a tags and one under the _b tags.
 */
using FENTATIA.Model.Serializations;

namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    internal class FCDimmerDaliEnergySave : FCSerializableBase
    {
        [SerializationTag(FunctionConfigurationTags.energy_save_delay)]
        public int? EnergySaveDelay { get; set; }

        /// <summary>
        /// Tags ending in _a map to properties named ANight; the link to night exists only in the
        /// property names, not in the tags.
        /// </summary>
        [SerializationTag(FunctionConfigurationTags.energy_save_level_a)]
        public int? EnergySaveLevelSetANight { get; set; }

        [SerializationTag(FunctionConfigurationTags.energy_save_colour_a)]
        public int? EnergySaveColorSetANight { get; set; }

        [SerializationTag(FunctionConfigurationTags.energy_save_option_a)]
        public int? EnergySaveOptionSetANight { get; set; }

        [SerializationTag(FunctionConfigurationTags.energy_save_enable_a)]
        public int? EnergySaveEnableAutomationANight { get; set; }

        /// <summary>
        /// Likewise, the _b tags map to properties named BDay.
        /// </summary>
        [SerializationTag(FunctionConfigurationTags.energy_save_level_b)]
        public int? EnergySaveLevelSetBDay { get; set; }

        [SerializationTag(FunctionConfigurationTags.energy_save_colour_b)]
        public int? EnergySaveColorSetBDay { get; set; }

        [SerializationTag(FunctionConfigurationTags.energy_save_option_b)]
        public int? EnergySaveOptionSetBDay { get; set; }

        [SerializationTag(FunctionConfigurationTags.energy_save_enable_b)]
        public int? EnergySaveEnableAutomationBDay { get; set; }
    }
}
