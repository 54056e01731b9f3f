/*
 * Task output token for an address reset; it only sets its type name and adds no fields.
 */
using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Remote.Tasks.CP3ResetAddress
{
    public class CP3ResetAddressOutputToken : TaskOutputToken
    {
        public CP3ResetAddressOutputToken() : base()
        {
            TokenType = TokenTypeName;
        }

        public const string TokenTypeName = "CP3ResetAddressOutputToken";
    }
}
