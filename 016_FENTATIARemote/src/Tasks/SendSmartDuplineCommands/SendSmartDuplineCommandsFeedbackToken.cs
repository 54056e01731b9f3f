using System.Collections.Generic;
using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Remote.Tasks.SendSmartDuplineCommands
{
    /// <summary>
    /// The replies to the commands of one block, sent by the controller once the block ran.
    /// </summary>
    public class SendSmartDuplineCommandsFeedbackToken : TaskTokenFeedback
    {
        public const string TokenTypeName = "SendSmartDuplineCommandsFeedbackToken";

        public SendSmartDuplineCommandsFeedbackToken()
        {
            TokenType = TokenTypeName;
        }

        public int BlockNumber { get; set; }
        public List<CommandItem> CommandItems { get; set; } = new List<CommandItem>();
    }
}
