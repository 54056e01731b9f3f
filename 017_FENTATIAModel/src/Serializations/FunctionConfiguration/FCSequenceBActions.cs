/*
 * Holds eight steps of the B sequence, numbered 1b to 8b, each with a delay, level, colour and
 * option value, as tagged nullable int properties on an FCSerializableBase subclass. The
 * properties are grouped by kind rather than by step, so the four values of one step sit in four
 * separate blocks. Step 3b, for example, is SeqDelay3b, SeqLevel3b, SeqColour3b and SeqOption3b.
 * The constructor sets nothing, so every property starts as null.
 */
namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    class FCSequenceBActions : FCSerializableBase
    {
        /// <summary>
        /// Because nothing is assigned, all 32 properties (eight steps times four kinds) start as
        /// null.
        /// </summary>
        public FCSequenceBActions()
        {
        }

        /// <summary>
        /// This is the delay block, with one property and tag per step from 1b to 8b. Because the
        /// type is int?, null keeps an unset delay apart from a delay of 0.
        /// </summary>
        [SerializationTagAttribute(FunctionConfigurationTags.seq_delay_1b)]
        public int? SeqDelay1b { get; set; }
        [SerializationTagAttribute(FunctionConfigurationTags.seq_delay_2b)]
        public int? SeqDelay2b { get; set; }
        [SerializationTagAttribute(FunctionConfigurationTags.seq_delay_3b)]
        public int? SeqDelay3b { get; set; }
        [SerializationTagAttribute(FunctionConfigurationTags.seq_delay_4b)]
        public int? SeqDelay4b { get; set; }
        [SerializationTagAttribute(FunctionConfigurationTags.seq_delay_5b)]
        public int? SeqDelay5b { get; set; }
        [SerializationTagAttribute(FunctionConfigurationTags.seq_delay_6b)]
        public int? SeqDelay6b { get; set; }
        [SerializationTagAttribute(FunctionConfigurationTags.seq_delay_7b)]
        public int? SeqDelay7b { get; set; }
        [SerializationTagAttribute(FunctionConfigurationTags.seq_delay_8b)]
        public int? SeqDelay8b { get; set; }


        /// <summary>
        /// The level block covers the same eight steps in the same order and is matched to the
        /// delays only by the digit in the name.
        /// </summary>
        [SerializationTagAttribute(FunctionConfigurationTags.seq_level_1b)]
        public int? SeqLevel1b { get; set; }
        [SerializationTagAttribute(FunctionConfigurationTags.seq_level_2b)]
        public int? SeqLevel2b { get; set; }
        [SerializationTagAttribute(FunctionConfigurationTags.seq_level_3b)]
        public int? SeqLevel3b { get; set; }
        [SerializationTagAttribute(FunctionConfigurationTags.seq_level_4b)]
        public int? SeqLevel4b { get; set; }
        [SerializationTagAttribute(FunctionConfigurationTags.seq_level_5b)]
        public int? SeqLevel5b { get; set; }
        [SerializationTagAttribute(FunctionConfigurationTags.seq_level_6b)]
        public int? SeqLevel6b { get; set; }
        [SerializationTagAttribute(FunctionConfigurationTags.seq_level_7b)]
        public int? SeqLevel7b { get; set; }
        [SerializationTagAttribute(FunctionConfigurationTags.seq_level_8b)]
        public int? SeqLevel8b { get; set; }

        /// <summary>
        /// The colour block again holds one int? per step. A step can carry a colour while its
        /// level stays null, since nothing here ties the blocks together.
        /// </summary>
        [SerializationTagAttribute(FunctionConfigurationTags.seq_colour_1b)]
        public int? SeqColour1b { get; set; }
        [SerializationTagAttribute(FunctionConfigurationTags.seq_colour_2b)]
        public int? SeqColour2b { get; set; }
        [SerializationTagAttribute(FunctionConfigurationTags.seq_colour_3b)]
        public int? SeqColour3b { get; set; }
        [SerializationTagAttribute(FunctionConfigurationTags.seq_colour_4b)]
        public int? SeqColour4b { get; set; }
        [SerializationTagAttribute(FunctionConfigurationTags.seq_colour_5b)]
        public int? SeqColour5b { get; set; }
        [SerializationTagAttribute(FunctionConfigurationTags.seq_colour_6b)]
        public int? SeqColour6b { get; set; }
        [SerializationTagAttribute(FunctionConfigurationTags.seq_colour_7b)]
        public int? SeqColour7b { get; set; }
        [SerializationTagAttribute(FunctionConfigurationTags.seq_colour_8b)]
        public int? SeqColour8b { get; set; }

        /// <summary>
        /// The option block is the last of the four. Adding a ninth step would take one new
        /// property, and a new FunctionConfigurationTags constant, in each block.
        /// </summary>
        [SerializationTagAttribute(FunctionConfigurationTags.seq_option_1b)]
        public int? SeqOption1b { get; set; }
        [SerializationTagAttribute(FunctionConfigurationTags.seq_option_2b)]
        public int? SeqOption2b { get; set; }
        [SerializationTagAttribute(FunctionConfigurationTags.seq_option_3b)]
        public int? SeqOption3b { get; set; }
        [SerializationTagAttribute(FunctionConfigurationTags.seq_option_4b)]
        public int? SeqOption4b { get; set; }
        [SerializationTagAttribute(FunctionConfigurationTags.seq_option_5b)]
        public int? SeqOption5b { get; set; }
        [SerializationTagAttribute(FunctionConfigurationTags.seq_option_6b)]
        public int? SeqOption6b { get; set; }
        [SerializationTagAttribute(FunctionConfigurationTags.seq_option_7b)]
        public int? SeqOption7b { get; set; }
        [SerializationTagAttribute(FunctionConfigurationTags.seq_option_8b)]
        public int? SeqOption8b { get; set; }

    }
}
