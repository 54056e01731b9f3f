/*
 * Wraps the ProjectModule list produced for an AlignProjectFieldModuleListTokenRequest, passing
 * the request on to the TokenResponse base.
 */
using System.Collections.Generic;
using FENTATIA.Model.Management.FieldManager.Tokens.Request;
 

namespace FENTATIA.Model.Management.FieldManager.Tokens.Response
{
    public class AlignProjectFieldModuleListTokenResponse : TokenResponse
    {
        public IList<ProjectModule> ProjectModuleList { get; internal set; }

        public AlignProjectFieldModuleListTokenResponse(AlignProjectFieldModuleListTokenRequest request, IList<ProjectModule> projectModuleList
           ) : base (request)
        {
            // Keeps the caller's list reference without copying it, so later changes to that list
            // show here, and null is accepted.
            ProjectModuleList = projectModuleList;
        }
    }
}
