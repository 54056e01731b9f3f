/*
 * Gathers range, offset, default and pid_-tagged numeric settings for one analogue function. Every
 * value is nullable, so any of them can be left unset. The class-level tag here carries no tag
 * name, unlike classes such as FCAdditionalOutput.
 */
namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    [SerializationTag]
    internal class FCAnaloguePidProperties : FCSerializableBase
    {
        [SerializationTag(FunctionConfigurationTags.min_range)]
        public double? MinRange { get; set; }

        [SerializationTag(FunctionConfigurationTags.max_range)]
        public double? MaxRange { get; set; }

        [SerializationTag(FunctionConfigurationTags.offset_value)]
        public double? OffsetValue { get; set; }

        [SerializationTag(FunctionConfigurationTags.show_tsystem)]
        public bool? ShowTSystem { get; set; }

        /// <summary>
        /// This is the only text value in the group; the others are doubles or a bool.
        /// </summary>
        [SerializationTag(FunctionConfigurationTags.invalid_state_value)]
        public string InvalidStateValue { get; set; }

        [SerializationTag(FunctionConfigurationTags.pid_band)]
        public double? Band { get; set; }

        [SerializationTag(FunctionConfigurationTags.default_value)]
        public double? DefaultValue { get; set; }

        [SerializationTag(FunctionConfigurationTags.pid_offset_in)]
        public double? PidOffsetIn { get; set; }

        [SerializationTag(FunctionConfigurationTags.pid_sampling_time)]
        public double? PidSamplingTime { get; set; }

        [SerializationTag(FunctionConfigurationTags.pid_kp)]
        public double? PidKp { get; set; }

        [SerializationTag(FunctionConfigurationTags.pid_ki)]
        public double? PidKi { get; set; }

        [SerializationTag(FunctionConfigurationTags.pid_kd)]
        public double? PidKd { get; set; }

        [SerializationTag(FunctionConfigurationTags.pid_max_integral_term)]
        public double? PidMaxIntegralTerm { get; set; }

        /// <summary>
        /// This property is typed as a nullable FunctionConfigurationTagsContent rather than a
        /// number, so the mode is limited to that type's values. FCTemdisSection uses a different
        /// tag, work_mode, for a property of the same type.
        /// </summary>
        [SerializationTag(FunctionConfigurationTags.working_mode)]
        public FunctionConfigurationTagsContent? WorkinMode { get; set; }
    }
}
