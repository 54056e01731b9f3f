/*
 * Static factory methods that each wrap one UserAction constructor, so callers build every
 * advanced DALI set-up action through one class and get it back as the UserAction base type. Every
 * action carries the module's sin and the subnet's sin address, plus whatever values that action
 * needs.
 */
using System.Collections.Generic;

namespace FENTATIA.UI.Windows.DaliDiscovery.UserActions
{
    /// <summary>
    /// Builds the user actions the advanced DALI set-up controller sends.
    /// </summary>
    public static class UserActionFactory
    {
        public static UserAction GetStartSetup(string sin, string subnetSinAddress)
        {
            return new StartAdvancedSetup(sin, subnetSinAddress);
        }

        public static UserAction ResetShortAddress(string sin, string subnetSinAddress, int shortAddress)
        {
            return new ResetShortAddress(sin, subnetSinAddress, shortAddress);
        }

        public static UserAction TestShortAddress(string sin, string subnetSinAddress, int shortAddress)
        {
            return new TestShortAddress(sin, subnetSinAddress, shortAddress);
        }

        public static UserAction ExecuteDaliCommand(string sin, string subnetSinAddress, int dataByte1, int dataByte2)
        {
            return new ExecuteDaliCommand(sin, subnetSinAddress, dataByte1, dataByte2);
        }

        /// <summary>
        /// Passes through any RandomAddress command. The next method fixes the command to
        /// SelectedStoreInShortAddress and adds the short address to store.
        /// </summary>
        public static UserAction RandomAddress(string sin, string subnetSinAddress, RandomAddress.Commands command)
        {
            return new RandomAddress(sin, subnetSinAddress, command);
        }

        public static UserAction RandomAddressSelectedStoreToShortAddress(string sin, string subnetSinAddress, int shortAddress)
        {
            // The enum is reached through the UserActions namespace because, inside an expression
            // in this class, the bare name RandomAddress would resolve to the method of that name
            // rather than to the type.
            return new RandomAddress(sin, subnetSinAddress, UserActions.RandomAddress.Commands.SelectedStoreInShortAddress, shortAddress);
        }

        public static UserAction SolveAllConflicts(string sin, string subnetSinAddress)
        {
            return new SolveAllConflicts(sin, subnetSinAddress);
        }

        public static UserAction SwapShortAddress(string sin, string subnetSinAddress, int leftAddress, int rightAddress)
        {
            return new SwapShortAddress(sin, subnetSinAddress, leftAddress, rightAddress);
        }

        public static UserAction ResolveShortDaliAddress(string sin, string subnetSinAddress, int shortAddressInConflict, IList<int> addressNotInConflict)
        {
            // The list of addresses not in conflict is handed on as given. This method neither
            // copies nor checks it, so a null or empty list reaches the action unchanged.
            return new ResolveShortAddress(sin, subnetSinAddress, shortAddressInConflict, addressNotInConflict);
        }
    }
}
