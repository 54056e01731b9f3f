/*
 * Maps a user action to a new strategy object by testing its runtime type against each known
 * action class in turn and returning the first match. Each call returns a fresh instance, and an
 * action of none of the listed types yields null.
 */
using FENTATIA.UI.Windows.DaliDiscovery.UserActions;

namespace FENTATIA.UI.Windows.DaliDiscovery
{
    public static class ActionToControllerStrategyFactory
    {

        public static IActionToControllerStrategy GetStrategy(UserAction action)
        {
            

            // The `is` checks also match derived types, so if one action type derived from another
            // tested earlier, the earlier branch would be taken.
            if (action is StartAdvancedSetup)
            {
                return new UserActionsStrategies.StartAdvancedSetupStrategy();
            }

            if (action is ResetShortAddress)
            {
                return new UserActionsStrategies.ResetShortAddressStrategy();
            }
            
            if (action is TestShortAddress)
            {
                return new UserActionsStrategies.TestShortAddressStrategy();
            }

            if (action is ResolveShortAddress)
            {
                return new UserActionsStrategies.ResolveShortAddressConflitStrategy();
            }

            if (action is ExecuteDaliCommand)
            {
                return new UserActionsStrategies.ExecuteDaliCommandStrategy();
            }

            if (action is SwapShortAddress)
            {
                return new UserActionsStrategies.SwapShortAddressStrategy();
            }

            if (action is RandomAddress)
            {
                return new UserActionsStrategies.RandomAddressStrategy();
            }

            if (action is SolveAllConflicts)
            {
                return new UserActionsStrategies.SolveAllConflictsStrategy();
            }

            if (action is DaliUserCommand)
            {
                return new UserActionsStrategies.DaliUserCommandStrategy();
            }
            // A null result reaches ActionToControllerBridge.ExecuteUserAction, where subscribing
            // to its event throws inside the try, so the action does not run and no error
            // surfaces.
            return null;
        }
    }

}
