/*
 * Output token for address setting that lists CP3Module entries; unlike the discovery tokens,
 * Modules is not initialised and stays null until assigned.
 */
using System.Collections.Generic;
using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Remote.Tasks.CP3SetAddress
{
    public class CP3SetAddressOutputToken : TaskOutputToken
    {
        public CP3SetAddressOutputToken() : base()
        {
            TokenType = TokenTypeName;
        }

        public const string TokenTypeName = "CP3SetAddressOutputToken";

        public List<CP3Module> Modules { get; set; }
    }
}
