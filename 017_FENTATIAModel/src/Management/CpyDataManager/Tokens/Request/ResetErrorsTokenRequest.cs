/*
 * Request token with no fields; its type alone tells the handler what to do.
 */
namespace FENTATIA.Model.Management.CpyDataManager.Tokens.Request
{
    using global::FENTATIA.ObjectModel.Management.CpyDataManager;

    public class ResetErrorsTokenRequest : TokenRequest
    {
        public ResetErrorsTokenRequest()
        {
             
        }

    }
}
