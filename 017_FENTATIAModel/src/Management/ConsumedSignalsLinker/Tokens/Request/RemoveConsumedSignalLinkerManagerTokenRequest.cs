namespace FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Request
{
    /// <summary>
    /// Remove consumed signal request
    /// </summary>
    internal class RemoveConsumedSignalLinkerManagerTokenRequest : TokenRequest
    {
        /// <summary>
        /// Gets the id of the signal
        /// </summary>
        public int SignalId { get; internal set; }

        /// <summary>
        /// Gets the owner function part number
        /// </summary>
        public string FunctionPartNumber { get; internal set; }

        /// <summary>
        /// Gets the owner function id
        /// </summary>
        public int FunctionItemId { get; internal set; }

        /// <summary>
        /// Gets the item of the function name
        /// </summary>
        public string FunctionItemName { get; internal set; }

        /// <summary>
        /// Gets the seuqnce delay in seconds
        /// </summary>
        public int SequenceDelaySeconds { get; internal set; }

        /// <summary>
        /// Gets the request state of the sequence (0 or 1)
        /// </summary>
        public double SequenceRequestedState { get; internal set; }

        /// <summary>
        /// Gets the ordinal
        /// </summary>
        public int Ordinal { get; internal set; }
                
        /// <summary>
        /// Instantiates a new instance of class <see cref="RemoveConsumedSignalLinkerManagerTokenRequest" />
        /// </summary>
        /// <param name="signalId">
        /// Signal id oof the consumed signal
        /// </param>
        /// <param name="partNumber">
        /// Owner function part number
        /// </param>
        /// <param name="functionIdemId">
        /// Owner function id
        /// </param>
        /// <param name="functionItemName">
        /// Item of the function name
        /// </param>
        public RemoveConsumedSignalLinkerManagerTokenRequest(int signalId, string partNumber, int functionIdemId, string functionItemName, int ordinal, int sequenceDelaySeconds, double sequenceRequestedState)
        {
            // The parameters arrive in ordinal, delay, state order, matching the assignments
            // below.
            this.SignalId = signalId;
            this.FunctionPartNumber = partNumber;
            this.FunctionItemId = functionIdemId;
            this.FunctionItemName = functionItemName;
            this.Ordinal = ordinal;
            this.SequenceDelaySeconds = sequenceDelaySeconds;
            this.SequenceRequestedState = sequenceRequestedState;
        }
    }
}
