namespace FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Request
{
    /// <summary>
    /// Request be sent to remove all signals of a function item
    /// </summary>
    internal class RemoveAllSignalsOfFunctionItemSignalsLinkerManagerTokenRequest : TokenRequest
    {
        /// <summary>
        /// Gets the function part number
        /// </summary>
        public string FunctionPartNumber { get; internal set; }

        /// <summary>
        /// Gets function item id
        /// </summary>
        public int FunctionItemId { get; internal set; }

        /// <summary>
        /// Gets the function item name
        /// </summary>
        public string FunctionItemName { get; internal set; }

        /// <summary>
        /// Instantiates a new class of type <see cref="RemoveAllSignalsOfFunctionItemSignalsLinkerManagerTokenRequest" />
        /// </summary>
        /// <param name="partNumber">
        /// Function part number
        /// </param>
        /// <param name="functionIdemId">
        /// Function owenr id
        /// </param>
        /// <param name="functionItemName">
        /// Function item name
        /// </param>
        public RemoveAllSignalsOfFunctionItemSignalsLinkerManagerTokenRequest(string partNumber, int functionIdemId, string functionItemName)
        {
            // The stored values are the function part number, the id and the item name, which
            // together pick one function item.
            this.FunctionPartNumber = partNumber;
            this.FunctionItemId = functionIdemId;
            this.FunctionItemName = functionItemName;
        }
    }
}
