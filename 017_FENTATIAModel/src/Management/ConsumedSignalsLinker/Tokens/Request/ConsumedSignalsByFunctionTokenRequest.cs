namespace FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Request
{
    /// <summary>
    /// The consumed function signals by function token request.
    /// </summary>
    public class ConsumedSignalsByFunctionTokenRequest : TokenRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConsumedSignalsByFunctionTokenRequest"/> class.
        /// </summary>
        /// <param name="functionId">
        /// The function id.
        /// </param>
        public ConsumedSignalsByFunctionTokenRequest(int functionId)
        {
            // The id is fixed once built, because the setter is private.
            this.FunctionId = functionId;
        }

        /// <summary>
        /// Gets the function id.
        /// </summary>
        public int FunctionId { get; private set; }
    }
}
