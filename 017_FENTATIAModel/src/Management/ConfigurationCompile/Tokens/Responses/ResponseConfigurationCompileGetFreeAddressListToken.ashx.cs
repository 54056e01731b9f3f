/*
 * Response carrying free addresses. The input is copied into a new list and a null input gives an
 * empty list, so FreeAddress is never null after construction.
 */
using System.Collections.Generic;
using System.Linq;
using Req = FENTATIA.Model.Management.ConfigurationCompile.Tokens.Requests;

namespace FENTATIA.Model.Management.ConfigurationCompile.Tokens.Responses
{
    public class ConfigurationCompileGetFreeAddressListResponse : TokenResponse
    {
        public ConfigurationCompileGetFreeAddressListResponse(TokenRequest request, IEnumerable<int> freeAddresses): base(request)
        {
            if(freeAddresses != null)
                FreeAddress = freeAddresses.ToList();
            else
                FreeAddress = new List<int>();
        }

        public IList<int> FreeAddress { get; private set; }
    }
}
