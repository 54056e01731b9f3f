/*
 * Request token carrying one non-nullable configuration index, set by the constructor and left
 * publicly settable, so null cannot be passed here.
 */
namespace FENTATIA.Model.Management.CpyDataManager.Tokens.Request
{
    using global::FENTATIA.ObjectModel.Management.CpyDataManager;

    public class ResetSelectedConfigurationListsTokenRequest : TokenRequest
    {
        public int ConfigurationIndex { get; set; }

        public ResetSelectedConfigurationListsTokenRequest(int configurationIndex)
        {
            this.ConfigurationIndex = configurationIndex;
        }
    }
}
