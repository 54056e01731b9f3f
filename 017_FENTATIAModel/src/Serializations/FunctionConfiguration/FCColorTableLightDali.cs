/*
 * Holds a table of eight nullable colour values and eight nullable time values, tagged color_1 to
 * color_8 and time_1 to time_8.
 */
using FENTATIA.Model.Serializations;

namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    internal class FCColorTableLightDali : FCSerializableBase
    {
        /// <summary>
        /// Colours and times are two separate sets numbered 1 to 8. Only the shared number links
        /// Color3 with Time3, and nothing in the class checks that both are set together.
        /// </summary>
        [SerializationTag(FunctionConfigurationTags.color_1)]
        public int? Color1 { get; set; }

        [SerializationTag(FunctionConfigurationTags.color_2)]
        public int? Color2 { get; set; }

        [SerializationTag(FunctionConfigurationTags.color_3)]
        public int? Color3 { get; set; }

        [SerializationTag(FunctionConfigurationTags.color_4)]
        public int? Color4 { get; set; }

        [SerializationTag(FunctionConfigurationTags.color_5)]
        public int? Color5 { get; set; }

        [SerializationTag(FunctionConfigurationTags.color_6)]
        public int? Color6 { get; set; }

        [SerializationTag(FunctionConfigurationTags.color_7)]
        public int? Color7 { get; set; }

        [SerializationTag(FunctionConfigurationTags.color_8)]
        public int? Color8 { get; set; }

        /// <summary>
        /// Times are plain ints with no unit or range enforced here, and a null time can sit beside
        /// a set colour.
        /// </summary>
        [SerializationTag(FunctionConfigurationTags.time_1)]
        public int? Time1 { get; set; }

        [SerializationTag(FunctionConfigurationTags.time_2)]
        public int? Time2 { get; set; }

        [SerializationTag(FunctionConfigurationTags.time_3)]
        public int? Time3 { get; set; }

        [SerializationTag(FunctionConfigurationTags.time_4)]
        public int? Time4 { get; set; }

        [SerializationTag(FunctionConfigurationTags.time_5)]
        public int? Time5 { get; set; }

        [SerializationTag(FunctionConfigurationTags.time_6)]
        public int? Time6 { get; set; }

        [SerializationTag(FunctionConfigurationTags.time_7)]
        public int? Time7 { get; set; }

        [SerializationTag(FunctionConfigurationTags.time_8)]
        public int? Time8 { get; set; }
    }
}
