/*
 * Functions-list response built from its request and a HashSet of FunctionObject. The set is
 * stored as given, so a null set arrives as a null FunctionsList.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Management.CpyDataManager.Tokens.Response
{
    using Model.Management.CpyDataManager.Tokens.Request;
    using global::FENTATIA.ObjectModel.Management.CpyDataManager;

    public class GetFunctionsListTokenResponse : TokenResponse
    {
        public HashSet<FunctionObject> FunctionsList { get; internal set; }

        public GetFunctionsListTokenResponse(GetFunctionsListTokenRequest request, HashSet<FunctionObject> response) 
            : base(request)
        {
            FunctionsList = response;
        }
    }


}
