/*
 * Requests for reading and replacing disaster-recovery settings; the set request carries the
 * settings it was built with.
 */
namespace FENTATIA.Model.Management.DisasterRecovery.Tokens
{
    public class GetSettingsRequest : TokenRequest
    {
    }

    public class SetSettingsRequest : TokenRequest
    {
        public SetSettingsRequest(UserInterfaceOption settings)
        {
            Settings = settings;
        }

        public UserInterfaceOption Settings { get; }
    }
}
