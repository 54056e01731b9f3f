/*
 * Displays-list response that pairs the originating request, via the base constructor, with the
 * HashSet of DisplayObject handed in. DisplaysList can be replaced only from within the same
 * assembly.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Management.CpyDataManager.Tokens.Response
{
    using Model.Management.CpyDataManager.Tokens.Request;
    using global::FENTATIA.ObjectModel.Management.CpyDataManager;

    public class GetDisplaysListTokenResponse : TokenResponse
    {
        public HashSet<DisplayObject> DisplaysList { get; internal set; }

        public GetDisplaysListTokenResponse(GetDisplaysListTokenRequest request, HashSet<DisplayObject> response)
            : base(request)
        {
            DisplaysList = response;
        }
    }
}
