/*
 * Parameterless request token whose type alone carries its meaning.
 */
namespace FENTATIA.Model.Management.CpyDataManager.Tokens.Request
{
    using global::FENTATIA.ObjectModel.Management.CpyDataManager;

    public class ResetListsTokenRequest : TokenRequest
    {
        public ResetListsTokenRequest()
        {
        }
    }
}
