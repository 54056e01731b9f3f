namespace FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Response
{
    using System.Collections.Generic;

    using FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;

    /// <summary>
    /// The consumed used consumed signal except db token response.
    /// </summary>
    public class ConsumedUsedConsumedSignalExceptDbTokenResponse : TokenResponse
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConsumedUsedConsumedSignalExceptDbTokenResponse"/> class.
        /// </summary>
        /// <param name="req">
        /// The req.
        /// </param>
        /// <param name="consumed">
        /// The consumed.
        /// </param>
        public ConsumedUsedConsumedSignalExceptDbTokenResponse(TokenRequest req, IList<ConsumedSignalObject> consumed)
            : base(req)
        {
            // The list reference is kept as is; whoever holds it can change the response contents.
            this.Consumed = consumed;
        }

        /// <summary>
        /// Gets the consumed.
        /// </summary>
        public IList<ConsumedSignalObject> Consumed { get; private set; }
    }
}
