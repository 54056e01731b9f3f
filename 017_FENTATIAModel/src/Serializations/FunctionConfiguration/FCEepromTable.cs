/*
 * Pairs a firmware revision string with EEPROM data, also kept as a string, under the eeprom_table
 * tag; neither value is parsed or checked here.
 */
namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    [SerializationTag(FunctionConfigurationTags.eeprom_table)]
    internal class FCEepromTable : FCSerializableBase
    {
        [SerializationTag(FunctionConfigurationTags.fw_revisions)]
        public string FwRevision { get; set; }

        [SerializationTag(FunctionConfigurationTags.eeprom_data)]
        public string EepromData { get; set; }
    }
}
