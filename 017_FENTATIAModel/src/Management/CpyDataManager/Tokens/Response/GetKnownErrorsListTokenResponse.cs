/*
 * Known-errors list response combining its request, given to the base, with the supplied HashSet
 * of KnownErrorObject. The set is stored without copying and is replaceable only inside this
 * assembly.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Management.CpyDataManager.Tokens.Response
{
    using Model.Management.CpyDataManager.Tokens.Request;
    using global::FENTATIA.ObjectModel.Management.CpyDataManager;

    public class GetKnownErrorsListTokenResponse : TokenResponse
    {
        public HashSet<KnownErrorObject> KnownErrorsList { get; internal set; }

        public GetKnownErrorsListTokenResponse(GetKnownErrorsListTokenRequest request, HashSet<KnownErrorObject> response)
            : base(request)
        {
            KnownErrorsList = response;
        }
    }
}
