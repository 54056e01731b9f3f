/*
 * Response carrying address-and-flag pairs. The constructor copies the input into a new list, so a
 * null input gives an empty list and later changes to the source are not seen.
 */
using System.Collections.Generic;
using System.Linq;
using Req = FENTATIA.Model.Management.ConfigurationCompile.Tokens.Requests;

namespace FENTATIA.Model.Management.ConfigurationCompile.Tokens.Responses
{
    public class ConfigurationCompileGetAllAddressListResponse : TokenResponse
    {
        public ConfigurationCompileGetAllAddressListResponse(TokenRequest request, IEnumerable<KeyValuePair<int, bool>> freeAddresses) : base(request)
        {
           Address = freeAddresses != null ? freeAddresses.ToList() : new List<KeyValuePair<int, bool>>();
        }

        public List<KeyValuePair<int, bool>> Address { get; private set; }
    }
}
