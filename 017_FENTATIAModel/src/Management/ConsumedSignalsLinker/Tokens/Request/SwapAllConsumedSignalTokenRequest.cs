namespace FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Request
{
    /// <summary>
    /// The swap consumed signal token request.
    /// </summary>
    public class SwapAllConsumedSignalTokenRequest : TokenRequest
    {
        /// <summary>
        /// Gets the part number first.
        /// </summary>
        public string PartNumberFirst { get; private set; }

        /// <summary>
        /// Gets the part number second.
        /// </summary>
        public string PartNumberSecond { get; private set; }

        /// <summary>
        /// Gets the owner idem id first.
        /// </summary>
        public int OwnerIdemIdFirst { get; private set; }

        /// <summary>
        /// Gets the owner idem id second.
        /// </summary>
        public int OwnerIdemIdSecond { get; private set; }

        /// <summary>
        /// Gets the function item name first.
        /// </summary>
        public string FunctionItemNameFirst { get; private set; }

        /// <summary>
        /// Gets the function item name second.
        /// </summary>
        public string FunctionItemNameSecond { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SwapAllConsumedSignalTokenRequest"/> class.
        /// </summary>
        /// <param name="partNumberFirst">
        /// The part number first.
        /// </param>
        /// <param name="partNumberSecond">
        /// The part number second.
        /// </param>
        /// <param name="ownerIdemIdFirst">
        /// The owner idem id first.
        /// </param>
        /// <param name="ownerIdemIdSecond">
        /// The owner idem id second.
        /// </param>
        /// <param name="functionItemNameFirst">
        /// The function item name first.
        /// </param>
        /// <param name="functionItemNameSecond">
        /// The function item name second.
        /// </param>
        public SwapAllConsumedSignalTokenRequest(
            string partNumberFirst, 
            string partNumberSecond, 
            int ownerIdemIdFirst, 
            int ownerIdemIdSecond, 
            string functionItemNameFirst, 
            string functionItemNameSecond)
        {
            // The First and Second values must describe the two sides of the swap consistently;
            // nothing here checks that they match up.
            this.PartNumberFirst = partNumberFirst;
            this.PartNumberSecond = partNumberSecond;
            this.OwnerIdemIdFirst = ownerIdemIdFirst;
            this.OwnerIdemIdSecond = ownerIdemIdSecond;
            this.FunctionItemNameFirst = functionItemNameFirst;
            this.FunctionItemNameSecond = functionItemNameSecond;
        }
    }
}
