/*
 * Returns the used custom drivers keyed by string with a StringBuilder per key; the builders stay
 * mutable, so a holder of the response can still change their text.
 */
using System.Collections.Generic;
using System.Text;

namespace FENTATIA.Model.Management.Import.ModBus.Instruments.Tokens.Response
{
    public class GetUsedCustomDriversResponse : TokenResponse
    {
        public Dictionary<string, StringBuilder> UsedDrivers { get; internal set; }

        public GetUsedCustomDriversResponse(TokenRequest request, Dictionary<string, StringBuilder> usedDrivers) :
            base(request)
        {
            UsedDrivers = usedDrivers;
        }
    }
}
