namespace FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Request
{
    using System.Collections.Generic;
    using FENTATIA.Model.Options;

    /// <summary>
    /// Restore consumed signal request
    /// </summary>
    public class RestoreConsumedSignalLinkerManagerTokenRequest : TokenRequest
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
        /// Gets the request state of the sequence
        /// </summary>
        public double SequenceRequestedState { get; internal set; }

        /// <summary>
        /// Gets the delay in sending the signal sequence
        /// </summary>
        public int SequenceDelaySeconds { get; internal set; }

        /// <summary>
        /// Gets the ordinal
        /// </summary>
        public int Ordinal { get; internal set; }

        /// <summary>
        /// Instantiates a new instance of class <see cref="RestoreConsumedSignalLinkerManagerTokenRequest" />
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
        /// <param name="ordinal">
        /// Ordinal
        /// </param>
        /// <param name="sequenceRequestedState">
        /// Sequence requested state
        /// </param>
        /// <param name="sequenceDelaySeconds">
        /// Sequence delay second
        /// </param>
        public RestoreConsumedSignalLinkerManagerTokenRequest(int signalId, string partNumber, int functionIdemId, string functionItemName, IList<Option> consumedOptions,int ordinal, double sequenceRequestedState, int sequenceDelaySeconds)
        {
            // The ordinal is assigned last, but its position in the parameter list is before the
            // state and delay.
            this.SignalId = signalId;
            this.PartNumber = partNumber;
            this.FunctionItemId = functionIdemId;
            this.FunctionItemName = functionItemName;
            // The options are not copied, so later edits to the caller's list show up here.
            this.ConsumedOptions = consumedOptions;
            this.SequenceRequestedState = sequenceRequestedState;
            this.SequenceDelaySeconds = sequenceDelaySeconds;
            this.Ordinal = ordinal;
        }
    }
}
