/*
 * Carries the yes-or-no answer to whether an instrument is an RTU one, along with the request it
 * answers.
 */
using FENTATIA.Model.Extensions;

namespace FENTATIA.Model.Management.Import.ModBus.Instruments.Tokens.Response
{
    public class IsRtuInstrumentResponse : TokenResponse
    {
        public bool IsRtuInstrument { get; internal set; }
        public IsRtuInstrumentResponse(TokenRequest request, bool isRtuInstrument) : base(request)
        {
            IsRtuInstrument = isRtuInstrument;
        }
    }
}
