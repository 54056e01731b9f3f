/*
 * Returns the TCP/IP instruments for a request; the list is kept as passed and can be replaced
 * only within this assembly.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Management.Import.ModBus.Instruments.Tokens.Response
{
    public class GetTcpIpInstrumentsResponse : TokenResponse
    {
        public IList<Instrument> Instruments { get; internal set; }

        public GetTcpIpInstrumentsResponse(TokenRequest request, IList<Instrument> instruments) :
            base(request)
        {
            Instruments = instruments;
        }
    }
}
