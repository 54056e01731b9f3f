/*
 * Returns the instrument found for a request, linked to that request through the base constructor.
 */
namespace FENTATIA.Model.Management.Import.ModBus.Instruments.Tokens.Response
{
    public class GetInstrumentResponse : TokenResponse
    {
        public Instrument Instrument { get; internal set; }
        public GetInstrumentResponse(TokenRequest request, Instrument instrument) : base(request)
        {
            Instrument = instrument;
        }
    }
}
