/*
 * Response carrying the status of an address set, fixed at construction; it accepts any
 * TokenRequest, not only the set request.
 */
using Req = FENTATIA.Model.Management.ConfigurationCompile.Tokens.Requests;

namespace FENTATIA.Model.Management.ConfigurationCompile.Tokens.Responses
{
    public class ConfigurationCompileSetAddressResponse : TokenResponse
    {
        public ConfigurationCompileSetAddressResponse(TokenRequest request, AddressRequestStatuses status) : base(request)
        {
            Status = status;
        }

        public AddressRequestStatuses Status { get; private set; }
    }
}
