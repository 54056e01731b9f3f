/*
 * Holds sequence A as eight numbered steps, each with a nullable delay, level, colour and option.
 * The properties are stored as four blocks of eight, grouped by kind rather than by step.
 */
namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    internal class FCSequenceAActions : FCSerializableBase
    {
        /// <summary>
        /// Every step value starts null; the constructor sets nothing, and nothing here requires a
        /// step to be complete.
        /// </summary>
        public FCSequenceAActions()
        {
        }

        /// <summary>
        /// These are the delays for steps 1 to 8, with no unit fixed here. A step is read across
        /// the blocks, so step 3 is SeqDelay3a, SeqLevel3a, SeqColour3a and SeqOption3a.
        /// </summary>
        [SerializationTag(FunctionConfigurationTags.seq_delay_1a)]
        public int? SeqDelay1a { get; set; }

        [SerializationTag(FunctionConfigurationTags.seq_delay_2a)]
        public int? SeqDelay2a { get; set; }

        [SerializationTag(FunctionConfigurationTags.seq_delay_3a)]
        public int? SeqDelay3a { get; set; }

        [SerializationTag(FunctionConfigurationTags.seq_delay_4a)]
        public int? SeqDelay4a { get; set; }

        [SerializationTag(FunctionConfigurationTags.seq_delay_5a)]
        public int? SeqDelay5a { get; set; }

        [SerializationTag(FunctionConfigurationTags.seq_delay_6a)]
        public int? SeqDelay6a { get; set; }

        [SerializationTag(FunctionConfigurationTags.seq_delay_7a)]
        public int? SeqDelay7a { get; set; }

        /// <summary>
        /// Step 8 is the last; the class has no way to hold a ninth step or a variable number of
        /// steps.
        /// </summary>
        [SerializationTag(FunctionConfigurationTags.seq_delay_8a)]
        public int? SeqDelay8a { get; set; }

        /// <summary>
        /// Levels are plain ints with no range enforced here.
        /// </summary>
        [SerializationTag(FunctionConfigurationTags.seq_level_1a)]
        public int? SeqLevel1a { get; set; }

        [SerializationTag(FunctionConfigurationTags.seq_level_2a)]
        public int? SeqLevel2a { get; set; }

        [SerializationTag(FunctionConfigurationTags.seq_level_3a)]
        public int? SeqLevel3a { get; set; }

        [SerializationTag(FunctionConfigurationTags.seq_level_4a)]
        public int? SeqLevel4a { get; set; }

        [SerializationTag(FunctionConfigurationTags.seq_level_5a)]
        public int? SeqLevel5a { get; set; }

        [SerializationTag(FunctionConfigurationTags.seq_level_6a)]
        public int? SeqLevel6a { get; set; }

        [SerializationTag(FunctionConfigurationTags.seq_level_7a)]
        public int? SeqLevel7a { get; set; }

        [SerializationTag(FunctionConfigurationTags.seq_level_8a)]
        public int? SeqLevel8a { get; set; }

        /// <summary>
        /// Colours likewise hold any int or null, and nothing checks that a step with a level also
        /// has a colour.
        /// </summary>
        [SerializationTag(FunctionConfigurationTags.seq_colour_1a)]
        public int? SeqColour1a { get; set; }

        [SerializationTag(FunctionConfigurationTags.seq_colour_2a)]
        public int? SeqColour2a { get; set; }

        [SerializationTag(FunctionConfigurationTags.seq_colour_3a)]
        public int? SeqColour3a { get; set; }

        [SerializationTag(FunctionConfigurationTags.seq_colour_4a)]
        public int? SeqColour4a { get; set; }

        [SerializationTag(FunctionConfigurationTags.seq_colour_5a)]
        public int? SeqColour5a { get; set; }

        [SerializationTag(FunctionConfigurationTags.seq_colour_6a)]
        public int? SeqColour6a { get; set; }

        [SerializationTag(FunctionConfigurationTags.seq_colour_7a)]
        public int? SeqColour7a { get; set; }

        /// <summary>
        /// This uses the same one-to-eight numbering as the delay block.
        /// </summary>
        [SerializationTag(FunctionConfigurationTags.seq_colour_8a)]
        public int? SeqColour8a { get; set; }

        /// <summary>
        /// Options end the list; the a suffix on every property and tag matches the A in the class
        /// name.
        /// </summary>
        [SerializationTag(FunctionConfigurationTags.seq_option_1a)]
        public int? SeqOption1a { get; set; }

        [SerializationTag(FunctionConfigurationTags.seq_option_2a)]
        public int? SeqOption2a { get; set; }

        [SerializationTag(FunctionConfigurationTags.seq_option_3a)]
        public int? SeqOption3a { get; set; }

        [SerializationTag(FunctionConfigurationTags.seq_option_4a)]
        public int? SeqOption4a { get; set; }

        [SerializationTag(FunctionConfigurationTags.seq_option_5a)]
        public int? SeqOption5a { get; set; }

        [SerializationTag(FunctionConfigurationTags.seq_option_6a)]
        public int? SeqOption6a { get; set; }

        [SerializationTag(FunctionConfigurationTags.seq_option_7a)]
        public int? SeqOption7a { get; set; }

        [SerializationTag(FunctionConfigurationTags.seq_option_8a)]
        public int? SeqOption8a { get; set; }
    }
}
