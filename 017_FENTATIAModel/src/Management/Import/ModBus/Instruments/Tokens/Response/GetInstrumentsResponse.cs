/*
 * Returns a list of instruments together with the request it answers; the list is stored as
 * passed.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Management.Import.ModBus.Instruments.Tokens.Response
{
    public class GetInstrumentsResponse : TokenResponse
    {
        public IList<Instrument> Instruments { get; internal set; }
        public GetInstrumentsResponse(TokenRequest request, IList<Instrument> instruments) : base(request)
        {
            Instruments = instruments;
        }
    }
}
