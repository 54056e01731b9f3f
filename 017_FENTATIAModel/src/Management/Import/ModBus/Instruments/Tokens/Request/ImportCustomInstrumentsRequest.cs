/*
 * Carries driver XML strings to import plus two flags marking whether they came from the file
 * system or from a user; both flags default to false and the list is kept by reference.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Management.Import.ModBus.Instruments.Tokens.Request
{
    public class ImportCustomInstrumentsRequest : TokenRequest
    {
        public List<string> XmlListDrivers { get; set; }
        public bool IsFromFileSystem { get; set; }
        public bool IsFromUser { get; set; }

        public ImportCustomInstrumentsRequest(List<string> xmlListDrivers,
                                              bool isFromFileSystem = false,
                                              bool isFromUser = false)
        {
            XmlListDrivers = xmlListDrivers;
            IsFromFileSystem = isFromFileSystem;
            IsFromUser = isFromUser;
        }
    }
}
