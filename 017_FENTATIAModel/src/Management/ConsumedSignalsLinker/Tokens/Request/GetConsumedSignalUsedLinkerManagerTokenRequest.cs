namespace FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Request
{
    using FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;

    /// <summary>
    /// Request consumed signals used by id
    /// </summary>
    public class GetConsumedSignalUsedLinkerManagerTokenRequest : TokenRequest
    {
        /// <summary>
        /// Gets the signal id
        /// </summary>
        public int SignalId { get; internal set; }

        /// <summary>
        /// Instantiates a new class of type <see cref="GetConsumedSignalUsedLinkerManagerTokenRequest" />
        /// </summary>
        /// <param name="signalId">
        /// Signal id
        /// </param>
        public GetConsumedSignalUsedLinkerManagerTokenRequest(int signalId)
        {
            // The only key is the signal id.
            this.SignalId = signalId;
        }
    }
}
