/*
 * Returns the FieldModule list for a GetFieldModuleListTokenRequest, handing the request to the
 * TokenResponse base.
 */
using System.Collections.Generic;
using FENTATIA.Model.Management.FieldManager.Tokens.Request;
 

namespace FENTATIA.Model.Management.FieldManager.Tokens.Response
{
    public class GetFieldModuleListTokenResponse : TokenResponse
    {
        /// <summary>
        /// Only code within this assembly can replace the list after construction, while outside
        /// code can read it.
        /// </summary>
        public IList<FieldModule> FieldModuleList { get; internal set; }

        public GetFieldModuleListTokenResponse(GetFieldModuleListTokenRequest request, IList<FieldModule> fieldModuleList
           ) : base (request)
        {
            FieldModuleList = fieldModuleList;
        }
    }
}
