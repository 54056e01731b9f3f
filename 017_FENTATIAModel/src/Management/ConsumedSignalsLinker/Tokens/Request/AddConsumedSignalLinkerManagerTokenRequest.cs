namespace FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Request
{
    using System.Collections.Generic;
    using FENTATIA.Model.Options;

    /// <summary>
    /// Add consumed signal request
    /// </summary>
    public class AddConsumedSignalLinkerManagerTokenRequest : TokenRequest
    {
        /// <summary>
        /// Gets the id of the signal
        /// </summary>
        public int SignalId { get; internal set; }

        /// <summary>
        /// Gets the owner function part number
        /// </summary>
        public string PartNumber { get; internal set; }

        /// <summary>
        /// Gets the owner function id
        /// </summary>
        public int FunctionItemId { get; internal set; }

        /// <summary>
        /// Gets the item of the function name
        /// </summary>
        public string FunctionItemName { get; internal set; }

        /// <summary>
        /// Gets the consumed options
        /// </summary>
        public IList<Option> ConsumedOptions { get; internal set; }

        /// <summary>
        /// Gets the request state of the signal sequence
        /// If -1, the default, the sequence state is not included
        /// </summary>
        public double SequenceRequestedState { get; internal set; }

        /// <summary>
        /// Gets the delay in sending the signal sequence
        /// </summary>
        public int SequenceDelaySeconds { get; internal set; }
                
        /// <summary>
        /// Instantiates a new instance of class <see cref="AddConsumedSignalLinkerManagerTokenRequest" />
        /// </summary>
        /// <param name="signalId">
        /// Signal  id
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
        /// <param name="consumedOptions">
        /// The consumed options
        /// </param>
        /// <param name="sequenceRequestedState">
        /// Requested state sequence
        /// </param>
        /// <param name="sequenceDelaySeconds">
        /// Sequence delay
        /// </param>
        public AddConsumedSignalLinkerManagerTokenRequest(int signalId, string partNumber, int functionIdemId, string functionItemName, IList<Option> consumedOptions, double sequenceRequestedState, int sequenceDelaySeconds)
        {
            // Each value is copied onto its property one for one. The option list keeps the
            // caller's reference.
            this.SignalId = signalId;
            this.PartNumber = partNumber;
            this.FunctionItemId = functionIdemId;
            this.FunctionItemName = functionItemName;
            // A state of -1 marks the sequence state as not included.
            this.ConsumedOptions = consumedOptions;
            this.SequenceRequestedState = sequenceRequestedState;
            this.SequenceDelaySeconds = sequenceDelaySeconds;
        }
    }
}
