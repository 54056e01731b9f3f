/*
 * Reports the result of a custom import: validation errors keyed by string, each with its text and
 * an error type, and a list of driver XML strings. DicErrorValidation is fixed at construction,
 * while DeserializationXmlListDrivers can be replaced later.
 */
using System.Collections.Generic;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.Model.Management.Import.ModBus.Instruments.Tokens.Response
{
    /// <summary>
    /// One validation error: its message and its kind.
    /// </summary>
    public class ImportErrorValue
    {
        public string Text { get; set; }
        public ImportErrorType Type { get; set; }
    }
    public class ImportCustomInstrumentsResponse : TokenResponse
    {
        public Dictionary<string, ImportErrorValue> DicErrorValidation { get; }
        public IEnumerable<DriverItem> DriverItemLst { get; }
        public List<string> DeserializationXmlListDrivers { get; set; }

        public ImportCustomInstrumentsResponse(TokenRequest request,
                                               Dictionary<string, ImportErrorValue> dicErrorValidation,
                                               List<string> deserializationXmlListDrivers) : base(request)
        {
            DicErrorValidation = dicErrorValidation;
            DeserializationXmlListDrivers = deserializationXmlListDrivers;
        }
    }
}
