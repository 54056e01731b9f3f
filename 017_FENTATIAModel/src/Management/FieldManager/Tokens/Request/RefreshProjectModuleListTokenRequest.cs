 

/*
 * Holds nothing beyond TokenRequest, and internal access limits its use to this assembly.
 */
namespace FENTATIA.Model.Management.FieldManager.Tokens.Request
{
    internal class RefreshProjectModuleListTokenRequest : TokenRequest
    {
        public RefreshProjectModuleListTokenRequest()
        {
        }
    }
}
