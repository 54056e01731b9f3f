using FENTATIA.IO.RemoteCommands.Notifications;

namespace FENTATIA.IO.Extensions
{
    public static class ControllerUpgradeStatesExtensions
    {
        /// <summary>
        /// The text of the upgrade state, looked up by the member's name in the ControllerUpgradeStates key table.
        /// </summary>
        public static string Localize(this Notify_ControllerUpgrade.ControllerUpgradeStates state)
        {
            return FENTATIA.Localization.OldKeys.ControllerUpgradeStates.AllKeys.Search(state.ToString()).Localize();
        }
    }
}
