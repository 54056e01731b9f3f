/*
 * Totems-list response holding its originating request through the base and the given HashSet of
 * TotemObject as TotemsList, shared with the caller rather than copied.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Management.CpyDataManager.Tokens.Response
{
    using Model.Management.CpyDataManager.Tokens.Request;
    using global::FENTATIA.ObjectModel.Management.CpyDataManager;

    public class GetTotemsListTokenResponse : TokenResponse
    {
        public HashSet<TotemObject> TotemsList { get; internal set; }

        public GetTotemsListTokenResponse(GetTotemsListTokenRequest request, HashSet<TotemObject> response) 
            : base(request)
        {
            TotemsList = response;
        }
    }


}
