namespace FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Request
{
    using FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;

    /// <summary>
    /// Request edit a sequence command
    /// </summary>
    internal class MoveUpEditSequenceParameterLinkerManagerTokenRequest : TokenRequest
    {
        /// <summary>
        /// Gets the consumed signal object
        /// </summary>
        public ConsumedSignalObject ConsumedSignalObject { get; internal set; }

        /// <summary>
        /// Gets the ordinal
        /// </summary>
        public int Ordinal { get; internal set; }

        /// <summary>
        /// Instantiates a new instance of class <see cref="MoveUpEditSequenceParameterLinkerManagerTokenRequest" />
        /// </summary>
        /// <param name="consumedSignalObject">
        /// The consumed signal
        /// </param>
        /// <param name="ordinal">
        /// Ordinal
        /// </param>
        public MoveUpEditSequenceParameterLinkerManagerTokenRequest(
            ConsumedSignalObject consumedSignalObject,
            int ordinal)
        {
            // The object reference is stored, not a copy.
            this.ConsumedSignalObject = consumedSignalObject;
            this.Ordinal = ordinal;
        }
    }
}
