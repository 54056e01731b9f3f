/*
 * Response token for a bays-list request. The base constructor receives the originating request,
 * and BaysList keeps a reference to the HashSet passed in, not a copy.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Management.CpyDataManager.Tokens.Response
{
    using Model.Management.CpyDataManager.Tokens.Request;
    using global::FENTATIA.ObjectModel.Management.CpyDataManager;

    public class GetBaysListTokenResponse : TokenResponse
    {
        public HashSet<BayObject> BaysList { get; internal set; }

        public GetBaysListTokenResponse(GetBaysListTokenRequest request, HashSet<BayObject> response) 
            : base(request)
        {
            BaysList = response;
        }
    }


}
