namespace FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Request
{
    /// <summary>
    /// Request all consumed signals
    /// </summary>
    public class GetAllConsumedSignalsLinkerManagerTokenRequest : TokenRequest
    {
        /// <summary>
        /// Instantiates a new instance of class <see cref="GetAllConsumedSignalsLinkerManagerTokenRequest" />
        /// </summary>
        public GetAllConsumedSignalsLinkerManagerTokenRequest()
        {
        }
    }
}
