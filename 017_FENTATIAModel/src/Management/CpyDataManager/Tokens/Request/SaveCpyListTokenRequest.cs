/*
 * Request token with no fields, so it is identified only by its type when it is processed.
 */
namespace FENTATIA.Model.Management.CpyDataManager.Tokens.Request
{
    using global::FENTATIA.ObjectModel.Management.CpyDataManager;
    using FENTATIA.Model.Management.CpyDataManager.Events;

    public class SaveCpyListTokenRequest : TokenRequest
    {
        public SaveCpyListTokenRequest()
        {
        }
    }
}
