/*
 * Feedback token for module discovery that derives from TaskOutputToken rather than
 * TaskTokenFeedback and has the same fields as the discovery output token: an error flag and a
 * module list that starts empty.
 */
using System.Collections.Generic;
using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Remote.Tasks.DiscoveryModules
{
    public class DiscoveryModulesFeedbackToken : TaskOutputToken
    {
        public DiscoveryModulesFeedbackToken() : base()
        {
            TokenType = TokenTypeName;
            DiscoveredModules = new List<DiscoveredModule>();
        }

        public const string TokenTypeName = "DiscoveryModulesFeedbackToken";

        public bool IsDiscoveryWithError { get; set; }

        public List<DiscoveredModule> DiscoveredModules { get; set; }
    }
}
