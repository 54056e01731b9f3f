/*
 * Holds the header, format and diagnostic text of one device diagnostic entry; Reset sets all
 * three to empty strings.
 */
namespace FENTATIA.Model.Lora.LoRaObjects
{
    public class LoraDiagnostic
    {
        public string Header { get; internal set; }

        public string Format { get; internal set; }

        public string Diagnostic { get; internal set; }

        public void Reset()
        {
            Header = string.Empty;
            Format = string.Empty;
            Diagnostic = string.Empty;
        }
    }
}
