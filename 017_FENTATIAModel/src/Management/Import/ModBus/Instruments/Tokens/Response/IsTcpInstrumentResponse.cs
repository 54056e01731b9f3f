/*
 * Carries the yes-or-no answer to whether an instrument is a TCP one, along with the request it
 * answers.
 */
using FENTATIA.Model.Extensions;

namespace FENTATIA.Model.Management.Import.ModBus.Instruments.Tokens.Response
{
    public class IsTcpInstrumentResponse : TokenResponse
    {
        public bool IsTcpInstrument { get; internal set; }
        public IsTcpInstrumentResponse(TokenRequest request, bool isTcpInstrument) : base(request)
        {
            IsTcpInstrument = isTcpInstrument;
        }
    }
}
