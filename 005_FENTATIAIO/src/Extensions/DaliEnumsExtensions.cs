using FENTATIA.IO.RemoteCommands.Dali;
using FENTATIA.IO.RemoteCommands.Notifications;

namespace FENTATIA.IO.Extensions
{
    /// <summary>
    /// The texts of the DALI set-up enums, each looked up by the member's name in the key table of the same name.
    /// </summary>
    public static class DaliEnumsExtensions
    {
        public static string Localize(this DaliActionsAdvanced action)
        {
            return FENTATIA.Localization.OldKeys.DaliActionsAdvanced.AllKeys.Search(action.ToString()).Localize();
        }

        public static string Localize(this Notify_ExecuteDaliActionSetup.DaliSetupStates state)
        {
            return FENTATIA.Localization.OldKeys.DaliSetupStates.AllKeys.Search(state.ToString()).Localize();
        }

        public static string Localize(this Notify_ExecuteDaliAction.DaliErrorCodes errorCode)
        {
            return FENTATIA.Localization.OldKeys.DaliErrorCodes.AllKeys.Search(errorCode.ToString()).Localize();
        }

        public static string Localize(this DeviceType deviceType)
        {
            return FENTATIA.Localization.OldKeys.DeviceType.AllKeys.Search(deviceType.ToString()).Localize();
        }
    }
}
