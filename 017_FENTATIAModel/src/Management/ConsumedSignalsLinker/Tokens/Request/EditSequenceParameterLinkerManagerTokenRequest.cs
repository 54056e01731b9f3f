namespace FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Request
{
    using FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;

    /// <summary>
    /// Request edit a sequence command
    /// </summary>
    internal class EditSequenceParameterLinkerManagerTokenRequest : TokenRequest
    {
        /// <summary>
        /// Gets the consumed signal object
        /// </summary>
        public ConsumedSignalObject ConsumedSignalObject { get; internal set; }

        /// <summary>
        /// Gets the request state
        /// </summary>
        public double? SequenceRequestedState { get; internal set; }

        /// <summary>
        /// Gets the delay in seconds
        /// </summary>
        public int? SequenceDelaySeconds { get; internal set; }

        /// <summary>
        /// Gets the new ordinal
        /// </summary>
        public int? NewOrdinal { get; internal set; }

        /// <summary>
        /// Gets the old ordinal
        /// </summary>
        public int? OldOrdinal { get; internal set; }
        
        /// <summary>
        /// Instantiates a new instance of class <see cref="EditSequenceParameterLinkerManagerTokenRequest" />
        /// </summary>
        /// <param name="consumedSignalObject">
        /// The consumed signal
        /// </param>
        /// <param name="sequenceRequestedState">
        /// Sequence requested state
        /// </param>
        /// <param name="sequenceDelaySeconds">
        /// Sequence delay second
        /// </param>
        /// <param name="newOrdinal">
        /// New ordinal
        /// </param>
        /// <param name="oldOrdinal">
        /// Old ordinal
        /// </param>
        public EditSequenceParameterLinkerManagerTokenRequest(ConsumedSignalObject consumedSignalObject, double? sequenceRequestedState, int? sequenceDelaySeconds, int? newOrdinal, int? oldOrdinal)
        {
            // Nulls are kept as given, so readers must check HasValue on each nullable value.
            this.ConsumedSignalObject = consumedSignalObject;
            this.SequenceRequestedState = sequenceRequestedState;
            this.SequenceDelaySeconds = sequenceDelaySeconds;
            this.NewOrdinal = newOrdinal;
            this.OldOrdinal = oldOrdinal;
        }
    }
}
