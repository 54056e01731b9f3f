namespace FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Request
{
    /// <summary>
    /// Remove all consumed signals of a function request
    /// </summary>
    public class RemoveAllFunctionConsumedSignalLinkerManagerTokenRequest : TokenRequest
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
        /// Instantiates a new class of type <see cref="RemoveAllFunctionConsumedSignalLinkerManagerTokenRequest" />
        /// </summary>
        /// <param name="partNumber">
        /// Owner function part number
        /// </param>
        /// <param name="functionIdemId">
        /// Owner function id
        /// </param>
        public RemoveAllFunctionConsumedSignalLinkerManagerTokenRequest(string partNumber, int functionIdemId)
        {
            // No item name is stored, so this request is scoped to the whole function.
            this.PartNumber = partNumber;
            this.FunctionItemId = functionIdemId;
        }
    }
}
