/*
 * Returns the serial instruments for a request; the list is kept as passed and can be replaced
 * only within this assembly.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Management.Import.ModBus.Instruments.Tokens.Response
{
    public class GetSerialInstrumentsResponse : TokenResponse
    {
        public IList<Instrument> Instruments { get; internal set; }

        public GetSerialInstrumentsResponse(TokenRequest request, IList<Instrument> instruments) :
            base(request)
        {
            Instruments = instruments;
        }
    }
}
