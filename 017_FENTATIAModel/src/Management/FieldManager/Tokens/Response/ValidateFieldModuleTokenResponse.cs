/*
 * Reports validation results as FieldModule lists grouped by ErrorType, built from a
 * ValidateFieldModuleTokenRequest passed to TokenResponse.
 */
using System.Collections.Generic;
using FENTATIA.Model.Management.FieldManager.Tokens.Request;
 

namespace FENTATIA.Model.Management.FieldManager.Tokens.Response
{
    public class ValidateFieldModuleTokenResponse : TokenResponse
    {
        public Dictionary<ErrorType, List<FieldModule>> FieldModuleList { get; internal set; }

        public ValidateFieldModuleTokenResponse(ValidateFieldModuleTokenRequest request, Dictionary<ErrorType, List<FieldModule>> fieldModuleList
           ) : base (request)
        {
            // The dictionary is stored uncopied, and an empty or null one is kept as given.
            FieldModuleList = fieldModuleList;
        }
    }
}
