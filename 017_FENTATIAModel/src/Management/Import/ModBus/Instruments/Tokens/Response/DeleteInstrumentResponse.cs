/*
 * Pairs the delete request with a ReturnValue whose defaults are failure and an empty message, so
 * Success stays false unless whoever builds the result sets it.
 */
namespace FENTATIA.Model.Management.Import.ModBus.Instruments.Tokens.Response
{
    public class ReturnValue
    {
        public ReturnValue() { 
            Success = false;
            ErrMsg = string.Empty;
        }

        public bool Success { get; set; }
        public string ErrMsg { get; set; }
    }
    public class DeleteInstrumentResponse : TokenResponse
    {
        public ReturnValue ReturnValue { get; set; }
        public DeleteInstrumentResponse(TokenRequest request, ReturnValue returnValue) : base(request)
        {
            ReturnValue = returnValue;
        }
    }
}
