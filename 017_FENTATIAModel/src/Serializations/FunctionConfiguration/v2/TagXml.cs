/*
 * Defines fixed lowercase string names in one static class, so every place that writes or reads
 * these tags uses the same spelling. As const values they are compiled into the referencing
 * assemblies, which must be rebuilt if a value changes.
 */
namespace FENTATIA.Model.Serializations.FunctionConfiguration.v2
{
    public static class TagXml
    {
        public const string Inputs = "inputs";
        public const string Properties = "properties";
        public const string InputLink = "input_link";
        public const string DebugName = "debug_name";
        public const string InputType = "input_type";
        public const string OutputEvent = "output_event";
        public const string OutputType = "output_type";
        public const string OutputNumber = "output_number";
        public const string InputCommand = "input_command";
        public const string Inhibited = "inhibited";
        public const string Function = "function";
        public const string UniqueId = "unique_id";
        public const string ObjectFamily = "object_family";
        public const string PartNumber = "part_number";
        public const string DisplayName = "display_name";
        public const string LocationId = "location_id";
        public const string Relationship = "relationship";
        public const string Inverted = "inverted";
        /// <summary>
        /// The member name says StepsRange, but the value is the singular "step"; go by the value
        /// when matching text.
        /// </summary>
        public const string StepsRange = "step";
        public const string TriggerEnergySave = "trigger_energy_save";
    }
}
