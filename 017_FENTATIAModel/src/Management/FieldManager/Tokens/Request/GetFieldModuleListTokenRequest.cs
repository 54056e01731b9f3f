 

/*
 * Adds no fields to TokenRequest, so the type itself identifies this request.
 */
namespace FENTATIA.Model.Management.FieldManager.Tokens.Request
{
    public class GetFieldModuleListTokenRequest : TokenRequest
    {
        public GetFieldModuleListTokenRequest()
        {
        }
    }
}
