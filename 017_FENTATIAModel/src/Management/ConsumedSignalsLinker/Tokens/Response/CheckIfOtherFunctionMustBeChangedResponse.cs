namespace FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Response
{
    using FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Request;

    /// <summary>
    /// The check if other function must be changed response.
    /// </summary>
    public class CheckIfOtherFunctionMustBeChangedResponse : TokenResponse
    {
        /// <summary>
        /// The response.
        /// </summary>
        /// <param name="request">
        /// The request
        /// </param>
        /// <param name="mustBeChanged">
        /// The must Be Changed.
        /// </param>
        public CheckIfOtherFunctionMustBeChangedResponse(CheckIfOtherFunctionMustBeChangedRequest request, bool mustBeChanged)
            : base(request)
        {
            // The setter is internal, so the flag can also be changed after construction within
            // this assembly.
            this.MustBeChanged = mustBeChanged;
        }

        /// <summary>
        /// Gets a value indicating whether must be changed.
        /// </summary>
        public bool MustBeChanged { get; internal set; }
    }
}
