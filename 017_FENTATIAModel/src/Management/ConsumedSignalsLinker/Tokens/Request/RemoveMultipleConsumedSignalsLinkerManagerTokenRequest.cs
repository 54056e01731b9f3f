namespace FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Request
{
    using System.Collections.Generic;

    /// <summary>
    /// Request multiple remove signals
    /// </summary>
    internal class RemoveMultipleConsumedSignalsLinkerManagerTokenRequest : TokenRequest
    {
        /// <summary>
        /// Instantiates a new class of type
        /// <see cref="RemoveMultipleConsumedSignalsLinkerManagerTokenRequest" />
        /// </summary>
        public RemoveMultipleConsumedSignalsLinkerManagerTokenRequest()
        {
            // The parameterless form starts with an empty list rather than null.
            this.SignalsInfo = new List<KeyValuePair<int, int>>();
        }

        /// <summary>
        /// Gets the list of signal and its order
        /// </summary>
        public IList<KeyValuePair<int, int>> SignalsInfo { get; internal set; }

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
        /// Instantiates a new class of type <see cref="RemoveMultipleConsumedSignalsLinkerManagerTokenRequest" />
        /// </summary>
        /// <param name="signalIdAndOrdinal">
        /// Signal id and its order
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
        public RemoveMultipleConsumedSignalsLinkerManagerTokenRequest(IList<KeyValuePair<int, int>> signalIdAndOrdinal, string partNumber, int functionIdemId, string functionItemName)
        {
            // This may be null if the caller passes null, unlike the empty list from the
            // parameterless constructor.
            this.SignalsInfo = signalIdAndOrdinal;
            this.FunctionPartNumber = partNumber;
            this.FunctionItemId = functionIdemId;
            this.FunctionItemName = functionItemName;
        }
    }
}
