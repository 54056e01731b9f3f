/*
 * Input token that carries the command blocks to send. The list passed in is kept by reference, so
 * later changes to that list also show in the token.
 */
using System.Collections.Generic;
using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Remote.Tasks.SendSmartDuplineCommands
{
    public class SendSmartDuplineCommandsInputToken : TaskInputToken
    {
        public const string TokenTypeName = "SendSmartDuplineCommandsInputToken";

        public SendSmartDuplineCommandsInputToken(List<CommandsBlock> blocks)
        {
            TokenType = TokenTypeName;
            Blocks = blocks;
        }

        public List<CommandsBlock> Blocks { get; set; }
    }
}
