namespace FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Request
{
    /// <summary>
    /// Request the signals of a function item
    /// </summary>
    public class GetConsumedSignalsByFunctionItemLinkerManagerTokenRequest : TokenRequest
    {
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
        /// Instantiates a new class of type <see cref="GetConsumedSignalsByFunctionItemLinkerManagerTokenRequest" />
        /// </summary>
        /// <param name="partNumber">
        /// Owner function part number
        /// </param>
        /// <param name="functionIdemId">
        /// Owner function item id
        /// </param>
        /// <param name="functionItemName">
        /// Function item name
        /// </param>
        public GetConsumedSignalsByFunctionItemLinkerManagerTokenRequest(string partNumber, int functionIdemId, string functionItemName)
        {
            // The function id parameter is stored in FunctionItemId.
            this.PartNumber = partNumber;
            this.FunctionItemId = functionIdemId;
            this.FunctionItemName = functionItemName;
        }
    }
}
