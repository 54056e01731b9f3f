namespace FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Response
{
    using System.Collections.Generic;

    using FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;
    using FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Request;

    /// <summary>
    /// Response to a GetAllConsumedSignalsLinkerManagerTokenRequest
    /// </summary>
    public class GetAllConsumedSignalsLinkerManagerTokenResponse : TokenResponse
    {
        /// <summary>
        /// Gets the requested list
        /// </summary>
        public List<ConsumedSignalObject> ResponseList { get; internal set; }

        /// <summary>
        /// Instantiates a new class of type <see cref="GetAllConsumedSignalsLinkerManagerTokenResponse"/>
        /// </summary>
        /// <param name="request">
        /// The request
        /// </param>
        /// <param name="responseList">
        /// The response list
        /// </param>
        public GetAllConsumedSignalsLinkerManagerTokenResponse(GetAllConsumedSignalsLinkerManagerTokenRequest request, List<ConsumedSignalObject> responseList)
            : base(request)
        {
            // The list is stored as a reference, and its setter stays internal to this assembly.
            this.ResponseList = responseList;
        }
    }
}
