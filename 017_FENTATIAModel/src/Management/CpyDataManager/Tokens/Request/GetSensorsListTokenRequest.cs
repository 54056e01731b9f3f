/*
 * Sensors-list request token whose single property, the nullable ConfigurationIndex, comes from
 * the constructor and can be reassigned through its public setter.
 */
namespace FENTATIA.Model.Management.CpyDataManager.Tokens.Request
{
    using global::FENTATIA.ObjectModel.Management.CpyDataManager;
    using FENTATIA.Model.Management.CpyDataManager.Events;

    public class GetSensorsListTokenRequest : TokenRequest
    {

        public GetSensorsListTokenRequest(int? configurationIndex)
        {
            ConfigurationIndex = configurationIndex;
        }

        public int? ConfigurationIndex { get; set; }
    }
}
