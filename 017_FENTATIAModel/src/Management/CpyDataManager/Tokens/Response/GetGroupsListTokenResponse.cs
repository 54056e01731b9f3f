/*
 * Groups-list response that passes its request to the base and keeps the supplied HashSet of
 * GroupObject by reference. Later changes to that set show through GroupsList.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Management.CpyDataManager.Tokens.Response
{
    using Model.Management.CpyDataManager.Tokens.Request;
    using global::FENTATIA.ObjectModel.Management.CpyDataManager;

    public class GetGroupsListTokenResponse : TokenResponse
    {
        public HashSet<GroupObject> GroupsList { get; internal set; }

        public GetGroupsListTokenResponse(GetGroupsListTokenRequest request, HashSet<GroupObject> response) 
            : base(request)
        {
            GroupsList = response;
        }
    }


}
