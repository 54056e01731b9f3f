/*
 * Reports validation errors of the default import as plain string pairs, unlike the custom import,
 * which uses ImportErrorValue with a type.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Management.Import.ModBus.Instruments.Tokens.Response
{
    public class ImportDefaultInstrumentsResponse : TokenResponse
    {
        public Dictionary<string, string> DicErrorValidation { get; internal set; }
        public ImportDefaultInstrumentsResponse(TokenRequest request, Dictionary<string, string> dicErrorValidation) : base(request)
        {
            DicErrorValidation = dicErrorValidation;
        }
    }
}
