namespace FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Request
{
    using System.Collections.Generic;
    using FENTATIA.Model.Options;

    /// <summary>
    /// Add consumed signal in specific position
    /// </summary>
    public class AddConsumedSignalInSpecificPosLinkerManagerTokenRequest : TokenRequest
    {
        /// <summary>
        /// Gets the siganl id
        /// </summary>
        public int SignalId { get; internal set; }
        
        /// <summary>
        /// Gets the owner part number
        /// </summary>
        public string PartNumber { get; internal set; }

        /// <summary>
        /// Gets the owner id
        /// </summary>
        public int FunctionItemItemId { get; internal set; }

        /// <summary>
        /// Gets the consuming function item name
        /// </summary>
        public string FunctionItemName { get; internal set; }
      
        /// <summary>
        /// Gets the actions that the control would react to, relative to the input signal identified by 'signalId'.
        /// <para></para>
        /// These actions (option indexes) are options supported by the function item identified by the function item name parameter.
        /// </summary>
        public IList<Option> ConsumedOptions { get; internal set; }

        /// <summary>
        /// Gets the ordinal
        /// </summary>
        public int Ordinal { get; internal set; }

        /// <summary>
        /// Gets the request state
        /// </summary>
        public double SequenceRequestedState { get; internal set; }

        /// <summary>
        /// Gets the delay in seconds
        /// </summary>
        public int SequenceDelaySeconds { get; internal set; }
                        
        /// <summary>
        /// Instantiates a new instance of class <see cref="AddConsumedSignalInSpecificPosLinkerManagerTokenRequest" />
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
        /// The signal position ordinal
        /// </param>
        /// <param name="sequenceRequestedState">
        /// Requested state sequence
        /// </param>
        /// <param name="sequenceDelaySeconds">
        /// Sequence delay
        /// </param>
        public AddConsumedSignalInSpecificPosLinkerManagerTokenRequest(int signalId, string partNumber, int functionIdemId, string functionItemName, IList<Option> consumedOptions, int ordinal, double sequenceRequestedState, int sequenceDelaySeconds)
        {
            // The function id parameter is stored in FunctionItemItemId, which is the name that
            // readers of this token use.
            this.SignalId = signalId;
            this.PartNumber = partNumber;
            this.FunctionItemItemId = functionIdemId;
            this.FunctionItemName = functionItemName;
            // The options are not copied, so later edits to the caller's list show up here.
            this.ConsumedOptions = consumedOptions;
            // The ordinal gives the position at which the signal is placed.
            this.Ordinal = ordinal;
            this.SequenceRequestedState = sequenceRequestedState;
            this.SequenceDelaySeconds = sequenceDelaySeconds;
        }
    }
}
