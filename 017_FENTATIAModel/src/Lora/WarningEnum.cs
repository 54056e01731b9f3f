/*
 * LoRa import warnings: file skipped, instrument already present, context changed.
 */
namespace FENTATIA.Model.Lora
{
    public enum WarningEnum
    {
        skip_file,
        instrument_alreadypresent,
        context_changed
    }
}
