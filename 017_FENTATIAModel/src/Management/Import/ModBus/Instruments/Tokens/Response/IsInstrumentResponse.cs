/*
 * Carries the yes-or-no answer to whether an instrument is known, along with the request it
 * answers.
 */
using FENTATIA.Model.Extensions;

namespace FENTATIA.Model.Management.Import.ModBus.Instruments.Tokens.Response
{
    public class IsInstrumentResponse : TokenResponse
    {
        public bool IsInstrument { get; internal set; }
        public IsInstrumentResponse(TokenRequest request, bool isInstrument) : base(request)
        {
            IsInstrument = isInstrument;
        }
    }
}
