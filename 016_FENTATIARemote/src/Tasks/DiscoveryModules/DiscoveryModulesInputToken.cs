/*
 * Input token that starts module discovery; it sets only its type name, given as a literal string.
 */
using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Remote.Tasks.DiscoveryModules
{
    public class DiscoveryModulesInputToken : TaskInputToken
    {
        public DiscoveryModulesInputToken()
        {
            TokenType = "DiscoveryModulesInputToken";
        }
    }
}
