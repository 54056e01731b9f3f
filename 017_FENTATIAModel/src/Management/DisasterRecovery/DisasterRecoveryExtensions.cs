/*
 * Wraps DisasterRecoveryManager.ProcessToken in three extension methods, each building a request
 * through TokenFactory and passing it to the manager. The two settings variants cast the result
 * with as, so a response of another type comes back as null.
 */
using FENTATIA.Model.Management.DisasterRecovery.Tokens;

namespace FENTATIA.Model.Management.DisasterRecovery
{
  public static class DisasterRecoveryExtensions
  {
    public static TokenResponse ProcessSerializationDisasterRecovery(this DisasterRecoveryManager manager)
    {
      var token = TokenFactory.SerializationTokenRequest();
      return manager.ProcessToken(token);
    }

    public static GetSettingsResponse ProcessGetSettings(this DisasterRecoveryManager manager)
    {
      return manager.ProcessToken(TokenFactory.GetSettings()) as GetSettingsResponse;
    }

    public static SetSettingsResponse ProcessSetSettings(this DisasterRecoveryManager manager, UserInterfaceOption uiOption)
    {
      return manager.ProcessToken(TokenFactory.SetSettings(uiOption)) as SetSettingsResponse;
    }
  }
}
