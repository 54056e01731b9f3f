namespace FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Response
{
    using FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;
    using FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Request;

    /// <summary>
    /// Response to a AddConsumedSignalLinkerManagerTokenRequest
    /// </summary>
    public class AddConsumedSignalLinkerManagerTokenResponse : TokenResponse
    {
        /// <summary>
        /// Gets the response signal
        /// </summary>
        public ConsumedSignalObject ResponseSignal { get; internal set; }

        /// <summary>
        /// Instantiates a new class of type <see cref="AddConsumedSignalLinkerManagerTokenResponse"/>
        /// </summary>
        /// <param name="request">
        /// The request
        /// </param>
        /// <param name="responseSignal">
        /// The response signal
        /// </param>
        public AddConsumedSignalLinkerManagerTokenResponse(AddConsumedSignalLinkerManagerTokenRequest request, ConsumedSignalObject responseSignal)
            : base(request)
        {
            // The signal is stored as given, and may be null if the handler found nothing to
            // return.
            this.ResponseSignal = responseSignal;
        }

    }
}
