/*
 * Task input token for resetting addresses: it tags itself with its type name and keeps a
 * reference to the given list of LLP entries, not a copy.
 */
using System.Collections.Generic;
using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Remote.Tasks.CP3ResetAddress
{
    public class CP3ResetAddressInputToken : TaskInputToken
    {
        public const string TokenTypeName = "CP3ResetAddressInputToken";

        public CP3ResetAddressInputToken(List<LLP> requests)
        {
            TokenType = TokenTypeName;
            RequestLLP = requests;
        }

        public List<LLP> RequestLLP { get; set; }
    }
}
