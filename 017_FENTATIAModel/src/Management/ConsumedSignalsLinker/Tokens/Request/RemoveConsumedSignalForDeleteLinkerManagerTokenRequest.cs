namespace FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Request
{
    /// <summary>
    /// The remove consumed signal for delete linker manager token request.
    /// </summary>
    internal class RemoveConsumedSignalForDeleteLinkerManagerTokenRequest : TokenRequest
    {
        /// <summary>
        /// Gets the signal id.
        /// </summary>
        public int SignalId { get; internal set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoveConsumedSignalForDeleteLinkerManagerTokenRequest"/> class.
        /// </summary>
        /// <param name="signalId">
        /// The signal id.
        /// </param>
        public RemoveConsumedSignalForDeleteLinkerManagerTokenRequest(int signalId)
        {
            // The only key is the signal id.
            this.SignalId = signalId;
        }
    }
}
