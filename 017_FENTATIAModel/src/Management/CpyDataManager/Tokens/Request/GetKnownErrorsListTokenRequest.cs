/*
 * Known-errors list request; unlike the other list requests, it carries no configuration index.
 */
namespace FENTATIA.Model.Management.CpyDataManager.Tokens.Request
{
    using global::FENTATIA.ObjectModel.Management.CpyDataManager;

    public class GetKnownErrorsListTokenRequest : TokenRequest
    {
        public GetKnownErrorsListTokenRequest()
        {
             
        }
    }
}
