/*
 * Input token for address setting that tags its type name and holds a reference to the given list
 * of addressing rules; a null list stays null.
 */
using System.Collections.Generic;
using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Remote.Tasks.CP3SetAddress
{
    public class CP3SetAddressInputToken : TaskInputToken
    {
        public const string TokenTypeName = "CP3SetAddressInputToken";

        public CP3SetAddressInputToken(List<AddressingRule> rules)
        {
            TokenType = TokenTypeName;
            Rules = rules;
        }

        public List<AddressingRule> Rules { get; set; }
    }
}
