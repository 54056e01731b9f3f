 

/*
 * A TokenRequest with no data of its own, so its type alone identifies the request.
 */
namespace FENTATIA.Model.Management.FieldManager.Tokens.Request
{
    public class AlignProjectFieldModuleListTokenRequest : TokenRequest
    {
        public AlignProjectFieldModuleListTokenRequest()
        {
        }
    }
}
