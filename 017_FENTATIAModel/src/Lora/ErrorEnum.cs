/*
 * LoRa import error kinds covering XML, file, path, exception, module and network problems.
 */
namespace FENTATIA.Model.Lora
{
    public enum ErrorEnum
    {
        xml_invalid,
        file_empty,
        file_inuse,
        path_invalid,
        exception,
        moduleLora_invalid,
        network_not_configured,
        moduleLora_not_found
    }
}
