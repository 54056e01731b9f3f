namespace FENTATIA.Model.Management.Import.Network.Tokens.Response
{
    /// <summary>
    /// Result of a ConfirmRequest: false when nothing valid was there to apply, or a row was skipped.
    /// </summary>
    public class ConfirmResponse : TokenResponse
    {
        public ConfirmResponse(TokenRequest request, bool isValid) : base(request)
        {
            IsValid = isValid;
        }

        public bool IsValid { get; }
    }
}
