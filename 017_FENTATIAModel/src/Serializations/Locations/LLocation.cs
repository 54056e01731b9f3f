/*
 * Holds one location's fields as strings for XML output. Each property's LocationTags value gives
 * its element name, and the tag's numeric value sets its position when LLocations.TransalteToXML
 * writes it.
 */
namespace FENTATIA.Model.Serializations.Locations
{
    [SerializationTag(LocationTags.location)]
    internal class LLocation : LSerializableBase
    {
        [SerializationTag(LocationTags.unique_id)]
        public string UniqueId { get; set; }

        [SerializationTag(LocationTags.display_name)]
        public string DisplayName { get; set; }

        [SerializationTag(LocationTags.debug_name)]
        public string DebugName { get; set; }

        [SerializationTag(LocationTags.parent_id)]
        public string ParentId { get; set; }
    }
}
