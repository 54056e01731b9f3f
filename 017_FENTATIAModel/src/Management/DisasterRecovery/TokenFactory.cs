/*
 * Builds the disaster-recovery request tokens: a serialization request, a request for the current
 * settings, and one carrying new settings to apply.
 */
using FENTATIA.Model.Management.DisasterRecovery.Tokens;
using FENTATIA.Model.Management.Tokens;

namespace FENTATIA.Model.Management.DisasterRecovery
{
    public static class TokenFactory
    {
        public static TokenRequest SerializationTokenRequest()
        {
            return new SerializationTokenRequest();
        }

        public static TokenRequest GetSettings()
        {
            return new GetSettingsRequest();
        }

        public static TokenRequest SetSettings(UserInterfaceOption uiOption)
        {
            return new SetSettingsRequest(uiOption);
        }
    }
}
