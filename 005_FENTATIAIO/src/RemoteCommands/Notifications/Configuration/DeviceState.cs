/*
 * Device states numbered 0 to 4 in one sequence, with no Flags attribute.
 */
namespace FENTATIA.IO.RemoteCommands.Notifications.Configuration
{
    public enum DeviceState
    {
        WaitingCfgStart = 0,
        Configuring = 1,
        ConfiguredOk = 2,
        ConfiguredWithErrors = 3,
        NotPresent = 4
    }
}
