/*
 * Group-compositions-list response. The base keeps the request, and GroupCompositionsList holds
 * the given set by reference, with an internal setter so only code in this assembly can swap it.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Management.CpyDataManager.Tokens.Response
{
    using Model.Management.CpyDataManager.Tokens.Request;
    using global::FENTATIA.ObjectModel.Management.CpyDataManager;

    public class GetGroupCompositionsListTokenResponse : TokenResponse
    {
        public HashSet<GroupCompositionObject> GroupCompositionsList { get; internal set; }

        public GetGroupCompositionsListTokenResponse(GetGroupCompositionsListTokenRequest request, HashSet<GroupCompositionObject> response) 
            : base(request)
        {
            GroupCompositionsList = response;
        }
    }


}
