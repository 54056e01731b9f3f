/*
 * Output token of module discovery that carries an error flag and the discovered modules; the list
 * starts empty after construction, so it is not null until reassigned.
 */
using System.Collections.Generic;
using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Remote.Tasks.DiscoveryModules
{
    public class DiscoveryModulesOutputToken : TaskOutputToken
    {
        public DiscoveryModulesOutputToken() : base()
        {
            TokenType = TokenTypeName;
            DiscoveredModules = new List<DiscoveredModule>();
        }

        public const string TokenTypeName = "DiscoveryModulesOutputToken";

        public bool IsDiscoveryWithError { get; set; }

        public List<DiscoveredModule> DiscoveredModules { get; set; }
    }
}
